/*
 * Paints a progress bar as a gradient rectangle inside an optional border. Its width is the inner
 * width scaled by where Value lies between MinValue and MaxValue. Each property setter stores its
 * value and calls Invalidate only when the value changes, so OnPaint redraws with the new state.
 * Until the control is created the range setters accept anything. OnCreateControl then raises
 * MaxValue to at least MinValue and clamps Value into the range.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace LORRIRIA.Controls
{
	[ToolboxItem(true)]
	public class GradientProgressBar : Control
	{
		//////////////////////////////////////////////////////////////////////////////////////////
		// 
		// Constructor(s)
		// 
		public GradientProgressBar()
		{
			// Default values
			m_borderStyle = BorderStyle.None;
			m_color1 = Color.DarkBlue;
			m_color2 = Color.LightSteelBlue;
			// 90 degrees runs the gradient vertically, with Color1 at the top and Color2 at the
			// bottom.
			m_angle = 90F;
			m_minValue = 0D;
			m_maxValue = 100D;
			m_value = 50D;
		}
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		//
		// Member Variable(s)
		//
		private Color		m_color1;
		private Color		m_color2;
		private BorderStyle	m_borderStyle;
		private float		m_angle;
		private double		m_minValue;
		private double		m_maxValue;
		private double		m_value;
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		//
		// Method(s)
		//
		private double GetValidMinValue(double value)
		{
			if (Created == false)
				return value;
			// After creation, MinValue cannot exceed MaxValue: with a maximum of 100, setting 200
			// stores 100.
			return Math.Min(value, m_maxValue);
		}

		private double GetValidMaxValue(double value)
		{
			if (Created == false)
				return value;
			return Math.Max(value, m_minValue);
		}

		private double GetValidValue(double value)
		{
			if (Created == false)
				return value;
			// Clamps into [min, max]; with a range of 0..100, 150 gives 100 and -5 gives 0.
			return Math.Min(Math.Max(value, m_minValue), m_maxValue);
		}
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		//
		// Overridden Method(s)
		// 
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			if (rect.Width > 0)
			{
				// Get progress portion
				switch (m_borderStyle)
				{
					case BorderStyle.FixedSingle:
						ControlPaint.DrawBorder(g, rect, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
						// Shrinks the fill area by the system border thickness on each side so the
						// gradient stays inside the frame.
						Size size = SystemInformation.BorderSize;
						rect.Inflate(-size.Width, -size.Height);
						break;

					case BorderStyle.Fixed3D:
						ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken);
						size = SystemInformation.Border3DSize;
						rect.Inflate(-size.Width, -size.Height);
						break;
				}
				// For an inner width of 200 and a range of 0..100, a value of 25 gives (int)(200 *
				// 0.25) = 50 pixels; the height and left edge stay unchanged.
				rect.Width = (int)(rect.Width * ((m_value - m_minValue) / (m_maxValue - m_minValue)));

				// Draw the gradient progess bar
				if (rect.Width > 0)
				{
					// The brush is built on the shrunk rectangle, so the full Color1-to-Color2
					// blend spans only the filled part and not the whole bar.
					using (LinearGradientBrush brush = new LinearGradientBrush(rect, m_color1, m_color2, m_angle))
						g.FillRectangle(brush, rect);
				}

			}
		}
	
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The filled width depends on the client width, so a resize needs a full repaint.
			Invalidate();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			// MaxValue is settled first so that the clamp of Value uses the final range; MinValue
			// is left as set.
			m_maxValue = GetValidMaxValue(m_maxValue);
			m_value = GetValidValue(m_value);
		}
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		//
		// Property(ies)
		// 
		public float Angle
		{
			get
			{
				return m_angle;
			}

			set
			{
				if (value != m_angle)
					Invalidate();
				m_angle = value;
			}
		}

		public BorderStyle BorderStyle
		{
			get
			{
				return m_borderStyle;
			}

			set
			{
				if (value != m_borderStyle)
					Invalidate();
				m_borderStyle = value;
			}
		}

		public Color Color1
		{
			get
			{
				return m_color1;
			}

			set
			{
				if (value != m_color1)
					Invalidate();
				m_color1 = value;
			}
		}

		public Color Color2
		{
			get
			{
				return m_color2;
			}

			set
			{
				if (value != m_color2)
					Invalidate();
				m_color2 = value;
			}
		}

		public double MaxValue
		{
			get
			{
				return m_maxValue;
			}

			set
			{
				value = GetValidMaxValue(value);
				if (value != m_maxValue)
					Invalidate();
				m_maxValue = value;
			}
		}

		public double MinValue
		{
			get
			{
				return m_minValue;
			}

			set
			{
				value = GetValidMinValue(value);
				if (value != m_minValue)
					Invalidate();
				m_minValue = value;
			}
		}

		public double Value
		{
			get
			{
				return m_value;
			}

			set
			{
				value = GetValidValue(value);
				if (value != m_value)
					Invalidate();
				m_value = value;
			}
		}
		//------------------------------------------------------------------------------------------
	}
}
