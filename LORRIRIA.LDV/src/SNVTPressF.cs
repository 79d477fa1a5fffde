using System;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Provides easy manipulation of a SNVT_press_f network variable type.
    /// </summary>
    /// <remarks>
    /// Always call <see cref="LORRIRIA.LDV.SNVT.Create(byte, LORRIRIA.LDV.SNVTLookup, LORRIRIA.LDV.SNVTType, byte[])"/> to insure proper
    /// construction of this type.
    /// </remarks>
    public sealed class SNVTPressF : SNVTBaseFloat
    {
        #region Constants
        private const string UNITS = "Pa";
        public const float MinValue = Single.MinValue;
        public const float MaxValue = Single.MaxValue;
        #endregion /Constants

        #region Constructors
        /// <summary>
        /// Creates a new instance of an SNVTPressF object using the specified data as its backing store.
        /// </summary>
        /// <param name="data">
        /// A Buffer object which is the backing store.  Setting indexes after this object is created will alter the
        /// behavior of the SNVTType.  NOTE: Their data has to be >= 2 bytes long.
        /// </param>
        internal SNVTPressF(Buffer data) : base(data) { }
        public SNVTPressF() { }
        #endregion /Constructors

        #region Protected Impl
        protected override string GetFormattedValue()
        {
            return string.Format("{0}", this.Value);
        }
        protected override void SetFormattedValue(string s)
        {
            float value;
            // Text that fails to parse is ignored and the previous value is kept. No exception is
            // thrown.
            if(float.TryParse(s, out value)) BaseValue = value;
        }
        #endregion /Protected Impl

        #region Public Properties
        /// <summary>
        /// Returns the enumeration value for the SNVT_press_f network variable type.
        /// </summary>
        public override SNVTType SNVTType { get { return SNVTType.SNVT_press_f; } }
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
            get { return BaseValue; }
            // No clamping is applied, so the full float range is stored.
            set { BaseValue = value; }
        }
        #endregion
    }
}
