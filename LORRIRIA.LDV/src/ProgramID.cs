using System;
using System.Collections.Generic;

namespace LORRIRIA.LDV {

    /// <summary>
    /// Class for an XIF program ID. The program identifier program number and
    /// version number are not represented in this class.
    /// </summary>
    public sealed class ProgramID : IComparable<ProgramID>, IComparer<ProgramID> {
        /// <summary>
        /// Field layout of the 64-bit value, most significant first: format 4 bits (60-63),
        /// manufacturer 20 bits (40-59), device class 16 bits (24-39), subclass 8 bits (16-23),
        /// channel 8 bits (8-15), model 8 bits (0-7). Each start bit must equal the lowest set bit
        /// of its mask below.
        /// </summary>
        private const byte FORMAT_STARTBIT = 60;
        private const byte MANUFACTURER_STARTBIT = 40;
        private const byte DEVICECLASS_STARTBIT = 24;
        private const byte DEVICESUBCLASS_STARTBIT = 16;
        private const byte DEVICECHANNEL_STARTBIT = 8;
        private const byte MODEL_STARTBIT = 0;

        /// <summary>
        /// The masks cover all 64 bits without overlap. Example: format 9, manufacturer 1, class
        /// 0x0304, subclass 5, channel 6 and model 7 pack to 0x9000010304050607.
        /// </summary>
        private const ulong FORMAT_MASK             = 0xF000000000000000;
        private const ulong MANUFACTURER_MASK       = 0x0FFFFF0000000000;
        private const ulong DEVICECLASS_MASK        = 0x000000FFFF000000;
        private const ulong DEVICESUBCLASS_MASK     = 0x0000000000FF0000;
        private const ulong DEVICECHANNEL_MASK      = 0x000000000000FF00;
        private const ulong MODEL_MASK              = 0x00000000000000FF;

        private ulong m_value = 0;

        public ProgramID() {
        }

        public ProgramID(ulong value) {
            m_value = value;
        }

        /// <summary>
        /// programID must not be null.
        /// </summary>
        public ProgramID(ProgramID programID) {
            m_value = programID.m_value;
        }

        public ProgramID(byte format, uint manufacturer, ushort deviceClass,
                         byte deviceSubClass, byte channel, byte model) {
            m_value = 0;
            SetField(format, FORMAT_STARTBIT, FORMAT_MASK);
            SetField(manufacturer, MANUFACTURER_STARTBIT, MANUFACTURER_MASK);
            SetField(deviceClass, DEVICECLASS_STARTBIT, DEVICECLASS_MASK);
            SetField(deviceSubClass, DEVICESUBCLASS_STARTBIT, DEVICESUBCLASS_MASK);
            SetField(channel, DEVICECHANNEL_STARTBIT, DEVICECHANNEL_MASK);
            SetField(model, MODEL_STARTBIT, MODEL_MASK);
        }

        /// <summary>
        /// Implementation of IComparable.CompareTo().
        /// </summary>
        /// <param name="other">Other object to be compared.</param>
        /// <returns>-1 if less than, 0 if equal, 1 if greater than.</returns>
        int IComparable<ProgramID>.CompareTo(ProgramID other) {
            // Compares the raw unsigned value, so IDs order by format first, then manufacturer,
            // class, subclass, channel and model. other must not be null.
            return m_value.CompareTo(other.m_value);
        }
      
        /// <summary>
        /// Implementation of IComparer.Compare().
        /// </summary>
        /// <param name="x">First object to be compared.</param>
        /// <param name="y">Second object to be compared.</param>
        /// <returns>-1 if less than, 0 if equal, 1 if greater than.</returns>
        int IComparer<ProgramID>.Compare(ProgramID x, ProgramID y) {
            return x.m_value.CompareTo(y.m_value);
        }

        /// <summary>
        /// Gets a field, given the start bit and the field bit mask.
        /// </summary>
        /// <param name="startBit">Start bit of the field.</param>
        /// <param name="mask">Bit mask for the field.</param>
        /// <returns>Value of the field.</returns>
        private ulong GetField(byte startBit, ulong mask) {
            // Masking before the shift keeps bits of neighbouring fields out of the result.
            ulong reg = m_value & mask;
            return reg >> startBit;
        }

        /// <summary>
        /// Sets a field, given the field value, the start bit and the field bit mask.
        /// </summary>
        /// <param name="field">Value of the field.</param>
        /// <param name="startBit">Start bit of the field.</param>
        /// <param name="mask">Bit mask for the field.</param>
        private void SetField(ulong field, byte startBit, ulong mask) {
            // The shifted value is ORed in without masking, so it must fit the mask's width or its
            // extra bits land in the next higher field.
            field <<= startBit;
            m_value = (m_value & ~mask) | field;
        }

        /// <summary>
        /// Creates a duplicate of this object.
        /// </summary>
        /// <returns>New ProgramID object with the same value.</returns>
        public ProgramID Copy() {
            return new ProgramID(this);
        }

        /// <summary>
        /// Gets the format field.
        /// </summary>
        public byte Format {
            get { return (byte)GetField(FORMAT_STARTBIT, FORMAT_MASK); }
        }

        /// <summary>
        /// Gets the channel field.
        /// </summary>
        public byte ChannelType {
            get { return (byte)GetField(DEVICECHANNEL_STARTBIT, DEVICECHANNEL_MASK); }
        }

        /// <summary>
        /// Gets the device class field.
        /// </summary>
        public ushort DeviceClass {
            get { return (ushort)GetField(DEVICECLASS_STARTBIT, DEVICECLASS_MASK); }
        }

        /// <summary>
        /// Gets the device subclass field.
        /// </summary>
        public byte DeviceSubClass {
            get { return (byte)GetField(DEVICESUBCLASS_STARTBIT, DEVICESUBCLASS_MASK); }
        }

        /// <summary>
        /// Gets the major device class field.
        /// </summary>
        public byte MajorDeviceClass {
            // Upper byte of the 16-bit device class; for class 0x0304 this is 0x03.
            get { return (byte)((DeviceClass >> 8) & 0xFF); }
        }

        /// <summary>
        /// Gets the manufacturer field.
        /// </summary>
        public uint Manufacturer {
            get { return (uint)GetField(MANUFACTURER_STARTBIT, MANUFACTURER_MASK); }
        }

        /// <summary>
        /// Gets the minor device class field.
        /// </summary>
        public byte MinorDeviceClass {
            // Lower byte of the device class; 0x04 for class 0x0304.
            get { return (byte)(DeviceClass & 0xFF); }
        }

        /// <summary>
        /// Gets the model field.
        /// </summary>
        public byte Model {
            get { return (byte)GetField(MODEL_STARTBIT, MODEL_MASK); }
        }

        /// <summary>
        /// Gets the value as an unsigned 64-bit integer.
        /// </summary>
        public ulong AsUInt64 {
            get { return m_value; }
        } 

        public override bool Equals(object obj) {
            ProgramID other = obj as ProgramID;
            return ((object)other != null) && (m_value == other.m_value);
        }

        public override int GetHashCode() {
            // The hash follows the stored value, so IDs equal under == hash alike.
            return m_value.GetHashCode();
        }

        public static bool operator==(ProgramID x, ProgramID y) {
            // Casting to object keeps the null checks from calling this operator again. Two nulls
            // are equal; a null and a non-null are not.
            if (object.ReferenceEquals(x, y))
                return true;
            else if (((object)x == null) || ((object)y == null))
                return false;

            return(x.m_value == y.m_value);
        }

        public static bool operator!=(ProgramID x, ProgramID y) {
            return !(x == y);
        }
    }
}
