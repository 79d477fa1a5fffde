/*
 * Drives IntegerUpDown, TimeUpDown and TimePicker through keys and property setters. The tests
 * check the steps, clamping to the limits, the text shown, and how moving one limit drags the
 * value and the other limit.
 */
using System;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Xunit;

namespace Tests.Controls
{
	public class UpDownTests
	{
		[Fact]
		public void IntegerUpDown_StepsByKeysWithinLimits_ShownByItsFormatter()
		{
			IntegerUpDown upDown = new IntegerUpDown();
			upDown.Minimum = 0;
			upDown.Maximum = 900;
			upDown.Value = 885;
			upDown.Format = new IntegerMinSecFormater();
			int changes = 0;
			upDown.ValueChanged += delegate { changes++; };
			using (Ui.Show(upDown))
			{
				// The formatter shows seconds as minutes and seconds: 885 = 14 × 60 + 45, giving
				// "14:45".
				Assert.Equal("14:45", Ui.Shown(upDown));
				Ui.Key(upDown, Keys.Up);
				Assert.Equal(886, upDown.Value);
				Ui.Key(upDown, Keys.PageUp);
				Ui.Key(upDown, Keys.PageUp);
				Assert.Equal(900, upDown.Value);
				Assert.Equal("15:00", Ui.Shown(upDown));
				Ui.Type(upDown, "-");
				Assert.Equal(899, upDown.Value);
				// Four changes means Up, each PageUp and '-' all moved the value. The first PageUp
				// must therefore not have reached 900 on its own.
				Assert.Equal(4, changes);
				upDown.Value = -5;
				// -5 is clamped to the minimum 0, shown as "0:00".
				Assert.Equal("0:00", Ui.Shown(upDown));
			}
		}

		[Fact]
		public void IntegerUpDown_NarrowingTheRange_DragsValueAndOtherLimit()
		{
			IntegerUpDown upDown = new IntegerUpDown();
			upDown.Value = 50;
			// A maximum of 10 below the value 50 pulls the value down to 10. A minimum of 20 then
			// lifts both the maximum and the value to 20.
			upDown.Maximum = 10;
			Assert.Equal(10, upDown.Value);
			upDown.Minimum = 20;
			Assert.Equal(20, upDown.Maximum);
			Assert.Equal(20, upDown.Value);
		}

		[Fact]
		public void TimeUpDown_StepsByKeysWithinLimits_InItsFormat()
		{
			TimeUpDown upDown = new TimeUpDown();
			upDown.Format = TimeUpDownFormat.HourMin24;
			upDown.Maximum = new TimeSpan(17, 0, 0);
			upDown.Value = new TimeSpan(16, 59, 30);
			using (Ui.Show(upDown))
			{
				// HourMin24 leaves out the seconds, so 16:59:30 shows as "16:59".
				Assert.Equal("16:59", Ui.Shown(upDown));
				Ui.Key(upDown, Keys.PageUp);
				Assert.Equal(new TimeSpan(17, 0, 0), upDown.Value);
				Ui.Key(upDown, Keys.Down);
				// PageUp stops at the 17:00 maximum, and Down then steps back one second.
				Assert.Equal(new TimeSpan(16, 59, 59), upDown.Value);
				upDown.Format = TimeUpDownFormat.HourMinSec12;
				Assert.Equal("04:59:59 PM", Ui.Shown(upDown));
				upDown.Value = TimeSpan.Zero;
				Ui.Key(upDown, Keys.PageDown);
				Assert.Equal(TimeSpan.Zero, upDown.Value);
			}
		}

		[Fact]
		public void TimePicker_KeepsValueWithinItsTimes_InItsFormat()
		{
			TimePicker picker = new TimePicker();
			int changes = 0;
			picker.ValueChanged += delegate { changes++; };
			using (Ui.Show(picker))
			{
				picker.MinTime = new TimeSpan(8, 0, 0);
				picker.MaxTime = new TimeSpan(17, 0, 0);
				picker.Value = new TimeSpan(18, 30, 0);
				// 18:30 lies past MaxTime, so it is clamped to 17:00.
				Assert.Equal(new TimeSpan(17, 0, 0), picker.Value);
				picker.Value = new TimeSpan(9, 15, 0);
				Assert.True(changes > 0);
				DateTimePicker inner = (DateTimePicker)picker.Controls[0];
				picker.Format = TimePickerFormat.HourMin24;
				Assert.Equal("09:15", inner.Text);
				picker.CustomFormat = " HH.mm ";
				picker.Format = TimePickerFormat.Custom;
				// With " HH.mm " the inner picker is expected to show "0915", without the spaces
				// and the dot.
				Assert.Equal("0915", inner.Text);
			}
		}
	}
}
