/*
 * Draws a splitter with a CustomBorder around it and, by dock side, a grip of paired light and
 * dark lines. The border is painted on the base display area. DisplayRectangle reports that area
 * shrunk by the border, so the grip sits inside it. Each grip painter returns at once unless
 * m_showGrip is set, and the constructor clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LORRIRIA.Controls
{
	[ToolboxItem(true)]
	public class BorderSplitter : Splitter
	{
		//////////////////////////////////////////////////////////////////////////////////////////
		// 
		//	Constant Declaration(s)
		// 
		const int LINE_SIZE = 2; 
		/// <summary>
		/// The number of light/dark line pairs in the grip; the first pair also starts this many
		/// pixels left of centre.
		/// </summary>
		const int LINE_COUNT = 2; 
		const int GRIP_SIZE = 4;
		const int GRIP_LENGTH = 100;
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		// 
		//	Constructor (s)
		// 
		public BorderSplitter()
		{
			m_outerBorder = new CustomBorder(this);
			m_showGrip = false;
		}
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		// 
		//	Member variable(s)
		// 
		private CustomBorder	m_outerBorder;
		private bool			m_showGrip;
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		// 
		//	Method(s)
		// 
		private void PaintHorizontalGrip(Graphics g)
		{
			if (m_showGrip == false)
				return;
		}

		private void PaintVerticalGrip(Graphics g)
		{
			if (m_showGrip == false)
				return;
			Rectangle r = DisplayRectangle;
			// For a 6 x 300 display rectangle at the origin, the height is min(296, 100) = 100,
			// left is 0 + 3 - 2 = 1 and top is 150 - 50 = 100, so pairs are drawn at x 1/2 and 3/4
			// from y 100 to 200.
			int iHeight = Math.Min(r.Height - GRIP_SIZE, GRIP_LENGTH);
			int iLeft = r.Left + r.Width / 2 - LINE_COUNT;
			int iTop = r.Top + r.Height / 2 - iHeight / 2;
			int iBottom = iTop + iHeight;
			for (int i = 1; i <= LINE_COUNT; i++)
			{
				if (iLeft > Width)
					break;
				g.DrawLine(SystemPens.ControlLightLight, iLeft, iTop, iLeft, iBottom );
				g.DrawLine(SystemPens.ControlDark, iLeft + LINE_SIZE / 2, iTop, iLeft + LINE_SIZE / 2, iBottom);
				iLeft += LINE_SIZE;
			}
		}
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		// 
		//	Overridden Method (s)
		// 
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// Draw border
			Rectangle rect = base.DisplayRectangle;
			// The border uses the unshrunk base rectangle, passed by reference so Draw may adjust
			// it, while the grip painters read DisplayRectangle instead.
			m_outerBorder.Draw(e.Graphics, ref rect);

			// Draw grip
			switch (Dock)
			{
				case DockStyle.Top:
				case DockStyle.Bottom:
					PaintHorizontalGrip(e.Graphics);
					break;
				case DockStyle.Left:
				case DockStyle.Right:
					PaintVerticalGrip(e.Graphics);
					break;
			}
		}

		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r = base.DisplayRectangle;
				// Callers of DisplayRectangle, including PaintVerticalGrip, get the area inside
				// the outer border.
				m_outerBorder.ShrinkRectangle(ref r);
				return r;
			}
		}
		//------------------------------------------------------------------------------------------
		//////////////////////////////////////////////////////////////////////////////////////////
		// 
		//	Property (ies)
		// 
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CustomBorder OuterBorder
		{
			get
			{
				return m_outerBorder;
			}
		}
		//------------------------------------------------------------------------------------------
	}
}
