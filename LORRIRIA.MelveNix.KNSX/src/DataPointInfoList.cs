/*
 * Declares the Modbus register map for a group of sixteen boilers as attributed string fields,
 * using attributes defined on MelveNixDataPointInfoList. The two constructors only pass the
 * product ID and firmware version to the base list, and the class adds no other behaviour. Each
 * field holds a key string, and its attribute gives the register address, data type, display
 * group, caption, optional scale and units. The group-wide keys are compile-time constants equal
 * to their field names. The per-boiler keys are static readonly because they come from calls such
 * as BoilerNStatus1 with a Boilers value, which run when the type is initialised.
 */
using System;
using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;
using BoilerStatus4Bit = LORRIRIA.MelveNix.PELTARIA.BoilerStatus4Bit;

namespace LORRIRIA.MelveNix.KNSX
{
    /// <summary>
    /// Register map for one group of sixteen boilers: the Master plus Member01 to Member15. Each
    /// entry pairs a key string with a Modbus register address, a display group, a caption and, for
    /// scaled values, a scale factor and units. Addresses in the 4xxxx range are Modbus holding
    /// registers, which can be read and written. Addresses in the 3xxxx range are input registers,
    /// which are read-only. The input block runs from 30001 to 30207 with no gaps, so adding,
    /// moving or dropping an entry shifts nothing else automatically. Every address after the
    /// change has to be checked by hand.
    /// </summary>
    sealed class DataPointInfoList : MelveNixDataPointInfoList 
    {
        /// <summary>
        /// Takes the firmware version as text. The product ID and version go unchanged to the base
        /// list, which holds any version-dependent behaviour.
        /// </summary>
        public DataPointInfoList(MelveNixProductID productID, string firmwareVersion)
            : base(productID, firmwareVersion)
        { 

        }

        /// <summary>
        /// Same as the other constructor, but takes an already-parsed firmware version instead of
        /// text.
        /// </summary>
        public DataPointInfoList(MelveNixProductID productID, MelveNixFirmwareVersion firmwareVersion)
            : base(productID, firmwareVersion)
		{
		}
		
        #region Boiler 1 (Master) Addresses

        /// <summary>
        /// The writable settings occupy 40001 to 40009, one register each. The OAR curve is defined
        /// by two points. Each point pairs a water temperature with an outside-air temperature, in
        /// 40006 to 40009.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "BMS Heat Demand", 40001)]
        public const string HeatDemand = "HeatDemand";

        /// <summary>
        /// This entry passes no scale and no units, so the raw integer in 40002 is the value that
        /// is shown and written.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Setpoint Timer", 40002)]
        public const string SetpointTimer = "SetpointTimer";

        /// <summary>
        /// Setpoint has units but no scale factor, so a raw value of 160 is 160 °F.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Setpoint", 40003, Units.DegreesFahrenheit)]
        public const string Setpoint = "Setpoint";

        /// <summary>
        /// Unlike the temperature entries on either side of it, 40004 passes no units.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "OA Reset Enable", 40004)]
        public const string OAREnable = "OAREnable";

        /// <summary>
        /// Like Setpoint, this value is in whole degrees, so a raw 140 is 140 °F. Mixing it up with
        /// the scaled curve points below would be off by a factor of 100.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "OAR Setpoint", 40005, Units.DegreesFahrenheit)]
        public const string OARSetpoint = "OARSetpoint";

        /// <summary>
        /// The curve temperatures are stored as integers with a scale factor of 0.01. For example,
        /// a raw register value of 18000 reads as 180.00 °F, and writing 180.00 °F stores 18000. By
        /// contrast, Setpoint and OARSetpoint above carry no scale factor, so their raw value is
        /// whole degrees.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "OAR Water Temperature at High OA Temperature", 40006, 0.01, Units.DegreesFahrenheit)]
        public const string OARWaterAtHighAirTemp = "OARWaterAtHighAirTemp";

        /// <summary>
        /// This is the outside-air half of the high curve point and pairs with 40006. A raw 6500
        /// reads as 65.00 °F.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "OAR High OA Temperature", 40007, 0.01, Units.DegreesFahrenheit)]
        public const string OARHighAirTemp = "OARHighAirTemp";

        /// <summary>
        /// This is the water half of the low curve point and pairs with 40009 below. A raw 17550
        /// reads as 175.50 °F.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "OAR Water Temperature at Low OA Temperature", 40008, 0.01, Units.DegreesFahrenheit)]
        public const string OARWaterAtLowAirTemp = "OARWaterAtLowAirTemp";

        /// <summary>
        /// 40009 is the last holding register in the map, so the writable block is nine registers
        /// long. A new setting would start at 40010.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "OAR Low OA Temperature", 40009, 0.01, Units.DegreesFahrenheit)]
        public const string OARLowAirTemp = "OARLowAirTemp";

