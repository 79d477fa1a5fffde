/*
 * Gives a typed view of one night-setback schedule block, stored as consecutive bytes in a
 * SettingValues store starting at the address passed to the constructor. Each property reads or
 * writes through the store's indexer at a fixed offset from that base. Values are clamped to the
 * Limits ranges on both read and write, so an out-of-range byte already in the store is reported
 * clamped but left unchanged. The block holds the setback amount at the base, then a start day,
 * start hour and minute, end day, end hour and minute, and an enabled byte.
 */
using System;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
    internal partial class Settings
    {
        public class NightSetback
        {
            /// <summary>
            /// Byte offsets from m_address. Each time takes two bytes, hour then minute, which is
            /// why ENDDAY follows STARTHOUR by two.
            /// </summary>
            private const ushort DEGREES = 0;
            private const ushort STARTDAY = 1;
            private const ushort STARTHOUR = 2;
            private const ushort STARTMINUTE = 3;
            private const ushort ENDDAY = 4;
            private const ushort ENDHOUR = 5;
            private const ushort ENDMINUTE = 6;
            private const ushort ENABLED = 7;
            private const ushort ACTIVE = 8;

            /// <summary>
            /// Store owned by the enclosing SettingValues. Writes here change the same bytes that
            /// Settings.IsDirty and the other SettingValues accessors see.
            /// </summary>
            private SettingValues m_values = null;
            private ushort m_address = 0;

            public NightSetback(SettingValues values, ushort address)
            {
                m_values = values;
                m_address = address;
            }

            /// <summary>
            /// The day is clamped only in the returned value. The stored byte keeps whatever was
            /// written through the raw indexer.
            /// </summary>
            private byte GetDay(ushort address)
            {
                byte value = m_values[address];
                value = Math.Max(Limits.NightSetback.Day.Min, value);
                value = Math.Min(Limits.NightSetback.Day.Max, value);
                return value;
            }

            private void SetDay(ushort address, byte value)
            {
                value = Math.Max(Limits.NightSetback.Day.Min, value);
                value = Math.Min(Limits.NightSetback.Day.Max, value);
                m_values[address] = value;
            }

            /// <summary>
            /// The hour comes from address and the minute from address + 1. With base 164,
            /// StartTime reads bytes 166 and 167.
            /// </summary>
            private TimeSpan GetTime(ushort address)
            {
                byte hr = m_values[address];
                hr = Math.Max(Limits.NightSetback.Hour.Min, hr);
                hr = Math.Min(Limits.NightSetback.Hour.Max, hr);

                byte mn = m_values[(ushort)(address + (ushort)1)];
                mn = Math.Max(Limits.NightSetback.Minute.Min, mn);
                mn = Math.Min(Limits.NightSetback.Minute.Max, mn);

                return new TimeSpan(hr, mn, 0);
            }

            private void SetTime(ushort address, TimeSpan value)
            {
                // TimeSpan.Hours is only the hour component, so a span of 1 day 2 hours stores
                // hour 2 and the day part is lost. Seconds are never stored.
                byte hr = (byte)value.Hours;
                hr = Math.Max(Limits.NightSetback.Hour.Min, hr);
                hr = Math.Min(Limits.NightSetback.Hour.Max, hr);

                byte mn = (byte)value.Minutes;
                mn = Math.Max(Limits.NightSetback.Minute.Min, mn);
                mn = Math.Min(Limits.NightSetback.Minute.Max, mn);

                m_values[address] = hr;
                m_values[(ushort)(address + (ushort)1)] = mn;
            }

            public byte Setback
            {
                get
                {
                    // The setback amount lives at the base address itself, the DEGREES offset of
                    // 0.
                    byte value = m_values[m_address]; 
                    value = Math.Max(Limits.NightSetback.Setback.Min, value);
                    value = Math.Min(Limits.NightSetback.Setback.Max, value);
                    return value;
                }
                set
                {
                    value = Math.Max(Limits.NightSetback.Setback.Min, value);
                    value = Math.Min(Limits.NightSetback.Setback.Max, value);
                    m_values[m_address] = value;
                }
            }

            public byte StartDay
            {
                get { return GetDay((ushort)(m_address + NightSetback.STARTDAY)); }
                set { SetDay((ushort)(m_address + NightSetback.STARTDAY), value); }
            }

            public TimeSpan StartTime
            {
                get { return GetTime((ushort)(m_address + NightSetback.STARTHOUR)); }
                set { SetTime((ushort)(m_address + NightSetback.STARTHOUR), value); }
            }

            public byte EndDay
            {
                get { return GetDay((ushort)(m_address + NightSetback.ENDDAY)); }
                set { SetDay((ushort)(m_address + NightSetback.ENDDAY), value); }
            }

            public TimeSpan EndTime
            {
                get { return GetTime((ushort)(m_address + NightSetback.ENDHOUR)); }
                set { SetTime((ushort)(m_address + NightSetback.ENDHOUR), value); }
            }

            /// <summary>
            /// Enabled is a whole byte at offset 7, clamped to the Enabled limits rather than
            /// packed as a single bit.
            /// </summary>
            public byte Enabled
            {
                get
                {
                    byte value = m_values[(ushort)(m_address + NightSetback.ENABLED)];
                    value = Math.Max(Limits.NightSetback.Enabled.Min, value);
                    value = Math.Min(Limits.NightSetback.Enabled.Max, value);
                    return value;
                }
                set
                {
                    value = Math.Max(Limits.NightSetback.Enabled.Min, value);
                    value = Math.Min(Limits.NightSetback.Enabled.Max, value);
                    m_values[(ushort)(m_address + NightSetback.ENABLED)] = value;
                }
            }
        }
    }
}
