using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
	/// <summary>
	/// Side toolbar that can hide itself to a narrow tab (TabImage over TabText, written downwards).
	/// Shown, it has its full width and its Splitter resizes it; hidden, only the tab, HiddenWidth
	/// wide, remains. With AutoHide the tab shows the toolbar when the mouse rests on it, and the
	/// toolbar hides again once the mouse has left it.
	/// </summary>
	[ToolboxItem(true)]
	public class ToolbarPanel : Panel
	{
		public enum ToolbarState
		{
			Hidden,
			Shown
		}

		private const int DefaultHiddenWidth = 22;

		private ToolbarState m_state = ToolbarState.Shown;
		private Splitter m_splitter;
		private bool m_autoHide;
		private int m_shownWidth;
		private Image m_tabImage;
		private Padding m_tabImagePadding = Padding.Empty;
		private string m_tabText = String.Empty;
		private List<Control> m_hiddenControls = new List<Control>();
		private Timer m_autoHideTimer = new Timer();

		public ToolbarPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			m_autoHideTimer.Interval = 500;
			m_autoHideTimer.Tick += new EventHandler(OnAutoHideTimer_Tick);
		}

		#region Methods

		/// <summary>
		/// Narrows the toolbar to its tab: its controls and its splitter are hidden.
		/// </summary>
		public void HideToolbar()
		{
			if (m_state == ToolbarState.Hidden)
				return;
			m_autoHideTimer.Stop();
			m_shownWidth = this.Width;
			m_state = ToolbarState.Hidden;
			foreach (Control control in this.Controls)
			{
				if (control.Visible == false)
					continue;
				m_hiddenControls.Add(control);
				control.Visible = false;
			}
			if (m_splitter != null)
				m_splitter.Visible = false;
			this.Width = this.HiddenWidth;
			Invalidate();
		}

		/// <summary>
		/// Gives the toolbar its full width back, with the controls HideToolbar hid and its splitter.
		/// </summary>
		public void ShowToolbar()
		{
			if (m_state == ToolbarState.Shown)
				return;
			m_state = ToolbarState.Shown;
			this.Width = m_shownWidth;
			foreach (Control control in m_hiddenControls)
				control.Visible = true;
			m_hiddenControls.Clear();
			if (m_splitter != null)
				m_splitter.Visible = true;
			BringToFront();
			Invalidate();
		}

		#endregion

		#region Overrides

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			if (m_autoHide == true && m_state == ToolbarState.Hidden)
			{
				ShowToolbar();
				m_autoHideTimer.Start();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_state == ToolbarState.Shown)
				return;
			// The tab: the image at the top, the text below it written downwards.
			int top = m_tabImagePadding.Top;
			if (m_tabImage != null)
			{
				e.Graphics.DrawImage(m_tabImage, m_tabImagePadding.Left, top, m_tabImage.Width, m_tabImage.Height);
				top += m_tabImage.Height + m_tabImagePadding.Bottom;
			}
			using (Brush brush = new SolidBrush(this.ForeColor))
			{
				// Turned a quarter to the right about the tab's top left corner below the image.
				e.Graphics.TranslateTransform(this.Width - (this.Width - this.Font.Height) / 2, top);
				e.Graphics.RotateTransform(90);
				e.Graphics.DrawString(m_tabText, this.Font, brush, 0, 0);
				e.Graphics.ResetTransform();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_autoHideTimer.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers

		private void OnAutoHideTimer_Tick(object sender, EventArgs e)
		{
			// Hides again once the mouse is outside the toolbar and the focus is not in it.
			if (m_autoHide == false || m_state == ToolbarState.Hidden)
			{
				m_autoHideTimer.Stop();
				return;
			}
			if (this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition) || this.ContainsFocus)
				return;
			HideToolbar();
		}

		#endregion

		#region Properties

		[Browsable(true), DefaultValue(false)]
		public bool AutoHide
		{
			get { return m_autoHide; }
			set { m_autoHide = value; }
		}

		/// <summary>
		/// Width of the tab left when the toolbar is hidden: the tab image with its padding, at least
		/// DefaultHiddenWidth.
		/// </summary>
		[Browsable(false)]
		public int HiddenWidth
		{
			get
			{
				int width = (m_tabImage == null) ? 0 : m_tabImage.Width + m_tabImagePadding.Horizontal;
				return Math.Max(width, DefaultHiddenWidth);
			}
		}

		[Browsable(true), DefaultValue(null)]
		public Splitter Splitter
		{
			get { return m_splitter; }
			set { m_splitter = value; }
		}

		[Browsable(true), DefaultValue(ToolbarState.Shown)]
		public ToolbarState State
		{
			get { return m_state; }
			set
			{
				if (value == ToolbarState.Hidden)
					HideToolbar();
				else
					ShowToolbar();
			}
		}

		[Browsable(true), DefaultValue(null)]
		public Image TabImage
		{
			get { return m_tabImage; }
			set { m_tabImage = value; Invalidate(); }
		}

		[Browsable(true)]
		public Padding TabImagePadding
		{
			get { return m_tabImagePadding; }
			set { m_tabImagePadding = value; Invalidate(); }
		}

		[Browsable(true), DefaultValue("")]
		public string TabText
		{
			get { return m_tabText; }
			set { m_tabText = value; Invalidate(); }
		}

		#endregion
	}
}
