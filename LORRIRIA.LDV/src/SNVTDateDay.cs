using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Represents a SNVT Date Day SNVT
    /// </summary>
    public sealed class SNVTDateDay : SNVTBaseInt8
    {
        #region Constants...
        /// <summary>
        /// Indicates an null or unset value
        /// </summary>
        public const sbyte NullValue = -1;

        /// <summary>
        /// The minimum valid value
        /// </summary>
        public const sbyte MinValue = -1;

        /// <summary>
        /// The maximum valid value
        /// </summary>
        public const sbyte MaxValue = 6;

        #endregion

        #region Private Fields...

        /// <summary>
        /// Keys run from -1 (NULL) to 6. Index 0 is Sunday, following the DayNames order in .NET.
        /// </summary>
        private Dictionary<sbyte, string> m_names = new Dictionary<sbyte, string>();

        #endregion

        #region Constructors...

        /// <summary>
        /// Internal for LDV responsed
        /// </summary>
        /// <param name="data"></param>
        internal SNVTDateDay(Buffer data) : base(data) { Initialize(); }

        /// <summary>
        /// Constructor
        /// </summary>
        public SNVTDateDay() { Initialize(); }

        private void Initialize()
        {
            //Create friendly names using the English day names
            m_names.Add(NullValue, FORMATED_VALUE_NULL);
            // A fixed English culture keeps the names the same whatever the local culture is. This
            // means formatted values parse back the same way on every machine.
            CultureInfo cinfo = new System.Globalization.CultureInfo("en");
            String[] names = cinfo.DateTimeFormat.DayNames;
            // DayNames has seven entries, so the keys are 0 to 6, matching MaxValue.
            for (sbyte i = (sbyte) 0; i < names.Length; i++)
                m_names.Add(i, names[i]);
        }

        #endregion

        #region Methods...

        private sbyte GetValue()
        {
            return BaseValue;
        }

        private void SetValue(sbyte value)
        {
            // Out-of-range values are silently ignored and the previous value is kept. Nothing is
            // thrown.
            if (value < MinValue) return;
            if (value > MaxValue) return;
            BaseValue = value;
        }

        /// <summary>
        /// Retrieve the formatted value of this SNVT
        /// </summary>
        /// <returns></returns>
        protected override string GetFormattedValue()
        {
            try
            {
                // A value read from the wire can fall outside -1..6. In that case it falls through
                // to the "invalid" text, which includes the raw number.
                if (m_names.ContainsKey(Value)) return m_names[Value];
            }
            catch { }
            return string.Format("{0} ({1})", FORMATED_VALUE_INVALID, Value);
        }

        /// <summary>
        /// Change the value of the SNVT using a formatted value
        /// </summary>
        /// <param name="s"></param>
        protected override void SetFormattedValue(string s)
        {
            // The match is exact and case-sensitive. Text that matches no name leaves the value
            // unchanged and raises no error.
            foreach (sbyte b in m_names.Keys)
            {
                if (m_names[b] != s) continue;
                SetValue(b);
                return;
            }
        }
        #endregion

        #region Properties...

        /// <summary>
        /// The SNVT Type
        /// </summary>
        public override SNVTType SNVTType
        {
            get { return SNVTType.SNVT_date_day; }
        }

        /// <summary>
        /// The value of this SNVT
        /// </summary>
        [Browsable(true), DefaultValue(NullValue), EditorBrowsable(EditorBrowsableState.Always)]
        [SNVTCategory(SNVTCategory.Value)]
        public sbyte Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// A formatted string of the value of this SNVT
        /// </summary>
        [Browsable(true), DefaultValue("NULL"), EditorBrowsable(EditorBrowsableState.Always)]
        [SNVTCategory(SNVTCategory.Value)]
        public string FormatedValue
        {
            get { return GetFormattedValue(); }
            set { SetFormattedValue(value); }
        }

        #endregion
    }

    /// <summary>
    /// Represents a CNVTCount SNVT
    /// </summary>
    /// <remarks>
    /// This SNVT is defined with the UInt16 range
    /// </remarks>
    public sealed class SNVTCount : SNVTBaseUInt16
    {
        #region Constructors...

        /// <summary>
        /// Used internally
        /// </summary>
        /// <param name="data"></param>
        internal SNVTCount(Buffer data) : base(data) { }

        /// <summary>
        /// Constructor
        /// </summary>
        public SNVTCount() { }
        #endregion

        #region Public Properties...
        /// <summary>
        /// The SNVT Type
        /// </summary>
        public override SNVTType SNVTType
        {
            get { return SNVTType.SNVT_count; }
        }


        /// <summary>
        /// The Value of this SNVT
        /// </summary>
        [Browsable(true), DefaultValue(0), EditorBrowsable(EditorBrowsableState.Always)]
        [SNVTCategory(SNVTCategory.Value)]
        public UInt16 Value
        {
            // The full UInt16 range is accepted with no limit check.
            get { return BaseValue; }
            set { BaseValue = value; }
        }
        #endregion
    }
}
