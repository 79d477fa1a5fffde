/*
 * Declares a fixed register map for a multi-boiler controller, where each field names one data
 * point and its attribute records a group label, a display name, one or two register addresses
 * and, for some, a scale factor, unit and bit-field type. System-wide points are const strings in
 * a writable block at 40001 to 40009 and a read-only block at 30001 to 30015. Per-boiler points
 * are static readonly strings built from a Boilers value by helper calls, one for the master and
 * one for each of fifteen members, in blocks that run without gaps from 30016 to 30207. The
 * constructors add no state and hand the product ID and firmware version to the base class.
 */
using System;

namespace LORRIRIA.MelveNix.PELTARIA
{
	/// <summary>
	/// Class providing native access to the MelveNix BMS DataPoints.
	/// </summary>
	internal sealed class DataPointInfoList : MelveNixDataPointInfoList
	{
		#region Boiler Read/Write Point Module

		/// <summary>
		/// The writable block is contiguous from 40001 to 40009. Inserting a point in the middle
		/// would shift the meaning of every later address.
		/// </summary>
		[UInt16Info( "", "BMS Heat Demand", 40001 )]
		public const string HeatDemand = "HeatDemand";

		/// <summary>
		/// Setpoint Timer is the second word of the write block and passes no unit argument. Every
		/// const string in this class holds exactly its own field name, so the value and the
		/// identifier can be used interchangeably.
		/// </summary>
		[UInt16Info( "", "Setpoint Timer", 40002 )]
		public const string SetpointTimer = "SetpointTimer";

		/// <summary>
		/// The setpoint is a UInt16 point with a Fahrenheit unit but no scale argument, unlike the
		/// Float16 points from 40006 on that pass 0.01. Whatever scaling those points apply is
		/// therefore not declared for this one.
		/// </summary>
		[UInt16Info( "", "Setpoint", 40003, Units.DegreesFahrenheit )]
		public const string Setpoint = "Setpoint";

		/// <summary>
		/// OA Reset Enable at 40004 has no unit. Its constant shortens the label to "OAREnable",
		/// and that string, not the label text, is the field's value.
		/// </summary>
		[UInt16Info( "", "OA Reset Enable", 40004 )]
		public const string OAREnable = "OAREnable";

		/// <summary>
		/// 40005 closes the UInt16 part of the write block. From 40006 the four OAR points switch
		/// to Float16 with a 0.01 factor, so the attribute kind changes partway through the
		/// contiguous range.
		/// </summary>
		[UInt16Info( "", "OAR Setpoint", 40005, Units.DegreesFahrenheit )]
		public const string OARSetpoint = "OARSetpoint";

		/// <summary>
		/// Float16 points scale the raw 16-bit word by the factor given, here 0.01. A raw word of
		/// 1805 therefore corresponds to 18.05 in the stated units.
		/// </summary>
		[Float16Info( "", "OAR Water Temperature at High OA Temperature", 40006, 0.01, Units.DegreesFahrenheit )]
		public const string OARWaterAtHighAirTemp = "OARWaterAtHighAirTemp";

		/// <summary>
		/// Together with the three neighbouring OAR points, this defines two reset end points: the
		/// water temperature at the high outdoor temperature, and the water temperature at the low
		/// one.
		/// </summary>
		[Float16Info( "", "OAR High OA Temperature", 40007, 0.01, Units.DegreesFahrenheit )]
		public const string OARHighAirTemp = "OARHighAirTemp";

		/// <summary>
		/// With the same 0.01 factor, a raw word of 3200 at 40008 reads as 32.00. It pairs with
		/// 40009 to give the low end point of the reset line.
		/// </summary>
		[Float16Info( "", "OAR Water Temperature at Low OA Temperature", 40008, 0.01, Units.DegreesFahrenheit )]
		public const string OARWaterAtLowAirTemp = "OARWaterAtLowAirTemp";

		/// <summary>
		/// 40009 is the last address of the write block. A new writable point placed at 40010 or
		/// later leaves every existing address unchanged, unlike an insertion inside the block.
		/// </summary>
		[Float16Info( "", "OAR Low OA Temperature", 40009, 0.01, Units.DegreesFahrenheit )]
		public const string OARLowAirTemp = "OARLowAirTemp";

		#endregion

		#region Boiler Read-Only Point Module

		/// <summary>
		/// The read-only block begins at 30001. The per-boiler module picks up directly after the
		/// clock, at 30016.
		/// </summary>
		[UInt16Info( "", "Boilers Firing", 30001, Units.Count, true )]
		public const string BoilersFiring = "BoilersFiring";

		/// <summary>
		/// Modulation is a percentage with the same 0.01 scaling, so a raw 7550 reads as 75.50
		/// percent. Units.Percent takes the place of the Fahrenheit unit used by its neighbours.
		/// </summary>
		[Float16Info( "", "Modulation", 30002, 0.01, Units.Percent )]
		public const string Modulation = "Modulation";

		/// <summary>
		/// The header temperature at 30003 uses the five-argument Float16 form. Unlike the supply
		/// and return points at 30004 and 30005, it passes no trailing false.
		/// </summary>
		[Float16Info( "", "Header Temperature", 30003, 0.01, Units.DegreesFahrenheit )]
		public const string HeaderTemp = "HeaderTemp";