        /// <summary>
        /// The group-wide read-only values start at 30001. This is the only UInt16 entry in the
        /// block that passes true for the trailing flag. Check what that flag does in the base
        /// attribute before copying the pattern.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Boilers Firing", 30001, Units.Count, true)]
        public const string BoilersFiring = "BoilersFiring";

        /// <summary>
        /// A scale factor of 0.01 means a raw value of 5000 reads as 50.00 %.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "Modulation", 30002, 0.01, Units.Percent)]
        public const string Modulation = "Modulation";

        /// <summary>
        /// HeaderTemp at 30003 follows Modulation directly. A raw 15025 reads as 150.25 °F.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "Header Temperature", 30003, 0.01, Units.DegreesFahrenheit)]
        public const string HeaderTemp = "HeaderTemp";

        /// <summary>
        /// SupplyTemp and ReturnTemp pass false for the trailing flag, while HeaderTemp and
        /// OutsideTemp leave it at its default. Keep that difference if these entries are
        /// reordered.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "Supply Temperature", 30004, 0.01, Units.DegreesFahrenheit, false)]
        public const string SupplyTemp = "SupplyTemp";

        /// <summary>
        /// ReturnTemp follows SupplyTemp directly. Both are group-wide values, separate from the
        /// per-boiler supply and return blocks that start at 30096 and 30112.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "Return Temperature", 30005, 0.01, Units.DegreesFahrenheit, false)]
        public const string ReturnTemp = "ReturnTemp";

        /// <summary>
        /// OutsideTemp uses the same 0.01 scale, so a raw 3250 reads as 32.50 °F. It is the last
        /// measured value before the spare registers.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("", "Outside Air Temperature", 30006, 0.01, Units.DegreesFahrenheit)]
        public const string OutsideTemp = "OutsideTemp";

        /// <summary>
        /// The spare registers reserve 30007 and 30008. This keeps the clock starting at 30009.
        /// Removing them would shift every later address.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Spare 1", 30007)]
        public const string Spare1 = "Spare1";

        /// <summary>
        /// Spare2 keeps 30008 occupied. Together with Spare1, it keeps the group-wide block at
        /// fifteen registers, 30001 to 30015.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Spare 2", 30008)]
        public const string Spare2 = "Spare2";

        /// <summary>
        /// The clock is split across seven single registers, 30009 to 30015. Reading them in one
        /// request avoids a rollover between fields, for example seconds wrapping after minutes
        /// were read.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Clock Month", 30009)]
        public const string Month = "Month";

        /// <summary>
        /// Day follows Month with no gap: 30009 + 1 = 30010.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Clock Day", 30010)]
        public const string Day = "Day";

        /// <summary>
        /// Year has its own unscaled register, so the raw value is shown exactly as the controller
        /// reports it.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Clock Year", 30011)]
        public const string Year = "Year";

        /// <summary>
        /// Hour, Minute and Second take 30012 to 30014 in that order, each one register above the
        /// last.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Clock Hour", 30012)]
        public const string Hour = "Hour";

        /// <summary>
        /// Minute is one above Hour: 30012 + 1 = 30013.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Clock Minute", 30013)]
        public const string Minute = "Minute";

        /// <summary>
        /// Second is one above Minute: 30013 + 1 = 30014.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Clock Second", 30014)]
        public const string Second = "Second";

        /// <summary>
        /// Day of week at 30015 is the last group-wide register. The next address, 30016, is the
        /// Master's Status 1.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Clock Day of Week", 30015)]
        public const string DayOfWeek = "DayOfWeek";

        #endregion
        #region Individual Boiler Addresses

        /// <summary>
        /// The per-boiler values start here. The field suffix is zero-based among members, but the
        /// display label counts the Master as 01. So Member01 shows as "Member 02", and Member15
        /// shows as "Member 16". Keep this off-by-one when adding entries. The order of the two
        /// attributes on a member varies throughout this file. That order has no meaning in C#.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Master", "Status 1", 30016, Units.None, false)]
        public static readonly string MasterStatus1 = BoilerNStatus1(Boilers.Master);

