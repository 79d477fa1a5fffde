using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
    /// <summary>
    /// Represents a "drop-in" library for up-down arrow buttons.
    /// </summary>
    /// <remarks>Use the properties, methods and events exported by this object to
    /// fine-tune look and behavior of the up-down buttons in your applications.
    /// </remarks>
    [ToolboxItem(true)]
    public class UpDownButtons : System.Windows.Forms.Control
    {
        #region Constants

        /// <summary>
        /// Index of the normal image in the two-slot image arrays; BITMAP_DOWN is the pressed
        /// image.
        /// </summary>
        private const int BITMAP_NORMAL = 0;
        private const int BITMAP_DOWN = 1;

        #endregion

        #region Fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores the value for the layout style of the control.
        /// </summary>
        private LayoutStyle m_style = LayoutStyle.Vertical;
        /// <summary>
        /// Synchronization object.
        /// </summary>
        private object m_lock = new object();

        /// <summary>
        /// References the resulting bitmaps for the up button.
        /// </summary>
        private Bitmap[] m_upBitmaps;
        /// <summary>
        /// References the resulting bitmaps for the down button.
        /// </summary>
        private Bitmap[] m_dnBitmaps;
        /// <summary>
        /// References the currently active button.
        /// </summary>
        private UpDownButton m_activeButton = UpDownButton.None;

        /// <summary>
        /// References the up button.
        /// </summary>
        private System.Windows.Forms.Button m_upButton;
        /// <summary>
        /// References the down button.
        /// </summary>
        private System.Windows.Forms.Button m_dnButton;
        /// <summary>
        /// References the tooltip control.
        /// </summary>
        private System.Windows.Forms.ToolTip m_toolTip;
        /// <summary>
        /// References the timer.
        /// </summary>
        private System.Windows.Forms.Timer m_timer;
        /// <summary>
        /// References the key used to activate the currently active button.
        /// </summary>
        private System.Windows.Forms.Keys m_activeKeyDownKey;

        #endregion

        #region Methods

        #region Win32 Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Win32 Methods

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_upButton = new System.Windows.Forms.Button();
            this.m_dnButton = new System.Windows.Forms.Button();
            this.m_toolTip = new System.Windows.Forms.ToolTip(components);
            this.m_timer = new System.Windows.Forms.Timer(components);
            this.SuspendLayout();
            // 
            // m_upButton
            // 
            this.m_upButton.Location = new System.Drawing.Point(0, 0);
            this.m_upButton.Name = "m_upButton";
            this.m_upButton.Size = new System.Drawing.Size(50, 50);
            this.m_upButton.TabIndex = 0;
            this.m_upButton.UseVisualStyleBackColor = true;
            this.m_upButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButton_MouseDown);
            this.m_upButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnButton_KeyUp);
            this.m_upButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnButton_MouseUp);
            this.m_upButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnButton_KeyDown);
            // 
            // m_dnButton
            // 
            this.m_dnButton.Location = new System.Drawing.Point(0, 51);
            this.m_dnButton.Name = "m_dnButton";
            this.m_dnButton.Size = new System.Drawing.Size(50, 50);
            this.m_dnButton.TabIndex = 1;
            this.m_dnButton.UseVisualStyleBackColor = true;
            this.m_dnButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButton_MouseDown);
            this.m_dnButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnButton_KeyUp);
            this.m_dnButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnButton_MouseUp);
            this.m_dnButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnButton_KeyDown);
            // 
            // m_timer
            // 
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // UpDownButtons
            // 
            this.Controls.Add(this.m_dnButton);
            this.Controls.Add(this.m_upButton);
            this.Size = new System.Drawing.Size(50, 100);
            this.TabStop = false;
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #region Control Overrides

        /// <summary>
        /// The values are signed so that Up/Down can be read as a step direction; None means no
        /// button is being held.
        /// </summary>
        private enum UpDownButton
        {
            Down = -1,
            None = 0,
            Up = 1
        }

        public UpDownButtons()
        {
            // initialize bitmap pointers
            m_upBitmaps = new Bitmap[2];
            m_dnBitmaps = new Bitmap[2];
            // Required designer support
            this.InitializeComponent();
            // control styles
            base.SetStyle(ControlStyles.Selectable, true);
            // Selectable lets the composite control take focus. TabStop is still false, set in
            // InitializeComponent.
            base.SetStyle(ControlStyles.EnableNotifyMessage, true);
            // update bitmaps
            this.UpdateBitmaps();
        }

        /// <summary>
        /// Called when a button is pressed down.
        /// </summary>
        /// <param name="button">The button that was pressed.</param>
        private void ButtonDown(Button button)
        {
            // paranoid
            if (button == null) return;
            // lock
            lock (m_lock)
            {
                // get active button
                m_activeButton = this.GetUpDownButton(button);
                // set interval
                m_timer.Interval = 500;
                // enable timer
                m_timer.Enabled = true;
            }
            // change image
            switch (m_activeButton)
            {
                // The first step fires at once on press; the timer starts the repeat after 500 ms.
                case UpDownButton.Down:
                    m_dnButton.Image = m_dnBitmaps[BITMAP_DOWN];
                    this.OnDecrement(new UpDownButtons.UpDownEventArgs());
                    break;
                case UpDownButton.Up:
                    m_upButton.Image = m_upBitmaps[BITMAP_DOWN];
                    this.OnIncrement(new UpDownButtons.UpDownEventArgs());
                    break;
            }
        }

        /// <summary>
        /// Called when a button is raised.
        /// </summary>
        /// <param name="button">The button that was raised.</param>
        private void ButtonUp(Button button)
        {
            // paranoid
            if (button == null) return;
            // lock
            lock (m_lock)
            {
                // get active button
                m_activeButton = UpDownButton.None;
                // disable timer
                m_timer.Enabled = false;
            }
            // change image
            switch (GetUpDownButton(button))
            {
                // The image is reset by the button that was released, which may not be the one
                // recorded as active.
                case UpDownButton.Down:
                    m_dnButton.Image = m_dnBitmaps[BITMAP_NORMAL];
                    break;
                case UpDownButton.Up:
                    m_upButton.Image = m_upBitmaps[BITMAP_NORMAL];
                    break;
            }
        }

        /// <summary>
        /// Clears and disposes a specified bitmap map array.
        /// </summary>
        /// <param name="bitmaps">An array with two bitmaps to be cleared and disposed.</param>
        /// <remarks>
        /// Use this method to release any previously allocated and/or cached bitmaps before
        /// updating them.
        /// </remarks>
        private void ClearBitmaps(Bitmap[] bitmaps)
        {
            // Each slot is nulled after Dispose so that a second clear, or an aborted redraw,
            // never leaves a disposed image in use.
            for (int i = 0; i < bitmaps.Length; i++)
            {
                if (bitmaps[i] != null) bitmaps[i].Dispose();
                bitmaps[i] = null;
            }
        }

        /// <summary>
        /// Gets the <see cref="UpDownButton"/> constant identifying which of the two buttons
        /// corresponds to the given button object.
        /// </summary>
        /// <param name="button">A <see cref="System.Windows.Forms.Button"/> object.</param>
        /// <returns>A value from the <see cref="UpDownButtons.UpDownButton"/> enumeration identifying which of the two
        /// buttons corresponds to the given object.</returns>
        private UpDownButton GetUpDownButton(Button button)
        {
            if (button == null) return UpDownButton.None;
            // Any button other than the up button counts as Down; only null gives None.
            return button == m_upButton ? UpDownButton.Up : UpDownButton.Down;
        }

        /// <summary>
        /// Updates the <see cref="Image"/> property of the buttons according to the current 
        /// style.
        /// </summary>
        private void UpdateBitmaps()
        {
            // clear images
            ClearBitmaps(m_upBitmaps);
            ClearBitmaps(m_dnBitmaps);
            // width and height
            int width = m_upButton.Width - 8;
            // A 4-pixel margin on each side keeps the arrow inside the button face. A 50x50 button
            // gives a 42x42 image; at 8 pixels or less, no image is made and the buttons show
            // none.
            int height = m_upButton.Height - 8;
            // fix width and height
            if (width < 0) width = 0;
            if (height < 0) height = 0;
            // valid dimension?
            if (width > 0 && height > 0)
            {
                // create bitmap
                Bitmap bitmap = new Bitmap(width, height, 
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // create temporary graphics object
                Graphics g = Graphics.FromImage(bitmap);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // draw the upwards arrow
                int left = 2, top = 2;
                // Inset so the outline drawn by the pen stays inside the bitmap. For width 42:
                // left 2, right 39, centre 20.5, tip from 21 to 20.
                int right = width - 3, bottom = height - 3;
                double centre = (right + left) / 2.0;
                Point[] pts = new Point[]
                {
                    new Point((int)Math.Ceiling(centre), top),
                    new Point(right, bottom),
                    new Point(left, bottom),
                    new Point((int)Math.Floor(centre), top)
                };
                g.DrawPolygon(SystemPens.ControlText, pts);
                g.FillPolygon(SystemBrushes.ControlText, pts);
                // copy bitmap
                m_upBitmaps[0] = new Bitmap(bitmap);
                // Independent copies: the down image is changed in place, and the temporary bitmap
                // is drawn over again just after.
                m_dnBitmaps[0] = new Bitmap(bitmap);
                // rotate bitmap 180 degrees
                m_dnBitmaps[0].RotateFlip(RotateFlipType.Rotate180FlipX);
                // clear and redraw for up 'down' bitmap
                g.Clear(Color.Transparent);
                // The pressed look is the normal arrow moved by one pixel to the right and down.
                g.DrawImage(m_upBitmaps[0], 1, 1);
                m_upBitmaps[1] = new Bitmap(bitmap);
                // clear and redraw for down 'down' bitmap
                g.Clear(Color.Transparent);
                g.DrawImage(m_dnBitmaps[0], 1, 1);
                m_dnBitmaps[1] = new Bitmap(bitmap);
            }
            // update images
            m_upButton.Image = m_upBitmaps[BITMAP_NORMAL];
            // If the buttons are too small these are null, which removes the images.
            m_dnButton.Image = m_dnBitmaps[BITMAP_NORMAL];
        }

        /// <summary>
        /// Updates the control layout.
        /// </summary>
        private void UpdateLayout()
        {
            // get rectangle
            Rectangle rcDisplay = this.DisplayRectangle;
            // default left and top
            m_upButton.Left = rcDisplay.Left;
            // Only the up button is placed here; the down button's position depends on the style.
            m_upButton.Top = rcDisplay.Top;
            // horizontal/vertical?
            if (m_style == LayoutStyle.Vertical)
            {
                // half height
                int half = (int)Math.Floor(rcDisplay.Height / 2.0);
                // fix value
                if (half < 0) half = 0;
                // upper size
                m_upButton.Width = rcDisplay.Width;
                m_upButton.Height = half;
                // lower position
                m_dnButton.Left = rcDisplay.Left;
                // Placed at height − half, so for an odd height the spare pixel sits between the
                // buttons. For example, 101 gives heights of 50 and 50, with the down button at
                // 51. Top is not offset by rcDisplay.Top.
                m_dnButton.Top = rcDisplay.Height - half;
                // lower size
                m_dnButton.Width = rcDisplay.Width;
                m_dnButton.Height = half;
            }
            else
            {
                // half width
                int half = (int)Math.Floor(rcDisplay.Width / 2.0);
                // fix value
                if (half < 0) half = 0;
                // left size
                m_upButton.Width = half;
                m_upButton.Height = rcDisplay.Height;
                // right position;
                m_dnButton.Left = this.Width - half;
                m_dnButton.Top = rcDisplay.Top;
                // right size
                m_dnButton.Width = half;
                m_dnButton.Height = rcDisplay.Height;
            }
            // update bitmaps
            UpdateBitmaps();
        }

        private void OnButton_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return: case Keys.Space:
                    // cast sender
                    Button btn = sender as Button;
                    // get active button
                    UpDownButton ff = GetUpDownButton(btn);
                    // the user has not pressed another button vefore this one?
                    if ((m_activeButton == UpDownButton.None) && (ff != UpDownButton.None))
                    {
                        // save key that activated the trigger
                        m_activeKeyDownKey = e.KeyCode;
                        // notify event handler
                        this.ButtonDown(btn);
                    }
                    break;
            }
        }

        private void OnButton_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the key that started the press can release it, so letting go of Space does not
            // end a press started with Return.
            if (e.KeyCode == m_activeKeyDownKey)
            {
                // cast sender
                Button btn = sender as Button;
                // check button
                UpDownButton ff = GetUpDownButton(btn);
                if (ff == m_activeButton)
                    this.ButtonUp(btn);
            }
        }

        /// <summary>
        /// Mouse presses are not guarded by m_activeButton the way keys are; any press restarts the
        /// timer for that button.
        /// </summary>
        private void OnButton_MouseDown(object sender, MouseEventArgs e)
        {
            // pass on notification
            this.ButtonDown(sender as Button);
        }

        private void OnButton_MouseUp(object sender, MouseEventArgs e)
        {
            // pass on notification
            this.ButtonUp(sender as Button);
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // lock
            lock (m_lock)
            {
                // set interval
                m_timer.Interval = 100;
                // notification
                switch (m_activeButton)
                {
                    case UpDownButton.Down:
                        this.OnDecrement(new UpDownEventArgs());
                        break;
                    case UpDownButton.Up:
                        this.OnIncrement(new UpDownEventArgs());
                        break;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.Resize"/> event.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // notify base class first
            base.OnResize(e);
            // update layout
            this.UpdateLayout();
        }

        #endregion // Control Overrides

        #region Event Handling

        public class UpDownEventArgs : EventArgs //-- UpDownButtons.UpDownEventArgs
        {
            private bool m_large;

            public UpDownEventArgs(bool large)
            {
                m_large = large;
            }
            /// <summary>
            /// Every step raised by this control uses Large = false.
            /// </summary>
            public UpDownEventArgs() : this(false) {}

            public bool Large
            {
                get { return m_large; }
            }
        }

        public delegate void UpDownEventHandler(object 
            sender, UpDownEventArgs e);

        public event UpDownEventHandler Increment;  // UpDownButtons.Increment
        public event UpDownEventHandler Decrement;  // UpDownButtons.Decrement

        protected virtual void OnDecrement(UpDownEventArgs e)
        {
            if (Decrement != null) Decrement(this, e);
        }

        protected virtual void OnIncrement(UpDownEventArgs e)
        {
            if (Increment != null) Increment(this, e);
        }

        #endregion // Event Handling

        #endregion // Methods

        #region Properties

        public enum LayoutStyle
        {
            Vertical,
            Horizontal
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(LayoutStyle), "Vertical")]
        public LayoutStyle Style
        {
            get { return m_style; }
            set
            {
                // Assigning the current style again does no layout work.
                if (m_style == value) return;
                m_style = value;
                this.UpdateLayout();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public string DownToolTip
        {
            get { return m_toolTip.GetToolTip(m_dnButton); }
            set { m_toolTip.SetToolTip(m_dnButton, value); }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public string UpToolTip
        {
            get { return m_toolTip.GetToolTip(m_upButton); }
            set { m_toolTip.SetToolTip(m_upButton, value); }
        }

        #endregion // Properties

    }
}
