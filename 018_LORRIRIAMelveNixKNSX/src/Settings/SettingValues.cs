/*
 * Holds a sparse, address-keyed byte image of the controller settings and exposes named, typed
 * properties that encode and decode values within it. Every access funnels through the private
 * GetByte and SetByte pair, which insert a zero entry for any address not yet present, so a read
 * also adds the address to the dictionary. Typed helpers build on that pair: bit fields inside
 * flag bytes, clamped single bytes, fixed-length ASCII strings, and two- or four-byte integers
 * assembled through NumericUnion. The four NightSetback views are built over this same instance
 * and reach its bytes through the public indexer.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
    internal partial class Settings
    {
        
        public class SettingValues
        {
            /// <summary>
            /// Missing keys read as 0. Entries are only added or overwritten here, never removed.
            /// </summary>
            private Dictionary<ushort, byte> m_values;

            /// <summary>
            /// Each view shares this object's storage. NightSetback1 starts at address 164, and the
            /// four blocks are nine bytes apart.
            /// </summary>
            public readonly NightSetback NightSetback1;
            public readonly NightSetback NightSetback2;
            public readonly NightSetback NightSetback3;
            public readonly NightSetback NightSetback4;

            /// <summary>
            /// capacity only pre-sizes the dictionary. It does not limit which addresses can be
            /// stored.
            /// </summary>
            internal SettingValues(int capacity)
            {
                m_values = new Dictionary<ushort, byte>(capacity);
                
                NightSetback1 = new NightSetback(this, Address.NightSetback1);
                NightSetback2 = new NightSetback(this, Address.NightSetback2);
                NightSetback3 = new NightSetback(this, Address.NightSetback3);
                NightSetback4 = new NightSetback(this, Address.NightSetback4);
            }

            #region Helper methods

            /// <summary>
            /// Builds length one-bits and shifts them up to startBit: startBit 3 and length 5 give
            /// 0b11111 &lt;&lt; 3 = 0xF8. The loop starts at 1, so a length of 0 or 1 both produce
            /// a single bit.
            /// </summary>
            private int GetBitsMask(byte startBit, byte length)
            {
                int mask = 1;
                for (int i = 1; i < length; ++i)
                {
                    mask <<= 1;
                    mask |= 1;
                }
                return mask << startBit;
            }

            private byte GetBits(ushort address, byte startBit, byte length)
            {
                // The mask is built at bit 0 because the byte is shifted down first. For DHWBand,
                // a stored 0xA8 >> 3 = 0x15, and & 0x1F leaves 21.
                int mask = GetBitsMask(0, length);
                int value = GetByte(address) >> startBit;
                return (byte)(value & mask);
            }

            private void SetBits(ushort address, byte startBit, byte length, byte value)
            {
                int mask = GetBitsMask(startBit, length);
                // Clears only the target field so the neighbouring flags packed in the same byte
                // survive the write.
                int dataByte = GetByte(address) & ~mask;
                // Masking after the shift drops value bits that do not fit the field. Writing 40
                // into a 5-bit field at bit 3 gives (40 << 3) & 0xF8 = 0x40, so the field holds 8.
                int currentValue = (value << startBit) & mask;
                SetByte(address, (byte)(dataByte | currentValue));
            }

            private byte GetByte(ushort address)
            {
                // Inserting 0 on first read makes an unwritten address indistinguishable from one
                // written as 0, and means a read creates the entry.
                if (!m_values.ContainsKey(address)) m_values.Add(address, 0);
                    return m_values[address];
            }

            private void SetByte(ushort address, byte value)
            {
                if (!m_values.ContainsKey(address)) m_values.Add(address, 0);
                m_values[address] = value;
            }

            private byte GetByte(ushort address, byte min, byte max)
            {
                byte value = GetByte(address);
                // Only the returned value is clamped. The stored byte is not rewritten.
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                return value;
            }

            private void SetByte(ushort address, byte value, byte min, byte max)
            {
                // Clamps before storing, so writing 0 to LeadBoiler (range 1 to 16) stores 1.
                value = Math.Max(value, min);
                value = Math.Min(value, max);

                SetByte(address, value);
            }

            private byte[] GetBytes(ushort address, byte length)
            {
                byte[] bytes = new byte[length];
                // address++ advances the local copy after each read, so bytes come from address,
                // address + 1, and so on. A length of 0 returns an empty array.
                for (int i = 0; i < bytes.Length; ++i) bytes[i] = GetByte(address++);

                return bytes;
            }

            private void SetBytes(ushort address, byte[] bytes)
            {
                for (int i = 0; i < bytes.Length; ++i) SetByte(address++, bytes[i]);
            }

            private string GetString(ushort address, byte length)
            {
                // Encoding.ASCII decodes each stored byte on its own, so bytes above 127 come back
                // as '?'.
                Encoding encoder = Encoding.ASCII;
                StringBuilder sb = new StringBuilder(length);
                byte[] c = new byte[1];

                // Reads at most length bytes, so a field filled to the end with no zero byte still
                // yields exactly length characters.
                for (byte i = 0; i < length; ++i)
                {
                    byte b = GetByte((ushort)(address + i));
                    if (b == 0) break; //Immediately, null terminated strings.
                    c[0] = b;
                    sb.Append(encoder.GetChars(c, 0, 1));
                }
                return sb.ToString();
            }

            private void SetString(ushort address, byte length, string value)
            {
                Encoding encoder = Encoding.ASCII;
                // Truncates to the field width before encoding, and characters outside ASCII
                // encode as '?'. A null value throws at value.Length.
                if (value.Length > length) value = value.Substring(0, length);
                byte[] temp = encoder.GetBytes(value);

                // Writes all length bytes every time, zero-padding after the text, so a shorter
                // new string overwrites the tail of a longer old one. Password "abc" stores a, b,
                // c, 0, 0, 0 at addresses 16 to 21.
                for (byte i = 0; i < length; ++i)
                {
                    byte b = (i < temp.Length) ? temp[i] : (byte)0;
                    SetByte((ushort)(address + i), b);
                }
            }

            // Assumes value fits in a single byte.
            private sbyte GetSByte(ushort address, sbyte min, sbyte max)
            {
                // The cast reinterprets the byte as two's complement, so a stored 0xF6 reads as
                // -10 before clamping.
                sbyte value = (sbyte)GetByte(address);
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                return value;
            }

            // Assumes value fits in a single byte.
            private void SetSByte(ushort address, sbyte value, sbyte min, sbyte max)
            {
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                // The reverse cast stores -10 back as 0xF6.
                SetByte(address, (byte)value);
            }

            // Assumes value fits in 2 bytes.
            private short GetInt16(ushort address, short min, short max)
            {
                // Byte i of the union is filled from address + i, so HeatBand at 58 combines bytes
                // 58 and 59 in the order NumericUnion defines.
                NumericUnion union = GetUnion(address, (byte)2);
                short value = union.AsInt16;
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                return value;
            }

            // Assumes value literally fits in 2 bytes.
            private void SetInt16(ushort address, short value, short min, short max)
            {
                // A fresh union is filled from the clamped value and written back in full, so both
                // bytes are replaced.
                NumericUnion union = new NumericUnion();
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                union.AsInt16 = value;
                this.SetUnion(union, address, 2);
            }

            // Assumes value fits into 4 bytes.
            private int GetInt32(ushort address, int min, int max)
            {
                NumericUnion union = GetUnion(address, (byte)4);
                int value = union.AsInt32;
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                return value;
            }

            // Assumes value literally fits into 4 bytes.
            private void SetInt32(ushort address, int value, int min, int max)
            {
                NumericUnion union = new NumericUnion();
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                union.AsInt32 = value;
                this.SetUnion(union, address, 4);
            }

            // Assumes value fits in 2 bytes.
            private ushort GetUInt16(ushort address, ushort min, ushort max)
            {
                NumericUnion union = GetUnion(address, (byte)2);
                ushort value = union.AsUInt16;
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                return value;
            }

            // Assumes value literally fits in 2 bytes.
            private void SetUInt16(ushort address, ushort value, ushort min, ushort max)
            {
                NumericUnion union = new NumericUnion();
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                union.AsUInt16 = value;
                this.SetUnion(union, address, 2);
            }

            // Assumes value fits into 4 bytes.
            private uint GetUInt32(ushort address, uint min, uint max)
            {
                NumericUnion union = GetUnion(address, (byte)4);
                uint value = union.AsUInt32;
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                return value;
            }

            // Assumes value literally fits into 4 bytes.
            private void SetUInt32(ushort address, uint value, uint min, uint max)
            {
                NumericUnion union = new NumericUnion();
                value = Math.Max(value, min);
                value = Math.Min(value, max);
                union.AsUInt32 = value;
                this.SetUnion(union, address, 4);
            }

            /// <summary>
            /// Copies consecutive bytes into union positions 0 to length - 1. Each read inserts a
            /// zero entry for an address not yet present.
            /// </summary>
            private NumericUnion GetUnion(ushort address, byte length)
            {
                NumericUnion union = new NumericUnion();

                for (int i = 0; i < length; ++i)
                {
                    union[i] = this.GetByte(address++);
                }
                return union;
            }

            /// <summary>
            /// Writes union positions 0 to length - 1 back to consecutive addresses. Only length
            /// bytes are written, so a 2-byte write leaves address + 2 untouched.
            /// </summary>
            private void SetUnion(NumericUnion union, ushort address, byte length)
            {
                for (int i = 0; i < length; ++i)
                {
                    this.SetByte(address++, union[i]);
                }
            }

            #endregion

            /// <summary>
            /// Raw byte access with no clamping or scaling. NightSetback and Settings.IsDirty use
            /// it, and it can store bytes that the clamped getters report differently.
            /// </summary>
            public byte this[ushort address]
            {
                get { return GetByte(address); }
                set { SetByte(address, value); }
            }

            public short HeatBand
            {
                // Two bytes at 58 and 59, clamped to 2 to 50 on both read and write.
                get { return GetInt16(Address.HeatBand, 2, 50); }
                set { SetInt16(Address.HeatBand, value, 2, 50); }
            }

            public byte LeadBoiler
            {
                get { return GetByte(Address.LeadBoiler, 1, 16); }
                set { SetByte(Address.LeadBoiler, value, 1, 16); }
            }

            public byte OAResetEnable
            {
                get { return GetByte(Address.OAResetEnable, 0, 1); }
                set { SetByte(Address.OAResetEnable, value, 0, 1); }
            }

            public short OARHighAirTemp
            {
                get { return GetInt16(Address.OARHighAirTemp, 50, 90); }
                set { SetInt16(Address.OARHighAirTemp, value, 50, 90); }
            }

            public short OARLowAirTemp
            {
                get { return GetInt16(Address.OARLowAirTemp, -35, 40); }
                set { SetInt16(Address.OARLowAirTemp, value, -35, 40); }
            }

            public short OARSetpoint
            {
                get { return GetInt16(Address.OARSetpoint, 40, 100); }
                set { SetInt16(Address.OARSetpoint, value, 40, 100); }
            }

            public short OARWaterAtHighAirTemp
            {
                get { return GetInt16(Address.OARWaterAtHighAirTemp, 60, 150); }
                set { SetInt16(Address.OARWaterAtHighAirTemp, value, 60, 150); }
            }

            public short OARWaterAtLowAirTemp
            {
                get { return GetInt16(Address.OARWaterAtLowAirTemp, 70, 220); }
                set { SetInt16(Address.OARWaterAtLowAirTemp, value, 70, 220); }
            }


            public short OperateLimit
            {
                get { return GetInt16(Address.OperateLimit, 45, 220); }
                set { SetInt16(Address.OperateLimit, value, 45, 220); }
            }

            public byte OperateLimitBand
            {
                get { return GetByte(Address.OperateLimitBand, 1, 50); }
                set { SetByte(Address.OperateLimitBand, value, 1, 50); }
            }

            public byte Setpoint4maMapping
            {
                get { return GetByte(Address.Setpoint4maMapping, 50, 200); }
                set { SetByte(Address.Setpoint4maMapping, value, 50, 200); }
            }

            public double Setpoint4to20StartMa
            {
                get
                {
                    // mA = raw * rise over run + offset
                    double raw = GetUInt16(Address.Setpoint4to20StartMa, ushort.MinValue, ushort.MaxValue);

                    // Linear decode from the raw 16-bit count. Raw 1467 gives 1467 × 0.0097143 −
                    // 10.5428 ≈ 3.708 mA. Raw 1600 gives about 5.0001, which is clamped to 5.
                    double tempUnscaled = raw * 0.0097143 + -10.5428;
                    tempUnscaled = Math.Max(tempUnscaled, 3.70799994468689);
                    tempUnscaled = Math.Min(tempUnscaled, 5);

                    return tempUnscaled;

                }
                set
                {
                    value = Math.Max(value, 3.70799994468689);
                    value = Math.Min(value, 5);
                    // raw = (mA - offset) / rise over run
                    double raw = (value - -10.5428) / 0.0097143;
                    SetUInt16(Address.Setpoint4to20StartMa, (ushort)raw, ushort.MinValue, ushort.MaxValue);
                }
            }

            public byte Setpoint4to20Priority
            {
                // Bit 0 of SystemFlags0. Every other bit of that byte belongs to another property
                // here, so writes must go through SetBits to preserve them.
                get { return GetBits(Address.SystemFlags0, 0, 1); }
                set { SetBits(Address.SystemFlags0, 0, 1, value); }
            }

            public byte Setpoint20maMapping
            {
                get { return GetByte(Address.Setpoint20maMapping, 50, 200); }
                set { SetByte(Address.Setpoint20maMapping, value, 50, 200); }
            }

            public byte SetpointSource
            {
                // Bit 6 of SystemFlags1, a byte shared with the key-click, skip-password,
                // master-pump and lead-boiler flags.
                get { return GetBits(Address.SystemFlags1, 6, 1); }
                set { SetBits(Address.SystemFlags1, 6, 1, value); }
            }

            public byte WarmWeatherShutdownEnable
            {
                get { return GetByte(Address.WarmWeatherShutdownEnable, 0, 1); }
                set { SetByte(Address.WarmWeatherShutdownEnable, value, 0, 1); }
            }

            public short WaterSetpoint
            {
                get { return GetInt16(Address.WaterSetpoint, 40, 200); }
                set { SetInt16(Address.WaterSetpoint, value, 40, 200); }
            }

            public double SystemPumpPostPurgeTime
            {
                get
                {
                    // seconds / 60 = minutes
                    double value = GetUInt16(Address.SystemPumpPostPurgeTime, ushort.MinValue, ushort.MaxValue) /
                                   60d;
                    // Stored as seconds and exposed as minutes. A stored 90 reads as 1.5, and a
                    // stored 0 reads as 1 after clamping.
                    value = Math.Max(value, 1);
                    value = Math.Min(value, 60);
                    return value;
                }
                set
                {
                    // min * 60 = sec
                    value = Math.Max(value, 1);
                    value = Math.Min(value, 60);
                    // Minutes are clamped to 1 to 60 before scaling, so the stored value ranges
                    // from 60 to 3600. Writing 2.5 stores 150, and the cast truncates fractional
                    // seconds.
                    SetUInt16(Address.SystemPumpPostPurgeTime, (ushort)(value * 60), 0, ushort.MaxValue);
                }
            }

            public double LocalPumpPostPurgeTime
            {
                get
                {
                    // seconds / 60 = minutes
                    double value = GetUInt16(Address.LocalPumpPostPurgeTime, ushort.MinValue, ushort.MaxValue) /
                                   60d;
                    // Same seconds-to-minutes scheme as SystemPumpPostPurgeTime, at addresses 421
                    // and 422.
                    value = Math.Max(value, 1);
                    value = Math.Min(value, 60);
                    return value;
                }
                set
                {
                    // min * 60 = sec
                    value = Math.Max(value, 1);
                    value = Math.Min(value, 60);
                    SetUInt16(Address.LocalPumpPostPurgeTime, (ushort)(value * 60), 0, ushort.MaxValue);
                }
            }

            public byte SystemPumpAlwaysOn
            {
                // Bit 5 of SystemFlags2. Bits 3 and 4 of the same byte hold the local pump flags.
                get { return GetBits(Address.SystemFlags2, 5, 1); }
                set { SetBits(Address.SystemFlags2, 5, 1, value); }
            }

            public byte SystemPumpSummerJog
            {
                get
                {
                    return GetByte(Address.SystemPumpSummerJog, Limits.SystemSummerPumpJog.Min,
                                   Limits.SystemSummerPumpJog.Max);
                }
                set
                {
                    SetByte(Address.SystemPumpSummerJog, value, Limits.SystemSummerPumpJog.Min,
                            Limits.SystemSummerPumpJog.Max);
                }
            }

            public byte LocalPumpDeltaTempEnabled
            {
                get { return GetBits(Address.SystemFlags2, 3, 1); }
                set { SetBits(Address.SystemFlags2, 3, 1, value); }
            }

            public byte LocalPumpAlwaysOn
            {
                get { return GetBits(Address.SystemFlags2, 4, 1); }
                set { SetBits(Address.SystemFlags2, 4, 1, value); }
            }

            public byte MasterPumpRemainsOn
            {
                get { return GetBits(Address.SystemFlags1, 4, 1); }
                set { SetBits(Address.SystemFlags1, 4, 1, value); }
            }

            public ushort FlowProveTime
            {
                get { return GetUInt16(Address.FlowProveTime, Limits.FlowProveTime.Min, Limits.FlowProveTime.Max); }
                set { SetUInt16(Address.FlowProveTime, value, Limits.FlowProveTime.Min, Limits.FlowProveTime.Max); }
            }

            public sbyte LocalPumpDeltaTemp
            {
                get
                {
                    // A signed single byte at 419, so negative deltas round-trip through the sbyte
                    // cast.
                    return GetSByte(Address.LocalPumpDeltaTemp, Limits.LocalPumpDeltaTemp.Min,
                                    Limits.LocalPumpDeltaTemp.Max);
                }
                set
                {
                    SetSByte(Address.LocalPumpDeltaTemp, value, Limits.LocalPumpDeltaTemp.Min,
                             Limits.LocalPumpDeltaTemp.Max);
                }
            }

            public byte TemperatureScale
            {
                get { return GetBits(Address.SystemFlags0, 4, 1); }
                set { SetBits(Address.SystemFlags0, 4, 1, value); }
            }

            public byte KeyClickEnabled
            {
                get { return GetBits(Address.SystemFlags1, 2, 1); }
                set { SetBits(Address.SystemFlags1, 2, 1, value); }
            }

            public byte DisplaySkipPassword
            {
                get { return GetBits(Address.SystemFlags1, 3, 1); }
                set { SetBits(Address.SystemFlags1, 3, 1, value); }
            }

            public byte DisplayBrightness
            {
                get { return GetByte(Address.DisplayBrightness, (byte)1, (byte)8); }
                set { SetByte(Address.DisplayBrightness, value, (byte)1, (byte)8); }
            }

            public string Password
            {
                // Six ASCII bytes at 16 to 21, read up to the first zero byte.
                get { return GetString(Address.Password, (byte)6); }
                set { SetString(Address.Password, (byte)6, value); }
            }

            public byte CADamperEnabled
            {
                get { return GetBits(Address.SystemFlags0, 5, 1); }
                set { SetBits(Address.SystemFlags0, 5, 1, value); }
            }

            public byte CADamperType
            {
                get { return GetBits(Address.SystemFlags0, 3, 1); }
                set { SetBits(Address.SystemFlags0, 3, 1, value); }
            }

            public byte CADamperInput
            {
                get { return GetByte(Address.CADamperInput, Limits.CADamper.Input.Min, Limits.CADamper.Input.Max); }
                set { SetByte(Address.CADamperInput, value, Limits.CADamper.Input.Min, Limits.CADamper.Input.Max); }
            }

            public byte CADamperProofTime
            {
                get
                {
                    return GetByte(Address.CADamperProofTime, Limits.CADamper.ProofTime.Min,
                                   Limits.CADamper.ProofTime.Max);
                }
                set
                {
                    SetByte(Address.CADamperProofTime, value, Limits.CADamper.ProofTime.Min,
                            Limits.CADamper.ProofTime.Max);
                }
            }

            public byte AlarmSilenceEnabled
            {
                get { return GetBits(Address.SystemFlags0, 7, 1); }
                set { SetBits(Address.SystemFlags0, 7, 1, value); }
            }

            /// <summary>
            /// Bit 6 of SystemFlags0, beside AlarmSilenceEnabled at bit 7.
            /// </summary>
            public byte AlarmSilenceInput
            {
                get { return GetBits(Address.SystemFlags0, 6, 1); }
                set { SetBits(Address.SystemFlags0, 6, 1, value); }
            }

            public byte FailSafeOnCommLost
            {
                get
                {
                    return GetByte(Address.FailSafeOnCommLost, Limits.FailSafe.CommLost.Min,
                                   Limits.FailSafe.CommLost.Max);
                }
                set
                {
                    SetByte(Address.FailSafeOnCommLost, value, Limits.FailSafe.CommLost.Min,
                            Limits.FailSafe.CommLost.Max);
                }
            }

            public byte FailSafeSensor
            {
                get { return GetByte(Address.FailSafeSensor, Limits.FailSafe.Sensor.Min, Limits.FailSafe.Sensor.Max); }
                set { SetByte(Address.FailSafeSensor, value, Limits.FailSafe.Sensor.Min, Limits.FailSafe.Sensor.Max); }
            }

            public short FailSafeSensorTemp
            {
                get
                {
                    // Both bounds come from the FailSafe.SensorTemp limits.
                    return GetInt16(Address.FailSafeSensorTemp, Limits.FailSafe.SensorTemp.Min, Limits.FailSafe.SensorTemp.Max);
                }
                set
                {
                    SetInt16(Address.FailSafeSensorTemp, value, Limits.FailSafe.SensorTemp.Min, Limits.FailSafe.SensorTemp.Max);
                }
            }

            public byte DHWEnabled
            {
                get { return GetBits(Address.DHWFlags1, 0, 1); }
                set { SetBits(Address.DHWFlags1, 0, 1, value); }
            }

            public short DHWSetpoint
            {
                get
                {
                    return GetInt16(Address.DHWSetpoint, Limits.DHW.Setpoint.Min, Limits.DHW.Setpoint.Max);
                }
                set
                {
                    SetInt16(Address.DHWSetpoint, value, Limits.DHW.Setpoint.Min, Limits.DHW.Setpoint.Max);
                }
            }

            public byte DHWBand
            {
                get
                {
                    byte value = GetBits(Address.DHWFlags1, 3, 5);
                    // The band occupies bits 3 to 7 of DHWFlags1, so at most 31 fits. Bits 0 to 2
                    // of the same byte are DHWEnabled, DHWUseSensor and DHWPriority.
                    value = MathTool.AdjustToRange(value, Limits.DHW.Band.Min, Limits.DHW.Band.Max);
                    return value;
                }
                set
                {
                    value = MathTool.AdjustToRange(value, Limits.DHW.Band.Min, Limits.DHW.Band.Max);
                    // SetBits keeps only the low five bits of the adjusted value.
                    SetBits(Address.DHWFlags1, 3, 5, value);
                }
            }

            public byte DHWUseSensor
            {
                get { return GetBits(Address.DHWFlags1, 1, 1); }
                set { SetBits(Address.DHWFlags1, 1, 1, value); }
            }

            public byte DHWPriority
            {
                get { return GetBits(Address.DHWFlags1, 2, 1); }
                set { SetBits(Address.DHWFlags1, 2, 1, value); }
            }

            public ushort DHWPostPurge
            {
                // Two bytes at 458 and 459, just below the DHWFlags1 byte at 460.
                get { return GetUInt16(Address.DHWPostPurgeTimer, Limits.DHW.PostPurge.Min, Limits.DHW.PostPurge.Max); }
                set { SetUInt16(Address.DHWPostPurgeTimer, value, Limits.DHW.PostPurge.Min, Limits.DHW.PostPurge.Max); }
            }

            public byte DHWMaster
            {
                get { return GetBits(Address.DHWFlags2, 0, 1); }
                set { SetBits(Address.DHWFlags2, 0, 1, value); }
            }

            /// <summary>
            /// Read-only and unclamped: bit 6 of SystemFlags2. Within this class only the indexer
            /// can change it.
            /// </summary>
            public byte DistControlType
            {
                get { return GetBits(Address.SystemFlags2, 6, 1); }
            }

            public byte DistControlMelveNixAddress
            {
                // Raw byte with no clamping. There is no setter, so within this class only the
                // indexer can change it.
                get { return GetByte(Address.DistControlMelveNixAddress); }
            }

            public byte DistControlModbusAddress
            {
                get { return GetByte(Address.DistControlModbusAddress); }
            }

            public ushort ModularStartDelay
            {
                get
                {
                    // The modular delays are two-byte unsigned values. ModularStartDelay at 48
                    // uses the AddDelay limits, not a limit named after itself.
                    return GetUInt16(Address.ModularStartDelay, Limits.Modular.AddDelay.Min, Limits.Modular.AddDelay.Max);
                }
                set
                {
                    SetUInt16(Address.ModularStartDelay, value, Limits.Modular.AddDelay.Min, Limits.Modular.AddDelay.Max);
                }
            }

            public ushort ModularStopDelay
            {
                get
                {
                    return GetUInt16(Address.ModularStopDelay, Limits.Modular.ShedDelay.Min,
                                     Limits.Modular.ShedDelay.Max);
                }
                set
                {
                    SetUInt16(Address.ModularStopDelay, value, Limits.Modular.ShedDelay.Min, Limits.Modular.ShedDelay.Max);
                }
            }

            public ushort ModularModulationDelay
            {
                get
                {
                    return GetUInt16(Address.ModularModulationDelay, Limits.Modular.ModulateDelay.Min,
                                     Limits.Modular.ModulateDelay.Max);
                }
                set
                {
                    SetUInt16(Address.ModularModulationDelay, value, Limits.Modular.ModulateDelay.Min,
                              Limits.Modular.ModulateDelay.Max);
                }
            }

            public byte ModularModulateMax
            {
                get
                {
                    return GetByte(Address.ModularModulateMax, Limits.Modular.ModulateMax.Min,
                                   Limits.Modular.ModulateMax.Max);
                }
                set
                {
                    SetByte(Address.ModularModulateMax, value, Limits.Modular.ModulateMax.Min,
                            Limits.Modular.ModulateMax.Max);
                }
            }

            public byte AdaptiveModulationMode
            {
                // Stored as a whole byte clamped to 0 or 1, unlike the flags packed into
                // SystemFlags bytes.
                get { return GetByte(Address.AdaptiveModulationMode, 0, 1); }
                set { SetByte(Address.AdaptiveModulationMode, value, 0, 1); }
            }

            public byte AdaptiveModulationWhen
            {
                get { return GetByte(Address.AdaptiveModulationWhen, 0, 1); }
                set { SetByte(Address.AdaptiveModulationWhen, value, 0, 1); }
            }

            public ushort AdaptiveModulationReleaseTime
            {
                get
                {
                    return GetUInt16(Address.AdaptiveModulationReleaseTime,
                                     Limits.AdaptiveModulation.ReleaseTime.Min,
                                     Limits.AdaptiveModulation.ReleaseTime.Max);
                }
                set
                {
                    SetUInt16(Address.AdaptiveModulationReleaseTime, value,
                              Limits.AdaptiveModulation.ReleaseTime.Min,
                              Limits.AdaptiveModulation.ReleaseTime.Max);
                }
            }

            public byte FiringMode
            {
                // Two-bit field at bits 1 and 2 of SystemFlags0, so values 0 to 3. SetBits drops
                // any higher bits.
                get { return GetBits(Address.SystemFlags0, 1, 2); }
                set { SetBits(Address.SystemFlags0, 1, 2, value); }
            }

            public byte FiringModeUseLeadBoiler
            {
                get { return GetBits(Address.SystemFlags1, 7, 1); }
                set { SetBits(Address.SystemFlags1, 7, 1, value); }
            }

            public byte EtchVersion
            {
                get { return GetByte(Address.EtchVersion); }
            }

            public bool FIIIHeatingApplication
            {
                // True only when bit 7 of SystemFlags2 is set.
                get { return GetBits(Address.SystemFlags2, 7, 1) == 1; }
            }

            public byte Sensor1Type
            {
                // The six sensor types sit at consecutive addresses 80 to 85, each clamped to 0 to
                // 3.
                get { return GetByte(Address.Sensor1Type, 0, 3); }
                set { SetByte(Address.Sensor1Type, value, 0, 3); }
            }

            public byte Sensor2Type
            {
                get { return GetByte(Address.Sensor2Type, 0, 3); }
                set { SetByte(Address.Sensor2Type, value, 0, 3); }
            }

            public byte Sensor3Type
            {
                get { return GetByte(Address.Sensor3Type, 0, 3); }
                set { SetByte(Address.Sensor3Type, value, 0, 3); }
            }

            public byte Sensor4Type
            {
                get { return GetByte(Address.Sensor4Type, 0, 3); }
                set { SetByte(Address.Sensor4Type, value, 0, 3); }
            }

            public byte Sensor5Type
            {
                get { return GetByte(Address.Sensor5Type, 0, 3); }
                set { SetByte(Address.Sensor5Type, value, 0, 3); }
            }

            public byte Sensor6Type
            {
                get { return GetByte(Address.Sensor6Type, 0, 3); }
                set { SetByte(Address.Sensor6Type, value, 0, 3); }
            }

        }
    }
}
