/*
 * A Splitter that draws a CustomBorder around itself and, when docked left or right, can paint a
 * grip centred in the area inside that border. The overridden DisplayRectangle gives the base
 * rectangle after the border shrinks it, and OnPaint chooses the grip painter from Dock. The grip
 * is two pairs of light and dark vertical lines, drawn only while m_showGrip is true, and the
 * constructor sets it false.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace LORRIRIA.Controls
{
    [ToolboxItem(true)]
    public class BorderSplitter : Splitter
    {
        private const int LINE_SIZE = 2;
        private const int LINE_COUNT = 2;
        private const int GRIP_SIZE = 4;
        private const int GRIP_LENGTH = 100;

        private CustomBorder m_outerBorder;

        private bool m_showGrip;
        public BorderSplitter()
        {
            m_outerBorder = new CustomBorder(this);
            m_showGrip = false;
        }

        private void PaintHorizontalGrip(Graphics g)
        {
            if (!m_showGrip)
            {
                return;
            }
        }

        private void PaintVerticalGrip(Graphics g)
        {
            if (!m_showGrip)
            {
                return;
            }
            Rectangle rc = this.DisplayRectangle;
            // The grip is at most GRIP_LENGTH long and at least GRIP_SIZE shorter than the area.
            // For example, a height of 300 gives min(296, 100) = 100, and a height of 50 gives 46.
            int height = Math.Min((rc.Height - GRIP_SIZE), GRIP_LENGTH);
            // The first line starts two pixels left of the horizontal centre. For example, Left 0
            // and Width 8 give x = 2, so the pairs fall at 2/3 and 4/5.
            int x = rc.Left + ((rc.Width / 2) - 2);
            int y = rc.Top + (rc.Height / 2);
            int top = y - (height / 2);
            int bottom = top + height;
            for (int i = 1; i <= LINE_COUNT; i++)
            {
                // Drawing stops once a line would fall past the control's width, so a very narrow
                // splitter gets fewer pairs.
                if (x > this.Width)
                {
                    return;
                }
                g.DrawLine(SystemPens.ControlLightLight, x, top, x, bottom);
                g.DrawLine(SystemPens.ControlDark, x + 1, top, x + 1, bottom);
                x = x + LINE_SIZE;
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rc = base.DisplayRectangle;
            // The border is drawn from the base rectangle, which has not been shrunk, while the
            // grip painters read the overridden DisplayRectangle, which lies inside the border.
            m_outerBorder.Draw(e.Graphics, ref rc);
            switch (this.Dock)
            {
                case DockStyle.Top:
                case DockStyle.Bottom:
                    PaintHorizontalGrip(e.Graphics);
                    break;
                case DockStyle.Left:
                case DockStyle.Right:
                    PaintVerticalGrip(e.Graphics);
                    break;
            	default:
            		break;
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rc = base.DisplayRectangle;
                // CustomBorder shrinks the base rectangle, so anything that uses DisplayRectangle
                // stays clear of the border.
                m_outerBorder.ShrinkRectangle(ref rc);
                return rc;
            }
        }
        /// <summary>
        /// Content serialization makes the designer write out the border's own properties. The
        /// border object itself is created once in the constructor and cannot be replaced.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public CustomBorder OuterBorder
        {
            get
            {
                return m_outerBorder;
            }
        }
    }

}
