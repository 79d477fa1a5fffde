/*
 * Draws one selectable entry of a device list: an optional image from an ImageList, a three-line
 * label, and a dotted tree-style connector in a left gutter. Mouse events from the panel, label
 * and picture box all feed the same handlers, which track hover and press state, repaint, and
 * raise this control's Click on release after a click. Changes to text, image, padding or gutter
 * width re-run UpdateLayout, which measures the label and fixes the control's minimum size and
 * height. Gutter line and color properties only repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LORRIRIA.MelveNix.PELTARIA
{
	public partial class DeviceExplorerItem : UserControl
	{
		/// <summary>
		/// Chooses which connector segments OnPanel_Paint draws: First joins the middle to the
		/// bottom edge, Last joins the top edge to the middle, Middle draws both and None draws
		/// nothing.
		/// </summary>
		public enum LineStyle
		{
			None,
			First,
			Middle,
			Last,
		};

		/// <summary>
		/// Values named by the DefaultValue attributes below. The field initializers and
		/// constructor repeat them, so both must change together for the designer to tell when a
		/// property holds its default.
		/// </summary>
		private static class Defaults
		{
			public const object NullObject = null;
			public const string EmptyString = "";

			public const int BorderWidth = 1;
			public const int BorderPadding = 2;
			public const UInt16 GutterLineExtension = 0;
			public const UInt16 GutterLineSpace = 0;
			public const LineStyle GutterLineStyle = LineStyle.None;
			public const int GutterWidth = 10;
			public const int ImageIndex = -1;
			public const string MouseOverBorderColor = "Black";
			public const string MouseOverBackColor = "Gainsboro";
			public const string MouseDownBorderColor = "Black";
			public const string MouseDownBackColor = "LightGray";
		}

		private string m_line1 = "";
		private string m_line2 = "";
		private string m_line3 = "";

		private int m_borderPadding = 2;
		private int m_borderWidth = 1;
		private UInt16 m_gutterLineExtension = 0;
		private LineStyle m_gutterLineStyle = LineStyle.None;
		private UInt16 m_gutterLineSpace = 0;
		private int m_gutterWidth = 10;
		private ImageList m_imageList = null;
		private int m_imageIndex = -1;
		private int m_itemID;
		private Color m_mouseDownBackColor;
		private Color m_mouseDownBorderColor;
		private Color m_mouseOverBackColor;
		private Color m_mouseOverBorderColor;
		private bool m_mouseOver;
		private bool m_mouseDown;
		private bool m_mouseClicked;

		public DeviceExplorerItem( int itemID )
		{
			InitializeComponent();

			m_itemID = itemID;
			m_mouseDownBackColor = Color.FromName( Defaults.MouseDownBackColor );
			m_mouseDownBorderColor = Color.FromName( Defaults.MouseDownBorderColor );
			m_mouseOverBackColor = Color.FromName( Defaults.MouseOverBackColor );
			m_mouseOverBorderColor = Color.FromName( Defaults.MouseOverBorderColor );
			UpdateLayout();
		}

		public DeviceExplorerItem() : this( 0 )
		{
		}

		/// <summary>
		/// Only records the click; MouseUp turns it into this control's Click, so a click on any
		/// child comes out as one event on the item.
		/// </summary>
		private void OnUserControl_MouseClick( object sender, MouseEventArgs e )
		{
			m_mouseClicked = true;
		}

		private void OnUserControl_MouseDown( object sender, MouseEventArgs e )
		{
			m_mouseDown = true;
			Refresh();
		}

		private void OnUserControl_MouseEnter( object sender, EventArgs e )
		{
			m_mouseOver = true;
			Refresh();
		}

		private void OnUserControl_MouseLeave( object sender, EventArgs e )
		{
			m_mouseOver = false;
			Refresh();
		}

		/// <summary>
		/// Click is raised after the pressed look is cleared, and the flag is reset so a later
		/// press without a click raises nothing.
		/// </summary>
		private void OnUserControl_MouseUp( object sender, MouseEventArgs e )
		{
			m_mouseDown = false;
			Refresh();

			if( m_mouseClicked )
			{
				OnClick( e );
			}
			m_mouseClicked = false;
		}

		private void OnPanel_Paint( object sender, PaintEventArgs e )
		{
			Rectangle rect = new Rectangle( 0, 0, m_panel.Width, m_panel.Height );

			// background
			if( m_mouseOver )
			{
				Rectangle rectBack = new Rectangle( rect.Location, rect.Size );
				// When hovered but not pressed, an orange vertical gradient fills the whole area
				// and the hover color is then painted 3 px inside it, leaving a gradient frame;
				// when pressed, the whole area takes the pressed color.
				Color colorBack = m_mouseDown ? m_mouseDownBackColor : m_mouseOverBackColor;
				if( !m_mouseDown )
				{
					Color colorHigh = ControlPaint.Light( Color.Orange );
                    using( Brush brushBkgd = new System.Drawing.Drawing2D.LinearGradientBrush( rectBack, ControlPaint.LightLight( colorHigh ), colorHigh, System.Drawing.Drawing2D.LinearGradientMode.Vertical ) )
					{
						e.Graphics.FillRectangle( brushBkgd, rectBack );
					}
					rectBack.Inflate( -3, -3 );
				}
				using( Brush brush = new SolidBrush( colorBack ) )
				{
					e.Graphics.FillRectangle( brush, rectBack );
				}
			}

			// border
			if( m_mouseOver )
			{
				Color color = m_mouseDown ? m_mouseDownBorderColor : m_mouseOverBorderColor;
				ControlPaint.DrawBorder( e.Graphics, rect, color, ButtonBorderStyle.Solid );
			}


			// gutter
			if( m_gutterWidth == 0 )
			{
				return;
			}
			if( m_gutterLineStyle == LineStyle.None )
			{
				return;
			}

			Graphics g = e.Graphics;
			// Example with the panel at 0,0, height 75, gutter width 10, extension 0 and space 4:
			// x2 = 10, xh = 5, yc = 37, yt2 = 35, yb2 = 39. A First item draws from (5,39) down to
			// (5,75) and across to (10,39).
			int x2 = m_panel.Left + m_gutterWidth + m_gutterLineExtension;
			int xh = x2 / 2;
			int yt = m_panel.Top;
			int yb = m_panel.Top + m_panel.Height;
			int yc = yb / 2;
			int yt2 = yc - m_gutterLineSpace / 2;
			int yb2 = yc + m_gutterLineSpace / 2;

			using( Pen penLine = new Pen( ForeColor ) )
			{
				penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				if( m_gutterLineStyle == LineStyle.First || m_gutterLineStyle == LineStyle.Middle )
				{
					g.DrawLine( penLine, xh, yb2, xh, yb );
					g.DrawLine( penLine, xh, yb2, x2, yb2 );
				}
				if( m_gutterLineStyle == LineStyle.Middle || m_gutterLineStyle == LineStyle.Last )
				{
					g.DrawLine( penLine, xh, yt, xh, yt2 );
					g.DrawLine( penLine, xh, yt2, x2, yt2 );
				}
			}
		}


		/// <summary>
		/// The equality check comes before clamping, and any value below -1 is stored as -1,
		/// meaning no image.
		/// </summary>
		private void SetImageIndex( int index )
		{
			if( m_imageIndex == index )
			{
				return;
			}
			if( index < -1 )
			{
				index = -1;
			}
			m_imageIndex = index;
			UpdateImage();
		}

		/// <summary>
		/// Drops the index to -1 when the list is removed or too short for it, then refreshes the
		/// picture and layout.
		/// </summary>
		private void SetImageList( ImageList list )
		{
			if( m_imageList == list )
			{
				return;
			}
			m_imageList = list;
			if( m_imageList == null )
			{
				m_imageIndex = -1;
			}
			else if( m_imageIndex >= m_imageList.Images.Count )
			{
				m_imageIndex = -1;
			}
			UpdateImage();
		}

		private void UpdateImage()
		{
			Image image = null;
			// An index outside the list leaves the picture box empty instead of throwing.
			if( m_imageList != null && m_imageIndex >= 0 && m_imageIndex < m_imageList.Images.Count )
			{
				image = m_imageList.Images[ m_imageIndex ];
			}
			m_pictureBox.Image = image;
			UpdateLayout();
		}

		private void UpdateLayout()
		{
			int imageWidth = 0;
			int imageHeight = 0;
			// The picture box takes the list's ImageSize whenever a list is set, even with no
			// image selected, so the label position does not depend on ImageIndex.
			if( m_imageList != null )
			{
				Size size = m_imageList.ImageSize;
				imageWidth = size.Width;
				imageHeight = m_imageList.ImageSize.Height;
			}

			// The screen's Graphics: this runs from the constructor too, and a handle created there,
			// before the item has a parent, is never placed under Mono.
			Graphics g = Graphics.FromHwnd( IntPtr.Zero );
			SizeF szLabel = g.MeasureString( m_label.Text, m_label.Font );
			g.Dispose();
			int labelWidth = (int)( 1.05f * szLabel.Width );
			int labelHeight = (int)( 1.05f * szLabel.Height );

			// Example with gutter 10, 48x48 images, a measured label of 100x40, default border 1
			// and padding 2, and zero Padding: label 105x42, width 10+48+105+2+4 = 169, height
			// max(42,48)+2+4 = 54.
			int preferredWidth = m_gutterWidth + imageWidth + labelWidth;
			int preferredHeight = Math.Max( labelHeight, imageHeight );
			int borderWidth = 2 * m_borderWidth;
			int borderPadding = 2 * m_borderPadding;
			preferredWidth += Padding.Horizontal + borderWidth + borderPadding;
			preferredHeight += Padding.Vertical + borderWidth + borderPadding;

			// Width may grow but cannot shrink below the content; a maximum width of 0 leaves
			// width unlimited while the height is fixed.
			MinimumSize = new Size( preferredWidth, preferredHeight );
			MaximumSize = new Size( 0, preferredHeight );


			// Picture and label are centred vertically in the full preferred height; in the
			// example the picture's left is 1+2+10 = 13 and its top (54-48)/2 = 3, and the label's
			// top is (54-42)/2 = 6.
			m_pictureBox.Left = m_borderWidth + m_borderPadding + m_gutterWidth;
			m_pictureBox.Top = ( preferredHeight - imageHeight ) / 2;
			m_pictureBox.Width = imageWidth;
			m_pictureBox.Height = imageHeight;

			m_label.Left = m_pictureBox.Left + m_pictureBox.Width;
			m_label.Top = ( preferredHeight - labelHeight ) / 2;
			m_label.Height = labelHeight;
			m_label.Width = labelWidth;

			Invalidate();
		}

		private void UpdateText()
		{
			// Each line is appended with a line break, so a blank line still takes a row and keeps
			// later lines in place.
			StringBuilder builder = new StringBuilder( 100 );
			builder.AppendLine( m_line1 );
			builder.AppendLine( m_line2 );
			builder.AppendLine( m_line3 );
			m_label.Text = builder.ToString();

			UpdateLayout();
		}

		/// <summary>
		/// Padding feeds into the preferred size, so the layout is rebuilt after the base class
		/// handles the change.
		/// </summary>
		protected override void OnPaddingChanged( EventArgs e )
		{
			base.OnPaddingChanged( e );
			UpdateLayout();
		}

		

		[DefaultValue( Defaults.GutterLineExtension )]
		[Browsable( true )]
		[EditorBrowsable()]
		public UInt16 GutterLineExtension
		{
			get
			{
				return m_gutterLineExtension;
			}
			set
			{
				// Gutter line settings affect only painting, so they repaint at once without a new
				// layout.
				m_gutterLineExtension = value;
				Refresh();
			}
		}

		[DefaultValue( Defaults.GutterLineSpace )]
		[Browsable( true )]
		[EditorBrowsable()]
		public UInt16 GutterLineSpace
		{
			get
			{
				return m_gutterLineSpace;
			}
			set
			{
				m_gutterLineSpace = value;
				Refresh();
			}
		}

		[DefaultValue( Defaults.GutterLineStyle )]
		[Browsable( true )]
		[EditorBrowsable()]
		public LineStyle GutterLineStyle
		{
			get
			{
				return m_gutterLineStyle;
			}
			set
			{
				m_gutterLineStyle = value;
				Refresh();
			}
		}

		[DefaultValue( Defaults.GutterWidth )]
		[Browsable( true )]
		[EditorBrowsable()]
		public int GutterWidth
		{
			get
			{
				return m_gutterWidth;
			}
			set
			{
				// Negative widths are clamped to zero, which also turns off the gutter lines in
				// OnPanel_Paint.
				if( value < 0 )
				{
					value = 0;
				}
				m_gutterWidth = value;
				UpdateLayout();
			}
		}

		[Browsable( true )]
		[DefaultValue( Defaults.ImageIndex )]
		[EditorBrowsable()]
		public int ImageIndex
		{
			get
			{
				return m_imageIndex;
			}
			set
			{
				SetImageIndex( value );
			}
		}

		[DefaultValue( Defaults.NullObject )]
		[Browsable( true )]
		[EditorBrowsable()]
		public ImageList ImageList
		{
			get
			{
				return m_imageList;
			}
			set
			{
				SetImageList( value );
			}
		}

		[Browsable( true )]
		[DefaultValue( Defaults.EmptyString )]
		[EditorBrowsable()]
		public string Line1
		{
			get
			{
				return m_line1;
			}
			set
			{
				// Null is stored as an empty string, so the getter returns empty rather than null.
				if( value == null )
				{
					value = string.Empty;
				}
				m_line1 = value;
				UpdateText();
			}
		}

		[DefaultValue( Defaults.EmptyString )]
		[Browsable( true )]
		[EditorBrowsable()]
		public string Line2
		{
			get
			{
				return m_line2;
			}
			set
			{
				if( value == null )
				{
					value = string.Empty;
				}
				m_line2 = value;
				UpdateText();
			}
		}

		[DefaultValue( Defaults.EmptyString )]
		[Browsable( true )]
		[EditorBrowsable()]
		public string Line3
		{
			get
			{
				return m_line3;
			}
			set
			{
				if( value == null )
				{
					value = string.Empty;
				}
				m_line3 = value;
				UpdateText();
			}
		}

		[Browsable( true )]
		[DefaultValue( typeof( Color ), Defaults.MouseDownBackColor )]
		[EditorBrowsable()]
		public Color MouseDownBackColor
		{
			get
			{
				return m_mouseDownBackColor;
			}
			set
			{
				// Colors affect painting but not size, so only an invalidate is needed.
				if( m_mouseDownBackColor == value )
				{
					return;
				}
				m_mouseDownBackColor = value;
				Invalidate();
			}
		}

		[Browsable( true )]
		[DefaultValue( typeof( Color ), Defaults.MouseDownBorderColor )]
		[EditorBrowsable()]
		public Color MouseDownBorderColor
		{
			get
			{
				return m_mouseDownBorderColor;
			}
			set
			{
				if( m_mouseDownBorderColor == value )
				{
					return;
				}
				m_mouseDownBorderColor = value;
				Invalidate();
			}
		}

		[Browsable( true )]
		[DefaultValue( typeof( Color ), Defaults.MouseOverBackColor )]
		[EditorBrowsable()]
		public Color MouseOverBackColor
		{
			get
			{
				return m_mouseOverBackColor;
			}
			set
			{
				if( m_mouseOverBackColor == value )
				{
					return;
				}
				m_mouseOverBackColor = value;
				Invalidate();
			}
		}

		[Browsable( true )]
		[DefaultValue( typeof( Color ), Defaults.MouseOverBorderColor )]
		[EditorBrowsable()]
		public Color MouseOverBorderColor
		{
			get
			{
				return m_mouseOverBorderColor;
			}
			set
			{
				if( m_mouseOverBorderColor == value )
				{
					return;
				}
				m_mouseOverBorderColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Set only by the constructor; the parameterless constructor uses 0.
		/// </summary>
		public int ItemID
		{
			get
			{
				return m_itemID;
			}
		}
	}
}
