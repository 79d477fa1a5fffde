/*
 * Keeps two independent SettingValues byte images, one holding the values as first held and one
 * for edits. It compares them address by address to tell whether a byte has changed. The nested
 * Address table gives the base address of each setting, and values longer than one byte occupy the
 * addresses that follow.
 */
namespace LORRIRIA.MelveNix.KNSX.Settings
{
    internal partial class Settings
    {

        /// <summary>
        /// The two stores have separate dictionaries, so writing through Current never alters
        /// Original. Nothing here copies one into the other.
        /// </summary>
        private SettingValues m_original;
        private SettingValues m_current;

        public Settings(int capacity)
        {
            m_original = new SettingValues(capacity);
            m_current = new SettingValues(capacity);
        }

        public SettingValues Current
        {
            get { return m_current; }
        }

        public SettingValues Original
        {
            get { return m_original; }
        }

        /// <summary>
        /// Compares a single byte, so a two-byte setting like HeatBand at 58 needs both 58 and 59
        /// checked. Reading through the indexer inserts a zero entry in each store for an unseen
        /// address, so an address written in neither counts as unchanged.
        /// </summary>
        public bool IsDirty(ushort address)
        {
            return m_current[address] != m_original[address];
        }

        /// <summary>
        /// Base addresses only. Password spans 16 to 21, and each NightSetback block spans nine
        /// bytes, so NightSetback4 covers 191 to 199. SensorTypes names the same address as
        /// Sensor1Type.
        /// </summary>
        public static class Address
        {
            public const ushort LeadBoiler = 9;
            public const ushort DisplayBrightness = 13;
            public const ushort Password = 16;
            public const ushort DistControlMelveNixAddress = 27;
            public const ushort DistControlModbusAddress = 28;
            public const ushort CADamperInput = 30;
            public const ushort CADamperProofTime = 31;
            public const ushort WarmWeatherShutdownEnable = 35;
            public const ushort OperateLimitBand = 37;
            public const ushort DHWSetpoint = 44;
            public const ushort ModularStartDelay = 48;
            public const ushort OARWaterAtHighAirTemp = 50;
            public const ushort OARHighAirTemp = 52;
            public const ushort OARWaterAtLowAirTemp = 54;
            public const ushort OARLowAirTemp = 56;
            public const ushort HeatBand = 58;
            public const ushort OARSetpoint = 60;
            public const ushort WaterSetpoint = 62;
            public const ushort OperateLimit = 64;
            public const ushort ModularModulationDelay = 70; 
            public const ushort ModularStopDelay = 72; 
            /// <summary>
            /// These three flag bytes each pack several single-bit or multi-bit settings, read and
            /// written through SettingValues.GetBits and SetBits.
            /// </summary>
            public const ushort SystemFlags0 = 74;
            public const ushort SystemFlags1 = 75;
            public const ushort SystemFlags2 = 76;
            public const ushort OAResetEnable = 78;
            public const ushort ModularModulateMax = 79;
            public const ushort SensorTypes = 80;
            public const ushort Sensor1Type = 80;
            public const ushort Sensor2Type = 81;
            public const ushort Sensor3Type = 82;
            public const ushort Sensor4Type = 83;
            public const ushort Sensor5Type = 84;
            public const ushort Sensor6Type = 85;
            public const ushort NightSetback1 = 164;
            public const ushort NightSetback2 = 173;
            public const ushort NightSetback3 = 182;
            public const ushort NightSetback4 = 191;
            public const ushort LocalPumpDeltaTemp = 419;
            public const ushort LocalPumpPostPurgeTime = 421;
            public const ushort SystemPumpPostPurgeTime = 423;
            public const ushort SystemPumpSummerJog = 425;
            public const ushort AdaptiveModulationReleaseTime = 432;
            public const ushort FlowProveTime = 448;
            public const ushort FailSafeOnCommLost = 449;
            public const ushort FailSafeSensor = 450;
            public const ushort Setpoint4maMapping = 452;
            public const ushort Setpoint20maMapping = 453;
            public const ushort Setpoint4to20StartMa = 454;
            public const ushort FailSafeSensorTemp = 456;
            public const ushort DHWPostPurgeTimer = 458;
            public const ushort DHWFlags1 = 460;
            public const ushort DHWFlags2 = 461;
            public const ushort AdaptiveModulationMode = 462;
            public const ushort AdaptiveModulationWhen = 463;
            public const ushort EtchVersion = 510;
        }
    }
}
