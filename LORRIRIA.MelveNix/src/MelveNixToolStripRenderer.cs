/*
 * Custom ToolStrip renderer that paints tool strips with a vertical three-stop gradient and
 * drop-down menus with a flat fill. Buttons, split buttons and menu items get fills and borders
 * chosen by their selected, pressed, checked and enabled state. Each override calls the base
 * renderer first and then paints over its output. All colors are fixed in private fields, and the
 * gradient blend is built from three of them once, in the constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
	public class MelveNixToolStripRenderer: ToolStripRenderer
	{
		// Rendering control members:
		ColorBlend m_colorBlend;
		private Color m_arrowColor				 = Color.Black;
		private Color m_arrowPressedColor		 = Color.Silver;
		private Color m_borderColor				 = SystemColors.ControlDark;

		private Color m_buttonColor				 = Color.LightSteelBlue;
		private Color m_buttonPressedColor		 = Color.LightBlue;
		private Color m_buttonCheckedColor		 = Color.WhiteSmoke;
		
		private Color m_buttonBorderColor		 = Color.SteelBlue;

		private Color m_menuColor				 = Color.WhiteSmoke;
		private Color m_menuHighlightColor		 = Color.LightSteelBlue;
		private Color m_menuTextColor			 = Color.Black;
		private Color m_menuTextDisabledColor	 = Color.Silver;
		private Color m_menuTextHighlightColor	 = Color.Black;

		private Color m_gradientStartColor		 = SystemColors.ControlLight;
		private Color m_gradientMiddleColor		 = SystemColors.Control;
		private Color m_gradientEndColor		 = SystemColors.ControlDark;

		public MelveNixToolStripRenderer()
		{
			CreateColorBlend();
		}

		private void CreateColorBlend()
		{
			// Stops at 0, 0.5 and 1 put the middle color exactly halfway between start and end;
			// the blend is built once, so it reflects the field values at construction.
			m_colorBlend = new ColorBlend();
			m_colorBlend.Positions = new float[] { 0.0F, 0.5F, 1.0F };
			m_colorBlend.Colors = new Color[] { m_gradientStartColor, m_gradientMiddleColor, m_gradientEndColor };
		}

		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBorder(e);
			ControlPaint.DrawBorder(e.Graphics, e.AffectedBounds, m_borderColor, ButtonBorderStyle.Solid);
		}

		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBackground(e);

			// Drop-down menus get a flat menu color; every other strip gets the gradient.
			if(e.ToolStrip.IsDropDown)
			{
				ToolStripDropDown dropDown = e.ToolStrip as ToolStripDropDown;
				using(SolidBrush brush = new SolidBrush(m_menuColor))
				{
					e.Graphics.FillRectangle(brush, e.AffectedBounds);
				}
			}
			else
			{
				// The two end colors passed here are replaced by InterpolationColors on the next
				// line; an angle of 90 runs the gradient from top to bottom.
				using(LinearGradientBrush linearGradientBrush = new LinearGradientBrush(e.AffectedBounds, Color.Black, Color.Black, 90, false))
				{
					linearGradientBrush.InterpolationColors = m_colorBlend;
					e.Graphics.FillRectangle(linearGradientBrush, e.AffectedBounds);
				}

			}
		}

		protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderSplitButtonBackground(e);

			ToolStripSplitButton splitButton = e.Item as ToolStripSplitButton;
			if(splitButton == null)return;

			// The rectangle spans the main button and the drop-down part together, less one pixel
			// in width and height, so lines drawn on its Right and Bottom edges stay inside the
			// item.
			Rectangle bounds = new Rectangle();
			bounds.X		 = splitButton.ButtonBounds.Left;
			bounds.Y		 = splitButton.ButtonBounds.Top;
			bounds.Width	 = splitButton.DropDownButtonBounds.Right - bounds.Left - 1;
			bounds.Height	 = splitButton.DropDownButtonBounds.Bottom- bounds.Top - 1;

			Rectangle splitterBounds = splitButton.SplitterBounds;

			// The pressed branch fills with the menu color; the selected branch fills with the
			// button color and, while ButtonPressed is true, repaints the main part's bounds in
			// the pressed color.
			if(splitButton.Pressed)
			{
				using(SolidBrush brush = new SolidBrush(m_menuColor))
				{
					e.Graphics.FillRectangle(brush, bounds);
				}
			}
			else if(splitButton.Selected)
			{
				using(SolidBrush brush = new SolidBrush(m_buttonColor))
				{
					e.Graphics.FillRectangle(brush, bounds);
				}
				if(splitButton.ButtonPressed)
				{
					using(SolidBrush brush = new SolidBrush(m_buttonPressedColor))
					{
						e.Graphics.FillRectangle(brush, splitButton.ButtonBounds);
					}
				}
			}

			if(splitButton.Selected || splitButton.Pressed)
			{
				Color color = splitButton.Pressed ? m_borderColor : m_buttonBorderColor;
				using(Pen pen = new Pen(color))
				{
					e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom, bounds.Left, bounds.Top);
					e.Graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
					e.Graphics.DrawLine(pen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
					// While pressed, the bottom edge and the splitter line are left out, so the
					// outline stays open at the bottom.
					if(!splitButton.Pressed)
					{
						e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
						e.Graphics.DrawLine(pen, splitterBounds.Left, splitterBounds.Top, splitterBounds.Left, splitterBounds.Bottom);
					}
				}
			}

			Rectangle dropDownBounds = splitButton.DropDownButtonBounds;
			// Example: drop-down bounds at Left 40, Top 0, Width 11, Height 22 give left 45 and
			// top 11, so the triangle's top edge runs from x 43 to 48 at y 10 and its tip sits at
			// (45, 13).
			float left	 = dropDownBounds.Left + (float)Math.Floor((dropDownBounds.Width/2.0f));
			float top	 = dropDownBounds.Top + (float)Math.Floor((dropDownBounds.Height/2.0f));

			PointF[] arrow = new PointF[3];
			arrow[0] = new PointF(left-2, top-1);
			arrow[1] = new PointF(left+3, top-1);
			arrow[2] = new PointF(left,   top+2);

			Color arrowColor = splitButton.Pressed ? m_arrowPressedColor : m_arrowColor;
			Brush brushy = new SolidBrush(arrowColor);
			try
			{
				e.Graphics.FillPolygon(brushy, arrow);
			}
			finally
			{
				if(brushy!=null)brushy.Dispose();
			}
		}

		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderButtonBackground(e);

			ToolStripButton button = e.Item as ToolStripButton;
			if(button == null)return;

			// Disabled buttons keep only what the base renderer drew.
			if(!button.Enabled)return;

			Rectangle bounds = button.ContentRectangle;

			//Make the entire button's bounds the same
			int extraW = button.Width- bounds.Width;
			int extraH = button.Height-bounds.Height;

			// Moves the origin back by half the gap between item size and content size, and grows
			// the size by the same half; e.g. Width 23 with content X 4 and Width 15 gives X 0 and
			// Width 19.
			bounds.X -= extraW/2;
			bounds.Y -= extraH/2;
			bounds.Width  += extraW/2;
			bounds.Height += extraH/2;

			Color buttonColor = button.Selected ? m_buttonColor : Color.Transparent;
			// Checked overrides the hover color; a button that is neither selected nor checked
			// gets a transparent fill and no border.
			if(button.Checked)buttonColor = m_buttonCheckedColor;

			using(SolidBrush SB = new SolidBrush(buttonColor))
			{
				e.Graphics.FillRectangle(SB, bounds);
			}

			if(button.Selected || button.Checked)
			{
				using(Pen p = new Pen(m_buttonBorderColor))
				{
					e.Graphics.DrawRectangle(p, bounds);
				}
			}
		}

		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderDropDownButtonBackground(e);
		}

		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
			base.OnRenderImageMargin(e);
			using(SolidBrush brush = new SolidBrush(m_gradientMiddleColor))
			{
				e.Graphics.FillRectangle(brush, e.AffectedBounds);
			}
		}

		protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderItemBackground(e);

		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderMenuItemBackground(e);

			ToolStripMenuItem menuItem = e.Item as ToolStripMenuItem;
			if(menuItem == null)return;

			// Only a selected, enabled item is painted here, so within that branch backColor is
			// the highlight color; any other item gets nothing beyond the base drawing.
			Color backColor = menuItem.Selected ? m_menuHighlightColor : m_menuColor;

			if(menuItem.Selected && menuItem.Enabled)
			{
				Rectangle bounds = menuItem.ContentRectangle;

				using(SolidBrush brush = new SolidBrush(backColor))
				{
					e.Graphics.FillRectangle(brush, bounds);
				}

				using(Pen border = new Pen(m_borderColor))
				{
					e.Graphics.DrawRectangle(border, bounds);
				}
			}
		}

		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
		{
			base.OnRenderItemText(e);

			// Only menu item text is redrawn, over what the base already drew; the disabled color
			// takes precedence over the highlight color.
			if(!(e.Item is ToolStripMenuItem))return;

			Color textColor = e.Item.Selected ? m_menuTextHighlightColor : m_menuTextColor;
			if(!e.Item.Enabled)textColor = m_menuTextDisabledColor;

			TextFormatFlags flags =	TextFormatFlags.VerticalCenter;
			TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, textColor, Color.Transparent, flags);
		}

		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
		{
			base.OnRenderArrow(e);

		}


	}
}
