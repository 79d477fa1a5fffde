/*
 * Paints WinForms tool strips in a custom style. Drop-downs get a flat menu colour, and other
 * strips get a vertical three-stop gradient. Split buttons, plain buttons and menu items get
 * highlight fills and borders that change with their selected, pressed or checked state. Menu item
 * text is redrawn in state-dependent colours. Each override calls the base renderer first, then
 * paints over its output. All colours come from the private fields, and the gradient blend is
 * built once in the constructor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LORRIRIA.MelveNix
{
	/// <summary>
	/// Provides a custom renderer for the .Net ToolStrip class.
	/// </summary>
	public class MelveNixToolStripRenderer : ToolStripRenderer
	{
		#region Fields

		/// <summary>
		/// Built once from the three gradient colour fields; Color is a struct, so later changes to
		/// those fields don't reach the blend unless CreateSettings-style rebuilding via
		/// CreateColorBlend is done again.
		/// </summary>
		private ColorBlend m_colorBlend;
		private Color m_arrowColor = Color.Black;
		private Color m_arrowPressedColor = Color.Silver;
		private Color m_borderColor = SystemColors.ControlDark;
		private Color m_buttonColor = Color.LightSteelBlue;
		private Color m_buttonPressedColor = Color.LightBlue;
		private Color m_buttonCheckedColor = Color.WhiteSmoke;
		private Color m_buttonBorderColor = Color.SteelBlue;
		private Color m_menuColor = Color.WhiteSmoke;
		private Color m_menuHighlightColor = Color.LightSteelBlue;
		private Color m_menuTextColor = Color.Black;
		private Color m_menuTextDisabledColor = Color.Silver;
		private Color m_menuTextHighlightColor = Color.Black;
		private Color m_gradientStartColor = SystemColors.ControlLight;
		private Color m_gradientMiddleColor = SystemColors.Control;
		private Color m_gradientEndColor = SystemColors.ControlDark;

		#endregion

		#region Constructors
		public MelveNixToolStripRenderer()
		{
			CreateColorBlend();
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Stops at 0, 0.5 and 1 place the middle colour exactly halfway across the strip.
		/// </summary>
		private void CreateColorBlend()
		{
			m_colorBlend = new ColorBlend();
			m_colorBlend.Positions = new float[] {0.0f, 0.5f, 1.0f};
			m_colorBlend.Colors = new Color[] { m_gradientStartColor, m_gradientMiddleColor, m_gradientEndColor};
		}
		#endregion
		
		#region Methods

		#region Virtual
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBorder(e);
			ControlPaint.DrawBorder(e.Graphics, e.AffectedBounds, m_borderColor, ButtonBorderStyle.Solid);
		}
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBackground(e);
			if (e.ToolStrip.IsDropDown)
			{
				ToolStripDropDown dropDown = e.ToolStrip as ToolStripDropDown;
				using (SolidBrush brush = new SolidBrush(m_menuColor))
				{
					e.Graphics.FillRectangle(brush, e.AffectedBounds);
				}
			}
			else
			{
				// The two Black colours are placeholders; InterpolationColors replaces them with
				// the three-stop blend. The 90-degree angle runs the gradient top to bottom.
				using (LinearGradientBrush brush = new LinearGradientBrush(e.AffectedBounds, Color.Black, Color.Black, 90.0f, false))
				{
					brush.InterpolationColors = m_colorBlend;
					e.Graphics.FillRectangle(brush, e.AffectedBounds);
				}
			}
		}
		/// <summary>
		/// Draws one rectangle covering both the main part and the drop-down part. It fills it by
		/// state and outlines it, then draws a centred arrow in the drop-down part. Items that
		/// aren't split buttons are left to the base renderer.
		/// </summary>
		protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderSplitButtonBackground(e);
			
			ToolStripSplitButton splitButton = e.Item as ToolStripSplitButton;
			if (splitButton == null) return;

			Rectangle buttonRectangle;
			Rectangle splitterRectangle = splitButton.SplitterBounds;
			

			buttonRectangle = new Rectangle();
			buttonRectangle.X = splitButton.ButtonBounds.Left;
			buttonRectangle.Y = splitButton.ButtonBounds.Top;
			// The width runs from the main button's left edge to the drop-down's right edge, minus
			// 1 so that the right and bottom border lines fall inside the item rather than one
			// pixel outside.
			buttonRectangle.Width = (splitButton.DropDownButtonBounds.Right - buttonRectangle.Left) - 1;
			buttonRectangle.Height = (splitButton.DropDownButtonBounds.Bottom - buttonRectangle.Top) - 1;

			splitterRectangle = splitButton.SplitterBounds;

			if (splitButton.Pressed)
			{
				SolidBrush brush;
				using (brush = new SolidBrush(m_menuColor))
				{
					e.Graphics.FillRectangle(brush, buttonRectangle);
				}
			}

			else if (splitButton.Selected)
			{
				SolidBrush brush;

				using (brush = new SolidBrush(m_buttonColor))
				{
					e.Graphics.FillRectangle(brush, buttonRectangle);
				}

				if (splitButton.ButtonPressed)
				{
					using (brush = new SolidBrush(m_buttonPressedColor))
					{
						e.Graphics.FillRectangle(brush, splitButton.ButtonBounds);
					}
				}
			}

			// Pressed state uses the general border colour; selected-only uses the button border
			// colour.
			if (splitButton.Selected || splitButton.Pressed)
			{
				Color borderColor = splitButton.Pressed ? m_borderColor : m_buttonBorderColor;
				Pen pen;
				using (pen = new Pen(borderColor))
				{
					e.Graphics.DrawLine(pen, buttonRectangle.Left, buttonRectangle.Bottom, buttonRectangle.Left, buttonRectangle.Top);
					e.Graphics.DrawLine(pen, buttonRectangle.Left, buttonRectangle.Top, buttonRectangle.Right, buttonRectangle.Top);
					e.Graphics.DrawLine(pen, buttonRectangle.Right, buttonRectangle.Top, buttonRectangle.Right, buttonRectangle.Bottom); 

					// When pressed, the bottom edge and the splitter line are omitted, leaving the
					// rectangle open at the bottom.
					if (!splitButton.Pressed)
					{
						e.Graphics.DrawLine(pen, buttonRectangle.Left, buttonRectangle.Bottom, buttonRectangle.Right, buttonRectangle.Bottom); 
						e.Graphics.DrawLine(pen, splitterRectangle.Left, splitterRectangle.Top, splitterRectangle.Left, splitterRectangle.Bottom);
					}
				}
			}

			Rectangle dropDownBounds = splitButton.DropDownButtonBounds;

			// The centre is floored to whole pixels. For example, bounds with Left 20 and Width 11
			// give arrowX = 20 + 5 = 25, so the triangle spans x 23 to 28 with its tip at 25,
			// three pixels below the top edge.
			float arrowX = dropDownBounds.Left + (float)Math.Floor(dropDownBounds.Width / 2.0f);
			float arrowY = dropDownBounds.Top + (float)Math.Floor(dropDownBounds.Height / 2.0f);

			PointF[] arrows = 
			{
				new PointF(arrowX - 2.0f, arrowY - 1.0f),
				new PointF(arrowX + 3.0f, arrowY - 1.0f),
				new PointF(arrowX, arrowY + 2.0f)
			};

			Color arrowColor = splitButton.Pressed ? m_arrowPressedColor : m_arrowColor;

			SolidBrush arrowBrush;
			using (arrowBrush = new SolidBrush(arrowColor))
			{
				e.Graphics.FillPolygon(arrowBrush, arrows);
			}
		}
		/// <summary>
		/// Disabled buttons get no custom fill or border.
		/// </summary>
		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderButtonBackground(e);
			
			ToolStripButton button = e.Item as ToolStripButton;
			if (button == null) return;
			if (!button.Enabled) return;

			Rectangle rectangle = button.ContentRectangle;

			int dWidth = button.Width - rectangle.Width;
			int dHeight = button.Height - rectangle.Height;

			// The rectangle moves left and up by half the gap but grows by only half the gap, so
			// its right and bottom edges stay put. For example, a button 23 wide with content 15
			// wide gives a gap of 8, so X drops by 4 and Width grows by 4.
			rectangle.X -= dWidth / 2;
			rectangle.Y -= dHeight / 2;

			rectangle.Width += dWidth / 2;
			rectangle.Height += dHeight / 2;

			// Checked takes precedence over selected; an idle button is filled with Transparent,
			// which leaves the strip background visible.
			Color color = button.Selected ? m_buttonColor : Color.Transparent;
			if (button.Checked) color = m_buttonCheckedColor;
			
			using (SolidBrush brush = new SolidBrush(color))
			{
				e.Graphics.FillRectangle(brush, rectangle);
			}
			
			if (button.Selected || button.Checked)
			{	
				using (Pen pen = new Pen(m_buttonBorderColor))
				{
					e.Graphics.DrawRectangle(pen, rectangle);
				}
			}			
		}
		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderDropDownButtonBackground (e);
		}
		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
			base.OnRenderImageMargin (e);
			using (SolidBrush brush = new SolidBrush(m_gradientMiddleColor))
			{
				e.Graphics.FillRectangle(brush, e.AffectedBounds);
			}
		}
		protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderItemBackground (e);
		}
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderMenuItemBackground(e);
			
			ToolStripMenuItem menuItem = e.Item as ToolStripMenuItem;
			if (menuItem == null) return;

			Color color = menuItem.Selected ? m_menuHighlightColor : m_menuColor;
			// Only selected and enabled items get the highlight fill and border; others keep just
			// the drop-down background.
			if (menuItem.Selected && menuItem.Enabled)
			{
				Rectangle rectangle = menuItem.ContentRectangle;

				using (SolidBrush brush = new SolidBrush(color))
				{
					e.Graphics.FillRectangle(brush, rectangle);
				}
				using (Pen pen = new Pen(m_borderColor))
				{
					e.Graphics.DrawRectangle(pen, rectangle);
				}
			}
		}
		/// <summary>
		/// The custom colour is applied only to menu items; other items get only what the base
		/// renderer does.
		/// </summary>
		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
		{
			base.OnRenderItemText(e);
			if (e.Item is ToolStripMenuItem)
			{
				Color color = e.Item.Selected ? m_menuTextHighlightColor : m_menuTextColor;
				// The disabled colour overrides the highlight, so a hovered disabled item still
				// shows as disabled.
				if (!e.Item.Enabled) color = m_menuTextDisabledColor;

				TextFormatFlags textFlags = TextFormatFlags.VerticalCenter;

				TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, color, Color.Transparent, textFlags);
			}
		}
		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
		{
			base.OnRenderArrow (e);
		}
		#endregion

		#endregion
	}
}
