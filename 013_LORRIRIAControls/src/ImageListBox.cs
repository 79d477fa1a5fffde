/*
 * Shows one image from an ImageList, chosen by an integer index, centered in the panel and grayed
 * when the control is disabled. Each public setter goes through a Set method that returns early
 * when nothing changes and otherwise invalidates. The image list and size mode setters also call
 * DoAutoSize, which can resize the control to fit the images. OnPaint draws nothing when there is
 * no list or the index is outside it, apart from a dotted outline at design time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace LORRIRIA.Controls
{
	//===============================================================================
	[ ToolboxItem( true ) ]
	public class ImageListBox : Panel
	{
		//-------------------------------------------------
		public enum BoxSizeMode
		{
			/// <summary>
			/// CenterImage leaves the size alone; AutoSize makes the control two pixels wider and
			/// taller than the list's image size.
			/// </summary>
			CenterImage	= 0,
			AutoSize	= 1,
		}
		
		//-------------------------------------------------
		
		private int				m_value;
		private ImageList		m_images;
		private ContentAlignment m_align;
		private BoxSizeMode		m_sizeMode;
		
		//===========================================================================
		public	ImageListBox()
		{
			InitializeComponent ();

			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			SetStyle( ControlStyles.ResizeRedraw, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			m_sizeMode = BoxSizeMode.CenterImage;
		}

		//===========================================================================
		private void DoAutoSize()
		{
			// Resizing happens only with AutoSize selected and a list set, and only from SetImages
			// and SetSizeMode, so a later change to the list's ImageSize has no effect until one
			// of them runs.
			if (m_sizeMode != BoxSizeMode.AutoSize)
				return;

			if (m_images == null)
				return;
			
			Size size = m_images.ImageSize;
			// For 32x32 images the control becomes 34x34.
			size.Width	+= 2;
			size.Height	+= 2;

			this.Size = size;
			
			Invalidate();
		}

		//===========================================================================
		private void SetAlign( ContentAlignment align )
		{
			if (m_align == align)
				return;
			
			m_align = align;
			
			Invalidate();
		}
		
		//===========================================================================
		private void SetImages( ImageList images )
		{
			if (m_images == images)
				return;
			
			m_images = images;

			DoAutoSize();
			
			Invalidate();
		}

		//===========================================================================
		private void SetSizeMode( BoxSizeMode sizeMode )
		{
			if (m_sizeMode == sizeMode)
				return;
			
			m_sizeMode = sizeMode;

			DoAutoSize();

			Invalidate();
		}
		
		//===========================================================================
		private void SetValue( int value )
		{
			if (m_value == value)
				return;
			
			m_value = value;
			
			Invalidate();
		}

		//===========================================================================
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );

			// At design time a dotted outline shows the otherwise invisible bounds; shrinking by
			// one keeps the right and bottom lines inside the client area.
			if (DesignMode)
			{
				Pen p = new Pen( Color.Black, 1 );
				p.DashStyle = DashStyle.Dot;
				
				Rectangle r = ClientRectangle;
				r.Width -= 1;
				r.Height-= 1;

				e.Graphics.DrawRectangle( p, r );
			}

			if (m_images == null)
				return;

			// A Value outside 0 to Count-1 is accepted and simply shows no image.
			if (m_value < 0)
				return;

			if (m_value >= m_images.Images.Count)
				return;

			Image image;

			image = m_images.Images[ m_value ];

			int		x, y;

			// The halves are integer divisions, so the + 0.5 never rounds up: a 35-wide box and a
			// 32-wide image give 17 - 16 + 0.5 = 1.5, truncated to 1.
			x = (int)( Width / 2 - image.Width / 2 + 0.5);
			y = (int)( Height / 2 - image.Height / 2 + 0.5);

			// When the control is disabled, ControlPaint draws a grayed version of the image on
			// the BackColor.
			if (Enabled)
				e.Graphics.DrawImage( image, x, y );
			else
				ControlPaint.DrawImageDisabled( e.Graphics, image, x, y, BackColor );
		}

		//===========================================================================
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public new string Text
		{
			get 
			{
				return base.Text;
			}
			set 
			{
				// Any assigned text is discarded and an empty string is stored instead.
				base.Text = "";
			}
		}

		//===========================================================================
		private ContentAlignment ImageAlign
		{
			get { return m_align; }
			set 
			{
				SetAlign( value );
			}
		}

		//===========================================================================
		public bool AsBoolean
		{
			// Nonzero reads as true, and writing maps false and true to indexes 0 and 1, so a
			// two-image list works as an on/off indicator.
			get { return Value != 0; }
			set 
			{
				Value = value ? 1 : 0;
			}
		}
		
		//===========================================================================
		public ImageList ImageList
		{
			get { return m_images; }
			set 
			{
				SetImages( value );
			}
		}

		//===========================================================================
		public BoxSizeMode SizeMode
		{
			get { return m_sizeMode; }
			set 
			{
				SetSizeMode( value );
			}
		}
		
		//===========================================================================
		public int Value
		{
			get { return m_value; }
			set 
			{
				SetValue( value );
			}
		}

		//===========================================================================
		private System.ComponentModel.IContainer components = null;
		
		//===========================================================================
		protected override void Dispose( bool disposing )
		{
			// The container made in InitializeComponent is released only on an explicit dispose.
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		//===========================================================================
		#region Windows Form Designer generated code

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
		}

		#endregion
	}
}
