/*
 * Adapters turn raw 16-bit Modbus registers into typed values (Boolean, double, Int16, UInt16,
 * UInt32) and back. The abstract base exposes IsValid, Value, Format and Refresh through protected
 * hooks that subclasses fill in. The 16-bit and 32-bit bases wrap one or two ModbusRegister
 * objects and pass validity, refresh and timestamps on to them. Reads go from register through the
 * subclass conversion to the caller, and writes go through Convert back into the register's Value.
 * An invalid register makes Format return the "---" placeholder instead of a number.
 */
using System;

namespace LORRIRIA.Modbus
{
    internal abstract class ModbusDataAdapter
    {
        /// <summary>
        /// Placeholder text that Format returns whenever IsValid is false; the scaled float
        /// adapters also return it for values outside their valid range.
        /// </summary>
        public static String InvalidString
        {
            get { return "---"; }
        }

        public ModbusDataAdapter()
        {
        }

        public bool IsValid
        {
            get { return GetIsValid(); }
        }

        /// <summary>
        /// Validity is checked here, so through this path GetFormat is only reached for a valid
        /// register.
        /// </summary>
        public virtual String Format()
        {
            return IsValid ? GetFormat() : InvalidString;
        }

        /// <summary>
        /// Both directions go through the protected hooks, so the boxed type depends on the
        /// subclass, e.g. bool for the bit adapter and double for the float adapters.
        /// </summary>
        public object Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public override string ToString()
        {
            return Format();
        }

        public abstract Type DataType { get; }

        public abstract DateTime LastRead { get; }

        public abstract DateTime LastWritten { get; }

        public abstract void Refresh();

        protected abstract String GetFormat();

        protected abstract bool GetIsValid();

        protected abstract object GetValue();

        protected abstract void SetValue(object value);

    }

    /// <summary>
    /// Base for data held in a single register; the register is required and stays the same for the
    /// adapter's lifetime.
    /// </summary>
    internal abstract class ModbusData16Adapter : ModbusDataAdapter
    {
        private ModbusRegister m_register;

        public ModbusData16Adapter(ModbusRegister register)
        {
            if (register == null)
                throw new ArgumentNullException("register");

            m_register = register;
        }

        protected override String GetFormat()
        {
            // Formats the raw unsigned value, e.g. 65535 for 0xFFFF; signed and scaled subclasses
            // override this.
            return m_register.Value.ToString();
        }
   
        protected override bool GetIsValid()
        {
            return m_register.IsValid;
        }
    
        protected override object GetValue()
        {
            return m_register.Value;
        }
    
        protected override void SetValue(object value)
        {
            // Convert.ToUInt16 throws OverflowException for values outside 0..65535, such as -1,
            // and the register is then left unchanged.
            m_register.Value = Convert.ToUInt16(value);
        }

        public override void Refresh()
        {
            m_register.Refresh();
        }

        /// <summary>
        /// Lets subclasses read and write the same register that validity, refresh and timestamps
        /// come from.
        /// </summary>
        protected ModbusRegister Register
        {
            get { return m_register; }
        }

        public override DateTime LastRead
        {
            get { return m_register.LastRead; }
        }

        public override DateTime LastWritten
        {
            get { return m_register.LastWritten; }
        }

    }

    /// <summary>
    /// Base for 32-bit data split across two registers, low word and high word; both must be
    /// non-null.
    /// </summary>
    internal abstract class ModbusData32Adapter : ModbusDataAdapter
    {
        private ModbusRegister m_registerLo;
        private ModbusRegister m_registerHi;

        public ModbusData32Adapter(ModbusRegister registerLo, ModbusRegister registerHi)
        {
            if (registerLo == null)
                throw new ArgumentNullException("registerLo");

            if (registerHi == null)
                throw new ArgumentNullException("registerHi");

            m_registerLo = registerLo;
            m_registerHi = registerHi;
        }

        protected override String GetFormat()
        {
            return GetUInt32Value().ToString();
        }

        protected override bool GetIsValid()
        {
            // The combined value is valid only when both halves are.
            return m_registerLo.IsValid && m_registerHi.IsValid;
        }

        /// <summary>
        /// Shifts the high word into the upper 16 bits and ORs in the low word: high 0x0001 and low
        /// 0x0002 give 0x00010002, or 65538. Assigning to UInt32 first keeps the shift and OR
        /// unsigned.
        /// </summary>
        protected UInt32 GetUInt32Value()
        {
            UInt32 u = RegisterHi.Value;
            return ((u << 16) | RegisterLo.Value);
        }

        protected override object GetValue()
        {
            return GetUInt32Value();
        }

        public override void Refresh()
        {
            m_registerLo.Refresh();
            m_registerHi.Refresh();
        }