        /// <summary>
        /// Status 1 and Status 2 for the same boiler are interleaved in consecutive registers. Each
        /// boiler therefore uses a stride of 2. Status 1 for member index n is at 30016 + 2·(n+1).
        /// For example, Member01 is at 30018 and Member15 is at 30046.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 02", "Status 1", 30018, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        public static readonly string Member01Status1 = BoilerNStatus1(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30016 + 2 × 2 = 30020, and its label is one higher, Member 03.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 03", "Status 1", 30020, Units.None, false)]
        public static readonly string Member02Status1 = BoilerNStatus1(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30016 + 2 × 3 = 30022. The gap of two between Status 1 entries leaves
        /// room for the matching Status 2 at 30023.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 04", "Status 1", 30022, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        public static readonly string Member03Status1 = BoilerNStatus1(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30016 + 8 = 30024. Its Status 2 is at 30025.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 05", "Status 1", 30024, Units.None, false)]
        public static readonly string Member04Status1 = BoilerNStatus1(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30016 + 10 = 30026, labelled Member 06.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 06", "Status 1", 30026, Units.None, false)]
        public static readonly string Member05Status1 = BoilerNStatus1(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30016 + 12 = 30028, labelled Member 07.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 07", "Status 1", 30028, Units.None, false)]
        public static readonly string Member06Status1 = BoilerNStatus1(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30016 + 14 = 30030. Status 2 for the same boiler is at 30031.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 08", "Status 1", 30030, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        public static readonly string Member07Status1 = BoilerNStatus1(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30016 + 16 = 30032, labelled Member 09.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 09", "Status 1", 30032, Units.None, false)]
        public static readonly string Member08Status1 = BoilerNStatus1(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30016 + 18 = 30034, labelled Member 10.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 10", "Status 1", 30034, Units.None, false)]
        public static readonly string Member09Status1 = BoilerNStatus1(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30016 + 20 = 30036.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 11", "Status 1", 30036, Units.None, false)]
        public static readonly string Member10Status1 = BoilerNStatus1(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30016 + 22 = 30038. Its Status 2 is at 30039.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 12", "Status 1", 30038, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        public static readonly string Member11Status1 = BoilerNStatus1(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30016 + 24 = 30040.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 13", "Status 1", 30040, Units.None, false)]
        public static readonly string Member12Status1 = BoilerNStatus1(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30016 + 26 = 30042.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 14", "Status 1", 30042, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        public static readonly string Member13Status1 = BoilerNStatus1(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30016 + 28 = 30044, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 15", "Status 1", 30044, Units.None, false)]
        public static readonly string Member14Status1 = BoilerNStatus1(Boilers.Member14);

        /// <summary>
        /// Member15 is the highest member, at 30016 + 30 = 30046. Its Status 2 at 30047 closes the
        /// interleaved block.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 16", "Status 1", 30046, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus1Bit))]
        public static readonly string Member15Status1 = BoilerNStatus1(Boilers.Member15);

        /// <summary>
        /// Status 2 sits one register above the same boiler's Status 1. For example, the Master
        /// uses 30016 and 30017, and Member15 uses 30046 and 30047. Its bits are decoded with
        /// BoilerStatus2Bit, not BoilerStatus1Bit.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Master", "Status 2", 30017, Units.None, false)]
        public static readonly string MasterStatus2 = BoilerNStatus2(Boilers.Master);

        /// <summary>
        /// Member01 is at 30017 + 2 × 1 = 30019. All Status 1 fields are declared before all Status
        /// 2 fields, so in register order they alternate even though the file lists them in two
        /// runs. To check for gaps, sort by address instead of reading top to bottom.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 02", "Status 2", 30019, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member01Status2 = BoilerNStatus2(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30017 + 4 = 30021, directly above its Status 1 at 30020.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 03", "Status 2", 30021, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member02Status2 = BoilerNStatus2(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30017 + 6 = 30023, directly above its Status 1 at 30022.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 04", "Status 2", 30023, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member03Status2 = BoilerNStatus2(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30017 + 8 = 30025.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 05", "Status 2", 30025, Units.None, false)]
        public static readonly string Member04Status2 = BoilerNStatus2(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30017 + 10 = 30027, labelled Member 06.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 06", "Status 2", 30027, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member05Status2 = BoilerNStatus2(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30017 + 12 = 30029, labelled Member 07.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 07", "Status 2", 30029, Units.None, false)]
        public static readonly string Member06Status2 = BoilerNStatus2(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30017 + 14 = 30031.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 08", "Status 2", 30031, Units.None, false)]
        public static readonly string Member07Status2 = BoilerNStatus2(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30017 + 16 = 30033.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 09", "Status 2", 30033, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member08Status2 = BoilerNStatus2(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30017 + 18 = 30035, labelled Member 10.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 10", "Status 2", 30035, Units.None, false)]
        public static readonly string Member09Status2 = BoilerNStatus2(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30017 + 20 = 30037.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 11", "Status 2", 30037, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member10Status2 = BoilerNStatus2(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30017 + 22 = 30039.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 12", "Status 2", 30039, Units.None, false)]
        public static readonly string Member11Status2 = BoilerNStatus2(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30017 + 24 = 30041.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 13", "Status 2", 30041, Units.None, false)]
        public static readonly string Member12Status2 = BoilerNStatus2(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30017 + 26 = 30043.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 14", "Status 2", 30043, Units.None, false)]
        public static readonly string Member13Status2 = BoilerNStatus2(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30017 + 28 = 30045, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 15", "Status 2", 30045, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member14Status2 = BoilerNStatus2(Boilers.Member14);

        /// <summary>
        /// Member15 is at 30017 + 30 = 30047, the last Status 1 or 2 register before the Runtime
        /// pairs start at 30048.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 16", "Status 2", 30047, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus2Bit))]
        public static readonly string Member15Status2 = BoilerNStatus2(Boilers.Member15);

        /// <summary>
        /// Runtime is a 32-bit value spread across two adjacent registers. The higher address is
        /// listed first in every entry. Each boiler uses two registers: the Master uses 30048 and
        /// 30049, and Member15 uses 30078 and 30079. The block ends right before Status 3 at 30080.
        /// Swapping the two address arguments would swap the word order of the combined value.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Master", "Runtime", 30049, 30048, Units.None)]
        public static readonly string MasterRuntime = BoilerNRuntime(Boilers.Master);

        /// <summary>
        /// Member01's pair is 30048 + 2 = 30050 and 30049 + 2 = 30051. The combined value is the
        /// upper word × 65536 + the lower word, so words of 1 and 500 give 66036. The UInt32Info
        /// argument order decides which register supplies the upper word.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 02", "Runtime", 30051, 30050, Units.None)]
        public static readonly string Member01Runtime = BoilerNRuntime(Boilers.Member01);

        /// <summary>
        /// Member02 uses 30052 and 30053, four registers above the Master's pair.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 03", "Runtime", 30053, 30052, Units.None)]
        public static readonly string Member02Runtime = BoilerNRuntime(Boilers.Member02);

        /// <summary>
        /// Member03 uses 30048 + 6 = 30054 and 30055. Every pair starts on an even address, so no
        /// pair straddles two boilers.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 04", "Runtime", 30055, 30054, Units.None)]
        public static readonly string Member03Runtime = BoilerNRuntime(Boilers.Member03);

        /// <summary>
        /// Member04 uses 30056 and 30057, with the higher address listed first as in every Runtime
        /// entry.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 05", "Runtime", 30057, 30056, Units.None)]
        public static readonly string Member04Runtime = BoilerNRuntime(Boilers.Member04);

        /// <summary>
        /// Member05 uses 30048 + 10 = 30058 and 30059.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 06", "Runtime", 30059, 30058, Units.None)]
        public static readonly string Member05Runtime = BoilerNRuntime(Boilers.Member05);

        /// <summary>
        /// Member06 uses 30060 and 30061, labelled Member 07.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 07", "Runtime", 30061, 30060, Units.None)]
        public static readonly string Member06Runtime = BoilerNRuntime(Boilers.Member06);

        /// <summary>
        /// Member07 uses 30048 + 14 = 30062 and 30063.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 08", "Runtime", 30063, 30062, Units.None)]
        public static readonly string Member07Runtime = BoilerNRuntime(Boilers.Member07);

        /// <summary>
        /// Member08 uses 30064 and 30065.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 09", "Runtime", 30065, 30064, Units.None)]
        public static readonly string Member08Runtime = BoilerNRuntime(Boilers.Member08);

        /// <summary>
        /// Member09 uses 30048 + 18 = 30066 and 30067.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 10", "Runtime", 30067, 30066, Units.None)]
        public static readonly string Member09Runtime = BoilerNRuntime(Boilers.Member09);

        /// <summary>
        /// Member10 uses 30068 and 30069.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 11", "Runtime", 30069, 30068, Units.None)]
        public static readonly string Member10Runtime = BoilerNRuntime(Boilers.Member10);

        /// <summary>
        /// Member11 uses 30048 + 22 = 30070 and 30071.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 12", "Runtime", 30071, 30070, Units.None)]
        public static readonly string Member11Runtime = BoilerNRuntime(Boilers.Member11);

        /// <summary>
        /// Member12 uses 30072 and 30073.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 13", "Runtime", 30073, 30072, Units.None)]
        public static readonly string Member12Runtime = BoilerNRuntime(Boilers.Member12);

        /// <summary>
        /// Member13 uses 30048 + 26 = 30074 and 30075.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 14", "Runtime", 30075, 30074, Units.None)]
        public static readonly string Member13Runtime = BoilerNRuntime(Boilers.Member13);

        /// <summary>
        /// Member14 uses 30076 and 30077, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 15", "Runtime", 30077, 30076, Units.None)]
        public static readonly string Member14Runtime = BoilerNRuntime(Boilers.Member14);

        /// <summary>
        /// Member15 uses the final pair, 30078 and 30079. Sixteen boilers × 2 registers = 32
        /// registers, from 30048 to 30079.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 16", "Runtime", 30079, 30078, Units.None)]
        public static readonly string Member15Runtime = BoilerNRuntime(Boilers.Member15);

        /// <summary>
        /// Unlike Status 1 and 2, Status 3 uses one register per boiler, in boiler order. Member
        /// index n is at 30081 + n, so Member15 is at 30095.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Master", "Status 3", 30080, Units.None, false)]
        public static readonly string MasterStatus3 = BoilerNStatus3(Boilers.Master);

        /// <summary>
        /// Member01 follows the Master directly: 30080 + 1 = 30081. The bits in this block are
        /// decoded with BoilerStatus3Bit, not the Status 1 or Status 2 bit types.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 02", "Status 3", 30081, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        public static readonly string Member01Status3 = BoilerNStatus3(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30080 + 2 = 30082.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 03", "Status 3", 30082, Units.None, false)]
        public static readonly string Member02Status3 = BoilerNStatus3(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30080 + 3 = 30083.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 04", "Status 3", 30083, Units.None, false)]
        public static readonly string Member03Status3 = BoilerNStatus3(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30080 + 4 = 30084.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 05", "Status 3", 30084, Units.None, false)]
        public static readonly string Member04Status3 = BoilerNStatus3(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30080 + 5 = 30085, labelled Member 06.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 06", "Status 3", 30085, Units.None, false)]
        public static readonly string Member05Status3 = BoilerNStatus3(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30080 + 6 = 30086.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 07", "Status 3", 30086, Units.None, false)]
        public static readonly string Member06Status3 = BoilerNStatus3(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30080 + 7 = 30087.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 08", "Status 3", 30087, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        public static readonly string Member07Status3 = BoilerNStatus3(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30080 + 8 = 30088.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 09", "Status 3", 30088, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        public static readonly string Member08Status3 = BoilerNStatus3(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30080 + 9 = 30089.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 10", "Status 3", 30089, Units.None, false)]
        public static readonly string Member09Status3 = BoilerNStatus3(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30080 + 10 = 30090.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 11", "Status 3", 30090, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        public static readonly string Member10Status3 = BoilerNStatus3(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30080 + 11 = 30091.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 12", "Status 3", 30091, Units.None, false)]
        public static readonly string Member11Status3 = BoilerNStatus3(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30080 + 12 = 30092.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 13", "Status 3", 30092, Units.None, false)]
        public static readonly string Member12Status3 = BoilerNStatus3(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30080 + 13 = 30093.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 14", "Status 3", 30093, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        public static readonly string Member13Status3 = BoilerNStatus3(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30080 + 14 = 30094, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 15", "Status 3", 30094, Units.None, false)]
        public static readonly string Member14Status3 = BoilerNStatus3(Boilers.Member14);

        /// <summary>
        /// Member15 is at 30080 + 15 = 30095. The block has sixteen registers, 30080 to 30095, and
        /// the supply block starts at 30096.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 16", "Status 3", 30095, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus3Bit))]
        public static readonly string Member15Status3 = BoilerNStatus3(Boilers.Member15);

        /// <summary>
        /// The per-boiler supply temperatures use one register each, from 30096 for the Master to
        /// 30111 for Member15. They use the same 0.01 scale as the group temperatures, so a raw
        /// value of 14525 reads as 145.25 °F.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Master", "Supply Temperature", 30096, 0.01, Units.DegreesFahrenheit)]
        public static readonly string MasterSupplyTemp = BoilerNSupplyTemp(Boilers.Master);

        /// <summary>
        /// Member01 is at 30096 + 1 = 30097. These per-boiler readings are separate from the
        /// group-wide SupplyTemp at 30004.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 02", "Supply Temperature", 30097, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member01SupplyTemp = BoilerNSupplyTemp(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30096 + 2 = 30098.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 03", "Supply Temperature", 30098, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member02SupplyTemp = BoilerNSupplyTemp(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30096 + 3 = 30099.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 04", "Supply Temperature", 30099, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member03SupplyTemp = BoilerNSupplyTemp(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30096 + 4 = 30100.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 05", "Supply Temperature", 30100, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member04SupplyTemp = BoilerNSupplyTemp(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30096 + 5 = 30101.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 06", "Supply Temperature", 30101, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member05SupplyTemp = BoilerNSupplyTemp(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30096 + 6 = 30102.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 07", "Supply Temperature", 30102, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member06SupplyTemp = BoilerNSupplyTemp(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30096 + 7 = 30103.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 08", "Supply Temperature", 30103, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member07SupplyTemp = BoilerNSupplyTemp(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30096 + 8 = 30104.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 09", "Supply Temperature", 30104, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member08SupplyTemp = BoilerNSupplyTemp(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30096 + 9 = 30105.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 10", "Supply Temperature", 30105, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member09SupplyTemp = BoilerNSupplyTemp(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30096 + 10 = 30106.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 11", "Supply Temperature", 30106, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member10SupplyTemp = BoilerNSupplyTemp(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30096 + 11 = 30107.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 12", "Supply Temperature", 30107, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member11SupplyTemp = BoilerNSupplyTemp(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30096 + 12 = 30108.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 13", "Supply Temperature", 30108, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member12SupplyTemp = BoilerNSupplyTemp(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30096 + 13 = 30109.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 14", "Supply Temperature", 30109, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member13SupplyTemp = BoilerNSupplyTemp(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30096 + 14 = 30110, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 15", "Supply Temperature", 30110, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member14SupplyTemp = BoilerNSupplyTemp(Boilers.Member14);

        /// <summary>
        /// Member15 is at 30096 + 15 = 30111, just before the Master's return temperature at 30112.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 16", "Supply Temperature", 30111, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member15SupplyTemp = BoilerNSupplyTemp(Boilers.Member15);

        /// <summary>
        /// The return temperatures follow the supply block directly, at 30112 to 30127, with the
        /// same order and scale.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Master", "Return Temperature", 30112, 0.01, Units.DegreesFahrenheit)]
        public static readonly string MasterReturnTemp = BoilerNReturnTemp(Boilers.Master);

        /// <summary>
        /// Member01 is at 30112 + 1 = 30113. Each return register sits 16 above the same boiler's
        /// supply register, so 30097 + 16 = 30113.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 02", "Return Temperature", 30113, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member01ReturnTemp = BoilerNReturnTemp(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30112 + 2 = 30114, which is 30098 + 16.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 03", "Return Temperature", 30114, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member02ReturnTemp = BoilerNReturnTemp(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30112 + 3 = 30115.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 04", "Return Temperature", 30115, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member03ReturnTemp = BoilerNReturnTemp(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30112 + 4 = 30116.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 05", "Return Temperature", 30116, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member04ReturnTemp = BoilerNReturnTemp(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30112 + 5 = 30117.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 06", "Return Temperature", 30117, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member05ReturnTemp = BoilerNReturnTemp(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30112 + 6 = 30118.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 07", "Return Temperature", 30118, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member06ReturnTemp = BoilerNReturnTemp(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30112 + 7 = 30119.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 08", "Return Temperature", 30119, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member07ReturnTemp = BoilerNReturnTemp(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30112 + 8 = 30120.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 09", "Return Temperature", 30120, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member08ReturnTemp = BoilerNReturnTemp(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30112 + 9 = 30121.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 10", "Return Temperature", 30121, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member09ReturnTemp = BoilerNReturnTemp(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30112 + 10 = 30122.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 11", "Return Temperature", 30122, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member10ReturnTemp = BoilerNReturnTemp(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30112 + 11 = 30123.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 12", "Return Temperature", 30123, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member11ReturnTemp = BoilerNReturnTemp(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30112 + 12 = 30124.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 13", "Return Temperature", 30124, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member12ReturnTemp = BoilerNReturnTemp(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30112 + 13 = 30125.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 14", "Return Temperature", 30125, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member13ReturnTemp = BoilerNReturnTemp(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30112 + 14 = 30126, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 15", "Return Temperature", 30126, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member14ReturnTemp = BoilerNReturnTemp(Boilers.Member14);

        /// <summary>
        /// Member15 is at 30112 + 15 = 30127. The Cycles pairs start at 30128.
        /// </summary>
        [MelveNixDataPointInfoList.Float16Info("Member 16", "Return Temperature", 30127, 0.01, Units.DegreesFahrenheit)]
        public static readonly string Member15ReturnTemp = BoilerNReturnTemp(Boilers.Member15);

        /// <summary>
        /// Cycles is also a 32-bit pair with the higher address listed first. The Master uses 30128
        /// and 30129, and Member15 uses 30158 and 30159. The stride of 2 per boiler ends just
        /// before Status 4 at 30160.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Master", "Cycles", 30129, 30128, Units.Count)]
        public static readonly string MasterCycles = BoilerNCycles(Boilers.Master);

        /// <summary>
        /// Member01's pair is 30128 + 2 = 30130 and 30131. Unlike the Runtime pairs, which pass
        /// Units.None, the Cycles pairs pass Units.Count.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 02", "Cycles", 30131, 30130, Units.Count)]
        public static readonly string Member01Cycles = BoilerNCycles(Boilers.Member01);

        /// <summary>
        /// Member02 uses 30132 and 30133.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 03", "Cycles", 30133, 30132, Units.Count)]
        public static readonly string Member02Cycles = BoilerNCycles(Boilers.Member02);

        /// <summary>
        /// Member03 uses 30128 + 6 = 30134 and 30135.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 04", "Cycles", 30135, 30134, Units.Count)]
        public static readonly string Member03Cycles = BoilerNCycles(Boilers.Member03);

        /// <summary>
        /// Member04 uses 30136 and 30137.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 05", "Cycles", 30137, 30136, Units.Count)]
        public static readonly string Member04Cycles = BoilerNCycles(Boilers.Member04);

        /// <summary>
        /// Member05 uses 30128 + 10 = 30138 and 30139.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 06", "Cycles", 30139, 30138, Units.Count)]
        public static readonly string Member05Cycles = BoilerNCycles(Boilers.Member05);

        /// <summary>
        /// Member06 uses 30140 and 30141.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 07", "Cycles", 30141, 30140, Units.Count)]
        public static readonly string Member06Cycles = BoilerNCycles(Boilers.Member06);

        /// <summary>
        /// Member07 uses 30128 + 14 = 30142 and 30143.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 08", "Cycles", 30143, 30142, Units.Count)]
        public static readonly string Member07Cycles = BoilerNCycles(Boilers.Member07);

        /// <summary>
        /// Member08 uses 30144 and 30145.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 09", "Cycles", 30145, 30144, Units.Count)]
        public static readonly string Member08Cycles = BoilerNCycles(Boilers.Member08);

        /// <summary>
        /// Member09 uses 30128 + 18 = 30146 and 30147.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 10", "Cycles", 30147, 30146, Units.Count)]
        public static readonly string Member09Cycles = BoilerNCycles(Boilers.Member09);

        /// <summary>
        /// Member10 uses 30148 and 30149.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 11", "Cycles", 30149, 30148, Units.Count)]
        public static readonly string Member10Cycles = BoilerNCycles(Boilers.Member10);

        /// <summary>
        /// Member11 uses 30128 + 22 = 30150 and 30151.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 12", "Cycles", 30151, 30150, Units.Count)]
        public static readonly string Member11Cycles = BoilerNCycles(Boilers.Member11);

        /// <summary>
        /// Member12 uses 30152 and 30153.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 13", "Cycles", 30153, 30152, Units.Count)]
        public static readonly string Member12Cycles = BoilerNCycles(Boilers.Member12);

        /// <summary>
        /// Member13 uses 30128 + 26 = 30154 and 30155.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 14", "Cycles", 30155, 30154, Units.Count)]
        public static readonly string Member13Cycles = BoilerNCycles(Boilers.Member13);

        /// <summary>
        /// Member14 uses 30156 and 30157, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 15", "Cycles", 30157, 30156, Units.Count)]
        public static readonly string Member14Cycles = BoilerNCycles(Boilers.Member14);

        /// <summary>
        /// Member15 uses 30128 + 30 = 30158 and 30159, the last pair, 32 registers after 30128.
        /// </summary>
        [MelveNixDataPointInfoList.UInt32Info("Member 16", "Cycles", 30159, 30158, Units.Count)]
        public static readonly string Member15Cycles = BoilerNCycles(Boilers.Member15);

        /// <summary>
        /// Status 4 uses one register per boiler, from 30160 to 30175. Its bits are decoded with
        /// BoilerStatus4Bit.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Master", "Status 4", 30160, Units.None, false)]
        public static readonly string MasterStatus4 = BoilerNStatus4(Boilers.Master);

        /// <summary>
        /// Member01 is at 30160 + 1 = 30161. BoilerStatus4Bit comes in through a using alias from
        /// the PELTARIA namespace, while the other three status bit types are named without an
        /// alias.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 02", "Status 4", 30161, Units.None, false)]
        public static readonly string Member01Status4 = BoilerNStatus4(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30160 + 2 = 30162.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 03", "Status 4", 30162, Units.None, false)]
        public static readonly string Member02Status4 = BoilerNStatus4(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30160 + 3 = 30163.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 04", "Status 4", 30163, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        public static readonly string Member03Status4 = BoilerNStatus4(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30160 + 4 = 30164.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 05", "Status 4", 30164, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        public static readonly string Member04Status4 = BoilerNStatus4(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30160 + 5 = 30165.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 06", "Status 4", 30165, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        public static readonly string Member05Status4 = BoilerNStatus4(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30160 + 6 = 30166.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 07", "Status 4", 30166, Units.None, false)]
        public static readonly string Member06Status4 = BoilerNStatus4(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30160 + 7 = 30167.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 08", "Status 4", 30167, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        public static readonly string Member07Status4 = BoilerNStatus4(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30160 + 8 = 30168.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 09", "Status 4", 30168, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        public static readonly string Member08Status4 = BoilerNStatus4(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30160 + 9 = 30169.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 10", "Status 4", 30169, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        public static readonly string Member09Status4 = BoilerNStatus4(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30160 + 10 = 30170.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 11", "Status 4", 30170, Units.None, false)]
        public static readonly string Member10Status4 = BoilerNStatus4(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30160 + 11 = 30171.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 12", "Status 4", 30171, Units.None, false)]
        public static readonly string Member11Status4 = BoilerNStatus4(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30160 + 12 = 30172.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 13", "Status 4", 30172, Units.None, false)]
        public static readonly string Member12Status4 = BoilerNStatus4(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30160 + 13 = 30173.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("Member 14", "Status 4", 30173, Units.None, false)]
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        public static readonly string Member13Status4 = BoilerNStatus4(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30160 + 14 = 30174, labelled Member 15.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 15", "Status 4", 30174, Units.None, false)]
        public static readonly string Member14Status4 = BoilerNStatus4(Boilers.Member14);

        /// <summary>
        /// Member15 is at 30160 + 15 = 30175. The firmware block starts at 30176.
        /// </summary>
        [MelveNixDataPointInfoList.InfoBits(typeof(BoilerStatus4Bit))]
        [MelveNixDataPointInfoList.UInt16Info("Member 16", "Status 4", 30175, Units.None, false)]
        public static readonly string Member15Status4 = BoilerNStatus4(Boilers.Member15);

        /// <summary>
        /// The firmware version entries have an empty group and share the same caption. Only the
        /// field name and the address, 30176 + boiler index, tell them apart. Because these are
        /// unscaled 16-bit values, the raw register is the version number exactly as the boiler
        /// reports it.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30176, false)]
        public static readonly string MasterFirmwareVersion = BoilerNFirmwareVersion(Boilers.Master);

        /// <summary>
        /// Member01 is at 30176 + 1 = 30177. These entries pass no units argument, unlike the
        /// Status entries, which pass Units.None explicitly.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30177, false)]
        public static readonly string Member01FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30176 + 2 = 30178.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30178, false)]
        public static readonly string Member02FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30176 + 3 = 30179.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30179, false)]
        public static readonly string Member03FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30176 + 4 = 30180.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30180, false)]
        public static readonly string Member04FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30176 + 5 = 30181.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30181, false)]
        public static readonly string Member05FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30176 + 6 = 30182.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30182, false)]
        public static readonly string Member06FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30176 + 7 = 30183.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30183, false)]
        public static readonly string Member07FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30176 + 8 = 30184.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30184, false)]
        public static readonly string Member08FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30176 + 9 = 30185.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30185, false)]
        public static readonly string Member09FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30176 + 10 = 30186.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30186, false)]
        public static readonly string Member10FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30176 + 11 = 30187.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30187, false)]
        public static readonly string Member11FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30176 + 12 = 30188.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30188, false)]
        public static readonly string Member12FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30176 + 13 = 30189.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30189, false)]
        public static readonly string Member13FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30176 + 14 = 30190.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30190, false)]
        public static readonly string Member14FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member14);

        /// <summary>
        /// Member15 is at 30176 + 15 = 30191, just before the Master's product ID at 30192.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Firmware Version", 30191, false)]
        public static readonly string Member15FirmwareVersion = BoilerNFirmwareVersion(Boilers.Member15);

        /// <summary>
        /// The product IDs follow the firmware block directly, at 30192 to 30207, one register per
        /// boiler in the same order. As with firmware, only the address separates them in the
        /// attribute. 30207 is the last register in the map.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30192, false)]
        public static readonly string MasterProductID = BoilerNProductID(Boilers.Master);

        /// <summary>
        /// Member01 is at 30192 + 1 = 30193. Each product ID sits 16 above the same boiler's
        /// firmware register, so 30177 + 16 = 30193.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30193, false)]
        public static readonly string Member01ProductID = BoilerNProductID(Boilers.Member01);

        /// <summary>
        /// Member02 is at 30192 + 2 = 30194.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30194, false)]
        public static readonly string Member02ProductID = BoilerNProductID(Boilers.Member02);

        /// <summary>
        /// Member03 is at 30192 + 3 = 30195.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30195, false)]
        public static readonly string Member03ProductID = BoilerNProductID(Boilers.Member03);

        /// <summary>
        /// Member04 is at 30192 + 4 = 30196.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30196, false)]
        public static readonly string Member04ProductID = BoilerNProductID(Boilers.Member04);

        /// <summary>
        /// Member05 is at 30192 + 5 = 30197.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30197, false)]
        public static readonly string Member05ProductID = BoilerNProductID(Boilers.Member05);

        /// <summary>
        /// Member06 is at 30192 + 6 = 30198.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30198, false)]
        public static readonly string Member06ProductID = BoilerNProductID(Boilers.Member06);

        /// <summary>
        /// Member07 is at 30192 + 7 = 30199.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30199, false)]
        public static readonly string Member07ProductID = BoilerNProductID(Boilers.Member07);

        /// <summary>
        /// Member08 is at 30192 + 8 = 30200.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30200, false)]
        public static readonly string Member08ProductID = BoilerNProductID(Boilers.Member08);

        /// <summary>
        /// Member09 is at 30192 + 9 = 30201.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30201, false)]
        public static readonly string Member09ProductID = BoilerNProductID(Boilers.Member09);

        /// <summary>
        /// Member10 is at 30192 + 10 = 30202.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30202, false)]
        public static readonly string Member10ProductID = BoilerNProductID(Boilers.Member10);

        /// <summary>
        /// Member11 is at 30192 + 11 = 30203.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30203, false)]
        public static readonly string Member11ProductID = BoilerNProductID(Boilers.Member11);

        /// <summary>
        /// Member12 is at 30192 + 12 = 30204.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30204, false)]
        public static readonly string Member12ProductID = BoilerNProductID(Boilers.Member12);

        /// <summary>
        /// Member13 is at 30192 + 13 = 30205.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30205, false)]
        public static readonly string Member13ProductID = BoilerNProductID(Boilers.Member13);

        /// <summary>
        /// Member14 is at 30192 + 14 = 30206.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30206, false)]
        public static readonly string Member14ProductID = BoilerNProductID(Boilers.Member14);

        /// <summary>
        /// Member15 is at 30192 + 15 = 30207. The sixteen-register blocks and the fifteen group
        /// registers add up to 207 input registers, so a new entry appended to the input map would
        /// start at 30208.
        /// </summary>
        [MelveNixDataPointInfoList.UInt16Info("", "Product ID", 30207, false)]
        public static readonly string Member15ProductID = BoilerNProductID(Boilers.Member15);

        #endregion
    }
}
