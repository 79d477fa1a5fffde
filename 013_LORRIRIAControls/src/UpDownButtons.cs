/*
 * A pair of arrow buttons that raises Increment and Decrement, stacked or side by side according
 * to Style. A press, by mouse or by Return or Space on the focused button, raises one event at
 * once. It also starts a timer that repeats the event after 500 ms and then every 100 ms until
 * release. m_activeButton, guarded by m_lock, is the state shared by the press handlers and the
 * timer. Each resize runs UpdateLayout, which sizes the buttons and then calls UpdateBitmaps to
 * redraw the arrows to fit. ScaleControl replaces the framework's child scaling and always scales
 * from the bounds captured on its first call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
  [ToolboxItem(true)]
  public class UpDownButtons : Control
  {
    private const int BITMAP_NORMAL = 0;
    private const int BITMAP_DOWN = 1;
    /// <summary>
    /// This lock guards m_activeButton and the timer settings, which both the press and release
    /// handlers and the timer tick change.
    /// </summary>
    private object m_lock = new object();
    private LayoutStyle m_style = LayoutStyle.Vertical;
    /// <summary>
    /// Each array has two slots, indexed by BITMAP_NORMAL and BITMAP_DOWN, and UpdateBitmaps
    /// rebuilds them on every layout.
    /// </summary>
    private Bitmap[] m_upBitmaps;
    private Bitmap[] m_dnBitmaps;
    private UpDownButton m_activeButton = UpDownButton.None;
    /// <summary>
    /// Records which key started a keyboard press, so that only releasing that same key ends it.
    /// </summary>
    private Keys m_activeKeyDownKey = Keys.None;
    /// <summary>
    /// Captured on the first ScaleControl call and never updated, so every later scale is computed
    /// from these bounds.
    /// </summary>
    private Point? m_designLocation = null;
    private Size? m_designSize = null;
    private IContainer components;
    private Button m_upButton;
    private Button m_dnButton;
    private ToolTip m_toolTip;
    private System.Windows.Forms.Timer m_timer;
    public enum LayoutStyle { Vertical, Horizontal };
    /// <summary>
    /// None means no press is in progress; Up and Down identify which button is held.
    /// </summary>
    private enum UpDownButton { Down = -1, None = 0, Up = 1 };
    public event UpDownEventHandler Increment;
    public event UpDownEventHandler Decrement;
    public delegate void UpDownEventHandler(object sender, UpDownEventArgs e);

    /// <summary>
    /// Large is false for every event raised in this class, because each one is created with the
    /// parameterless constructor.
    /// </summary>
    public class UpDownEventArgs : EventArgs
    {
      private bool m_large;

      public UpDownEventArgs(bool large)
        : base()
      {
        this.m_large = large;
      }

      public UpDownEventArgs() : this(false)
      {
        // Nothing to do here.
      }

      public bool Large
      {
        get { return this.m_large; }
      }
    }

    public UpDownButtons()
    {
      // The arrays must exist before InitializeComponent runs. Setting Size there can raise
      // OnResize, which reaches ClearBitmaps through UpdateLayout and UpdateBitmaps.
      this.m_upBitmaps = new Bitmap[2];
      this.m_dnBitmaps = new Bitmap[2];

      this.InitializeComponent();
      this.SetStyle(ControlStyles.Selectable, true);
      this.SetStyle(ControlStyles.EnableNotifyMessage, true);

      // This draws arrows for the designer's initial 50x50 buttons; later resizes redraw them.
      this.UpdateBitmaps();
    }

    #region Support Functions...

    /// <summary>
    /// Records the press and arms the timer with a 500 ms first delay under the lock. It then shows
    /// the pressed image and raises one event immediately; OnTimer_Tick produces the repeats.
    /// </summary>
    private void ButtonDown(Button button)
    {
      if (button == null)
      {
        return;
      }

      lock (this.m_lock)
      {
        this.m_activeButton = this.GetUpDownButton(button);
        this.m_timer.Interval = 500;
        this.m_timer.Enabled = true;
      }

      switch (this.m_activeButton)
      {
        case UpDownButton.Down:
        {
          this.m_dnButton.Image = this.m_dnBitmaps[BITMAP_DOWN];
          this.OnDecrement(new UpDownEventArgs());
          break;
        }

        case UpDownButton.Up:
        {
          this.m_upButton.Image = this.m_upBitmaps[BITMAP_DOWN];
          this.OnIncrement(new UpDownEventArgs());
          break;
        }

        default: return;
      }
    }

    /// <summary>
    /// The state is cleared and the timer stopped first, so no repeat fires after release. The
    /// image is reset for the button passed in.
    /// </summary>
    private void ButtonUp(Button button)
    {
      if (button == null)
      {
        return;
      }

      lock (this.m_lock)
      {
        this.m_activeButton = UpDownButton.None;
        this.m_timer.Enabled = false;
      }

      switch (this.GetUpDownButton(button))
      {
        case UpDownButton.Down:
        {
          this.m_dnButton.Image = this.m_dnBitmaps[BITMAP_NORMAL];
          break;
        }

        case UpDownButton.Up:
        {
          this.m_upButton.Image = this.m_upBitmaps[BITMAP_NORMAL];
          break;
        }

        default: return;
      }
    }

    /// <summary>
    /// Disposes each old image and nulls its slot, so a zero-size redraw leaves the slots empty.
    /// </summary>
    private void ClearBitmaps(Bitmap[] bitmaps)
    {
      for (int i = 0; i < bitmaps.Length; i++)
      {
        if (bitmaps[i] != null)
        {
          bitmaps[i].Dispose();
        }
        bitmaps[i] = null;
      }
    }

    /// <summary>
    /// Any non-null button other than the up button, even one that belongs elsewhere, reads as
    /// Down; null reads as None.
    /// </summary>
    private UpDownButton GetUpDownButton(Button button)
    {
      if (button == null)
      {
        return UpDownButton.None;
      }

      if (button == this.m_upButton)
      {
        return UpDownButton.Up;
      }

      return UpDownButton.Down;
    }

    private void UpdateBitmaps()
    {
      this.ClearBitmaps(this.m_upBitmaps);
      this.ClearBitmaps(this.m_dnBitmaps);

      // The margin is 4 pixels per side. For a 50x50 button the bitmap is 42x42, and with the
      // 2-pixel inner margin the corners are (2,2) and (39,39) with center 20.5. The apex is then
      // the pair (21,2) and (20,2), and the base runs from (2,39) to (39,39).
      int margin = 4;

      int width = this.m_upButton.Width - (2 * margin);
      int height = this.m_upButton.Height - (2 * margin);

      if (width < 0)
      {
        width = 0;
      }

      if (height < 0)
      {
        height = 0;
      }

      // A button under 9 pixels in either direction gets no bitmap, and both buttons then show no
      // image.
      if ((width > 0) && (height > 0))
      {
        Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);

        Graphics graphics = Graphics.FromImage(bitmap);
        graphics.SmoothingMode = SmoothingMode.AntiAlias;

        int innerMargin = 2;

        int width0  = 0 + innerMargin;
        int height0 = 0 + innerMargin;
        int width1  = width  - innerMargin - 1;
        int height1 = height - innerMargin - 1;
        double center = ((width1 + width0) / 2.0);

        Point[] points = new Point[4];
        // Taking the ceiling and floor of the center gives a flat two-pixel tip when the center is
        // fractional and a single point when it is whole.
        points[0] = new Point((int) Math.Ceiling(center), height0);
        points[1] = new Point(width1, height1);
        points[2] = new Point(width0, height1);
        points[3] = new Point((int) Math.Floor(center),   height0);

        graphics.DrawPolygon(SystemPens.ControlText, points);
        graphics.FillPolygon(SystemBrushes.ControlText, points);

        this.m_upBitmaps[BITMAP_NORMAL] = new Bitmap(bitmap);
        this.m_dnBitmaps[BITMAP_NORMAL] = new Bitmap(bitmap);
        // A 180-degree rotation plus a horizontal flip amounts to a vertical flip, turning the up
        // triangle into a down one.
        this.m_dnBitmaps[BITMAP_NORMAL].RotateFlip(RotateFlipType.Rotate180FlipX);

        // This draws the images one pixel to the right and bottom to emulate button movement.

        graphics.Clear(Color.Transparent);
        // The work bitmap is reused as the canvas for each pressed image. Clearing it to
        // transparent first stops the unshifted triangle from showing under the shifted copy.
        graphics.DrawImage(this.m_upBitmaps[BITMAP_NORMAL], 1, 1);

        this.m_upBitmaps[BITMAP_DOWN] = new Bitmap(bitmap);

        graphics.Clear(Color.Transparent);
        graphics.DrawImage(this.m_dnBitmaps[BITMAP_NORMAL], 1, 1);

        this.m_dnBitmaps[BITMAP_DOWN] = new Bitmap(bitmap);
      }

      this.m_upButton.Image = this.m_upBitmaps[BITMAP_NORMAL];
      this.m_dnButton.Image = this.m_dnBitmaps[BITMAP_NORMAL];
    }

    private void UpdateLayout()
    {
      // Both branches size the buttons from the display rectangle. UpdateBitmaps then draws from
      // m_upButton's new size, and the down images share that size.
      Rectangle rectangle = this.DisplayRectangle;

      this.m_upButton.Left   = rectangle.Left;
      this.m_upButton.Top    = rectangle.Top;

      switch (this.m_style)
      {
        case LayoutStyle.Vertical:
        {
          int width  = rectangle.Width;
          // Example: for a height of 101 each button is 50 high. The up button sits at 0 and the
          // down button at 51, leaving one pixel row between them.
          int height = (int) Math.Floor(rectangle.Height / 2.0);

          if (height < 0)
          {
            height = 0;
          }

          this.m_upButton.Width  = width;
          this.m_upButton.Height = height;

          this.m_dnButton.Left   = rectangle.Left;
          this.m_dnButton.Top    = rectangle.Height - height;
          this.m_dnButton.Width  = width;
          this.m_dnButton.Height = height;

          break;
        }

        // Any style other than Vertical lands in this branch.
        case LayoutStyle.Horizontal:
        default:
        {
          int width  = (int) Math.Floor(rectangle.Width / 2.0);
          int height = rectangle.Height;

          if (width < 0)
          {
            width = 0;
          }

          this.m_upButton.Width  = width;
          this.m_upButton.Height = height;

          // The down button is aligned to the control's right edge using Width, not the display
          // rectangle.
          this.m_dnButton.Left   = this.Width - width;
          this.m_dnButton.Top    = rectangle.Top;
          this.m_dnButton.Width  = width;
          this.m_dnButton.Height = height;

          break;
        }
      }

      this.UpdateBitmaps();
    }

    #endregion Support Functions...

    #region Event Handlers...

    /// <summary>
    /// Only Return and Space press a button, and only when no press is active. A second key, or a
    /// key on the other button, is ignored until release.
    /// </summary>
    private void OnButton_KeyDown(object sender, KeyEventArgs e)
    {
      Keys keyData = e.KeyCode;

      if ((keyData == Keys.Return) || (keyData == Keys.Space))
      {
        Button button = (sender as Button);

        UpDownButton upDownButton = this.GetUpDownButton(button);

        if ((this.m_activeButton == UpDownButton.None) && (upDownButton != UpDownButton.None))
        {
          this.m_activeKeyDownKey = e.KeyCode;

          this.ButtonDown(button);
        }
      }
    }

    private void OnButton_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == this.m_activeKeyDownKey)
      {
        Button button = (sender as Button);

        // A release counts only if it comes from the button that is currently active.
        if (this.GetUpDownButton(button) == this.m_activeButton)
        {
          this.ButtonUp(button);
        }
      }
    }

    /// <summary>
    /// Mouse presses skip the key bookkeeping, and any mouse button starts a press.
    /// </summary>
    private void OnButton_MouseDown(object sender, MouseEventArgs e)
    {
      this.ButtonDown(sender as Button);
    }

    private void OnButton_MouseUp(object sender, MouseEventArgs e)
    {
      this.ButtonUp(sender as Button);
    }

    /// <summary>
    /// Every tick after the first runs at 100 ms. When no button is active, the tick raises
    /// nothing.
    /// </summary>
    private void OnTimer_Tick(object sender, EventArgs e)
    {
      lock (this.m_lock)
      {
        this.m_timer.Interval = 100;

        switch (this.m_activeButton)
        {
          case UpDownButton.Down: { this.OnDecrement(new UpDownEventArgs()); break; }
          case UpDownButton.Up:   { this.OnIncrement(new UpDownEventArgs()); break; }
          default: return;
        }
      }
    }

    #endregion Event Handlers...

    #region Overrides...

    /// <summary>
    /// Protected virtual, so derived controls can act on a step; nothing is raised when no handler
    /// is attached.
    /// </summary>
    protected virtual void OnDecrement(UpDownEventArgs e)
    {
      if (this.Decrement != null)
      {
        this.Decrement(this, e);
      }
    }

    protected virtual void OnIncrement(UpDownEventArgs e)
    {
      if (this.Increment != null)
      {
        this.Increment(this, e);
      }
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      // Each size change rebuilds the layout and the arrow bitmaps.
      this.UpdateLayout();
    }

    protected override void Dispose(bool disposing)
    {
      // The container owns the tooltip and the timer, which InitializeComponent created with it.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Overrides...

    #region Properties...

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(typeof(LayoutStyle), "Vertical")]
    public LayoutStyle Style
    {
      get { return this.m_style; }
      set
      { 
        // Returning on an unchanged style avoids a needless relayout and bitmap redraw.
        if (this.m_style == value)
        {
          return;
        }

        this.m_style = value;
        this.UpdateLayout();
      }
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue("")]
    public string DownToolTip
    {
      // The ToolTip component stores the text separately for each button.
      get { return this.m_toolTip.GetToolTip(this.m_dnButton); }
      set { this.m_toolTip.SetToolTip(this.m_dnButton, value);  }
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue("")]
    public string UpToolTip
    {
      get { return this.m_toolTip.GetToolTip(this.m_upButton); }
      set { this.m_toolTip.SetToolTip(this.m_upButton, value);  }
    }

    // Design Support...

    protected override bool ScaleChildren
    {
      get { return false; } // We do our own scaling.
    }

    /// <summary>
    /// Every call scales from the bounds seen first, so factors do not compound. For example, a
    /// design width of 50 at factor 1.25 gives ceil(62.5) = 63, and a later factor of 1.5 gives 75
    /// rather than 63 times 1.5.
    /// </summary>
    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
      if (this.m_designLocation == null)
      {
        this.m_designLocation = this.Location;
      }

      if (this.m_designSize == null)
      {
        this.m_designSize = this.Size;
      }

      Point location = this.m_designLocation.Value;
      this.Left = (int) Math.Ceiling(location.X * factor.Width);
      this.Top  = (int) Math.Ceiling(location.Y * factor.Height);

      Size size = this.m_designSize.Value;
      this.Width  = (int) Math.Ceiling(size.Width  * factor.Width);
      this.Height = (int) Math.Ceiling(size.Height * factor.Height);
    }

    #endregion Properties...

    #region Component Designer generated code

    /// <summary>
    /// Both buttons share the same four handlers, which tell them apart by passing the sender to
    /// GetUpDownButton.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.m_upButton = new Button();
      this.m_dnButton = new Button();
      this.m_toolTip = new ToolTip(this.components);
      this.m_timer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // m_upButton
      // 
      this.m_upButton.Location = new Point(0, 0);
      this.m_upButton.Name = "m_upButton";
      this.m_upButton.Size = new Size(50, 50);
      this.m_upButton.TabIndex = 0;
      this.m_upButton.UseVisualStyleBackColor = true;
      this.m_upButton.MouseDown += new MouseEventHandler(this.OnButton_MouseDown);
      this.m_upButton.KeyUp += new KeyEventHandler(this.OnButton_KeyUp);
      this.m_upButton.MouseUp += new MouseEventHandler(this.OnButton_MouseUp);
      this.m_upButton.KeyDown += new KeyEventHandler(this.OnButton_KeyDown);
      // 
      // m_dnButton
      // 
      this.m_dnButton.Location = new Point(0, 51);
      this.m_dnButton.Name = "m_dnButton";
      this.m_dnButton.Size = new Size(50, 50);
      this.m_dnButton.TabIndex = 1;
      this.m_dnButton.UseVisualStyleBackColor = true;
      this.m_dnButton.MouseDown += new MouseEventHandler(this.OnButton_MouseDown);
      this.m_dnButton.KeyUp += new KeyEventHandler(this.OnButton_KeyUp);
      this.m_dnButton.MouseUp += new MouseEventHandler(this.OnButton_MouseUp);
      this.m_dnButton.KeyDown += new KeyEventHandler(this.OnButton_KeyDown);
      // 
      // m_timer
      // 
      this.m_timer.Tick += new EventHandler(this.OnTimer_Tick);
      // 
      // UpDownButtons
      // 
      this.Controls.Add(this.m_dnButton);
      this.Controls.Add(this.m_upButton);
      this.Size = new Size(50, 100);
      this.TabStop = false;
      this.ResumeLayout(false);
    }

    #endregion Component Designer generated code
  }
}
