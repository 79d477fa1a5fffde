/*
 * Paints LORRIRIA controls into bitmaps with DrawToBitmap and samples single pixels. Colours from
 * gradients or shading are compared loosely with Near, and flat fills are compared exactly with
 * ToArgb.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Xunit;

namespace Tests.Controls
{
	public class PaintTests
	{
		static Bitmap Paint(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
			return bitmap;
		}

		/// <summary>
		/// True when R, G and B each differ by less than 40. For example (230, 20, 10) is near red,
		/// but (200, 0, 0) is not, since 55 exceeds the tolerance.
		/// </summary>
		static bool Near(Color expected, Color actual)
		{
			return Math.Abs(expected.R - actual.R) < 40 && Math.Abs(expected.G - actual.G) < 40 && Math.Abs(expected.B - actual.B) < 40;
		}

		[Fact]
		public void GradientAndBorderPanels_PaintTheirGradientsAndBorders()
		{
			GradientPanel gradient = new GradientPanel { Size = new Size(200, 40), BackColor = Color.Red, BackGradientEndColor = Color.Blue, BackGradientType = GradientType.LeftRight };
			BorderPanel border = new BorderPanel { Size = new Size(200, 40), BackColor = Color.White, TopBorderColor = Color.Lime, TopBorderWidth = 3 };
			LORRIRIA.Controls.GroupBox group = new LORRIRIA.Controls.GroupBox { Size = new Size(200, 60), Text = "Group", BackGradientType = GradientType.VerticalCenter };
			// No wider than its border: no inner area to fill.
			GradientPanel thin = new GradientPanel { Size = new Size(2, 40) };
			// Two pixels wide with a one-pixel border on each side leaves no inner width; painting
			// it must simply not throw.
			thin.OuterBorder.LeftWidth = thin.OuterBorder.RightWidth = 1;
			using (Ui.Show(gradient, border, group, thin))
			{
				Paint(thin).Dispose();
				using (Bitmap b = Paint(gradient))
				{
					// x 2 and x 197 lie near the two ends of the 200-pixel left-to-right gradient,
					// so they should be close to the start and end colours.
					Assert.True(Near(Color.Red, b.GetPixel(2, 20)), b.GetPixel(2, 20).ToString());
					Assert.True(Near(Color.Blue, b.GetPixel(197, 20)), b.GetPixel(197, 20).ToString());
				}
				using (Bitmap b = Paint(border))
				{
					// Row 1 lies inside the 3-pixel top border and row 20 in the white body.
					Assert.Equal(Color.Lime.ToArgb(), b.GetPixel(100, 1).ToArgb());
					Assert.Equal(Color.White.ToArgb(), b.GetPixel(100, 20).ToArgb());
				}
				// Paints every GradientType on both panels only to show that none throws; nothing
				// is asserted.
				foreach (GradientType type in Enum.GetValues(typeof(GradientType)))
				{
					group.BackGradientType = type;
					gradient.BackGradientType = type;
					Paint(group).Dispose();
					Paint(gradient).Dispose();
				}
			}
		}

		[Fact]
		public void Led_PaintsItsValuesColour_BrighterWhenOn()
		{
			Led led = new Led { Size = new Size(30, 30), Value = 1 };
			using (Ui.Show(led))
			{
				Color off, on;
				using (Bitmap b = Paint(led))
					off = b.GetPixel(15, 18);
				led.On = true;
				using (Bitmap b = Paint(led))
					on = b.GetPixel(15, 18);
				// With Value 1 the lit colour is expected to be mainly red, and brighter than the
				// unlit one.
				Assert.True(on.R > on.G + 40 && on.R > on.B + 40, on.ToString());
				Assert.True(on.GetBrightness() > off.GetBrightness(), on + " " + off);
				// A value past the last colour shows the last one, Color2 (yellow).
				led.Value = 3;
				using (Bitmap b = Paint(led))
					on = b.GetPixel(15, 18);
				Assert.True(on.G > on.B + 40, on.ToString());
			}
		}

		[Fact]
		public void GradientProgressBar_FillsItsValuesShareOfTheWidth()
		{
			GradientProgressBar bar = new GradientProgressBar { Size = new Size(200, 20), BackColor = Color.White, Color1 = Color.Blue, Color2 = Color.Blue };
			using (Ui.Show(bar))
			{
				bar.MinValue = 0;
				bar.MaxValue = 100;
				bar.Value = 150;
				Assert.Equal(100, bar.Value);
				bar.Value = 50;
				using (Bitmap b = Paint(bar))
				{
					// Value 50 of 0..100 fills about 100 of the 200 pixels, so x 60 is blue and x
					// 150 is still white.
					Assert.True(Near(Color.Blue, b.GetPixel(60, 10)), b.GetPixel(60, 10).ToString());
					Assert.Equal(Color.White.ToArgb(), b.GetPixel(150, 10).ToArgb());
				}
			}
		}

		[Fact]
		public void ImageListBox_ShowsTheImageOfItsValue_AutoSized()
		{
			ImageList images = new ImageList { ImageSize = new Size(16, 16) };
			foreach (Color color in new[] { Color.Red, Color.Lime })
			{
				Bitmap image = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(image))
					g.Clear(color);
				images.Images.Add(image);
			}
			ImageListBox box = new ImageListBox { ImageList = images, SizeMode = ImageListBox.BoxSizeMode.AutoSize };
			using (Ui.Show(box))
			{
				// AutoSize is expected to give 18 by 18 for 16 by 16 images; (9, 9) is its middle.
				Assert.Equal(new Size(18, 18), box.Size);
				// AsBoolean shows image 1 (lime) and Value 0 shows image 0 (red). Value 5, past
				// both images, must not show red.
				box.AsBoolean = true;
				using (Bitmap b = Paint(box))
					Assert.Equal(Color.Lime.ToArgb(), b.GetPixel(9, 9).ToArgb());
				box.Value = 0;
				using (Bitmap b = Paint(box))
					Assert.Equal(Color.Red.ToArgb(), b.GetPixel(9, 9).ToArgb());
				box.Value = 5;
				using (Bitmap b = Paint(box))
					Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(9, 9).ToArgb());
			}
		}
	}
}
