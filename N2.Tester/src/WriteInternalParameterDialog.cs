using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.N2;

namespace N2.Tester
{
    /// <summary>
    /// Provides data input for a write data point request of INT, REAL or UINT.
    /// </summary>
    internal partial class WriteInternalParameterDialog : Form
    {
        // required
        private N2Port m_port;
        private DataPointInfo m_dataPointInfo;

        // optional
        private byte m_byteValue;
        /// <summary>
        /// Each field holds the last value parsed for its region; WriteValue uses only the one that
        /// matches the data point's region.
        /// </summary>
        private float m_floatValue;
        private short m_integerValue;

        #region Constructors

        /// <summary>
        /// WriteInternalParameterDialog constructor.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="dataPointInfo"></param>
        /// <exception cref="ArgumentNullException">if port or dataPointInfo is null</exception>
        /// <exception cref="ArgumentException">if dataPointInfo is not of a Internal Region type.</exception>
        public WriteInternalParameterDialog(N2Port port, DataPointInfo dataPointInfo)
        {
            InitializeComponent();

            if (port == null)
            {
                throw new ArgumentNullException();
            }
            if (dataPointInfo == null)
            {
                throw new ArgumentNullException();
            }
            // Only internal parameter regions get a value box configuration and a write request in
            // this dialog.
            if (!N2RegionTool.IsInternal(dataPointInfo.DataPoint.Region))
            {
                throw new ArgumentException("Invalid Region");
            }

            m_port = port;
            m_dataPointInfo = dataPointInfo;

            // Configure interface.

            m_nameValueLabel.Text = String.Format("{0} - {1}",
                                                  dataPointInfo.DeviceInfo.Device.Name,
                                                  dataPointInfo.DataPoint.Name);
            m_regionValueLabel.Text = EnumTool.GetDescription(m_dataPointInfo.DataPoint.Region);

            // This must run after m_dataPointInfo is set, because it switches on its region.
            ConfigureValueTextBox();
            UpdateInterface();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Configure max length and regular expression.
        /// </summary>
        private void ConfigureValueTextBox()
        {
            // Any other region keeps the designer settings, which include an empty regular
            // expression.
            switch (m_dataPointInfo.DataPoint.Region)
            {
                case N2Region.InternalByte:
                    // Up to three digits, e.g. "255"; "999" passes this pattern but fails
                    // byte.TryParse in the TextChanged handler.
                    m_valueTextBox.MaxLength = 3;
                    m_valueTextBox.RegularExpression = @"^[0-9]{0,3}$";
                    break;
                case N2Region.InternalFloat:
                    m_valueTextBox.MaxLength = 9;
                    // An optional sign, then up to seven digits on each side of a single point,
                    // e.g. "-12.5".
                    m_valueTextBox.RegularExpression = @"^[+|-]{0,1}[0-9]{0,7}[.]{0,1}[0-9]{0,7}$";
                    break;
                case N2Region.InternalInteger:
                    m_valueTextBox.MaxLength = 10;
                    // An optional sign and up to four digits, e.g. "-9999", which always lies
                    // within the short range of -32768 to 32767.
                    m_valueTextBox.RegularExpression = @"^[+|-]{0,1}[0-9]{0,4}$";
                    break;
            }
        }

        /// <summary>
        /// Wrtite the value to the data point.
        /// .
        /// </summary>
        private void WriteValue()
        {
            RequestMessage request = null;

            // Empty text builds no request, so nothing is sent.
            if (!String.IsNullOrEmpty(m_valueTextBox.Text))
            {
                switch (m_dataPointInfo.DataPoint.Region)
                {
                    case N2Region.InternalByte:
                        request = new WriteInternalParameterRequest(N2Region.InternalByte)
                            {
                                ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber,
                                ByteValue = m_byteValue
                            };
                        break;

                    case N2Region.InternalFloat:
                        request = new WriteInternalParameterRequest(N2Region.InternalFloat)
                            {
                                ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber,
                                FloatValue = m_floatValue
                            };
                        break;

                    case N2Region.InternalInteger:
                        request = new WriteInternalParameterRequest(N2Region.InternalInteger)
                            {
                                ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber,
                                IntegerValue = m_integerValue
                            };
                        break;
                }
            }

            // The request is null when the text is empty or the region is not one of the three
            // handled above.
            if (request != null)
            {
                // Configure the address.
                request.Address = m_dataPointInfo.DeviceInfo.Address;

                // Write - no reply returned.
                m_port.Send(request, null);

                // Force read
                m_dataPointInfo.LastReadTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Update controls enabled state to current field values.
        /// </summary>
        private void UpdateInterface()
        {
            // OK depends on the text being non-empty and on the last parse having succeeded.
            m_okButton.Enabled = !String.IsNullOrEmpty(m_valueTextBox.Text) &&
                                 String.IsNullOrEmpty(m_errorProvider.GetError(m_valueTextBox));
        }

        #endregion

        #region Event Handlers

        private void OnOkButton_Click(object sender, EventArgs e)
        {
            // Write the data point.
            WriteValue();
            Close();
        }

        /// <summary>
        /// Allows the form to gain focus so the enter key may be captures by it.
        /// </summary>
        private void OnReadOnlyTextBox_Enter(object sender, EventArgs e)
        {
            m_valueTextBox.Focus();
        }

        /// <summary>
        /// Convert value to proper internal type or lack thereof.
        /// check min/max allowed.
        /// </summary>
        private void OnValueTextBox_TextChanged(object sender, EventArgs e)
        {
            bool valid = true;
            string message;

            if (!String.IsNullOrEmpty(m_valueTextBox.Text))
            {
                switch (m_dataPointInfo.DataPoint.Region)
                {
                    case N2Region.InternalByte:
                        // TryParse also writes its out field when it fails, setting it to zero.
                        valid = byte.TryParse(m_valueTextBox.Text, out m_byteValue);
                        break;
                    case N2Region.InternalFloat:
                        valid = float.TryParse(m_valueTextBox.Text, NumberStyles.Float,
                                               CultureInfo.InvariantCulture, out m_floatValue);
                        break;
                    case N2Region.InternalInteger:
                        valid = short.TryParse(m_valueTextBox.Text, out m_integerValue);
                        break;
                }
            }

            if (valid)
            {
                m_errorProvider.SetError(m_valueTextBox, null);
            }
            else
            {
                // The range shown comes from the data point's configured limits, not from the
                // range of the parsed type.
                message = String.Format("{0} value is out of range: {1} to {2}.",
                                        EnumTool.GetDescription(m_dataPointInfo.DataPoint.Region),
                                        m_dataPointInfo.DataPoint.MinimumValue,
                                        m_dataPointInfo.DataPoint.MaximumValue);

                m_errorProvider.SetError(m_valueTextBox, message);
            }

            UpdateInterface();
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">disposing of managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
