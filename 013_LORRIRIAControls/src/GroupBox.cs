/*
 * Draws a rounded, shadowed frame with a caption box sitting across its top edge, and lays child
 * controls out inside it. OnPaint builds one rounded-rectangle path at the shadow position and
 * fills it as a soft shadow. It then shifts the path up and left by the shadow offset to fill and
 * outline the frame itself. DisplayRectangle mirrors that geometry so children land clear of the
 * caption, border, shadow and corners. Each property setter invalidates on change, so appearance
 * changes show on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LORRIRIA.Controls
{
	//===============================================================================
	[ToolboxItem( true )]
	public class GroupBox : ContainerControl
	{
		private Color				m_borderColor;
		private int					m_borderWidth;
		/// <summary>
		/// Requested corner radius; OnPaint caps it at 45% of the shorter side, while
		/// DisplayRectangle always insets by the full requested value.
		/// </summary>
		private float				m_cornerRadius;
		private Color				m_backGradientStartColor;
		private Color				m_backGradientEndColor;
		private GradientType		m_backGradientType;
		private Color				m_shadowColor;
		/// <summary>
		/// Distance between the frame and its shadow; the frame is shifted up and left by it, so
		/// the shadow shows at the right and bottom.
		/// </summary>
		private int					m_shadowOffset;
		private SmoothingMode		m_smoothingMode;
		/// <summary>
		/// Fill color of the caption box; Transparent makes OnPaint clip the box out, so the frame
		/// and shadow are not drawn behind the caption.
		/// </summary>
		private Color				m_textBackColor;

		//===========================================================================
		public	GroupBox()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.ContainerControl, true );
			SetStyle( ControlStyles.ResizeRedraw, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			SetStyle( ControlStyles.OptimizedDoubleBuffer, true );

			// A transparent BackColor lets the parent show around the rounded corners and beside
			// the shadow.
			BackColor				= Color.Transparent;
			
			m_backGradientStartColor= SystemColors.Control;
			m_backGradientEndColor	= SystemColors.ControlLightLight;
			m_backGradientType		= GradientType.None;
			m_borderColor			= SystemColors.ControlDarkDark;
			m_borderWidth			= 1;
			m_cornerRadius			= 20;
			m_shadowColor			= SystemColors.ControlDark;
			m_shadowOffset			= 5;
			m_smoothingMode			= SmoothingMode.AntiAlias;
			m_textBackColor			= SystemColors.Control;
		}

		//===========================================================================
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle	r;
				int height, radius;

				r = base.DisplayRectangle;

				// The caption line's height is the font height rounded up, so children start below
				// the whole caption.
				height = (int)Math.Ceiling( Font.GetHeight() );

				r.X		+= m_borderWidth;
				// The top skips the caption line (font height plus 2) and the border; the right
				// and bottom also give up the shadow offset.
				r.Y		+= height + 2 + m_borderWidth;
				r.Width	-= 2 * m_borderWidth + m_shadowOffset;
				r.Height-= 2 * m_borderWidth + m_shadowOffset + height + 2;
				
				radius = (int)Math.Ceiling( m_cornerRadius );
				
				// Corners are cleared by insetting every side by the rounded-up radius. With a
				// 200x100 area, font height 13, border 1, shadow 5 and radius 20, the steps above
				// give X=1, Y=16, width 193, height 78, and the inset gives (21, 36, 153, 38).
				r.Inflate( -radius, -radius );
				
				return r;
			}
		}

		//===========================================================================
		private void PaintPathShadow( System.Drawing.Graphics graphics, GraphicsPath path )
		{
			// In a PathGradientBrush, position 0 is the path's boundary and 1 its center. The
			// shadow therefore fades from transparent at the edge to full ShadowColor 2.5% of the
			// way in, giving a soft rim.
			using (PathGradientBrush brush = new PathGradientBrush( path ))
			{
				brush.WrapMode = WrapMode.Clamp;

				ColorBlend blend = new ColorBlend(3);
				blend.Colors		= new Color[] {Color.Transparent, m_shadowColor, m_shadowColor};
				blend.Positions		= new float[] { 0, 0.025f, 1};
				brush.InterpolationColors = blend;

				graphics.FillPath( brush, path );
			}
		}

		//===========================================================================
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint (e);

			string	text;
			float	left, top, right, bottom, minRadius, radius, diameter, indent;
			Rectangle rect;
			Rectangle textRect;
			RectangleF areaRect;
			SizeF	textSize;
			GraphicsPath path;
			Pen		pen;
			Brush brush;

			text = Text;
	
			rect = ClientRectangle;
			// Shrinking by one pixel keeps the outline, drawn at right-1 and bottom-1, inside the
			// client area.
			rect.Inflate( -1, -1 );

			textSize	= e.Graphics.MeasureString( text, Font );
			left		= rect.Left + m_shadowOffset;
			right		= rect.Right - 1;
			// The path is first laid out at the shadow position: left and top include the shadow
			// offset, while right and bottom do not. Top also drops by half the caption height, so
			// once the path is shifted back its top edge runs through the caption's middle.
			top			= rect.Top + 2 * m_borderWidth + textSize.Height / 2.0f + m_shadowOffset;
			bottom		= rect.Bottom - 1;
			
			//	compute radius
			minRadius = 0.45f * Math.Min( rect.Width, rect.Height );
			
			// The radius is capped so opposite corner arcs can't meet. At 200x100 the rect is
			// 198x98 and the cap is 44.1, so the default 20 stands, while a 60x40 control gets
			// 17.1.
			radius = m_cornerRadius;
			if (radius > minRadius)
				radius = minRadius;
			
			// The caption starts one and a half radii from the left, clear of the top-left arc;
			// with radius 20 that is 30 pixels.
			indent		= 1.5f * radius;
			diameter	= 2.0f * radius;
			
			// We place the text centered on the title text line.

			// Top edge is (+5,2) for border plus layout size / 2
			// Left edge is left outer (0) + indent
			
			//	textbox
			textRect	= new Rectangle( (int)(rect.X + indent), rect.Y,
										 (int)Math.Ceiling( textSize.Width ), (int)Math.Ceiling( textSize.Height ) );
			
			// The caption box grows by the border width on every side and then moves by it. With
			// border 1, a 50x14 caption at (31,1) becomes (31,1,52,16).
			textRect.Inflate( m_borderWidth, m_borderWidth );
			textRect.Offset( m_borderWidth, m_borderWidth );

			//	text
			areaRect	= new RectangleF( rect.X + indent, rect.Y, textSize.Width, textSize.Height );
			// The text moves by the same border offset but keeps its measured size, so it sits
			// inside the box's outline.
			areaRect.Offset( m_borderWidth, m_borderWidth );
			
			path		= new GraphicsPath();
			pen			= new Pen( m_borderColor, m_borderWidth );
			
			try 
			{
				e.Graphics.SmoothingMode = m_smoothingMode;
				
				// Four edges and four 90-degree arcs, going clockwise from the top, form the
				// rounded rectangle; at radius 0 the arcs are skipped and the corners are square.
				path.AddLine( left + radius, top, right - radius, top );

				if (radius > 0.0f)
					path.AddArc( right - diameter, top, diameter, diameter, 270, 90 );

				path.AddLine( right, top + radius, right, bottom - radius );

				if (radius > 0.0f)
					path.AddArc( right - diameter, bottom - diameter, diameter, diameter, 0, 90 );

				path.AddLine( right - radius, bottom, left + radius, bottom );

				if (radius > 0.0f)
					path.AddArc( left, bottom - diameter, diameter, diameter, 90, 90 );

				path.AddLine( left, bottom - radius, left, top + radius );

				if (radius > 0.0f)
					path.AddArc( left, top, diameter, diameter, 180, 90 );

				if( m_textBackColor == Color.Transparent )
				{
					// With a transparent caption background, the caption box is excluded from the
					// clip, so the shadow, fill and outline below are not drawn under the title.
					e.Graphics.SetClip( textRect, CombineMode.Exclude );
				}

				PaintPathShadow( e.Graphics, path );

				// Shifting the path by minus the offset puts the frame at the top-left, and the
				// shadow painted before it shows at the right and bottom.
				Matrix offsetMatrix = new Matrix();
				offsetMatrix.Translate( -m_shadowOffset, -m_shadowOffset );
				path.Transform( offsetMatrix );
				
				// The gradient spans the whole inset client rectangle, not just the shifted path.
				brush = GradientTool.CreateBrush( rect, m_backGradientStartColor, 
												  m_backGradientEndColor, m_backGradientType );
                using( brush )
                    e.Graphics.FillPath( brush, path );
				e.Graphics.DrawPath( pen, path );

				if( m_textBackColor == Color.Transparent )
				{
					// Adding the caption box back to the clip lets the caption fill, its outline
					// and the text paint there.
					e.Graphics.SetClip( textRect, CombineMode.Union );
				}
				using( Brush b = new SolidBrush( m_textBackColor ) )
					e.Graphics.FillRectangle( b, textRect );
				
				// An empty Text still gets its small filled box, but no outline and no text.
				if (text.Length > 0)
				{
					e.Graphics.DrawRectangle( pen, textRect );

                    using( Brush b = new SolidBrush( this.ForeColor ) )
					    e.Graphics.DrawString( text, Font, b, areaRect );
				}
			}
			finally 
			{
				path.Dispose();
				pen.Dispose();
			}
			
		}

		//===========================================================================
		protected override void OnForeColorChanged( EventArgs e )
		{
			base.OnForeColorChanged(e);

			// ForeColor is used only for the caption text, so the control repaints explicitly when
			// it changes.
			Invalidate();
		}

		//===========================================================================
		protected override void OnTextChanged( EventArgs e )
		{
			base.OnTextChanged(e);
			
			Invalidate();
		}

		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		  DefaultValue( typeof(SystemColors), "ControlLightLight" ) ]
		public Color BackGradientEndColor
		{
			get { return m_backGradientEndColor; }
			set 
			{
				if( m_backGradientEndColor == value )
					return;

				m_backGradientEndColor = value;
				Invalidate();
			}
		}

		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		DefaultValue( typeof(SystemColors), "Control" ) ]
		public Color BackGradientStartColor
		{
			get { return m_backGradientStartColor; }
			set 
			{
				if( m_backGradientStartColor == value )
					return;

				m_backGradientStartColor = value;
				Invalidate();
			}
		}
		
		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		DefaultValue( typeof(GradientType), "None" ) ]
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
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ) ]
		public Color BorderColor
		{
			get { return m_borderColor; }
			set 
			{
				if( m_borderColor == value )
					return;

				m_borderColor = value;
				Invalidate();
			}
		}

		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		DefaultValue( (float)20 ) ]
		public float CornerRadius
		{
			get { return m_cornerRadius; }
			set 
			{
				// Negative radii are stored as 0; only OnPaint applies the 45% cap, so the stored
				// value can exceed what is drawn.
				value = Math.Max( 0, value );

				if( m_cornerRadius == value )
					return;

				m_cornerRadius = value;
				Invalidate();
			}
		}

		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ),
		DefaultValue( 5 ) ]
		public int ShadowOffeset
		{
			get { return m_shadowOffset; }
			set 
			{
				// Negative offsets are stored as 0, so the shadow then follows the frame's path
				// exactly.
				if( value < 0 )
					value = 0;

				if( m_shadowOffset == value )
					return;

				m_shadowOffset = value;
				Invalidate();
			}
		}

		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ) ]
		public Color ShadowColor
		{
			get { return m_shadowColor; }
			set 
			{
				if( m_shadowColor == value )
					return;

				m_shadowColor = value;
				Invalidate();
			}
		}
		
		//===========================================================================
		[ Browsable(true), EditorBrowsable( EditorBrowsableState.Always ) ]
		public Color TextBackColor
		{
			get { return m_textBackColor; }
			set 
			{
				if( m_textBackColor == value )
					return;

				m_textBackColor = value;
				Invalidate();
			}
		}
	}
}
