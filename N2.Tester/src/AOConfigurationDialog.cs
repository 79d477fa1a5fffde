/*
 * Reads one analog output's configuration byte from a device, lets the user change its COS Enabled
 * flag, and writes the byte back. The constructor checks its arguments and fills the title and
 * name label. The Shown handler paints the form and starts a timer; the first tick stops the
 * timer, runs a blocking read over m_port, and either fills m_config or reports an error and
 * closes. While m_config is null, UpdateInterface keeps the checkbox and OK disabled. The OK
 * handler sends m_config's byte in a configuration write request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LORRIRIA;
using LORRIRIA.N2;

namespace N2.Tester
{
    /// <summary>
    /// Provides Analog Output writes and configuration read/writes.
    /// </summary>
    internal partial class AOConfigurationDialog : Form
    {
        /// <summary>
        /// Read attempts per timer tick; each SendAndWait call gets MaximumTimeout as its wait
        /// limit.
        /// </summary>
        private const int MaximumRetries = 3;
        private const ushort MaximumTimeout = 250;

        // required
        private N2Port m_port;
        /// <summary>
        /// Supplies the device address and object number for both the read and the write request.
        /// </summary>
        private DataPointInfo m_dataPointInfo;

        // optional
        private AnalogOutputConfiguration m_config;

        #region Constructors

        /// <summary>
        /// AOConfigurationDialog constructor.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="dataPointInfo"></param>
        /// <exception cref="ArgumentNullException">if port or dataPointInfo is null</exception>
        /// <exception cref="ArgumentException">dataPointInfo is not AnalogOutput.</exception>
        public AOConfigurationDialog(N2Port port, DataPointInfo dataPointInfo)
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
            if (dataPointInfo.DataPoint.Region != N2Region.AnalogOutput)
            {
                throw new ArgumentException();
            }

            m_port = port;
            m_dataPointInfo = dataPointInfo;

            Text = String.Format("{0} Configuration", EnumTool.GetDescription(m_dataPointInfo.DataPoint.Region));
            m_nameValueLabel.Text = String.Format("{0} - {1}",
                                                  dataPointInfo.DeviceInfo.Device.Name,
                                                  dataPointInfo.DataPoint.Name);

            // m_config is still null here, so this disables the checkbox and OK until a read
            // succeeds.
            UpdateInterface();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Update controls enabled state to current field values.
        /// </summary>
        private void UpdateInterface()
        {
            bool enabled = (m_config != null);

            m_cosEnabeldCheckBox.Enabled = enabled;

            m_okButton.Enabled = enabled;
        }

        #endregion

        #region Event Handlers

        private void OnForm_Shown(object sender, EventArgs e)
        {
            // Painting now shows the form, with the designer's wait cursor, before the timer tick
            // blocks the UI thread on the read.
            Refresh(); // required to display form properly.
            m_timer.Start();
        }

        private void OnOkButton_Click(object sender, EventArgs e)
        {
            if (m_config == null)
            {
                return;
            }

            // The checkbox state is set on the configuration built from the device's byte, and its
            // Value is what gets written.
            m_config.CosEnabled = m_cosEnabeldCheckBox.Checked;

            var request = new WriteAnalogOutputRequest(AnalogOutputAttribute.Configuration);
            request.Address = m_dataPointInfo.DeviceInfo.Address;
            request.ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber;
            request.ByteValue = m_config.Value;

            // No reply expected. 
            m_port.Send(request, null);

            Close();
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the read runs once; no interval is set, so the timer keeps its
            // default.
            m_timer.Stop();

            // Issue a read and wait 'for' response.

            var request = new ReadAnalogOutputRequest(AnalogOutputAttribute.Configuration);
            request.Address = m_dataPointInfo.DeviceInfo.Address;
            request.ObjectNumber = m_dataPointInfo.DataPoint.ObjectNumber;
            N2Message message;

            // Each pass sends the read and waits. A pass whose reply is a ReadAnalogOutputResponse
            // builds m_config from its byte and shows the COS flag. A false return or another
            // message type leaves m_config as it was.
            for (int i = 0; i < MaximumRetries; ++i)
            {
                if (m_port.SendAndWait(request, MaximumTimeout, out message))
                {
                    var response = message as ReadAnalogOutputResponse;
                    if (response != null)
                    {
                        m_config = new AnalogOutputConfiguration(response.ByteValue);
                        m_cosEnabeldCheckBox.Checked = m_config.CosEnabled;
                        UpdateInterface();
                    }
                }
            }

            // A null m_config means no pass got a usable response, so the error names the region
            // and the dialog closes.
            if (m_config == null)
            {
                MessageBoxes.ShowError(String.Format("Unable to load {0} configuration.", 
                                                    EnumTool.GetDescription(m_dataPointInfo.DataPoint.Region)));
                Close();            
            }

            // Restores the arrow cursor in place of the designer's wait cursor and syncs the
            // control states with m_config.
            this.Cursor = Cursors.Default;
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
