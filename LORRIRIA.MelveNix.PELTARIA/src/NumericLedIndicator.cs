/*
 * Hosts a single gauge readout with a title label docked underneath. The public properties write
 * straight through to the indicator and input value created in InitializeComponent. Title,
 * TitleSuffix and Units rebuild the label text, and font or ShowTitle changes resize or hide the
 * label. While the control is disabled, every value becomes NaN.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LORRIRIA;

namespace LORRIRIA.MelveNix.PELTARIA
{
   internal partial class NumericLedIndicator : UserControl
   {
      private const Int32 DEFAULT_DIGITS = 3;
      private const bool DEFAULT_SHOWLEADINGZEROS = false;
      private const bool DEFAULT_SHOWTITLE = true;
      private const String DEFAULT_TITLE = "";
      private const String DEFAULT_TITLE_SUFFIX = "";
      /// <summary>
      /// NaN is the value used at construction, whenever the control is disabled, and whenever a
      /// unit conversion throws.
      /// </summary>
      private const Double DEFAULT_VALUE = Double.NaN;
      
      private Dundas.Gauges.WinControl.NumericIndicator          m_indicator;
      private Dundas.Gauges.WinControl.InputValue                m_value;
      private String                                             m_title = DEFAULT_TITLE;
      private String                                             m_titleSuffix = DEFAULT_TITLE_SUFFIX;
      private Boolean                                            m_showTitle;
      /// <summary>
      /// Current unit: changing it converts the shown value from the old unit to the new one and
      /// puts the unit's abbreviation in the title.
      /// </summary>
      private Units                                              m_units;

      public NumericLedIndicator()
      {
         InitializeComponent();

         // Index 0 is the only indicator and input value InitializeComponent adds. The indicator's
         // ValueSource names that input value, so writing m_value drives what the indicator shows.
         m_indicator = m_guageContainer
            .NumericIndicators[0];
         m_value = m_guageContainer
            .Values[0];

         // m_showTitle starts false, so ShowTitle = true gets past its guard and sizes the label.
         // Title = "" equals m_title, so UpdateTitleLabel is not called here and the label text
         // stays empty.
         this.Digits = DEFAULT_DIGITS;
         this.ShowTitle = DEFAULT_SHOWTITLE;
         this.Title = DEFAULT_TITLE;
         this.Value = DEFAULT_VALUE;
      }

      private void AdjustLabelSize()
      {
         if (m_showTitle)
         {
            // Height is the rounded-up font height plus vertical padding (5 + 3 from the
            // designer), e.g. 13.8 becomes 14 + 8 = 22. The label is hidden if the font height
            // rounds below 1.
            Int32 fontHeight = (Int32)Math.Ceiling(Font.GetHeight());
            m_titleLabel.Height = fontHeight + m_titleLabel.Padding.Vertical;
            m_titleLabel.Visible = fontHeight >= 1;
         }
         else
         {
            m_titleLabel.Visible = false;
         }
      }

      private void UpdateTitleLabel()
      {
         String abbreviation = UnitsTool.GetAbbreviation(m_units);
         // The abbreviation appears only when it is non-empty: Title "Speed", "km/h", suffix ":"
         // gives "Speed (km/h):", and an empty abbreviation gives "Speed:".
         String format = abbreviation.Length > 0 ? "{0} ({1}){2}" : "{0}{2}";
         m_titleLabel.Text = String.Format(format, Title, abbreviation,
            TitleSuffix);

         AdjustLabelSize();
      }

      protected override void OnEnabledChanged(EventArgs e)
      {
         base.OnEnabledChanged(e);
         // Clears a value already set before the control was disabled. The Value setter covers
         // values assigned while it stays disabled.
         if (!Enabled)
         {
            Value = DEFAULT_VALUE;
         }
      }

      protected override void OnFontChanged(EventArgs e)
      {
         base.OnFontChanged(e);
         AdjustLabelSize();
      }

      [EditorBrowsable(EditorBrowsableState.Always)]
      [Browsable(true)]
      public Int32 Digits
      {
         get { return m_indicator.Digits; }
         set { m_indicator.Digits = value; }
      }

      [Browsable(true)]
      [EditorBrowsable(EditorBrowsableState.Always)]
      [DefaultValue("")]
      public String NumericFormatString
      {
         get { return m_indicator.FormatString; }
         set
         {
            // Empty input is stored as null, so "" and null act the same.
            if (String.IsNullOrEmpty(value))
            {
               value = null;
            }

            m_indicator.FormatString = value;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Always)]
      [Browsable(true)]
      [Editor(@"System.ComponentModel.Design.MultilineStringEditor", typeof(System.Drawing.Design.UITypeEditor))]
      [DefaultValue("")]
      public String Title
      {
         get { return m_title; }
         set
         {
            // Skipping equal values avoids rebuilding and resizing the label.
            if (m_title == value)
            {
               return;
            }

            m_title = value;
            UpdateTitleLabel();
         }
      }

      [EditorBrowsable(EditorBrowsableState.Always)]
      [Browsable(true)]
      [DefaultValue("")]
      public String TitleSuffix
      {
         get { return m_titleSuffix; }
         set
         {
            if (m_titleSuffix == value)
            {
               return;
            }

            m_titleSuffix = value;
            UpdateTitleLabel();
         }
      }

      [Browsable(true)]
      [EditorBrowsable(EditorBrowsableState.Always)]
      [DefaultValue(DEFAULT_SHOWLEADINGZEROS)]
      public Boolean ShowLeadingZeros
      {
         get { return m_indicator.ShowLeadingZeros; }
         set { m_indicator.ShowLeadingZeros = value; }
      }

      [DefaultValue(DEFAULT_SHOWTITLE)]
      [EditorBrowsable(EditorBrowsableState.Always)]
      [Browsable(true)]
      public Boolean ShowTitle
      {
         get { return m_showTitle; }
         set
         {
            if (m_showTitle == value)
            {
               return;
            }

            m_showTitle = value;
            // Only visibility and height change here; the label text is left as it was.
            AdjustLabelSize();
         }
      }

      [DefaultValue(DEFAULT_VALUE)]
      [Browsable(true)]
      [EditorBrowsable(EditorBrowsableState.Always)]
      public Double Value
      {
         get { return m_value.Value; }
         set
         {
            // While disabled, any assigned value is replaced by NaN.
            if (!Enabled)
            {
               value = DEFAULT_VALUE;
            }

            m_value.Value = value;
         }
      }

      [Browsable(true)]
      [DefaultValue(null)]
      [EditorBrowsable(EditorBrowsableState.Always)]
      public String OffString
      {
         get { return m_indicator.OffString; }
         set { m_indicator.OffString = value; }
      }

      [DefaultValue(typeof(Units), "None")]
      [EditorBrowsable(EditorBrowsableState.Always)]
      [Browsable(true)]
      public Units Units
      {
         get { return m_units; }
         set
         {
            if (m_units == value)
            {
               return;
            }

            // m_units still holds the old unit at this point, so the conversion runs from old to
            // new. Assigning m_units first would make it convert from the new unit to itself.
            try
            {
               Value = UnitsTool.Convert(Value, m_units, value);
            }
            catch
            {
               // Any failure in the conversion leaves NaN rather than a value in the wrong unit.
               Value = DEFAULT_VALUE;
            }

            m_units = value;
            UpdateTitleLabel();
         }
      }

      /// <summary>
      /// Padding on the indent panel shrinks the bordered gauge panel that fills it.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Always)]
      [Browsable(true)]
      public Padding GuageIndent
      {
         get { return m_indentPanel.Padding; }
         set { m_indentPanel.Padding = value; }
      }
   }
}
