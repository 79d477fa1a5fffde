/*
 * Builds an abstract spin control from a label that shows the current value and two small repeat
 * buttons stacked at the right edge. A button click, an arrow or page key, or a typed '+' or '-'
 * becomes a ChangeValueAction passed to UpdateValue. UpdateValue lets the subclass change its
 * value in ChangeValue, refreshes the label from GetValueText, then raises ValueChanged. The
 * control keeps its height tied to the font and border style, and it lays out its children again
 * on every resize. Each spin button raises Click only from its own timer, so holding a button down
 * repeats the change at an increasing rate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LORRIRIA.Controls
{
	public abstract class CustomUpDown : Control
	{
		/// <summary>
		/// Large steps come only from Page Up and Page Down; the buttons and '+' or '-' always use
		/// the small step.
		/// </summary>
		protected enum ChangeValueAction
		{
			Decrement,
			Increment,
			LargeDecrement,
			LargeIncrement,
		}

		/// <summary>
		/// Applies the step to the subclass's own value; the base class never reads that value and
		/// only shows what GetValueText returns.
		/// </summary>
		protected abstract void ChangeValue(ChangeValueAction action);

		protected abstract string GetValueText();

		/// <summary>
		/// Raised by UpdateValue after every action, whether or not ChangeValue actually altered
		/// the value.
		/// </summary>
		public event EventHandler ValueChanged;

		#region Inner Classes

		private static class Defaults
		{
			public const string BackColor = "Window";
			public const string BorderStyle = "Fixed3D";
			public const string TextAlign = "Left";
		}

		private static class Limits
		{
			public const int MinWidth = 50;
			public const int MinHeight = 20;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Read by GetBorderSize and OnPaint, so the height, the layout and the drawn border all
		/// follow this one field.
		/// </summary>
		private BorderStyle m_borderStyle = BorderStyle.Fixed3D;
		private Label m_label = new Label();
		/// <summary>
		/// Both buttons are children of this control, and their Click events are what UpdateValue
		/// listens to.
		/// </summary>
		private SpinButton m_upButton = new SpinButton(SpinButton.Style.Up);
		private SpinButton m_dnButton = new SpinButton(SpinButton.Style.Down);

		#endregion

		#region Constructors

		#region CustomUpDown

		public CustomUpDown()
		{
			// FixedHeight together with the height resets below keeps users from resizing the
			// control vertically; Selectable lets it take focus, so the key overrides receive
			// input.
			SetStyle(ControlStyles.FixedHeight, true);
			SetStyle(ControlStyles.Selectable, true);

			// m_label
			m_label.Parent = this;
			m_label.AutoSize = false;
			m_label.Click += new EventHandler(OnLabel_Click);
			Controls.Add(m_label);

			// m_upButton
			m_upButton.Parent = this;
			m_upButton.Click += new EventHandler(OnUpButton_Click);
			Controls.Add(m_upButton);

			// m_dnButton
			m_dnButton.Parent = this;
			m_dnButton.Click += new EventHandler(OnDownButton_Click);
			Controls.Add(m_dnButton);

			// Initialize properties
			BackColor = SystemColors.Window;
			// Sized from the font and border before any layout has run; the resize this causes
			// runs UpdateLayout.
			Height = CalculateHeight();
			TextAlign = HorizontalAlignment.Left;

			// Virtual GetValueText runs here before the subclass constructor body, so a subclass
			// can rely only on its field initializers at this point.
			UpdateValueText();
		}

		#endregion

		#endregion

		#region Overridables

		// Event handlers

		#region OnLabel_Click

		private void OnLabel_Click(object sender, EventArgs e)
		{
			// Focus control on single click
			Focus();
		}

		#endregion

		#region OnDownButton_Click

		private void OnDownButton_Click(object sender, EventArgs e)
		{
			UpdateValue(ChangeValueAction.Decrement);
		}

		#endregion

		#region OnUpButton_Click

		private void OnUpButton_Click(object sender, EventArgs e)
		{
			UpdateValue(ChangeValueAction.Increment);
		}

		#endregion

		// Helpers

		#region CalculateHeight

		private int CalculateHeight()
		{
			// Leaves room for 1.5 lines of text plus the top and bottom border: a 13 px font and a
			// 2 px border give (int)19.5 + 4 = 23.
			int height = (int)(1.5 * Font.GetHeight());
			Size borderSize = GetBorderSize();
			height += 2 * borderSize.Height;

			return height;
		}

		#endregion

		#region GetBorderSize

		private Size GetBorderSize()
		{
			// With visual styles both fixed styles use the thin BorderSize, because the themed
			// border is drawn the same way for either; only classic drawing gives Fixed3D the
			// thicker Border3DSize.
			if (Application.RenderWithVisualStyles)
			{
				switch (m_borderStyle)
				{
					case BorderStyle.FixedSingle:
					case BorderStyle.Fixed3D:
						return SystemInformation.BorderSize;

					default:
						return new Size(0, 0);
				}
			}
			else
			{
				switch (m_borderStyle)
				{
					case BorderStyle.Fixed3D:
						return SystemInformation.Border3DSize;

					case BorderStyle.FixedSingle:
						return SystemInformation.BorderSize;
						
					default:
						return new Size(0, 0);
				}
			}
		}

		#endregion

		#region GetLayoutRect

		private Rectangle GetLayoutRect()
		{
			Rectangle rect = ClientRectangle;
			Size borderSize = GetBorderSize();
			// Negative inflation shrinks the rectangle by the border on all four sides.
			rect.Inflate(-borderSize.Width, -borderSize.Height);
			return rect;
		}

		#endregion

		#region GetContentAlign

		/// <summary>
		/// The label only uses the Middle row of ContentAlignment, so the vertical part is fixed
		/// and only the horizontal part is exposed as TextAlign.
		/// </summary>
		private System.Drawing.ContentAlignment GetContentAlign(HorizontalAlignment value)
		{
			switch (value)
			{
				case HorizontalAlignment.Left:
					return System.Drawing.ContentAlignment.MiddleLeft;

				case HorizontalAlignment.Center:
					return System.Drawing.ContentAlignment.MiddleCenter;

				case HorizontalAlignment.Right:
					return System.Drawing.ContentAlignment.MiddleRight;

				default:
					return System.Drawing.ContentAlignment.MiddleLeft;
			}
		}

		#endregion

		#region GetHorizontalAlign

		private HorizontalAlignment GetHorizontalAlign(System.Drawing.ContentAlignment value)
		{
			switch (value)
			{
				case System.Drawing.ContentAlignment.MiddleLeft:
					return HorizontalAlignment.Left;

				case System.Drawing.ContentAlignment.MiddleCenter:
					return HorizontalAlignment.Center;

				case System.Drawing.ContentAlignment.MiddleRight:
					return HorizontalAlignment.Right;
			}

			// Any value that is not in the Middle row (set directly on the label) reads back as
			// Left.
			return HorizontalAlignment.Left;
		}

		#endregion

		#region UpdateLayout

		private void UpdateLayout()
		{
			// Don't allow height changes
			Height = Math.Max(CalculateHeight(), Limits.MinHeight);
			// Setting Height or Width here causes another resize, and so another call to this
			// method, only when the size actually changes, so the recursion stops once both floors
			// are met.
			Width = Math.Max(Width, Limits.MinWidth);

			Rectangle layoutRect = GetLayoutRect();

			// Label
			m_label.Left = layoutRect.Left + 2;
			m_label.Top = layoutRect.Top + 2;
			// Uses the up button's width as it stands before this pass sets it below: 15 from the
			// SpinButton constructor on the first layout, then the small icon width.
			m_label.Width = layoutRect.Width - m_upButton.Width - 4;
			m_label.Height = layoutRect.Height - 4;

			// Up Button
			m_upButton.Height = layoutRect.Height / 2;
			m_upButton.Width = SystemInformation.SmallIconSize.Width;
			m_upButton.Left = layoutRect.Right - m_upButton.Width;
			m_upButton.Top = layoutRect.Top;

			// Down Button
			m_dnButton.Height = layoutRect.Height - m_upButton.Height;
			m_dnButton.Width = SystemInformation.SmallIconSize.Width;
			m_dnButton.Left = layoutRect.Right - m_dnButton.Width;
			m_dnButton.Top = layoutRect.Bottom - m_dnButton.Height;
		}

		#endregion

		#region UpdateValue

		private void UpdateValue(ChangeValueAction action)
		{
			// The order matters: the subclass changes its value first, then the label is
			// refreshed, then listeners are told, so handlers see the new text and value.
			ChangeValue(action);
			UpdateValueText();
			OnValueChanged(new EventArgs());
		}

		#endregion

		// Control overrides

		#region IsInputKey

		protected override bool IsInputKey(Keys keyData)
		{
			// Marks these keys as input for this control, so they arrive at OnKeyDown or
			// OnKeyPress instead of being taken for dialog navigation.
			switch (keyData)
			{
				case Keys.Prior:
				case Keys.Next:
				case Keys.Up:
				case Keys.Down:
				case Keys.Add:
				case Keys.Subtract:
					return true;

				default:
					return base.IsInputKey(keyData);
			}
		}

		#endregion

		#region OnEnter

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);

			// Shows focus by highlighting the label; the Invalidate lets OnPaint add the focus
			// rectangle.
			m_label.BackColor = SystemColors.Highlight;
			m_label.ForeColor = SystemColors.HighlightText;
			Invalidate();
		}

		#endregion

		#region OnFontChanged

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);

			// Don't allow height changes
			Height = CalculateHeight();
		}

		#endregion

		#region OnKeyDown

		protected override void OnKeyDown(KeyEventArgs e)
		{
			#region Update the value accordingly to the key pressed
			switch (e.KeyCode)
			{
				case Keys.Up:
					UpdateValue(ChangeValueAction.Increment);
					break;

				case Keys.Down:
					UpdateValue(ChangeValueAction.Decrement);
					break;

				case Keys.Prior:
					UpdateValue(ChangeValueAction.LargeIncrement);
					break;

				case Keys.Next:
					UpdateValue(ChangeValueAction.LargeDecrement);
					break;

				default:
					// Unhandled keys return before e.Handled, so they are left for other
					// processing.
					return;  // break out from OnKeyDown method
			}
			#endregion

			e.Handled = true;
		}

		#endregion

		#region OnKeyPress

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			#region Update the value accordingly to the key pressed
			switch (e.KeyChar)
			{
				case '+':
					UpdateValue(ChangeValueAction.Increment);
					break;

				case '-':
					UpdateValue(ChangeValueAction.Decrement);
					break;

				default:
					return;  // break out from OnKeyPress method
			}
			#endregion

			e.Handled = true;
		}

		#endregion

		#region OnLeave

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);

			// Restores the label to this control's current colours, undoing the OnEnter highlight;
			// Invalidate removes the focus rectangle.
			m_label.BackColor = BackColor;
			m_label.ForeColor = ForeColor;
			Invalidate();
		}

		#endregion

		#region OnPaint

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Draw outer boder
			Rectangle rect = ClientRectangle;
			Rectangle innerRect;

			if (Application.RenderWithVisualStyles)
			{
				#region Draw using Visual Styles
				// BorderStyle.None falls through both switches, so no border is drawn, which
				// matches the zero size from GetBorderSize.
				switch (m_borderStyle)
				{
					case BorderStyle.FixedSingle:
					case BorderStyle.Fixed3D:
						innerRect = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
						ControlPaint.DrawVisualStyleBorder(e.Graphics, innerRect);
						break;
				}
				#endregion
			}
			else
			{
				#region Draw BorderStyle manually
				switch (m_borderStyle)
				{
					case BorderStyle.FixedSingle:
						innerRect = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
						ControlPaint.DrawBorder(e.Graphics, innerRect, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
						break;

					case BorderStyle.Fixed3D:
						innerRect = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
						ControlPaint.DrawBorder3D(e.Graphics, innerRect, Border3DStyle.Sunken);
						break;
				}
				#endregion
			}

			// Draw focus rectangle around label
			if (Focused)
			{
				// Drawn one pixel outside the label, inside the 2 px gap that UpdateLayout leaves
				// around it.
				innerRect = m_label.Bounds;
				innerRect.Inflate(1, 1);
				ControlPaint.DrawFocusRectangle(e.Graphics, innerRect);
			}
		}

		#endregion

		#region OnResize

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			UpdateLayout();
		}

		#endregion

		#region OnValueChanged

		protected virtual void OnValueChanged(EventArgs e)
		{
            // ValueChanged is read once per call here, so it is not raised when there are no
            // subscribers.
            if (ValueChanged != null) ValueChanged(this, e);
		}

		#endregion

		// Utils

		#region UpdateValueText

		protected void UpdateValueText()
		{
			m_label.Text = GetValueText();
		}

		#endregion

		#endregion

		#region Properties

		#region BackColor

		/// <summary>
		/// Redeclared only to attach a designer default; both accessors defer to the base.
		/// </summary>
		[DefaultValue(typeof(SystemColors), Defaults.BackColor)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		#endregion

		#region BorderStyle

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(BorderStyle), Defaults.BorderStyle)]
		public BorderStyle BorderStyle
		{
			get { return m_borderStyle; }
			set
			{
				// The height is recomputed because the border size feeds CalculateHeight, and
				// Invalidate redraws the border in its new style.
				m_borderStyle = value;

				Height = CalculateHeight();
				Invalidate();
			}
		}

		#endregion

		#region Text

		/// <summary>
		/// Hidden from the designer; the displayed text lives in the label and comes from
		/// GetValueText, not from this property.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		#endregion

		#region TextAlign

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(HorizontalAlign), Defaults.TextAlign)]
		public HorizontalAlignment TextAlign
		{
			// Stored only on the label, converted between the horizontal enum and the Middle-row
			// ContentAlignment in both directions.
			get { return GetHorizontalAlign(m_label.TextAlign); }
			set { m_label.TextAlign = GetContentAlign(value); }
		}

		#endregion

		#endregion

		#region Inner Classes

		#region SpinButton

		private class SpinButton : Control
		{
			#region Inner Classes

			public enum Style
			{
				Up,
				Down,
			}

			private enum State
			{
				Disabled,
				Hot,
				Normal,
				Pressed,
			}

			#endregion

			#region Fields

			private Style m_style;
			private State m_state;

			/// <summary>
			/// Drives the auto-repeat; its Tick is the only path that raises Click for this button.
			/// </summary>
			private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
			/// <summary>
			/// Counts repeats since the last mouse down, including the immediate one, so the
			/// interval can be shortened after 5 and after 10.
			/// </summary>
			private int m_timerTicks = 0;

			#endregion

			#region Constructors

			#region SpinButton

			public SpinButton(Style style)
			{
				m_style = style;
				// Set from Enabled here and again in OnEnabledChanged, so a disabled button starts
				// in and returns to the Disabled look.
				m_state = Enabled ? State.Normal : State.Disabled;

				m_timer.Tick += new EventHandler(OnTimer_Tick);

				Size = new Size(15, 10);
				// Kept out of the tab order; focus that reaches a button anyway is passed to the
				// parent in OnEnter.
				TabStop = false;
			}

			#endregion

			#endregion

			#region Overridables

			// Event handlers

			#region OnTimer_Tick

			protected void OnTimer_Tick(object sender, EventArgs e)
			{
				// Any state other than Pressed stops the timer, so moving the mouse off a held
				// button (OnMouseLeave sets Normal) ends the repeat at the next tick.
				if (m_state == State.Pressed)
				{
					// Calls Control.OnClick directly, bypassing this class's empty override, so
					// Click fires once per tick.
					base.OnClick(e);

					// Speed up value changes
					++m_timerTicks;

					// After mouse down, tick 1 fires at once and ticks 2 to 5 come at 250 ms; from
					// tick 5 they come every 100 ms, and from tick 10 every 10 ms.
					if (m_timerTicks == 5)
						m_timer.Interval = 100;				// 0.100 s

					else if (m_timerTicks == 10)
						m_timer.Interval = 10;				// 0.010 s
				}
				else
					m_timer.Stop();
			}

			#endregion

			// Control overrides

			#region OnClick

			protected override void OnClick(EventArgs e)
			{
				// Do nothing, ordinary clicks are suppressed,
				// Click is raised by the repeat timer instead.
			}

			#endregion

			#region OnEnabledChanged

			protected override void OnEnabledChanged(EventArgs e)
			{
				base.OnEnabledChanged(e);

				m_state = Enabled ? State.Normal : State.Disabled;
				Invalidate();
			}

			#endregion

			#region OnEnter

			protected override void OnEnter(EventArgs e)
			{
				base.OnEnter(e);

				// Focus the owner control when getting focused
				Parent.Focus();
			}

			#endregion

			#region OnMouseDown

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);

				// Focus the owner control when getting focused
				Parent.Focus();

				// Capturing the mouse keeps MouseUp coming to this button even if it is released
				// outside it, so the timer is stopped there.
				Capture = true;
				if (Enabled)
				{
					m_state = State.Pressed;

					m_timerTicks = 0;
					m_timer.Interval = 250;		// 0.250 s

					m_timer.Start();
					// Fires the first change at once instead of waiting a full interval.
					OnTimer_Tick(this, e);
				}

				Invalidate();
			}

			#endregion

			#region OnMouseEnter

			protected override void OnMouseEnter(EventArgs e)
			{
				base.OnMouseEnter(e);

				if (Enabled)
					m_state = State.Hot;

				Invalidate();
			}

			#endregion

			#region OnMouseLeave

			protected override void OnMouseLeave(EventArgs e)
			{
				base.OnMouseLeave(e);

				if (Enabled)
					m_state = State.Normal;

				Invalidate();
			}

			#endregion

			#region OnMouseUp

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);

				Capture = false;
				if (Enabled)
					m_state = State.Normal;

				// The timer is stopped even when the button is disabled.
				m_timer.Stop();
				Invalidate();
			}

			#endregion

			#region OnPaint

			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);

				if (Application.RenderWithVisualStyles)
				{
					DrawVisualButton(e.Graphics);
				}
				else
				{
					DrawNormalButton(e.Graphics);
				}
			}

			#endregion

			#region GetVisualStyleElement

			/// <summary>
			/// Maps each style and state pair to its themed spin-button part; the exception is
			/// reached only for an enum value outside the declared members.
			/// </summary>
			private VisualStyleElement GetVisualStyleElement()
			{
				switch (m_style)
				{
					case Style.Up:
						switch (m_state)
						{
							case State.Disabled:
								return VisualStyleElement.Spin.Up.Disabled;
								
							case State.Normal:
								return VisualStyleElement.Spin.Up.Normal;
								
							case State.Hot:
								return VisualStyleElement.Spin.Up.Hot;
								
							case State.Pressed:
								return VisualStyleElement.Spin.Up.Pressed;
						}
						break;
						
					case Style.Down:
						switch (m_state)
						{
							case State.Disabled:
								return VisualStyleElement.Spin.Down.Disabled;
								
							case State.Normal:
								return VisualStyleElement.Spin.Down.Normal;
								
							case State.Hot:
								return VisualStyleElement.Spin.Down.Hot;
								
							case State.Pressed:
								return VisualStyleElement.Spin.Down.Pressed;
						}
						break;
				}

				throw new Exception();
			}
			
			#endregion

			#region GetScrollButton

			private ScrollButton GetScrollButton()
			{
				switch (m_style)
				{
					case Style.Up:
						return System.Windows.Forms.ScrollButton.Up;

					case Style.Down:
						return System.Windows.Forms.ScrollButton.Down;

					default:
						throw new Exception();
				}
			}

			#endregion

			#region GetButtonState

			private ButtonState GetButtonState()
			{
				switch (m_state)
				{
					case State.Disabled:
						return ButtonState.Inactive;

					case State.Normal:
						return ButtonState.Normal;

					// Classic drawing has no hover look, so Hot is drawn the same as Normal.
					case State.Hot:
						return ButtonState.Normal;

					case State.Pressed:
						return ButtonState.Pushed;

					default:
						throw new Exception();
				}
			}

			#endregion

			#region DrawVisualButton

			private void DrawVisualButton(Graphics graphics)
			{
				VisualStyleRenderer renderer = new VisualStyleRenderer(GetVisualStyleElement());
				renderer.DrawBackground(graphics, ClientRectangle);
			}

			#endregion

			#region DrawNormalButton

			private void DrawNormalButton(Graphics graphics)
			{
				ControlPaint.DrawScrollButton(graphics, ClientRectangle, GetScrollButton(), GetButtonState());
			}

			#endregion

			#endregion
		}

		#endregion

		#endregion
	}
}