        /// <summary>
        /// Splits the value the other way: 70000 (0x00011170) writes 0x1170 (4464) to the low
        /// register, then 1 to the high register, in that order.
        /// </summary>
        protected void SetUInt32Value(UInt32 value)
        {
            RegisterLo.Value = (UInt16) (value & 0xFFFF);
            RegisterHi.Value = (UInt16) (value >> 16);
        }
    
        protected override void SetValue(object value)
        {
            // Convert.ToUInt32 rejects negative or too-large input with OverflowException before
            // either register is touched.
            UInt32 u = Convert.ToUInt32(value);
            SetUInt32Value(u);
        }

        protected ModbusRegister RegisterLo
        {
            get { return m_registerLo; }
        }

        protected ModbusRegister RegisterHi
        {
            get { return m_registerHi; }
        }

        /// <summary>
        /// Reports the earlier of the two read times, so the combined value counts as only as
        /// recent as its older half.
        /// </summary>
        public override DateTime LastRead
        {
            get 
            {
                if (m_registerLo.LastRead < m_registerHi.LastRead)
                {
                    return m_registerLo.LastRead;
                }
                else
                {
                    return m_registerHi.LastRead;
                }
            }
        }

        /// <summary>
        /// Same rule for writes: the older of the two write times is returned.
        /// </summary>
        public override DateTime LastWritten
        {
            get 
            {
                if (m_registerLo.LastWritten < m_registerHi.LastWritten)
                {
                    return m_registerLo.LastWritten;
                }
                else
                {
                    return m_registerHi.LastWritten;
                }
            }
        }
        
    }
    /// <summary>
    /// Exposes one bit of a register as a Boolean; the other bits are kept when this bit is
    /// written.
    /// </summary>
    internal class ModbusBitDataAdapter : ModbusData16Adapter
    {
        private byte m_bit;
        private UInt16 m_mask;

        public ModbusBitDataAdapter(ModbusRegister register, byte bit) :
            base(register)
        {
            // Bit numbers above 15 do not fit a 16-bit register; this runs after the base
            // constructor has checked the register.
            if (bit > 15)
                throw new ArgumentOutOfRangeException("bit", "0 <= bit <= 15");

            m_bit = bit;
            // Mask with only the chosen bit set, e.g. bit 3 gives 0x0008.
            m_mask = (UInt16) (1 << bit);
        }

        protected override string GetFormat()
        {
            return (GetBooleanValue() ? 1 : 0).ToString();
        }
    
        protected bool GetBooleanValue()
        {
            // Register 0x000C with bit 3: 12 & 8 = 8, equal to the mask, so true.
            return ((Register.Value & m_mask) == m_mask);
        }

        protected override object GetValue()
        {
            return GetBooleanValue();
        }

        /// <summary>
        /// Read-modify-write of the shared register: setting bit 3 on 0x0004 gives 0x000C, clearing
        /// it on 0x000C gives 0x0004. The casts are needed because | and ~ on UInt16 yield int.
        /// </summary>
        protected override void SetValue(object value)
        {
            bool b = Convert.ToBoolean(value);
            if (b)
            {
                Register.Value = (UInt16) (Register.Value | m_mask);
            }
            else
            {
                Register.Value = (UInt16) (Register.Value & ~m_mask);
            }
        }

        public override Type DataType
        {
            get { return typeof(System.Boolean); }
        }

    }

    /// <summary>
    /// Scales a signed register by a multiplier into a double, with an optional range outside which
    /// the value reads as NaN.
    /// </summary>
    internal class ModbusFloat16DataAdapter : ModbusData16Adapter
    {
        private double m_multiplier;
        private int m_precision;
        /// <summary>
        /// Default limits accept every finite value.
        /// </summary>
        private double m_minValid = Double.MinValue;
        private double m_maxValid = Double.MaxValue;    

        public ModbusFloat16DataAdapter(ModbusRegister register, double multiplier) :
            base(register)
        {
            if (multiplier == 0)
                throw new ArgumentOutOfRangeException("multiplier", "Multiplier cannot be zero");

            m_multiplier = multiplier;
            // Decimal places for formatting: multiplier 0.1 gives Log10(10) = 1, so "F1"; 0.05
            // gives Log10(20) ≈ 1.30, rounded up to 2; 10 gives -1, clamped to 0.
            m_precision = (int) Math.Ceiling(Math.Max(0, Math.Log10(1/m_multiplier)));
        }

        public ModbusFloat16DataAdapter(ModbusRegister register, double multiplier,
            double minValid, double maxValid) : this(register, multiplier)
        {
            // Min and Max let the limits be passed in either order.
            m_minValid = Math.Min(minValid, maxValid);
            m_maxValid = Math.Max(minValid, maxValid);
        }

        private double GetDoubleValue()
        {
            // The register is reinterpreted as signed before scaling: 0xFFFF is -1, so with
            // multiplier 0.1 the result is -0.1.
            double d = ((Int16) Register.Value) * m_multiplier;

            // Values outside [minValid, maxValid] become NaN, which GetFormat shows as "---" and
            // GetValue returns as is.
            if (d < m_minValid)
                d = Double.NaN;

            if (d > m_maxValid)
                d = Double.NaN;
    
            return d;
        }