		/// <summary>
		/// The system supply temperature ends with a false flag that the header and outside
		/// temperatures omit. Its meaning lies in the attribute class, so keep the flag with the
		/// point if the address changes.
		/// </summary>
		[Float16Info( "", "Supply Temperature", 30004, 0.01, Units.DegreesFahrenheit, false )]
		public const string SupplyTemp = "SupplyTemp";

		/// <summary>
		/// The return temperature mirrors the supply point one address higher, with the same scale,
		/// unit and false flag. A raw 15025 reads as 150.25.
		/// </summary>
		[Float16Info( "", "Return Temperature", 30005, 0.01, Units.DegreesFahrenheit, false )]
		public const string ReturnTemp = "ReturnTemp";

		/// <summary>
		/// Outside air temperature at 30006 is the last measured system value before the two spare
		/// words. A raw 4500 reads as 45.00.
		/// </summary>
		[Float16Info( "", "Outside Air Temperature", 30006, 0.01, Units.DegreesFahrenheit )]
		public const string OutsideTemp = "OutsideTemp";

		/// <summary>
		/// The spare registers keep 30007 and 30008 occupied, so the clock fields start at 30009.
		/// Removing them would move every clock address.
		/// </summary>
		[UInt16Info( "", "Spare 1", 30007 )]
		public const string Spare1 = "Spare1";

		/// <summary>
		/// Spare 2 is the second placeholder word. Dropping only this one would leave 30008 unnamed
		/// but still keep the clock at 30009, since addresses come from the attributes and not from
		/// declaration order.
		/// </summary>
		[UInt16Info( "", "Spare 2", 30008 )]
		public const string Spare2 = "Spare2";

		/// <summary>
		/// The clock is split into seven separate word registers, 30009 through 30015, in the order
		/// month, day, year, hour, minute, second, day of week.
		/// </summary>
		[UInt16Info( "", "Clock Month", 30009 )]
		public const string Month = "Month";

		/// <summary>
		/// Each clock field is a plain UInt16 with no unit, and no attribute here groups them. A
		/// full date or time has to be put together from the separate words.
		/// </summary>
		[UInt16Info( "", "Clock Day", 30010 )]
		public const string Day = "Day";

		/// <summary>
		/// Year sits between day and hour, so the date fields span 30009 to 30011 and the
		/// time-of-day fields span 30012 to 30014.
		/// </summary>
		[UInt16Info( "", "Clock Year", 30011 )]
		public const string Year = "Year";

		/// <summary>
		/// Hour starts the time-of-day part of the clock, three words after month. Like the other
		/// clock words, it carries only a label and an address.
		/// </summary>
		[UInt16Info( "", "Clock Hour", 30012 )]
		public const string Hour = "Hour";

		[UInt16Info( "", "Clock Minute", 30013 )]
		public const string Minute = "Minute";

		/// <summary>
		/// Second at 30014 is the last time-of-day word. Day of week follows it instead of
		/// preceding the date.
		/// </summary>
		[UInt16Info( "", "Clock Second", 30014 )]
		public const string Second = "Second";

		/// <summary>
		/// 30015 is the last system-wide read-only word, and the master's Status 1 takes the next
		/// address, 30016. The constant DayOfWeek shares its name with System.DayOfWeek, which the
		/// using directive brings into scope. Inside this class, member lookup finds the string
		/// constant first.
		/// </summary>
		[UInt16Info( "", "Clock Day of Week", 30015 )]
		public const string DayOfWeek = "DayOfWeek";

		#endregion
		
		/// <summary>
		/// Both constructors only pass the product ID and firmware version on to the base class.
		/// One overload takes the version as a string, the other as a MelveNixFirmwareVersion.
		/// </summary>
		public DataPointInfoList( MelveNixProductID productID, string firmwareVersion ) : base( productID, firmwareVersion ) {}
		/// <summary>
		/// Neither overload stores anything itself, so everything an instance knows about the
		/// device comes from the base class given these two values.
		/// </summary>
		public DataPointInfoList( MelveNixProductID productID, MelveNixFirmwareVersion firmwareVersion ) : base( productID, firmwareVersion ) {}

		#region Boiler N (0 to 15) Point Module
		#region Status 1 Header


