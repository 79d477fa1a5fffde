/*
 * Checks LORRIRIA's static helpers with fixed inputs. It covers XmlTool node and attribute round
 * trips, EnumTool descriptions and fallbacks, and unit conversion and naming. It also covers hex
 * and string conversion, byte order, and NumericUnion's byte view. Most calls take a default, and
 * many cases check that missing or bad input returns that default instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Xml;
using LORRIRIA;
using Xunit;

namespace Tests.Core
{
	public class ToolTests
	{
		/// <summary>
		/// Red carries a Description and Green none, so the two GetDescription cases differ. The
		/// value 2 maps to Green and 9 maps to no member.
		/// </summary>
		enum Colour { [Description("Bright red")] Red = 1, Green = 2 }

		[Fact]
		public void XmlToolWritesAndReadsNodesAndAttributes()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode root = doc.AppendChild(doc.CreateElement("root"));
			XmlTool.WriteNode(root, "Port", "/dev/ttyUSB0");
			XmlTool.WriteNode(root, "Size", 4096);
			XmlTool.WriteNode(root, "Parity", Colour.Green);
			XmlTool.WriteNode(root, "Ratio", 2.5);

			Assert.Equal("/dev/ttyUSB0", XmlTool.ReadNode(root, "Port", "COM1"));
			Assert.Equal(4096, XmlTool.ReadNode(root, "Size", 100));
			// Reading an enum takes its type so the stored text can be parsed back.
			Assert.Equal(Colour.Green, XmlTool.ReadNode(root, "Parity", typeof(Colour), Colour.Red));
			Assert.Equal(2.5, XmlTool.ReadNode(root, "Ratio", 0.0));
			Assert.Equal(100, XmlTool.ReadNode(root, "Missing", 100));
			// A null parent node yields the default.
			Assert.Equal("COM1", XmlTool.ReadNode(null, "Port", "COM1"));

			XmlElement e = doc.CreateElement("item");
			e.SetAttribute("count", "12");
			e.SetAttribute("on", "true");
			e.SetAttribute("bad", "x");
			Assert.Equal(12, XmlTool.ReadAttribute(e, "count", 0));
			Assert.True(XmlTool.ReadAttribute(e, "on", false));
			// "x" is not an int, so the default 5 comes back; a missing attribute also gives its
			// default.
			Assert.Equal(5, XmlTool.ReadAttribute(e, "bad", 5));
			Assert.Equal("d", XmlTool.ReadAttribute(e, "none", "d"));
		}

		[Fact]
		public void EnumToolParsesAndDescribes()
		{
			Assert.Equal("Bright red", EnumTool.GetDescription(Colour.Red));
			Assert.Equal("Green", Colour.Green.GetDescription());
			Assert.Equal(Colour.Green, EnumTool.Parse(typeof(Colour), "Green", Colour.Red));
			// An unknown name or number falls back to the default. So does a value of another
			// enum: DayOfWeek.Monday is 1, Red's number, yet Green, the default, is returned.
			Assert.Equal(Colour.Red, EnumTool.Parse(typeof(Colour), "Blue", Colour.Red));
			Assert.Equal(Colour.Green, EnumTool.ToEnum(2, typeof(Colour), Colour.Red));
			Assert.Equal(Colour.Red, EnumTool.ToEnum(9, typeof(Colour), Colour.Red));
			Assert.Equal(Colour.Green, EnumTool.ToEnum(DayOfWeek.Monday, typeof(Colour), Colour.Green));
		}

		[Fact]
		public void UnitsConvertAndAbbreviate()
		{
			// (212 − 32) × 5/9 = 100 °C, and adding 273.15 gives 373.15 K. 1 ft = 0.3048 m, and 1
			// / 0.3048 = 3.2808398950131235. Comparing to 9 decimal places absorbs floating-point
			// error.
			Assert.Equal(100.0, UnitsTool.Convert(212.0, Units.DegreesFahrenheit, Units.DegreesCelcious), 9);
			Assert.Equal(373.15, UnitsTool.Convert(212.0, Units.DegreesFahrenheit, Units.Kelvin), 9);
			Assert.Equal(12.0, UnitsTool.Convert(1.0, Units.Feet, Units.Inches), 9);
			Assert.Equal(0.3048, UnitsTool.Convert(1.0, Units.Feet, Units.Meters), 9);
			Assert.Equal(3.2808398950131235, UnitsTool.Convert(1.0, Units.Meters, Units.Feet), 9);
			Assert.Equal(5.0, UnitsTool.Convert(5.0, Units.Percent, Units.Percent));
			// Feet and Kelvin lie in different categories, so the conversion throws
			// UnitsException.
			Assert.Throws<UnitsException>(() => UnitsTool.Convert(1.0, Units.Feet, Units.Kelvin));

			Assert.Equal("°F", Units.DegreesFahrenheit.GetAbbreviation());
			Assert.Equal("Degrees Celcious", UnitsTool.GetDescription(Units.DegreesCelcious));
			Assert.Equal(UnitsCategory.Temperature, UnitsTool.GetCategory(Units.Kelvin));
			// Count has no category, and ShortNameFormat then appends no unit to the name.
			Assert.Equal(UnitsCategory.None, UnitsTool.GetCategory(Units.Count));
			Assert.Equal("Supply (°C)", UnitsTool.ShortNameFormat("Supply", Units.DegreesCelcious));
			Assert.Equal("Count", UnitsTool.ShortNameFormat("Count", Units.Count));

			Assert.Equal(Units.DegreesFahrenheit, "DegreesFahrenheit".ParseUnits(Units.None));
			// ParseUnits accepts the member name or the abbreviation "K"; unknown text returns the
			// default.
			Assert.Equal(Units.Kelvin, UnitsTool.ParseUnits("K", Units.None));
			Assert.Equal(Units.DegreesCelcious, UnitsTool.ParseUnits("furlongs", Units.DegreesCelcious));
		}

		[Fact]
		public void HexEncodingAndStringConvert()
		{
			// GetString writes upper-case pairs and GetBytes accepts lower case. The (1, 1)
			// overload takes one byte starting at index 1.
			Assert.Equal("0A1BFF", HexEncoding.GetString(new byte[] { 0x0a, 0x1b, 0xff }));
			Assert.Equal(new byte[] { 0x0a, 0x1b, 0xff }, HexEncoding.GetBytes("0a1bff"));
			Assert.Equal("1B", HexEncoding.GetString(new byte[] { 0x0a, 0x1b, 0xff }, 1, 1));
			Assert.True(HexEncoding.IsHexDigit('F'));
			Assert.False(HexEncoding.IsHexDigit('G'));

			Assert.Equal(new[] { "a", "b" }, StringConvert.ToArray("a,b", ','));
			Assert.True(StringConvert.ToBool("True", false));
			Assert.True(StringConvert.ToBool("x", true));
			// In base 16, "ff" is 255; "three" is not a number, so the default 3 is returned.
			Assert.Equal(255, StringConvert.ToInt("ff", 0, 16));
			Assert.Equal(3, StringConvert.ToInt("three", 3));
			Assert.Equal(1.5, StringConvert.ToDouble("1.5", 0.0));
			Assert.Equal(RegistryGuids.PortsClass, StringConvert.ToGuid("{4d36e978-e325-11ce-bfc1-08002be10318}", Guid.Empty));
			Assert.Equal(Colour.Green, StringConvert.ToEnum("Green", typeof(Colour), Colour.Red));
		}

		[Fact]
		public void EndianAndNumericUnion()
		{
			// Each pair differs only by reversed byte order, and the float round trip through
			// ToBig and FromBig returns 1.5 unchanged.
			Assert.Equal(0x1234, Endian.FromBig((ushort)0x3412));
			Assert.Equal(0x12345678, Endian.ToBig(0x78563412));
			Assert.Equal(1.5f, Endian.FromBig(Endian.ToBig(1.5f)));
			NumericUnion union = new NumericUnion();
			union.AsSingle = 1.0f;
			// 1.0f is 0x3F800000 in IEEE 754, so byte 3 holding 0x3f makes index 3 the high byte.
			Assert.Equal(0x3f, union[3]);
			// Bytes 0 and 1 set to 0x34 and 0x12 read back as 0x1234, so AsUInt16 covers the two
			// lowest bytes.
			union[0] = 0x34; union[1] = 0x12;
			Assert.Equal(0x1234, union.AsUInt16);
		}
	}
}
