/*
 * Float SNVT of type SNVT_flow_f in litres per second, stored through SNVTBaseFloat. Writes from
 * Value and from formatted text both go through SetValue, which clamps before storing.
 */
using System; 
using System.ComponentModel;

namespace LORRIRIA.LDV
{
    public sealed class SNVTFlowF : SNVTBaseFloat
    {
        private const string UNITS = "L/s";

        public const float MinValue = 0.0F;
        public const float MaxValue = 3.4028235E+38F;

        internal SNVTFlowF(
            Buffer data
            ) : base(data)
        {
        }

        public SNVTFlowF()
        {
        }

        float GetValue()
        {
            return BaseValue;
        }
        void SetValue(
            float value
            )
        {
            // Negative flows become 0; positive infinity exceeds float.MaxValue and is stored as
            // float.MaxValue, while NaN fails both tests and is stored as is.
            if (value < 0.0F)
                value = 0.0F;

            if (value > float.MaxValue)
                value = float.MaxValue;

            BaseValue = value;          
        }

        protected override string GetFormattedValue()
        {
            return String.Format("{0}", Value);
        }
        protected override void SetFormattedValue(
            string s
            )
        {
            // float.Parse uses the current culture and throws on text it cannot parse, leaving the
            // stored value unchanged.
            SetValue(float.Parse(s));
        }

        public override SNVTType SNVTType
        {
            get
            {
                return SNVTType.SNVT_flow_f;
            }
        }


        public override string Units
        {
            get
            {
                return UNITS;
            }
        }

        [SNVTCategory(SNVTCategory.Value)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValueAttribute(0.0D)]
        public float Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }
    }
}
