/*
 * Lets the user type a new value for one data point and sends it to the point's device as an
 * override request through the given port. The constructor fills the name and region labels, sets
 * the value box's length and pattern for the point's region, and starts with OK disabled. Each
 * text change parses the text into the typed field for that region and sets or clears the error
 * icon. Clicking OK builds a request from that field, sends it, and resets the point's last read
 * time before the dialog closes.
 */
using System;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.N2;

namespace N2.Tester
{
    internal partial class OverrideDialog : Form
    {
        #region Construction

        public OverrideDialog(N2Port port, DataPointInfo dataPointInfo)
        {
            // Controls must exist before the labels and the text box are set below, so this runs
            // ahead of the argument checks.
            InitializeComponent();

            // Both arguments are checked before any field is stored, so a rejected dialog never
            // holds half its state.
            if (port == null)
            {
                throw new ArgumentNullException();
            }

            if (dataPointInfo == null)
            {
                throw new ArgumentNullException();
            }

            m_port = port;
            m_dataPointInfo = dataPointInfo;
            m_nameValueLabel.Text = String.Format("{0} - {1}", dataPointInfo.DeviceInfo.Device.Name, dataPointInfo.DataPoint.Name);
            m_regionValueLabel.Text = EnumTool.GetDescription(m_dataPointInfo.DataPoint.Region);

            // Configuring the box first means its limits match the region before any text is
            // typed; UpdateInterface then disables OK because the box is still empty.
            ConfigureValueTextBox();
            UpdateInterface();
        }

        #endregion

        #region Implementation

        private void OnOkButton_Click(object sender, EventArgs e)
        {
            // OK is only enabled while the text parsed cleanly, so the typed fields read here
            // match the shown text.
            OverrideValue();
            this.Close();
        }

        private void OnReadOnlyTextBox_Enter(object sender, EventArgs e)
        {
            m_valueTextBox.Focus();
        }

        private void OnValueTextBox_TextChanged(object sender, EventArgs e)
        {
            var isValid = true;

            // Empty text counts as valid, so no error icon shows; UpdateInterface still keeps OK
            // disabled in that case.
            if (String.IsNullOrEmpty(m_valueTextBox.Text) == false)
            {
                byte binaryValue;

                // A region not listed here leaves isValid true and stores nothing, and
                // OverrideValue then sends no request for it.
                switch (m_dataPointInfo.DataPoint.Region)
                {
                    case N2Region.AnalogInput:
                    case N2Region.AnalogOutput:
                    case N2Region.InternalFloat:
                        // Invariant culture makes "1.5" parse with a dot whatever the system
                        // locale is.
                        isValid = Single.TryParse(m_valueTextBox.Text, System.Globalization.NumberStyles.Float,
                                                  System.Globalization.CultureInfo.InvariantCulture, out m_floatValue);
                        break;
                    case N2Region.BinaryInput:
                    case N2Region.BinaryOutput:
                        // Binary points accept only 0 or 1: "1" parses to 1, passes the check and
                        // stores true, while "2" parses but fails the check.
                        isValid = Byte.TryParse(m_valueTextBox.Text, out binaryValue);
                        if (isValid)
                        {
                            isValid = (binaryValue <= 1);
                        }
                        if (isValid)
                        {
                            m_binaryValue = (binaryValue == 1);
                        }
                        break;
                    case N2Region.InternalByte:
                        // A value such as "300" does not fit in a byte, so the parse fails and the
                        // error is shown.
                        isValid = Byte.TryParse(m_valueTextBox.Text, out m_byteValue);
                        break;
                    case N2Region.InternalInteger:
                        // The parse fails outside -32768 to 32767, for example on "40000".
                        isValid = Int16.TryParse(m_valueTextBox.Text, out m_integerValue);
                        break;
                }           
            }

            if (isValid)
            {
                m_errorProvider.SetError(m_valueTextBox, null);
            }
            else
            {
                // The message names the region and the data point's own minimum and maximum.
                var errorMessage = String.Format("{0} value is out of range: {1} to {2}.", EnumTool.GetDescription(m_dataPointInfo.DataPoint.Region), m_dataPointInfo.DataPoint.MinimumValue, m_dataPointInfo.DataPoint.MaximumValue);
                m_errorProvider.SetError(m_valueTextBox, errorMessage);
            }

            UpdateInterface();
        }

