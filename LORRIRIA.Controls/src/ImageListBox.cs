/*
 * Paints one image, picked by index from an ImageList, centered in a panel and greyed out when the
 * control is disabled. Each setter stores its value only when it differs, then invalidates, so
 * OnPaint reads the current fields on the next repaint. The image list and size mode setters also
 * call DoAutoSize, which resizes the panel around the list's image size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace LORRIRIA.Controls
{
	/// <summary>
	/// Implements a panel that displays an image from a specified image
    /// list.
	/// </summary>
	/// 
	[ToolboxItem(true)]
    public class ImageListBox : Panel
    {
        /// <summary>
        /// CenterImage leaves the panel size alone; AutoSize makes DoAutoSize fit the panel to the
        /// image list.
        /// </summary>
        public enum BoxSizeMode { CenterImage, AutoSize };

        #region Data
        int m_value;
        System.Windows.Forms.ImageList m_images;
        ContentAlignment m_align;
        BoxSizeMode m_sizeMode;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construct
        public ImageListBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Double buffering with all painting done in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints the whole panel on resize, which the centering in OnPaint depends on.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            m_sizeMode = BoxSizeMode.CenterImage;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Acts only in AutoSize mode with a list set, and adds a 2-pixel border to the list's
        /// image size, so 16x16 images give an 18x18 panel. Switching back to CenterImage keeps
        /// whatever size was last set.
        /// </summary>
        void DoAutoSize()
        {
            if (m_sizeMode != BoxSizeMode.AutoSize)
                return;
            if (m_images == null)
                return;

            // compute the desired size of the box
            System.Drawing.Size size = m_images.ImageSize;
            size.Width += 2; size.Height += 2;
            this.Size = size;
            this.Invalidate();
        }

        void SetAlign(ContentAlignment align)
        {
            if (m_align == align)
                return;
            m_align = align;

            this.Invalidate();
        }

        void SetImages(System.Windows.Forms.ImageList images)
        {
            if (m_images == images)
                return;
            m_images = images;

            DoAutoSize();

            this.Invalidate();
        }

        void SetSizeMode(BoxSizeMode sizeMode)
        {
            if (m_sizeMode == sizeMode)
                return;
            m_sizeMode = sizeMode;

            DoAutoSize();

            this.Invalidate();
        }

        void SetValue(int value)
        {
            if (m_value == value)
                return;
            m_value = value;

            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // draw an outline of the panel in design mode
            if (this.DesignMode)
            {
                System.Drawing.Pen p = new System.Drawing.Pen(
                    System.Drawing.Color.Black, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                Rectangle rect = this.ClientRectangle;
                // Shrinking by one keeps the right and bottom edges of the dotted outline inside
                // the client area.
                rect.Width--; rect.Height--;
                e.Graphics.DrawRectangle(p, rect);
            }

            // check our conditions
            if (m_images == null)
                return;
            // An out-of-range index paints only the background, so Value may be set before the
            // list holds that many images; for example, Value 3 with a 3-image list draws nothing.
            if (m_value < 0)
                return;
            if (m_value >= m_images.Images.Count)
                return;

            // get the image to draw
            Image bitmap = m_images.Images[m_value];

            // align the image in the box
            int x;
            int y;
            // Centers with integer halves: a 40-pixel-wide panel and a 16-pixel image give x = 20
            // - 8 = 12. An image larger than the panel gets a negative offset and is clipped.
            x = (int)((Width / 2) - (bitmap.Width / 2) + 0.5);
            y = (int)((Height / 2) - (bitmap.Height / 2) + 0.5);

            // draw the image
            if (this.Enabled)
            {
                e.Graphics.DrawImage(bitmap, x, y);
            }
            else
            {
                // The disabled state draws a greyed copy blended against BackColor instead of the
                // image itself.
                ControlPaint.DrawImageDisabled(e.Graphics,
                    bitmap, x, y, this.BackColor);
            }
        }
        #endregion

        #region Properties
        ContentAlignment ImageAlign
        {
            get
            {
                return m_align;
            }

            set
            {
                SetAlign(value);
            }
        }

        /// <summary>
        /// Maps Value to a flag: any nonzero index reads as true, and writing true or false stores
        /// index 1 or 0, so a two-image list shows image 1 for true.
        /// </summary>
        public bool AsBoolean
        {
            get
            {
                return (((Value == 0) ? false : true));
            }

            set
            {
                Value = value ? 1 : 0;
            }
        }

        public System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return m_images;
            }

            set
            {
                SetImages(value);
            }
        }

        public BoxSizeMode SizeMode
        {
            get
            {
                return m_sizeMode;
            }

            set
            {
                SetSizeMode(value);
            }
        }

        public int Value
        {
            get
            {
                return m_value;
            }

            set
            {
                SetValue(value);
            }
        }

        // Hide the Text Property
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new string Text
        {
            get
            {
                return base.Text;
            }

            // Any assigned text is dropped and the base text is always set to empty; the
            // attributes above hide the property from the designer and IntelliSense.
            set
            {
                base.Text = "";
            }
        }
        #endregion

        #region PanelEx Methods
        /// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is released here, and only on explicit disposal; the
			// assigned ImageList is not disposed by this method.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
    }
}
