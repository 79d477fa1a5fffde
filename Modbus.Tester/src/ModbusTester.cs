/*
 * Hosts a Modbus master inside the tester shell that sends one request at a time. The tool strip
 * picks a serial port, baud rate and parity and opens the ModbusPort. The request panel supplies
 * slave, function, address, quantity and values. Send runs SendRequest synchronously on the UI
 * thread, which calls the matching ModbusPort method and appends a heading line plus a Response or
 * Error line to the list box. UpdateInterface is the only place controls are enabled, so it
 * follows every open, close and port refresh. Settings are loaded whenever the shell supplies
 * ProgramSettings and saved after a successful open.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using Packets = LORRIRIA.Modbus.Packets;
using CommTest;
using ComboBoxTool = CommTest.ComboBoxTool;
using MessageBoxes = CommTest.MessageBoxes;

namespace Modbus.Tester
{
#region Main Form

    /// <summary>
    /// A tester control that sends one Modbus request at a time to a slave over a ModbusPort and
    /// lists each request with its response or its Modbus error.
    /// </summary>
    public class ModbusTester : TesterControl
    {

#region Types

        /// <summary>
        /// The settings used by the program.
        /// </summary>
        private enum ProgramSetting
        {
            /// <summary>
            /// The name of the port used to communicate with the slave.
            /// </summary>
            PortName,

            /// <summary>
            /// The baud rate of the port.
            /// </summary>
            BaudRate,

            /// <summary>
            /// The parity of the port.
            /// </summary>
            Parity,

            /// <summary>
            /// The slave address.
            /// </summary>
            Address
        }

        /// <summary>
        /// The requests the tester sends, one for each function the ModbusPort offers.
        /// </summary>
        private enum Request
        {
            /// <summary>
            /// The function list shows these Description texts, and SendRequest reuses them to head
            /// each logged line. The leading number is the Modbus function code.
            /// </summary>
            [Description("01 Read Coils")]
            ReadCoils,
            [Description("02 Read Discrete Inputs")]
            ReadDiscreteInputs,
            [Description("03 Read Holding Registers")]
            ReadHoldingRegisters,
            [Description("04 Read Input Registers")]
            ReadInputRegisters,
            [Description("05 Write Single Coil")]
            WriteSingleCoil,
            [Description("06 Write Single Register")]
            WriteSingleRegister,
            [Description("16 Write Multiple Registers")]
            WriteMultipleRegisters,
            [Description("43 Read Device ID")]
            ReadDeviceID
        }

#endregion

#region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer           components = null;

        private ToolStrip            m_portToolStrip;
        private ToolStripLabel       m_portTSLabel;
        /// <summary>
        /// Bound to a list of PortNameNumber objects built by PopulatePortComboBox. Settings read
        /// and write its text.
        /// </summary>
        private ToolStripComboBox    m_portNameTSComboBox;
        private ToolStripButton      m_refreshPortsTSButton;
        private ToolStripLabel       m_baudTSLabel;
        private ToolStripComboBox    m_baudTSComboBox;
        private ToolStripLabel       m_parityTSLabel;
        private ToolStripComboBox    m_parityTSComboBox;
        private ToolStripSeparator   m_toolStripSeparator1;
        private ToolStripButton      m_openTSButton;
        private ToolStripButton      m_closeTSButton;

        private Panel                m_requestPanel;
        private Label                m_slaveLabel;
        /// <summary>
        /// The designer limits this to 1–247, the unicast Modbus slave range, so the byte cast in
        /// SendRequest always fits.
        /// </summary>
        private NumericUpDown        m_slaveUpDown;
        private Label                m_functionLabel;
        private ComboBox             m_functionComboBox;
        private Label                m_addressLabel;
        /// <summary>
        /// The range 0–65535 matches the ushort the address is cast to.
        /// </summary>
        private NumericUpDown        m_addressUpDown;
        private Label                m_quantityLabel;
        /// <summary>
        /// The range is 1–125, the Modbus limit for a register read. The same cap also applies here
        /// to coil and input reads.
        /// </summary>
        private NumericUpDown        m_quantityUpDown;
        private Label                m_valuesLabel;
        /// <summary>
        /// Read only by the three write functions, through GetValues.
        /// </summary>
        private TextBox              m_valuesTextBox;
        private Button               m_sendButton;

        /// <summary>
        /// Each request and its response or error, oldest first.
        /// </summary>
        private ListBox              m_listBox;

        /// <summary>
        /// The Modbus connection to the slave.
        /// </summary>
        private ModbusPort           m_port = new ModbusPort();

#endregion

#region Initialization

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ModbusTester()
        {
            InitializeComponent();
            // The combo boxes start at 19200 baud, even parity and Read Holding Registers.
            // LoadProgramSettings may later replace these with saved values.
            EnumComboBoxTool.Populate(m_baudTSComboBox, typeof(ModbusBaudRate), EnumTextSource.Description, ModbusBaudRate.Baud_19200);
            EnumComboBoxTool.Populate(m_parityTSComboBox, typeof(ModbusParity), EnumTextSource.Description, ModbusParity.Even);
            EnumComboBoxTool.Populate(m_functionComboBox, typeof(Request), EnumTextSource.Description, Request.ReadHoldingRegisters);
            PopulatePortComboBox();
            // Runs last, so the controls start in the closed-port state for whichever port the
            // list selected.
            UpdateInterface();
        }

#endregion

#region Overrides

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_port != null)
                {
                    // The serial port is released when the control is disposed, as well as on
                    // ShutDown.
                    m_port.Close();
                }
            }

            base.Dispose(disposing);
        }

#endregion

#region Event handlers

        private void OnCloseTSButton_Click(object sender, EventArgs e)
        {
            ClosePort();
        }

        private void OnOpenTSButton_Click(object sender, EventArgs e)
        {
            OpenPort();
        }

        private void OnRefreshPortsTSButton_Click(object sender, EventArgs e)
        {
            PopulatePortComboBox();
            // A refresh can leave no port selected, so the Open button state is worked out again.
            UpdateInterface();
        }

        private void OnSendButton_Click(object sender, EventArgs e)
        {
            using (new AutoWaitCursor(this))
            {
                // The exchange runs synchronously, so the wait cursor covers the whole round trip.
                // An unreadable selection falls back to Read Holding Registers.
                SendRequest((Request)EnumComboBoxTool.GetValue(m_functionComboBox, Request.ReadHoldingRegisters));
            }
        }

#endregion

#region Methods

        /// <summary>
        /// Load the settings used by the program.
        /// </summary>
        private void LoadProgramSettings()
        {
            // ProgramSettings comes from the TesterControl base. Without it nothing is loaded and
            // the constructor's defaults stay.
            if (this.ProgramSettings == null)
                return;

            // Values are stored as the combo boxes' display text, the same form
            // SaveProgramSettings writes.
            ComboBoxTool.SetValue(m_portNameTSComboBox, this.ProgramSettings[ProgramSetting.PortName]);
            ComboBoxTool.SetValue(m_baudTSComboBox,     this.ProgramSettings[ProgramSetting.BaudRate]);
            ComboBoxTool.SetValue(m_parityTSComboBox,   this.ProgramSettings[ProgramSetting.Parity]);

            byte address;
            // A saved address that is missing or not a byte, such as 300, is ignored. A byte such
            // as 0 first goes through MakeValidModbusAddress before it reaches the up-down.
            if (byte.TryParse(this.ProgramSettings[ProgramSetting.Address], out address))
            {
                m_slaveUpDown.Value = ModbusTool.MakeValidModbusAddress(address);
            }
            // Loading may change the selected port, so the enabled states are refreshed.
            UpdateInterface();
        }

        /// <summary>
        /// Save the settings used by the program.
        /// </summary>
        private void SaveProgramSettings()
        {
            if (this.ProgramSettings == null)
                return;

            // Called only after a successful Open, so the stored port, baud rate and parity are a
            // combination that opened.
            this.ProgramSettings[ProgramSetting.PortName] = ComboBoxTool.GetTextValue(m_portNameTSComboBox);
            this.ProgramSettings[ProgramSetting.BaudRate] = ComboBoxTool.GetTextValue(m_baudTSComboBox);
            this.ProgramSettings[ProgramSetting.Parity]   = ComboBoxTool.GetTextValue(m_parityTSComboBox);
            // The decimal is saved as plain text such as 17, which byte.TryParse reads back on
            // load.
            this.ProgramSettings[ProgramSetting.Address]  = m_slaveUpDown.Value.ToString();
        }

        /// <summary>
        /// Closes the port.
        /// </summary>
        private void ClosePort()
        {
            using (new AutoWaitCursor(this))
            {
                // Reached from the Close button, from ShutDown and from OpenPort's failure path,
                // so the port may already be closed here.
                m_port.Close();
                UpdateInterface();
            }
        }

        /// <summary>
        /// Opens the port with the selected name, baud rate and parity.
        /// </summary>
        private void OpenPort()
        {
            try
            {
                string portName = ComboBoxTool.GetTextValue(m_portNameTSComboBox);
                // With nothing selected the return also skips UpdateInterface, leaving the
                // controls as they were.
                if (portName == null)
                    return;

                // The settings are copied from the tool strip on each open. A baud or parity
                // change therefore takes effect only at the next Open.
                m_port.Settings.PortName = portName;
                m_port.Settings.BaudRate = (ModbusBaudRate)EnumComboBoxTool.GetValue(m_baudTSComboBox, ModbusBaudRate.Baud_19200);
                m_port.Settings.Parity   = (ModbusParity)EnumComboBoxTool.GetValue(m_parityTSComboBox, ModbusParity.Even);
                // A false result leaves the settings unsaved but still refreshes the controls.
                if (m_port.Open())
                {
                    SaveProgramSettings();
                }
                UpdateInterface();
            }
            catch (Exception ex)
            {
                // Any exception, including one from Open, is shown to the user. The port is then
                // closed again so the controls return to the closed state.
                MessageBoxes.ShowError(this, ex.Message);
                this.ClosePort();
            }
        }

        /// <summary>
        /// Populates the port combo box with all of the available serial port names.
        /// </summary>
        private void PopulatePortComboBox()
        {
            using (new AutoWaitCursor(this))
            {
                ToolStripComboBox comboBox = m_portNameTSComboBox;
                comboBox.BeginUpdate();
                // A bound combo box's items cannot be cleared directly, so the DataSource is
                // detached first.
                comboBox.ComboBox.DataSource = null;
                comboBox.Items.Clear();
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // The order comes from portList.Sort, not from the combo box.
                comboBox.Sorted = false;

                string[] portNames = SerialPort.GetPortNames();
                System.Collections.ArrayList portList = new System.Collections.ArrayList(portNames.Length);
                foreach (string portName in portNames)
                {
                    // Wrapping each name lets ArrayList.Sort use PortNameNumber's own comparison
                    // instead of plain string order.
                    portList.Add(new PortNameNumber(portName));
                }

                portList.Sort();

                comboBox.ComboBox.DataSource = portList;
                if (comboBox.Items.Count > 0)
                {
                    // The first port is selected so Open can be enabled. With no ports found,
                    // nothing is selected and UpdateInterface disables Open and the list.
                    comboBox.SelectedIndex = 0;
                }

                comboBox.EndUpdate();
            }
        }

        /// <summary>
        /// Parses the comma- or space-separated values typed for a write.
        /// </summary>
        private ushort[] GetValues()
        {
            // For "10, 20 30", the split with RemoveEmptyEntries yields 10, 20 and 30. An entry
            // such as 70000 or abc makes ushort.Parse throw, and SendRequest's catch logs that
            // against the request.
            string[] items = m_valuesTextBox.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            ushort[] values = new ushort[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                values[i] = ushort.Parse(items[i]);
            }
            // A blank box yields no items and is reported the same way, through the exception
            // message.
            if (values.Length == 0)
                throw new FormatException("Enter a value to write.");
            return values;
        }

        /// <summary>
        /// Sends one request to the selected slave and lists it with its response or its error.
        /// </summary>
        private void SendRequest(Request request)
        {
            // The up-down ranges keep each decimal within the byte or ushort it is cast to.
            byte   slave    = (byte)m_slaveUpDown.Value;
            ushort address  = (ushort)m_addressUpDown.Value;
            ushort quantity = (ushort)m_quantityUpDown.Value;
            m_port.Settings.Address = slave;

            try
            {
                // Every Request value has a case that sets response, so the IsValid test after the
                // switch always has a packet.
                ResponsePacket response = null;
                string         text     = null;
                ushort[]       values;
                switch (request)
                {
                    case Request.ReadCoils:
                        Packets.ReadCoils.Response coils = m_port.ReadCoils(slave, address, quantity);
                        response = coils;
                        // Data is formatted only from a valid response. On error, text stays null
                        // and the error branch reports instead.
                        if (coils.IsValid) text = FormatBits(coils.Coils, quantity);
                        break;

                    case Request.ReadDiscreteInputs:
                        Packets.ReadDiscreteInputs.Response inputs = m_port.ReadDiscreteInputs(slave, address, quantity);
                        response = inputs;
                        if (inputs.IsValid) text = FormatBits(inputs.Inputs, quantity);
                        break;

                    case Request.ReadHoldingRegisters:
                        Packets.ReadHoldingRegisters.Response holding = m_port.ReadHoldingRegisters(slave, address, quantity);
                        response = holding;
                        if (holding.IsValid) text = FormatWords(holding.Values);
                        break;

                    case Request.ReadInputRegisters:
                        Packets.ReadInputRegisters.Response registers = m_port.ReadInputRegisters(slave, address, quantity);
                        response = registers;
                        if (registers.IsValid) text = FormatWords(registers.Values);
                        break;

                    case Request.WriteSingleCoil:
                        // Writes parse the values first, so bad input throws before anything is
                        // sent. Single writes use only the first value and ignore the rest.
                        values   = GetValues();
                        // A coil is written as 0xFF00 for on and 0x0000 for off.
                        response = m_port.WriteSingleCoil(slave, address, (ushort)(values[0] != 0 ? 0xFF00 : 0x0000));
                        // Any nonzero first value, such as 5, is logged as On, matching the 0xFF00
                        // sent.
                        text     = values[0] != 0 ? "On" : "Off";
                        break;

                    case Request.WriteSingleRegister:
                        values   = GetValues();
                        response = m_port.WriteSingleRegister(slave, address, values[0]);
                        text     = values[0].ToString();
                        break;

                    case Request.WriteMultipleRegisters:
                        values   = GetValues();
                        // The register count sent is the number of values typed. The Quantity box
                        // plays no part in this write, though the heading line still shows it.
                        response = m_port.WriteMultipleRegisters(slave, address, values, (ushort)values.Length);
                        text     = FormatWords(values);
                        break;

                    case Request.ReadDeviceID:
                        Packets.ReadDeviceID.Response id = m_port.ReadDeviceID(slave);
                        response = id;
                        // The device ID strings are joined with a comma and a space, unlike the
                        // numeric lists.
                        if (id.IsValid) text = string.Join(", ", id.Strings);
                        break;
                }

                // The heading is written only after the exchange returns, so it always sits
                // directly above its result line.
                AddMessage(string.Format("{0}: slave {1}, address {2}, quantity {3}", EnumTool.GetDescription(request), slave, address, quantity));
                if (response.IsValid)
                {
                    AddMessage(string.Format("  Response: {0}", text));
                }
                else
                {
                    string error = ModbusTool.GetErrorMessage(response.Error);
                    // The exception code is appended only for RequestException. For example, code
                    // 2 from the slave ends the line with "(exception code 2)".
                    if (response.Error == ModbusError.RequestException)
                    {
                        error = string.Format("{0} (exception code {1})", error, response.ExceptionCode);
                    }
                    AddMessage(string.Format("  Error: {0}", error));
                }
            }
            catch (Exception ex)
            {
                // A thrown error, from parsing or from the port, gets a single line naming the
                // request instead of the heading and result pair.
                AddMessage(string.Format("{0}: {1}", EnumTool.GetDescription(request), ex.Message));
            }
        }

        /// <summary>
        /// The first count bits of the packed bytes (lowest address in bit 0), as 0 and 1.
        /// </summary>
        private static string FormatBits(byte[] bytes, int count)
        {
            StringBuilder sb = new StringBuilder(count * 2);
            // The loop stops at count bits or when the bytes run out, whichever comes first, so a
            // short response never indexes past the array.
            for (int i = 0; i < count && (i / 8) < bytes.Length; i++)
            {
                if (i > 0) sb.Append(',');
                // Bit i is bit i%8 of byte i/8. For bytes {0x05} and count 3, this gives 1,0,1.
                sb.Append((bytes[i / 8] >> (i % 8)) & 1);
            }
            return sb.ToString();
        }

        private static string FormatWords(ushort[] values)
        {
            // For example, {1, 300} becomes "1,300", with no spaces.
            return string.Join(",", Array.ConvertAll(values, v => v.ToString()));
        }

        private void AddMessage(string message)
        {
            m_listBox.Items.Add(message);
            // Scrolling to the last item keeps the newest line in view. Nothing trims the list, so
            // it grows for the life of the control.
            m_listBox.TopIndex = m_listBox.Items.Count - 1;
        }

        /// <summary>
        /// Updates the interface so that the correct buttons are enabled.
        /// </summary>
        private void UpdateInterface()
        {
            bool portIsOpen     = m_port.IsOpen;
            // SelectedIndex is -1 when no ports were found, which keeps Open and the list
            // disabled.
            bool portIsSelected = m_portNameTSComboBox.SelectedIndex >= 0;

            m_portNameTSComboBox.Enabled   = portIsSelected && !portIsOpen;
            m_refreshPortsTSButton.Enabled = !portIsOpen;
            m_baudTSComboBox.Enabled       = !portIsOpen;
            m_parityTSComboBox.Enabled     = !portIsOpen;
            m_openTSButton.Enabled         = portIsSelected && !portIsOpen;
            m_closeTSButton.Enabled        = portIsOpen;
            // Send is enabled only while the port is open, so the UI cannot start a request on a
            // closed port.
            m_sendButton.Enabled           = portIsOpen;
        }

#endregion

#region TesterControl Overrides

        protected override void OnProgramSettingsChanged()
        {
            base.OnProgramSettingsChanged();
            // Settings are reloaded every time the shell supplies them, after the base handling.
            LoadProgramSettings();
        }

        public override void ShutDown()
        {
            // The base shutdown runs first, then the port is closed and the controls updated.
            base.ShutDown();

            // Close the port before exiting.
            ClosePort();
        }

#endregion

#region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_portToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_portTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_portNameTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_refreshPortsTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_baudTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_baudTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_parityTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_parityTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_openTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_closeTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_requestPanel = new System.Windows.Forms.Panel();
            this.m_slaveLabel = new System.Windows.Forms.Label();
            this.m_slaveUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_functionLabel = new System.Windows.Forms.Label();
            this.m_functionComboBox = new System.Windows.Forms.ComboBox();
            this.m_addressLabel = new System.Windows.Forms.Label();
            this.m_addressUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_quantityLabel = new System.Windows.Forms.Label();
            this.m_quantityUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_valuesLabel = new System.Windows.Forms.Label();
            this.m_valuesTextBox = new System.Windows.Forms.TextBox();
            this.m_sendButton = new System.Windows.Forms.Button();
            this.m_listBox = new System.Windows.Forms.ListBox();
            this.m_portToolStrip.SuspendLayout();
            this.m_requestPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_slaveUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_addressUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_quantityUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_portToolStrip
            // 
            this.m_portToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_portToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_portTSLabel,
            this.m_portNameTSComboBox,
            this.m_refreshPortsTSButton,
            this.m_baudTSLabel,
            this.m_baudTSComboBox,
            this.m_parityTSLabel,
            this.m_parityTSComboBox,
            this.m_toolStripSeparator1,
            this.m_openTSButton,
            this.m_closeTSButton});
            this.m_portToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_portToolStrip.Name = "m_portToolStrip";
            this.m_portToolStrip.Size = new System.Drawing.Size(770, 25);
            this.m_portToolStrip.TabIndex = 0;
            // 
            // m_portTSLabel
            // 
            this.m_portTSLabel.Name = "m_portTSLabel";
            this.m_portTSLabel.Text = "Port:";
            // 
            // m_portNameTSComboBox
            // 
            this.m_portNameTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_portNameTSComboBox.Name = "m_portNameTSComboBox";
            this.m_portNameTSComboBox.Size = new System.Drawing.Size(110, 25);
            // 
            // m_refreshPortsTSButton
            // 
            this.m_refreshPortsTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_refreshPortsTSButton.Name = "m_refreshPortsTSButton";
            this.m_refreshPortsTSButton.Text = "Refresh";
            this.m_refreshPortsTSButton.ToolTipText = "Refresh the list of ports";
            this.m_refreshPortsTSButton.Click += new System.EventHandler(this.OnRefreshPortsTSButton_Click);
            // 
            // m_baudTSLabel
            // 
            this.m_baudTSLabel.Name = "m_baudTSLabel";
            this.m_baudTSLabel.Text = "Baud:";
            // 
            // m_baudTSComboBox
            // 
            this.m_baudTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_baudTSComboBox.Name = "m_baudTSComboBox";
            this.m_baudTSComboBox.Size = new System.Drawing.Size(80, 25);
            // 
            // m_parityTSLabel
            // 
            this.m_parityTSLabel.Name = "m_parityTSLabel";
            this.m_parityTSLabel.Text = "Parity:";
            // 
            // m_parityTSComboBox
            // 
            this.m_parityTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_parityTSComboBox.Name = "m_parityTSComboBox";
            this.m_parityTSComboBox.Size = new System.Drawing.Size(130, 25);
            // 
            // m_toolStripSeparator1
            // 
            this.m_toolStripSeparator1.Name = "m_toolStripSeparator1";
            // 
            // m_openTSButton
            // 
            this.m_openTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_openTSButton.Name = "m_openTSButton";
            this.m_openTSButton.Text = "Open";
            this.m_openTSButton.ToolTipText = "Open the port";
            this.m_openTSButton.Click += new System.EventHandler(this.OnOpenTSButton_Click);
            // 
            // m_closeTSButton
            // 
            this.m_closeTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_closeTSButton.Name = "m_closeTSButton";
            this.m_closeTSButton.Text = "Close";
            this.m_closeTSButton.ToolTipText = "Close the port";
            this.m_closeTSButton.Click += new System.EventHandler(this.OnCloseTSButton_Click);
            // 
            // m_requestPanel
            // 
            this.m_requestPanel.Controls.Add(this.m_slaveLabel);
            this.m_requestPanel.Controls.Add(this.m_slaveUpDown);
            this.m_requestPanel.Controls.Add(this.m_functionLabel);
            this.m_requestPanel.Controls.Add(this.m_functionComboBox);
            this.m_requestPanel.Controls.Add(this.m_addressLabel);
            this.m_requestPanel.Controls.Add(this.m_addressUpDown);
            this.m_requestPanel.Controls.Add(this.m_quantityLabel);
            this.m_requestPanel.Controls.Add(this.m_quantityUpDown);
            this.m_requestPanel.Controls.Add(this.m_valuesLabel);
            this.m_requestPanel.Controls.Add(this.m_valuesTextBox);
            this.m_requestPanel.Controls.Add(this.m_sendButton);
            this.m_requestPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_requestPanel.Location = new System.Drawing.Point(0, 25);
            this.m_requestPanel.Name = "m_requestPanel";
            this.m_requestPanel.Size = new System.Drawing.Size(770, 60);
            this.m_requestPanel.TabIndex = 1;
            // 
            // m_slaveLabel
            // 
            this.m_slaveLabel.AutoSize = true;
            this.m_slaveLabel.Location = new System.Drawing.Point(6, 8);
            this.m_slaveLabel.Name = "m_slaveLabel";
            this.m_slaveLabel.Text = "Slave Address";
            // 
            // m_slaveUpDown
            // 
            this.m_slaveUpDown.Location = new System.Drawing.Point(6, 28);
            this.m_slaveUpDown.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.m_slaveUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_slaveUpDown.Name = "m_slaveUpDown";
            this.m_slaveUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_slaveUpDown.TabIndex = 0;
            this.m_slaveUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // m_functionLabel
            // 
            this.m_functionLabel.AutoSize = true;
            this.m_functionLabel.Location = new System.Drawing.Point(96, 8);
            this.m_functionLabel.Name = "m_functionLabel";
            this.m_functionLabel.Text = "Function";
            // 
            // m_functionComboBox
            // 
            this.m_functionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_functionComboBox.Location = new System.Drawing.Point(96, 27);
            this.m_functionComboBox.Name = "m_functionComboBox";
            this.m_functionComboBox.Size = new System.Drawing.Size(190, 21);
            this.m_functionComboBox.TabIndex = 1;
            // 
            // m_addressLabel
            // 
            this.m_addressLabel.AutoSize = true;
            this.m_addressLabel.Location = new System.Drawing.Point(296, 8);
            this.m_addressLabel.Name = "m_addressLabel";
            this.m_addressLabel.Text = "Address";
            // 
            // m_addressUpDown
            // 
            this.m_addressUpDown.Location = new System.Drawing.Point(296, 28);
            this.m_addressUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.m_addressUpDown.Name = "m_addressUpDown";
            this.m_addressUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_addressUpDown.TabIndex = 2;
            // 
            // m_quantityLabel
            // 
            this.m_quantityLabel.AutoSize = true;
            this.m_quantityLabel.Location = new System.Drawing.Point(386, 8);
            this.m_quantityLabel.Name = "m_quantityLabel";
            this.m_quantityLabel.Text = "Quantity";
            // 
            // m_quantityUpDown
            // 
            this.m_quantityUpDown.Location = new System.Drawing.Point(386, 28);
            this.m_quantityUpDown.Maximum = new decimal(new int[] { 125, 0, 0, 0 });
            this.m_quantityUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_quantityUpDown.Name = "m_quantityUpDown";
            this.m_quantityUpDown.Size = new System.Drawing.Size(60, 20);
            this.m_quantityUpDown.TabIndex = 3;
            this.m_quantityUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // m_valuesLabel
            // 
            this.m_valuesLabel.AutoSize = true;
            this.m_valuesLabel.Location = new System.Drawing.Point(456, 8);
            this.m_valuesLabel.Name = "m_valuesLabel";
            this.m_valuesLabel.Text = "Value(s) to write";
            // 
            // m_valuesTextBox
            // 
            this.m_valuesTextBox.Location = new System.Drawing.Point(456, 28);
            this.m_valuesTextBox.Name = "m_valuesTextBox";
            this.m_valuesTextBox.Size = new System.Drawing.Size(200, 20);
            this.m_valuesTextBox.TabIndex = 4;
            // 
            // m_sendButton
            // 
            this.m_sendButton.Location = new System.Drawing.Point(666, 26);
            this.m_sendButton.Name = "m_sendButton";
            this.m_sendButton.Size = new System.Drawing.Size(75, 23);
            this.m_sendButton.TabIndex = 5;
            this.m_sendButton.Text = "Send";
            this.m_sendButton.Click += new System.EventHandler(this.OnSendButton_Click);
            // 
            // m_listBox
            // 
            this.m_listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listBox.HorizontalScrollbar = true;
            this.m_listBox.IntegralHeight = false;
            this.m_listBox.Location = new System.Drawing.Point(0, 85);
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.Size = new System.Drawing.Size(770, 396);
            this.m_listBox.TabIndex = 2;
            // 
            // ModbusTester
            // 
            this.Controls.Add(this.m_listBox);
            this.Controls.Add(this.m_requestPanel);
            this.Controls.Add(this.m_portToolStrip);
            this.Name = "ModbusTester";
            this.Size = new System.Drawing.Size(770, 481);
            this.m_portToolStrip.ResumeLayout(false);
            this.m_portToolStrip.PerformLayout();
            this.m_requestPanel.ResumeLayout(false);
            this.m_requestPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_slaveUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_addressUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_quantityUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

#endregion

    }

#endregion

}