        private void ConfigureValueTextBox()
        {
            switch (m_dataPointInfo.DataPoint.Region)
            {
                case N2Region.AnalogInput:
                case N2Region.AnalogOutput:
                case N2Region.InternalFloat:
                    // Twelve characters allow an optional sign, digits, a decimal point and an
                    // exponent, such as "-1.5E+3".
                    m_valueTextBox.MaxLength = 12;
                    m_valueTextBox.RegularExpression = @"^[+|-]{0,1}[0-9]{0,7}[.]{0,1}[0-9]{0,7}(E[+|-]{0,1}[0-9]{0,3}){0,1}$";
                    break;
                case N2Region.BinaryInput:
                case N2Region.BinaryOutput:
                    m_valueTextBox.MaxLength = 1;
                    // A single 0 or 1 matches, as does the empty string, which the text change
                    // handler treats as no error.
                    m_valueTextBox.RegularExpression = @"^[0-1]{0,1}$";
                    break;
                case N2Region.InternalByte:
                    m_valueTextBox.MaxLength = 3;
                    m_valueTextBox.RegularExpression = @"^[0-9]{0,3}$";
                    break;
                case N2Region.InternalInteger:
                    m_valueTextBox.MaxLength = 10;
                    m_valueTextBox.RegularExpression = @"^[+|-]{0,1}[0-9]{0,4}$";
                    break;
            }           
        }

        private void OverrideValue()
        {
            RequestMessage request = null;

            // Empty text builds no request, so nothing is sent.
            if (String.IsNullOrEmpty(m_valueTextBox.Text) == false)
            {
                switch (m_dataPointInfo.DataPoint.Region)
                {
                    case N2Region.AnalogInput:
                        request = new OverrideAnalogInputRequest { ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber, Value = m_floatValue };
                        break;
                    case N2Region.AnalogOutput:
                        request = new OverrideAnalogOutputRequest { ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber, Value = m_floatValue };
                        break;
                    case N2Region.BinaryInput:
                        request = new OverrideBinaryInputRequest { ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber, Value = m_binaryValue };
                        break;
                    case N2Region.BinaryOutput:
                        request = new OverrideBinaryOutputRequest { ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber, Value = m_binaryValue };
                        break;
                    case N2Region.InternalByte:
                        request = new OverrideInternalParameterRequest(N2Region.InternalByte) { ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber, ByteValue = m_byteValue };
                        break;
                    case N2Region.InternalFloat:
                        request = new OverrideInternalParameterRequest(N2Region.InternalFloat) { ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber, FloatValue = m_floatValue };
                        break;
                    case N2Region.InternalInteger:
                        request = new OverrideInternalParameterRequest(N2Region.InternalInteger) { ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber, IntegerValue = m_integerValue };
                        break;
                }
            }

            if (request != null)
            {
                // Every request goes to the address of the device that owns the point.
                request.Address = m_dataPointInfo.DeviceInfo.Address;
                m_port.Send(request, null);

                // DateTime.MinValue is earlier than any real read time, so the point no longer
                // carries its previous read time after the override.
                m_dataPointInfo.LastReadTime = DateTime.MinValue;
            }
        }

        private void UpdateInterface()
        {
            // OK is enabled only for non-empty text with no error shown, so an empty or invalid
            // box never sends a request.
            m_okButton.Enabled = (String.IsNullOrEmpty(m_valueTextBox.Text) == false) && String.IsNullOrEmpty(m_errorProvider.GetError(m_valueTextBox));
        }

        /// <summary>
        /// The four value fields keep the last successful parse; only the one matching the point's
        /// region is read when the request is built.
        /// </summary>
        private N2Port m_port;
        private DataPointInfo m_dataPointInfo;
        private float m_floatValue;
        private Int16 m_integerValue;
        private byte m_byteValue;
        private bool m_binaryValue;

        #endregion
    }
}