		/// <summary>
		/// Status 1 and Status 2 are interleaved as one pair per boiler. Status 1 for boiler index
		/// n sits at 30016 + 2n and Status 2 at 30017 + 2n. Member15 (n = 15) therefore gets 30046
		/// and 30047, the last addresses before the runtime block.
		/// </summary>
		[UInt16Info( "Master", "Status 1", 30016, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string MasterStatus1 = BoilerNStatus1( Boilers.Master );

		/// <summary>
		/// Labels count from the master as boiler 01, so the field named Member01 carries the label
		/// "Member 02". The label number is always the field number plus one.
		/// </summary>
		[UInt16Info( "Member 02", "Status 1", 30018, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member01Status1 = BoilerNStatus1( Boilers.Member01 );

		/// <summary>
		/// For n = 2, 30016 + 2×2 gives 30020 and the label is "Member 03". The Boilers argument,
		/// the address and the label are three separate literals, so changing one does not change
		/// the others.
		/// </summary>
		[UInt16Info( "Member 03", "Status 1", 30020, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member02Status1 = BoilerNStatus1( Boilers.Member02 );

		/// <summary>
		/// InfoBits names BoilerStatus1Bit for each Status 1 row, so the bits of this word are
		/// decoded the same way for all sixteen boilers.
		/// </summary>
		[UInt16Info( "Member 04", "Status 1", 30022, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member03Status1 = BoilerNStatus1( Boilers.Member03 );

		[UInt16Info( "Member 05", "Status 1", 30024, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member04Status1 = BoilerNStatus1( Boilers.Member04 );

		/// <summary>
		/// The field value comes from calling BoilerNStatus1 with the Boilers member once, when the
		/// class's static fields are initialised. Unlike the const points above, it is not a
		/// compile-time constant, and the address in the attribute is not derived from it.
		/// </summary>
		[UInt16Info( "Member 06", "Status 1", 30026, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member05Status1 = BoilerNStatus1( Boilers.Member05 );

		[UInt16Info( "Member 07", "Status 1", 30028, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member06Status1 = BoilerNStatus1( Boilers.Member06 );

		/// <summary>
		/// Member07 gets 30016 + 2×7 = 30030 and the label "Member 08".
		/// </summary>
		[UInt16Info( "Member 08", "Status 1", 30030, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member07Status1 = BoilerNStatus1( Boilers.Member07 );

		[UInt16Info( "Member 09", "Status 1", 30032, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member08Status1 = BoilerNStatus1( Boilers.Member08 );

		/// <summary>
		/// Units.None and a trailing false appear on every row of all four Status blocks, so a new
		/// status row should repeat both.
		/// </summary>
		[UInt16Info( "Member 10", "Status 1", 30034, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member09Status1 = BoilerNStatus1( Boilers.Member09 );

		[UInt16Info( "Member 11", "Status 1", 30036, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member10Status1 = BoilerNStatus1( Boilers.Member10 );

		/// <summary>
		/// Member11 gets 30016 + 22 = 30038, an even address like every Status 1 row.
		/// </summary>
		[UInt16Info( "Member 12", "Status 1", 30038, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member11Status1 = BoilerNStatus1( Boilers.Member11 );

		[UInt16Info( "Member 13", "Status 1", 30040, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member12Status1 = BoilerNStatus1( Boilers.Member12 );

		[UInt16Info( "Member 14", "Status 1", 30042, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member13Status1 = BoilerNStatus1( Boilers.Member13 );

		/// <summary>
		/// Member14 at 30044 leaves 30046 as the last even address for Member15.
		/// </summary>
		[UInt16Info( "Member 15", "Status 1", 30044, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member14Status1 = BoilerNStatus1( Boilers.Member14 );

		/// <summary>
		/// Its Status 2 partner, 30047, is declared in the next region, so the pair for one boiler
		/// is split across two regions of the source.
		/// </summary>
		[UInt16Info( "Member 16", "Status 1", 30046, Units.None, false )]
		[InfoBits( typeof(BoilerStatus1Bit) )]
		public static readonly string Member15Status1 = BoilerNStatus1( Boilers.Member15 );


		#endregion

		#region Status 2 Header


		/// <summary>
		/// The Status 2 addresses are the odd partners of the even Status 1 addresses above. Moving
		/// one set without the other breaks the pairing.
		/// </summary>
		[UInt16Info( "Master", "Status 2", 30017, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string MasterStatus2 = BoilerNStatus2( Boilers.Master );

		/// <summary>
		/// Member01's Status 2 sits at 30019, right after its Status 1 at 30018, since 30017 + 2×1
		/// = 30019.
		/// </summary>
		[UInt16Info( "Member 02", "Status 2", 30019, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member01Status2 = BoilerNStatus2( Boilers.Member01 );

		/// <summary>
		/// These rows call BoilerNStatus2 instead of BoilerNStatus1 and name BoilerStatus2Bit in
		/// InfoBits. A Status 1 row copied here needs the address, the helper and the bit type all
		/// changed.
		/// </summary>
		[UInt16Info( "Member 03", "Status 2", 30021, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member02Status2 = BoilerNStatus2( Boilers.Member02 );

		[UInt16Info( "Member 04", "Status 2", 30023, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member03Status2 = BoilerNStatus2( Boilers.Member03 );

		/// <summary>
		/// Member04 gets 30017 + 8 = 30025, one above its Status 1 at 30024.
		/// </summary>
		[UInt16Info( "Member 05", "Status 2", 30025, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member04Status2 = BoilerNStatus2( Boilers.Member04 );

		[UInt16Info( "Member 06", "Status 2", 30027, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member05Status2 = BoilerNStatus2( Boilers.Member05 );

		[UInt16Info( "Member 07", "Status 2", 30029, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member06Status2 = BoilerNStatus2( Boilers.Member06 );

		/// <summary>
		/// Member07 gets 30031 with the label "Member 08", keeping the label-is-index-plus-one rule
		/// from the Status 1 block.
		/// </summary>
		[UInt16Info( "Member 08", "Status 2", 30031, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member07Status2 = BoilerNStatus2( Boilers.Member07 );

		[UInt16Info( "Member 09", "Status 2", 30033, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member08Status2 = BoilerNStatus2( Boilers.Member08 );

		[UInt16Info( "Member 10", "Status 2", 30035, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member09Status2 = BoilerNStatus2( Boilers.Member09 );

		/// <summary>
		/// Member10 at 30037 pairs with 30036 for the same boiler.
		/// </summary>
		[UInt16Info( "Member 11", "Status 2", 30037, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member10Status2 = BoilerNStatus2( Boilers.Member10 );

		[UInt16Info( "Member 12", "Status 2", 30039, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member11Status2 = BoilerNStatus2( Boilers.Member11 );

		[UInt16Info( "Member 13", "Status 2", 30041, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member12Status2 = BoilerNStatus2( Boilers.Member12 );

		/// <summary>
		/// Member13 at 30043 pairs with 30042.
		/// </summary>
		[UInt16Info( "Member 14", "Status 2", 30043, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member13Status2 = BoilerNStatus2( Boilers.Member13 );

		[UInt16Info( "Member 15", "Status 2", 30045, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member14Status2 = BoilerNStatus2( Boilers.Member14 );

		/// <summary>
		/// 30047 is the highest address of the interleaved pairs, and the runtime block starts at
		/// the next one, 30048.
		/// </summary>
		[UInt16Info( "Member 16", "Status 2", 30047, Units.None, false )]
		[InfoBits( typeof(BoilerStatus2Bit) )]
		public static readonly string Member15Status2 = BoilerNStatus2( Boilers.Member15 );


		#endregion

		#region Boiler Runtime

		/// <summary>
		/// Each 32-bit runtime takes two consecutive registers, and the higher-numbered address is
		/// passed first. Boiler n uses 30049 + 2n and 30048 + 2n, so the sixteen boilers fill 30048
		/// through 30079. Swapping the two arguments would change how the value is assembled.
		/// </summary>
		[UInt32Info( "Master", "Runtime", 30049, 30048 )]
		public static readonly string MasterRuntime = BoilerNRuntime( Boilers.Master );

		/// <summary>
		/// For n = 1 the pair is 30051 then 30050. The runtime rows pass no unit, whereas the cycle
		/// rows below add Units.Count.
		/// </summary>
		[UInt32Info( "Member 02", "Runtime", 30051, 30050 )]
		public static readonly string Member01Runtime = BoilerNRuntime( Boilers.Member01 );

		[UInt32Info( "Member 03", "Runtime", 30053, 30052 )]
		public static readonly string Member02Runtime = BoilerNRuntime( Boilers.Member02 );

		/// <summary>
		/// Member03 uses 30055 and 30054: 30049 + 6 and 30048 + 6.
		/// </summary>
		[UInt32Info( "Member 04", "Runtime", 30055, 30054 )]
		public static readonly string Member03Runtime = BoilerNRuntime( Boilers.Member03 );

		[UInt32Info( "Member 05", "Runtime", 30057, 30056 )]
		public static readonly string Member04Runtime = BoilerNRuntime( Boilers.Member04 );

		[UInt32Info( "Member 06", "Runtime", 30059, 30058 )]
		public static readonly string Member05Runtime = BoilerNRuntime( Boilers.Member05 );

		/// <summary>
		/// Member06 uses 30061 and 30060, stepping by two from Member05's 30059 and 30058 so no
		/// register is shared.
		/// </summary>
		[UInt32Info( "Member 07", "Runtime", 30061, 30060 )]
		public static readonly string Member06Runtime = BoilerNRuntime( Boilers.Member06 );

		[UInt32Info( "Member 08", "Runtime", 30063, 30062 )]
		public static readonly string Member07Runtime = BoilerNRuntime( Boilers.Member07 );

		[UInt32Info( "Member 09", "Runtime", 30065, 30064 )]
		public static readonly string Member08Runtime = BoilerNRuntime( Boilers.Member08 );

		/// <summary>
		/// Member09 uses 30067 and 30066, with the odd address first as in every runtime row.
		/// </summary>
		[UInt32Info( "Member 10", "Runtime", 30067, 30066 )]
		public static readonly string Member09Runtime = BoilerNRuntime( Boilers.Member09 );

		[UInt32Info( "Member 11", "Runtime", 30069, 30068 )]
		public static readonly string Member10Runtime = BoilerNRuntime( Boilers.Member10 );

		[UInt32Info( "Member 12", "Runtime", 30071, 30070 )]
		public static readonly string Member11Runtime = BoilerNRuntime( Boilers.Member11 );

		/// <summary>
		/// Member12 uses 30073 and 30072.
		/// </summary>
		[UInt32Info( "Member 13", "Runtime", 30073, 30072 )]
		public static readonly string Member12Runtime = BoilerNRuntime( Boilers.Member12 );

		[UInt32Info( "Member 14", "Runtime", 30075, 30074 )]
		public static readonly string Member13Runtime = BoilerNRuntime( Boilers.Member13 );

		[UInt32Info( "Member 15", "Runtime", 30077, 30076 )]
		public static readonly string Member14Runtime = BoilerNRuntime( Boilers.Member14 );

		/// <summary>
		/// Member15 uses 30079 and 30078, the top of the runtime range. Status 3 begins at 30080.
		/// </summary>
		[UInt32Info( "Member 16", "Runtime", 30079, 30078 )]
		public static readonly string Member15Runtime = BoilerNRuntime( Boilers.Member15 );


		#endregion

		#region Status 3 Header


		/// <summary>
		/// From Status 3 onward, each block holds one register per boiler, laid out contiguously.
		/// Boiler n is at 30080 + n, so this block ends at 30095.
		/// </summary>
		[UInt16Info( "Master", "Status 3", 30080, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string MasterStatus3 = BoilerNStatus3( Boilers.Master );

		/// <summary>
		/// For n = 1 the address is 30081. Single-register blocks advance by one per boiler, half
		/// the step of the Status 1/2 pairs and the 32-bit blocks.
		/// </summary>
		[UInt16Info( "Member 02", "Status 3", 30081, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member01Status3 = BoilerNStatus3( Boilers.Member01 );

		[UInt16Info( "Member 03", "Status 3", 30082, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member02Status3 = BoilerNStatus3( Boilers.Member02 );

		/// <summary>
		/// Status 3 rows take their value from BoilerNStatus3 and their bit layout from
		/// BoilerStatus3Bit. Both must match the block the address falls in.
		/// </summary>
		[UInt16Info( "Member 04", "Status 3", 30083, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member03Status3 = BoilerNStatus3( Boilers.Member03 );

		[UInt16Info( "Member 05", "Status 3", 30084, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member04Status3 = BoilerNStatus3( Boilers.Member04 );

		[UInt16Info( "Member 06", "Status 3", 30085, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member05Status3 = BoilerNStatus3( Boilers.Member05 );

		[UInt16Info( "Member 07", "Status 3", 30086, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member06Status3 = BoilerNStatus3( Boilers.Member06 );

		/// <summary>
		/// Member07 at 30087 is 30080 + 7, labelled "Member 08".
		/// </summary>
		[UInt16Info( "Member 08", "Status 3", 30087, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member07Status3 = BoilerNStatus3( Boilers.Member07 );

		[UInt16Info( "Member 09", "Status 3", 30088, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member08Status3 = BoilerNStatus3( Boilers.Member08 );

		[UInt16Info( "Member 10", "Status 3", 30089, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member09Status3 = BoilerNStatus3( Boilers.Member09 );

		[UInt16Info( "Member 11", "Status 3", 30090, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member10Status3 = BoilerNStatus3( Boilers.Member10 );

		/// <summary>
		/// Member11 at 30091.
		/// </summary>
		[UInt16Info( "Member 12", "Status 3", 30091, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member11Status3 = BoilerNStatus3( Boilers.Member11 );

		[UInt16Info( "Member 13", "Status 3", 30092, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member12Status3 = BoilerNStatus3( Boilers.Member12 );

		[UInt16Info( "Member 14", "Status 3", 30093, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member13Status3 = BoilerNStatus3( Boilers.Member13 );

		[UInt16Info( "Member 15", "Status 3", 30094, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member14Status3 = BoilerNStatus3( Boilers.Member14 );

		/// <summary>
		/// Member15 at 30095 ends the block, and per-boiler supply temperatures start at 30096.
		/// </summary>
		[UInt16Info( "Member 16", "Status 3", 30095, Units.None, false )]
		[InfoBits( typeof(BoilerStatus3Bit) )]
		public static readonly string Member15Status3 = BoilerNStatus3( Boilers.Member15 );

		#endregion

		#region Boiler Supply Temperature

		/// <summary>
		/// Per-boiler supply temperatures occupy 30096 + n and use the same 0.01 scaling as the
		/// system points. A raw word of 16000 would read as 160.00.
		/// </summary>
		[Float16Info( "Master", "Supply Temperature", 30096, 0.01, Units.DegreesFahrenheit )]
		public static readonly string MasterSupplyTemp = BoilerNSupplyTemp( Boilers.Master );

		/// <summary>
		/// 30097 = 30096 + 1. The per-boiler supply rows pass no trailing false, unlike the system
		/// supply temperature at 30004.
		/// </summary>
		[Float16Info( "Member 02", "Supply Temperature", 30097, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member01SupplyTemp = BoilerNSupplyTemp( Boilers.Member01 );

		[Float16Info( "Member 03", "Supply Temperature", 30098, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member02SupplyTemp = BoilerNSupplyTemp( Boilers.Member02 );

		[Float16Info( "Member 04", "Supply Temperature", 30099, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member03SupplyTemp = BoilerNSupplyTemp( Boilers.Member03 );

		/// <summary>
		/// Member04 at 30100 is 30096 + 4.
		/// </summary>
		[Float16Info( "Member 05", "Supply Temperature", 30100, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member04SupplyTemp = BoilerNSupplyTemp( Boilers.Member04 );

		[Float16Info( "Member 06", "Supply Temperature", 30101, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member05SupplyTemp = BoilerNSupplyTemp( Boilers.Member05 );

		[Float16Info( "Member 07", "Supply Temperature", 30102, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member06SupplyTemp = BoilerNSupplyTemp( Boilers.Member06 );

		[Float16Info( "Member 08", "Supply Temperature", 30103, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member07SupplyTemp = BoilerNSupplyTemp( Boilers.Member07 );

		[Float16Info( "Member 09", "Supply Temperature", 30104, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member08SupplyTemp = BoilerNSupplyTemp( Boilers.Member08 );

		/// <summary>
		/// Member09 at 30105. A raw 17800 here reads as 178.00.
		/// </summary>
		[Float16Info( "Member 10", "Supply Temperature", 30105, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member09SupplyTemp = BoilerNSupplyTemp( Boilers.Member09 );

		[Float16Info( "Member 11", "Supply Temperature", 30106, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member10SupplyTemp = BoilerNSupplyTemp( Boilers.Member10 );

		[Float16Info( "Member 12", "Supply Temperature", 30107, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member11SupplyTemp = BoilerNSupplyTemp( Boilers.Member11 );

		[Float16Info( "Member 13", "Supply Temperature", 30108, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member12SupplyTemp = BoilerNSupplyTemp( Boilers.Member12 );

		[Float16Info( "Member 14", "Supply Temperature", 30109, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member13SupplyTemp = BoilerNSupplyTemp( Boilers.Member13 );

		[Float16Info( "Member 15", "Supply Temperature", 30110, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member14SupplyTemp = BoilerNSupplyTemp( Boilers.Member14 );

		/// <summary>
		/// Member15 at 30111 ends the block, and the return temperatures begin at 30112.
		/// </summary>
		[Float16Info( "Member 16", "Supply Temperature", 30111, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member15SupplyTemp = BoilerNSupplyTemp( Boilers.Member15 );


		#endregion

		#region Boiler Return Temperature

		/// <summary>
		/// Per-boiler return temperatures follow immediately at 30112 + n, ending at 30127.
		/// </summary>
		[Float16Info( "Master", "Return Temperature", 30112, 0.01, Units.DegreesFahrenheit )]
		public static readonly string MasterReturnTemp = BoilerNReturnTemp( Boilers.Master );

		/// <summary>
		/// The return rows use the same attribute form as the supply rows, with only the name,
		/// address and helper changed. A raw 14250 reads as 142.50.
		/// </summary>
		[Float16Info( "Member 02", "Return Temperature", 30113, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member01ReturnTemp = BoilerNReturnTemp( Boilers.Member01 );

		[Float16Info( "Member 03", "Return Temperature", 30114, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member02ReturnTemp = BoilerNReturnTemp( Boilers.Member02 );

		[Float16Info( "Member 04", "Return Temperature", 30115, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member03ReturnTemp = BoilerNReturnTemp( Boilers.Member03 );

		[Float16Info( "Member 05", "Return Temperature", 30116, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member04ReturnTemp = BoilerNReturnTemp( Boilers.Member04 );

		/// <summary>
		/// Member05 at 30117 is 30112 + 5.
		/// </summary>
		[Float16Info( "Member 06", "Return Temperature", 30117, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member05ReturnTemp = BoilerNReturnTemp( Boilers.Member05 );

		[Float16Info( "Member 07", "Return Temperature", 30118, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member06ReturnTemp = BoilerNReturnTemp( Boilers.Member06 );

		[Float16Info( "Member 08", "Return Temperature", 30119, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member07ReturnTemp = BoilerNReturnTemp( Boilers.Member07 );

		[Float16Info( "Member 09", "Return Temperature", 30120, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member08ReturnTemp = BoilerNReturnTemp( Boilers.Member08 );

		[Float16Info( "Member 10", "Return Temperature", 30121, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member09ReturnTemp = BoilerNReturnTemp( Boilers.Member09 );

		/// <summary>
		/// Member10 at 30122.
		/// </summary>
		[Float16Info( "Member 11", "Return Temperature", 30122, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member10ReturnTemp = BoilerNReturnTemp( Boilers.Member10 );

		[Float16Info( "Member 12", "Return Temperature", 30123, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member11ReturnTemp = BoilerNReturnTemp( Boilers.Member11 );

		[Float16Info( "Member 13", "Return Temperature", 30124, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member12ReturnTemp = BoilerNReturnTemp( Boilers.Member12 );

		[Float16Info( "Member 14", "Return Temperature", 30125, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member13ReturnTemp = BoilerNReturnTemp( Boilers.Member13 );

		[Float16Info( "Member 15", "Return Temperature", 30126, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member14ReturnTemp = BoilerNReturnTemp( Boilers.Member14 );

		/// <summary>
		/// 30127 ends the block, and the cycle counts start at 30128.
		/// </summary>
		[Float16Info( "Member 16", "Return Temperature", 30127, 0.01, Units.DegreesFahrenheit )]
		public static readonly string Member15ReturnTemp = BoilerNReturnTemp( Boilers.Member15 );

		#endregion

		#region Boiler Cycles

		/// <summary>
		/// Cycle counts use the same two-register layout as runtime, higher address first. Boiler n
		/// is at 30129 + 2n and 30128 + 2n, covering 30128 through 30159.
		/// </summary>
		[UInt32Info( "Master", "Cycles", 30129, 30128, Units.Count )]
		public static readonly string MasterCycles = BoilerNCycles( Boilers.Master );

		/// <summary>
		/// For n = 1 the pair is 30131 then 30130. Units.Count is the only addition to the runtime
		/// rows' argument list.
		/// </summary>
		[UInt32Info( "Member 02", "Cycles", 30131, 30130, Units.Count )]
		public static readonly string Member01Cycles = BoilerNCycles( Boilers.Member01 );

		[UInt32Info( "Member 03", "Cycles", 30133, 30132, Units.Count )]
		public static readonly string Member02Cycles = BoilerNCycles( Boilers.Member02 );

		[UInt32Info( "Member 04", "Cycles", 30135, 30134, Units.Count )]
		public static readonly string Member03Cycles = BoilerNCycles( Boilers.Member03 );

		[UInt32Info( "Member 05", "Cycles", 30137, 30136, Units.Count )]
		public static readonly string Member04Cycles = BoilerNCycles( Boilers.Member04 );

		/// <summary>
		/// Member05 uses 30139 and 30138: 30129 + 10 and 30128 + 10.
		/// </summary>
		[UInt32Info( "Member 06", "Cycles", 30139, 30138, Units.Count )]
		public static readonly string Member05Cycles = BoilerNCycles( Boilers.Member05 );

		[UInt32Info( "Member 07", "Cycles", 30141, 30140, Units.Count )]
		public static readonly string Member06Cycles = BoilerNCycles( Boilers.Member06 );

		[UInt32Info( "Member 08", "Cycles", 30143, 30142, Units.Count )]
		public static readonly string Member07Cycles = BoilerNCycles( Boilers.Member07 );

		[UInt32Info( "Member 09", "Cycles", 30145, 30144, Units.Count )]
		public static readonly string Member08Cycles = BoilerNCycles( Boilers.Member08 );

		[UInt32Info( "Member 10", "Cycles", 30147, 30146, Units.Count )]
		public static readonly string Member09Cycles = BoilerNCycles( Boilers.Member09 );

		/// <summary>
		/// Member10 uses 30149 and 30148.
		/// </summary>
		[UInt32Info( "Member 11", "Cycles", 30149, 30148, Units.Count )]
		public static readonly string Member10Cycles = BoilerNCycles( Boilers.Member10 );

		[UInt32Info( "Member 12", "Cycles", 30151, 30150, Units.Count )]
		public static readonly string Member11Cycles = BoilerNCycles( Boilers.Member11 );

		[UInt32Info( "Member 13", "Cycles", 30153, 30152, Units.Count )]
		public static readonly string Member12Cycles = BoilerNCycles( Boilers.Member12 );

		[UInt32Info( "Member 14", "Cycles", 30155, 30154, Units.Count )]
		public static readonly string Member13Cycles = BoilerNCycles( Boilers.Member13 );

		[UInt32Info( "Member 15", "Cycles", 30157, 30156, Units.Count )]
		public static readonly string Member14Cycles = BoilerNCycles( Boilers.Member14 );

		/// <summary>
		/// Member15 uses 30159 and 30158. Status 4 begins at 30160.
		/// </summary>
		[UInt32Info( "Member 16", "Cycles", 30159, 30158, Units.Count )]
		public static readonly string Member15Cycles = BoilerNCycles( Boilers.Member15 );

		#endregion

		#region Status 4 Header


		/// <summary>
		/// The Status 4 block occupies 30160 + n, ending at 30175.
		/// </summary>
		[UInt16Info( "Master", "Status 4", 30160, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string MasterStatus4 = BoilerNStatus4( Boilers.Master );

		/// <summary>
		/// For n = 1 the address is 30161. Status 4 rows use BoilerNStatus4 with BoilerStatus4Bit.
		/// </summary>
		[UInt16Info( "Member 02", "Status 4", 30161, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member01Status4 = BoilerNStatus4( Boilers.Member01 );

		[UInt16Info( "Member 03", "Status 4", 30162, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member02Status4 = BoilerNStatus4( Boilers.Member02 );

		[UInt16Info( "Member 04", "Status 4", 30163, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member03Status4 = BoilerNStatus4( Boilers.Member03 );

		/// <summary>
		/// Member04 at 30164.
		/// </summary>
		[UInt16Info( "Member 05", "Status 4", 30164, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member04Status4 = BoilerNStatus4( Boilers.Member04 );

		[UInt16Info( "Member 06", "Status 4", 30165, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member05Status4 = BoilerNStatus4( Boilers.Member05 );

		[UInt16Info( "Member 07", "Status 4", 30166, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member06Status4 = BoilerNStatus4( Boilers.Member06 );

		[UInt16Info( "Member 08", "Status 4", 30167, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member07Status4 = BoilerNStatus4( Boilers.Member07 );

		/// <summary>
		/// Member08 at 30168, labelled "Member 09".
		/// </summary>
		[UInt16Info( "Member 09", "Status 4", 30168, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member08Status4 = BoilerNStatus4( Boilers.Member08 );

		[UInt16Info( "Member 10", "Status 4", 30169, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member09Status4 = BoilerNStatus4( Boilers.Member09 );

		[UInt16Info( "Member 11", "Status 4", 30170, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member10Status4 = BoilerNStatus4( Boilers.Member10 );

		[UInt16Info( "Member 12", "Status 4", 30171, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member11Status4 = BoilerNStatus4( Boilers.Member11 );

		/// <summary>
		/// Member12 at 30172.
		/// </summary>
		[UInt16Info( "Member 13", "Status 4", 30172, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member12Status4 = BoilerNStatus4( Boilers.Member12 );

		[UInt16Info( "Member 14", "Status 4", 30173, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member13Status4 = BoilerNStatus4( Boilers.Member13 );

		[UInt16Info( "Member 15", "Status 4", 30174, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member14Status4 = BoilerNStatus4( Boilers.Member14 );

		/// <summary>
		/// 30175 ends Status 4, and the firmware versions start at 30176.
		/// </summary>
		[UInt16Info( "Member 16", "Status 4", 30175, Units.None, false )]
		[InfoBits( typeof(BoilerStatus4Bit) )]
		public static readonly string Member15Status4 = BoilerNStatus4( Boilers.Member15 );

		#endregion

		#region Boiler N (0 to 15) Firmware Version

		/// <summary>
		/// The firmware version and product ID points use an empty group label. All sixteen rows in
		/// these two blocks therefore share the same label and differ only by address and field
		/// name. Boiler n is at 30176 + n.
		/// </summary>
		[UInt16Info( "", "Firmware Version", 30176, false )]
		public static readonly string MasterFirmwareVersion = BoilerNFirmwareVersion( Boilers.Master );

		/// <summary>
		/// Firmware rows pass an address and false but no unit, a shorter UInt16Info form than the
		/// status rows. With an empty group label, only the field name and the Boilers argument
		/// tell which boiler a row belongs to.
		/// </summary>
		[UInt16Info( "", "Firmware Version", 30177, false )]
		public static readonly string Member01FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member01 );

		[UInt16Info( "", "Firmware Version", 30178, false )]
		public static readonly string Member02FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member02 );

		[UInt16Info( "", "Firmware Version", 30179, false )]
		public static readonly string Member03FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member03 );

		[UInt16Info( "", "Firmware Version", 30180, false )]
		public static readonly string Member04FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member04 );

		/// <summary>
		/// Member05 at 30181 is 30176 + 5.
		/// </summary>
		[UInt16Info( "", "Firmware Version", 30181, false )]
		public static readonly string Member05FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member05 );

		[UInt16Info( "", "Firmware Version", 30182, false )]
		public static readonly string Member06FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member06 );

		[UInt16Info( "", "Firmware Version", 30183, false )]
		public static readonly string Member07FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member07 );

		[UInt16Info( "", "Firmware Version", 30184, false )]
		public static readonly string Member08FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member08 );

		[UInt16Info( "", "Firmware Version", 30185, false )]
		public static readonly string Member09FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member09 );

		/// <summary>
		/// Member09 at 30185.
		/// </summary>
		[UInt16Info( "", "Firmware Version", 30186, false )]
		public static readonly string Member10FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member10 );

		[UInt16Info( "", "Firmware Version", 30187, false )]
		public static readonly string Member11FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member11 );

		[UInt16Info( "", "Firmware Version", 30188, false )]
		public static readonly string Member12FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member12 );

		[UInt16Info( "", "Firmware Version", 30189, false )]
		public static readonly string Member13FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member13 );

		[UInt16Info( "", "Firmware Version", 30190, false )]
		public static readonly string Member14FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member14 );

		/// <summary>
		/// Member15 at 30191 ends the block, and the product IDs start at 30192.
		/// </summary>
		[UInt16Info( "", "Firmware Version", 30191, false )]
		public static readonly string Member15FirmwareVersion = BoilerNFirmwareVersion( Boilers.Member15 );

		#endregion

		#region Boiler N (0 to 15) Product ID

		/// <summary>
		/// Product IDs occupy 30192 + n. Member15 at 30207 is the highest address in the map.
		/// </summary>
		[UInt16Info( "", "Product ID", 30192, false )]
		public static readonly string MasterProductID = BoilerNProductID( Boilers.Master );

		/// <summary>
		/// 30193 = 30192 + 1, using the same attribute form as the firmware rows.
		/// </summary>
		[UInt16Info( "", "Product ID", 30193, false )]
		public static readonly string Member01ProductID = BoilerNProductID( Boilers.Member01 );

		[UInt16Info( "", "Product ID", 30194, false )]
		public static readonly string Member02ProductID = BoilerNProductID( Boilers.Member02 );

		[UInt16Info( "", "Product ID", 30195, false )]
		public static readonly string Member03ProductID = BoilerNProductID( Boilers.Member03 );

		[UInt16Info( "", "Product ID", 30196, false )]
		public static readonly string Member04ProductID = BoilerNProductID( Boilers.Member04 );

		[UInt16Info( "", "Product ID", 30197, false )]
		public static readonly string Member05ProductID = BoilerNProductID( Boilers.Member05 );

		/// <summary>
		/// Member06 at 30198.
		/// </summary>
		[UInt16Info( "", "Product ID", 30198, false )]
		public static readonly string Member06ProductID = BoilerNProductID( Boilers.Member06 );

		[UInt16Info( "", "Product ID", 30199, false )]
		public static readonly string Member07ProductID = BoilerNProductID( Boilers.Member07 );

		[UInt16Info( "", "Product ID", 30200, false )]
		public static readonly string Member08ProductID = BoilerNProductID( Boilers.Member08 );

		[UInt16Info( "", "Product ID", 30201, false )]
		public static readonly string Member09ProductID = BoilerNProductID( Boilers.Member09 );

		[UInt16Info( "", "Product ID", 30202, false )]
		public static readonly string Member10ProductID = BoilerNProductID( Boilers.Member10 );

		/// <summary>
		/// Member11 at 30203.
		/// </summary>
		[UInt16Info( "", "Product ID", 30203, false )]
		public static readonly string Member11ProductID = BoilerNProductID( Boilers.Member11 );

		[UInt16Info( "", "Product ID", 30204, false )]
		public static readonly string Member12ProductID = BoilerNProductID( Boilers.Member12 );

		[UInt16Info( "", "Product ID", 30205, false )]
		public static readonly string Member13ProductID = BoilerNProductID( Boilers.Member13 );

		[UInt16Info( "", "Product ID", 30206, false )]
		public static readonly string Member14ProductID = BoilerNProductID( Boilers.Member14 );

		/// <summary>
		/// 30207 = 30192 + 15. A block added after this one would start at 30208 without shifting
		/// any existing point.
		/// </summary>
		[UInt16Info( "", "Product ID", 30207, false )]
		public static readonly string Member15ProductID = BoilerNProductID( Boilers.Member15 );

		#endregion


		#endregion
	}
}
