/*
 * Paints a container's background as a two-color gradient and frames it with a border, keeping
 * child controls inside that border. DisplayRectangle passes the base area through the border's
 * ShrinkRectangle. OnPaint fills that inner area with a gradient from BackColor to
 * BackGradientEndColor, then has the border draw itself around the outer, unshrunk area. The
 * gradient setters repaint only when the value actually changes.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LORRIRIA.Controls
{
	[ ToolboxItem( true ) ]
	public class GradientPanel : ContainerControl
	{
		/// <summary>
		/// End color of the background gradient; the start color is the control's BackColor, as
		/// passed to GradientTool.CreateBrush in OnPaint.
		/// </summary>
		private Color			m_backGradientEndColor;
		private GradientType	m_backGradientType;
		/// <summary>
		/// Border bound to this panel; it both shrinks the child area in DisplayRectangle and draws
		/// itself in OnPaint, so its settings affect layout and painting together.
		/// </summary>
		private CustomBorder	m_outerBorder;
		
		//===========================================================================
		public	GradientPanel()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.ContainerControl, true );
			// ResizeRedraw repaints the whole panel on every resize, since the gradient's colors
			// are spread over the full inner area.
			SetStyle( ControlStyles.ResizeRedraw, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			m_backGradientEndColor	= Color.WhiteSmoke;
			m_backGradientType		= GradientType.DiagonalLeft;
			m_outerBorder			= new CustomBorder( this );
		}

		//===========================================================================
		public override Rectangle DisplayRectangle
		{
			get 
			{ 
				Rectangle r;
				
				r = base.DisplayRectangle;

				// Children are laid out inside the border: the base area is reduced by whatever
				// the border reports through ShrinkRectangle.
				m_outerBorder.ShrinkRectangle( ref r );

				return r;
			}
		}
		
		//===========================================================================
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint(e);

			// The gradient is skipped when None is chosen or when the border has consumed the
			// whole area, so no brush is built for an empty rectangle.
			if (m_backGradientType != GradientType.None && DisplayRectangle.Width > 0 && DisplayRectangle.Height > 0)
			{
				System.Drawing.Drawing2D.LinearGradientBrush	brush;
				
				brush = GradientTool.CreateBrush( DisplayRectangle, 
												  BackColor, m_backGradientEndColor, 
												  m_backGradientType );
				using( brush )
					e.Graphics.FillRectangle( brush, DisplayRectangle );
			}

			Rectangle	outerRect;
			// The border is drawn around the unshrunk area, outside the gradient fill.
			outerRect = base.DisplayRectangle;

			m_outerBorder.Draw( e.Graphics, ref outerRect );
		}


		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		DefaultValue( typeof(Color), "WhiteSmoke" ) ]
		public Color BackGradientEndColor
		{
			get { return m_backGradientEndColor; }
			set 
			{
				if( m_backGradientEndColor == value )
					return;

				m_backGradientEndColor = value;
				this.Invalidate();
			}
		}
		
		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		DefaultValue( typeof(GradientType), "DiagonalLeft" ) ]
		public GradientType BackGradientType
		{
			get { return m_backGradientType; }
			set 
			{
				if( m_backGradientType == value )
					return;

				m_backGradientType = value;
				Invalidate();
			}
		}
		
		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public CustomBorder OuterBorder
		{
			// Content serialization makes the designer write the border's own properties, and with
			// no setter the instance made in the constructor stays the one in use.
			get
			{
				return m_outerBorder;
			}
		}
	}
}
