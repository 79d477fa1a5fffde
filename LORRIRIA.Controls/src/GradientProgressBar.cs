/*
 * A progress bar that fills part of its client area with a linear gradient running from Color1 to
 * Color2 at Angle, inside an optional border. The filled width is the client width times (Value -
 * MinValue) / (MaxValue - MinValue). Setters clamp MinValue, MaxValue and Value against each other
 * only once the control is Created, so the designer can assign them in any order. OnCreateControl
 * then brings MaxValue and Value back into range. Each setter invalidates only when the stored
 * value actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace LORRIRIA.Controls
{
    [ToolboxItem(true)]
    public class GradientProgressBar : Control
    {
        private Color m_color1 = Color.DarkBlue;

        private Color m_color2 = Color.LightSteelBlue;

        private BorderStyle m_borderStyle = BorderStyle.None;

        private float m_angle = 90;

        private double m_minValue = 0;

        private double m_maxValue = 100;

        private double m_value = 50;

        public GradientProgressBar()
        {
        }

        private double GetValidMinValue(double value)
        {
            // Before creation, values are stored as given. Afterwards a new minimum is lowered to
            // MaxValue if it is larger.
            return Created ? Math.Min(value, m_maxValue) : value;
        }

        private double GetValidMaxValue(double value)
        {
            // After creation a new maximum is raised to MinValue if it is smaller, so MaxValue >=
            // MinValue holds.
            return Created ? Math.Max(value, m_minValue) : value;
        }

        private double GetValidValue(double value)
        {
            // After creation Value is clamped into [MinValue, MaxValue]. For example, with the
            // range 0..100, a value of 150 becomes 100 and -5 becomes 0.
            return Created ? Math.Min(Math.Max(value, m_minValue), m_maxValue) : value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rect = this.ClientRectangle;

            if (rect.Width > 0)
            {
                switch (m_borderStyle)
                {
                    case BorderStyle.FixedSingle:
                        {
                            ControlPaint.DrawBorder(g, rect, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
                            Size borderSize = SystemInformation.BorderSize;
                            // The fill area shrinks by the system border thickness on every side,
                            // so the gradient never covers the border just drawn.
                            rect.Inflate(-borderSize.Width, -borderSize.Height);
                            break;
                        }
                    case BorderStyle.Fixed3D:
                        {
                            ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken);
                            Size border3DSize = SystemInformation.Border3DSize;
                            rect.Inflate(-border3DSize.Width, -border3DSize.Height);
                            break;
                        }
                }
                // Only the width scales and the height stays full. For example, a 200-pixel client
                // with no border, range 0..100 and value 50 gives 200 * 0.5 = 100 pixels. The cast
                // truncates toward zero.
                rect.Width = (int)(rect.Width * ((this.m_value - this.m_minValue) / (this.m_maxValue - this.m_minValue)));
                // A gradient brush cannot be built from an empty rectangle, so a zero-width fill
                // is skipped.
                if (rect.Width > 0)
                {
                    // The angle is in degrees, measured clockwise from the x axis. The default of
                    // 90 runs Color1 at the top to Color2 at the bottom.
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, m_color1, m_color2, m_angle))
                    {
                        g.FillRectangle(brush, rect);
                    }
                }
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The fill width depends on the client width, so the whole control is repainted after
            // any resize.
            this.Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // MaxValue is fixed first so the range is valid before Value is clamped into it.
            // MinValue is not rechecked here.
            this.m_maxValue = GetValidMaxValue(this.m_maxValue);
            this.m_value = GetValidValue(this.m_value);
        }

        public float Angle
        {
            get
            {
                return m_angle;
            }
            set
            {
                if (value != m_angle)
                {
                    Invalidate();
                }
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
                {
                    Invalidate();
                }
                m_borderStyle = value;
            }
        }

        public Color Color1
        {
            get
            {
                return this.m_color1;
            }
            set
            {
                if (value != this.m_color1)
                {
                    this.Invalidate();
                }
                this.m_color1 = value;
            }
        }

        public Color Color2
        {
            get
            {
                return this.m_color2;
            }
            set
            {
                if (value != this.m_color2)
                {
                    this.Invalidate();
                }
                this.m_color2 = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return this.m_maxValue;
            }
            set
            {
                // The maximum is clamped before the comparison, so a value raised to MinValue that
                // equals the current maximum triggers no repaint.
                value = GetValidMaxValue(value);
                if (value != this.m_maxValue)
                {
                    this.Invalidate();
                }
                this.m_maxValue = value;
            }
        }

        public double MinValue
        {
            get
            {
                return this.m_minValue;
            }
            set
            {
                // After creation a minimum above MaxValue is stored as MaxValue.
                value = GetValidMinValue(value);
                if (value != this.m_minValue)
                {
                    this.Invalidate();
                }
                this.m_minValue = value;
            }
        }

        public double Value
        {
            get
            {
                return this.m_value;
            }
            set
            {
                // The clamped value is the one stored, so reading Value can return something other
                // than what was assigned.
                value = GetValidValue(value);
                if (value != this.m_value)
                {
                    this.Invalidate();
                }
                this.m_value = value;
            }
        }
    }
}
