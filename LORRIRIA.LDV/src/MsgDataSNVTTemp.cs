using System;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Provides easy manipulation of a SNVT_temp_p network variable type.
    /// </summary>
    /// <remarks>
    /// Always call <see cref="LORRIRIA.LDV.SNVT.Create(byte, LORRIRIA.LDV.SNVTLookup, LORRIRIA.LDV.SNVTType, byte[])"/> to insure proper
    /// construction of this type.
    /// </remarks>
    public sealed class SNVTTempP : SNVTBaseInt16
    {
        #region Constants
        private const string UNITS = "°C";
        /// <summary>
        /// Scale takes A, B and C and the raw 16-bit value. With A=1 and B=-2, a raw 2150 gives
        /// 21.50 °C. The result is assumed to be A·10^B·(raw+C).
        /// </summary>
        private const int SCALE_A = 1;
        private const int SCALE_B = -2;
        private const int SCALE_C = 0;
        #endregion /Constants

        #region Constructors
        /// <summary>
        /// Creates a new instance of an SNVTTempP object using the specified data as its backing store.
        /// </summary>
        /// <param name="data">
        /// A Buffer object which is the backing store.  Setting indexes after this object is created will alter the
        /// behavior of the SNVTType.  NOTE: Their data has to be >= 2 bytes long.
        /// </param>
        internal SNVTTempP(Buffer data) : base(data) { }
        public SNVTTempP() { }
        #endregion /Constructors

        #region Private Impl.
        private double GetValue()
        {
            return Scale(SCALE_A, SCALE_B, SCALE_C, BaseValue);
        }
        private void SetValue(double value)
        {
            // The scaled value is cast to short, so results outside -32768..32767 do not fit.
            BaseValue = (short)Unscale(SCALE_A, SCALE_B, SCALE_C, value);
        }
        #endregion /Private Impl.

        #region Protected Impl
        protected override string GetFormattedValue()
        {
            // Formatted with two decimals to match the 0.01 resolution.
            return string.Format("{0:#0.00}", Value);
        }
        protected override void SetFormattedValue(string s)
        {
            // double.Parse throws on bad text and uses the current culture's decimal separator.
            SetValue(double.Parse(s));
        }
        #endregion /Protected Impl

        #region Public Properties
        /// <summary>
        /// Returns the enumeration value for the SNVT_temp_p network variable type.
        /// </summary>
        public override SNVTType SNVTType { get { return SNVTType.SNVT_temp_p; } }
        /// <summary>
        /// Returns the units this network variable represents as a string.
        /// </summary>
        public override string Units { get { return UNITS; } }
        /// <summary>
        /// Gets or sets the double precision value of this object.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0.0)]
        [SNVTCategory(SNVTCategory.Value)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }
        #endregion
    }

    /// <summary>
    /// Provides easy manipulation of a SNVT_temp_f network variable type.
    /// </summary>
    /// <remarks>
    /// Always call <see cref="LORRIRIA.LDV.SNVT.Create(byte, LORRIRIA.LDV.SNVTLookup, LORRIRIA.LDV.SNVTType, byte[])"/> to insure proper
    /// construction of this type.
    /// </remarks>
    public sealed class SNVTTempF : SNVTBaseFloat
    {
        #region Constants
        private const string UNITS = "°C";
        public const float MinValue = -Single.MaxValue;
        public const float MaxValue = Single.MaxValue;
        #endregion /Constants

        #region Constructors
        /// <summary>
        /// Creates a new instance of an SNVTTempF object using the specified data as its backing store.
        /// </summary>
        /// <param name="data">
        /// A Buffer object which is the backing store.  Setting indexes after this object is created will alter the
        /// behavior of the SNVTType.  NOTE: Their data has to be >= 2 bytes long.
        /// </param>
        internal SNVTTempF(Buffer data) : base(data) { }
        public SNVTTempF() { }
        #endregion /Constructors

        #region Private Impl.
        private float GetValue()
        {
            return this.BaseValue;
        }
        private void SetValue(float value)
        {
            // Values are clamped rather than rejected. An input below MinValue is stored as MinValue.
            if (value < MinValue) value = MinValue;
            if (value > SNVTTempF.MaxValue) value = SNVTTempF.MaxValue;
            BaseValue = value;
        }
        #endregion /Private Impl.

        #region Protected Impl
        protected override string GetFormattedValue()
        {
            return string.Format("{0}", this.Value);
        }
        protected override void SetFormattedValue(string s)
        {
            // Single.Parse throws on bad text before any value is stored.
            SetValue(Single.Parse(s));
        }
        #endregion /Protected Impl

        #region Public Properties
        /// <summary>
        /// Returns the enumeration value for the SNVT_temp_f network variable type.
        /// </summary>
        public override SNVTType SNVTType { get { return SNVTType.SNVT_temp_f; } }
        /// <summary>
        /// Returns the units this network variable represents as a string.
        /// </summary>
        public override string Units { get { return UNITS; } }
        /// <summary>
        /// Gets or sets the single precision value of this object.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0.0)]
        [SNVTCategory(SNVTCategory.Value)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }
        #endregion
    }
}