        /// <summary>
        /// Checks IsValid itself and also shows "---" when the scaled value is out of range.
        /// </summary>
        protected override string GetFormat()
        {
            string strValue = ModbusDataAdapter.InvalidString;
            if (IsValid)
            {
                double d = GetDoubleValue();
                if (!Double.IsNaN(d))
                {
                    strValue = d.ToString(String.Format("F{0}", m_precision));
                }
            }
            return strValue;

        }

        protected override object GetValue()
        {
            return GetDoubleValue();
        }

        protected override void SetValue(object value)
        {
            // Example: -2.5 with multiplier 0.5 gives -5, stored as 0xFFFB (65531).
            double d = Convert.ToDouble(value);

            // The quotient is rounded to the nearest step; results outside the Int16 range are not
            // checked in the default unchecked context.
            Register.Value = (ushort) ((Int16) Math.Round(d / m_multiplier, MidpointRounding.AwayFromZero));
        }

        public override Type DataType
        {
            get { return typeof(System.Double); }
        }
    }

    /// <summary>
    /// Presents the register as a signed 16-bit value.
    /// </summary>
    internal class ModbusInt16DataAdapter : ModbusData16Adapter
    {
        public ModbusInt16DataAdapter(ModbusRegister register) :
            base(register)
        {
        }

        protected override string GetFormat()
        {
            return GetInt16Value().ToString();
        }

        protected Int16 GetInt16Value()
        {
            // 0xFFFF reads as -1 and 0x8000 as -32768.
            return (short) Register.Value;
        }

        protected override object GetValue()
        {
            return GetInt16Value();
        }

        protected override void SetValue(object value)
        {
            // Convert.ToInt16 accepts -32768..32767 and throws OverflowException otherwise; the
            // bits are then stored, so -1 becomes 0xFFFF.
            Register.Value = (ushort) Convert.ToInt16(value);
        }

        public override Type DataType
        {
            get { return typeof(System.Int16); }
        }

    }

    /// <summary>
    /// Same scaling as the signed float adapter, but the register is read as unsigned, so 0xFFFF
    /// with multiplier 0.1 is 6553.5.
    /// </summary>
    internal class ModbusUFloat16DataAdapter : ModbusData16Adapter
    {
        private double m_multiplier;
        private int m_precision;
        private double m_minValid = Double.MinValue;
        private double m_maxValid = Double.MaxValue;    

        public ModbusUFloat16DataAdapter(ModbusRegister register, double multiplier) :
            base(register)
        {
            if (multiplier == 0)
                throw new ArgumentOutOfRangeException("multiplier", "Multiplier cannot be zero");

            m_multiplier = multiplier;
            // Same precision rule: multiplier 0.01 gives 2 decimal places.
            m_precision = (int) Math.Ceiling(Math.Max(0, Math.Log10(1/m_multiplier)));
        }

        public ModbusUFloat16DataAdapter(ModbusRegister register, double multiplier,
            double minValid, double maxValid) : this(register, multiplier)
        {
            m_minValid = Math.Min(minValid, maxValid);
            m_maxValid = Math.Max(minValid, maxValid);
        }

        private double GetDoubleValue()
        {
            // No sign reinterpretation: the raw 0..65535 value is scaled directly.
            double d = Register.Value * m_multiplier;

            if (d < m_minValid)
                d = Double.NaN;

            if (d > m_maxValid)
                d = Double.NaN;
    
            return d;
        }

        protected override string GetFormat()
        {
            string strValue = ModbusDataAdapter.InvalidString;
            if (IsValid)
            {
                double d = GetDoubleValue();
                if (!Double.IsNaN(d))
                {
                    strValue = d.ToString(String.Format("F{0}", m_precision));
                }
            }
            return strValue;

        }

        protected override object GetValue()
        {
            return GetDoubleValue();
        }

        protected override void SetValue(object value)
        {
            // Example: 25.5 with multiplier 0.5 gives 51.
            double d = Convert.ToDouble(value);

            // Rounds to the nearest step. Negative or too-large results are not range-checked in an
            // unchecked context.
            Register.Value = (ushort) Math.Round(d / m_multiplier, MidpointRounding.AwayFromZero);
        }

        public override Type DataType
        {
            get { return typeof(System.Double); }
        }
    }

    /// <summary>
    /// Exposes the register unchanged; reading, formatting and writing all come from the
    /// single-register base.
    /// </summary>
    internal class ModbusUInt16DataAdapter : ModbusData16Adapter
    {
        public ModbusUInt16DataAdapter(ModbusRegister register) :
            base(register)
        {
        }

        /// <summary>
        /// Returns the data type that is used to hold the Modbus register
        /// value.
        /// </summary>
        public override Type DataType
        {
            get { return typeof(System.UInt16); }
        }
    }

}
