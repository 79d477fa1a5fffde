using System;
using System.Collections;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;
using LORRIRIA.SerialPort;

namespace MelveNixControlPro
{
	public partial class ConnectDialog : AutoScaleForm
	{
		private bool m_portAvailable = false;
		private bool m_modemLocationAvailable = false;
		private bool m_userTypingAddress = false;
		private byte m_savedAddress = 1;

		public ConnectDialog()
		{
			InitializeComponent();

			// The designer limits the control to 1..247; widening it to 0..248 lets the value step
			// one past each end so OnAddressUpDown_ValueChanged can see the overshoot and wrap it,
			// and lets 0 stand for addressing turned off.
			this.m_addressUpDown.Minimum = 0;
			this.m_addressUpDown.Maximum = 248;

			PopulatePortComboBox(this.m_portComboBox);
			PopulateBaudRateComboBox(this.m_baudComboBox);
			ComboBoxTool.PopulateEnumCombo(this.m_parityComboBox, typeof(ModbusParity));
			PopulateModemLocationComboBox(this.m_modemLocationComboBox);

			UpdateInterface();
		}

		// combo box item wrapper used to show port info
		class PortComboBoxItem
		{
			private SerialPortList.Info m_portinfo;
			private String m_description = String.Empty;

			public PortComboBoxItem(SerialPortList.Info portinfo)
			{
				if (portinfo == null)
					throw new ArgumentNullException();

				this.m_portinfo = portinfo;
				m_description = portinfo.FriendlyName;

				// make friendlier description for MelveNix port
				if (MelveNixDevice.IsMelveNixUsbService(
					portinfo.FriendlyName, portinfo.Service, portinfo.HardwareID))
				{
					m_description = MelveNixDevice.GetMelveNixUsbPortFriendlyName(portinfo.FriendlyName);
				}
			}

			public SerialPortList.Info Info
			{
				get { return m_portinfo; }
			}

			public override string ToString()
			{
				return m_description;	// show this in combo box
			}
		};

		private PortComboBoxItem GetSelectedPort()
		{
			return m_portComboBox.SelectedItem as PortComboBoxItem;
		}

		// adjust settings for MelveNix ports
		private void OnPortComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex becomes -1 while the list is being cleared or refilled. Without this
			// return, GetSelectedPort would give null and the Info lookups below would throw.
			if (m_portComboBox.SelectedIndex < 0)
				return;		// no port selected

			PortComboBoxItem portItem = GetSelectedPort();

			// check for MelveNix USB port
			bool isMelveNixUsbPort = MelveNixDevice.IsMelveNixUsbService(
				portItem.Info.FriendlyName, portItem.Info.Service, portItem.Info.HardwareID);

			// reset for all ports
			if (isMelveNixUsbPort)
			{
				// Modem dialing is never offered on a MelveNix USB port.
				m_modemCheckBox.Checked = false;
				m_modemCheckBox.Enabled = false;
			}
			else	// set for non-MelveNix USB ports
			{
				// check for modem
				if (portItem.Info.IsModem)
				{
					// A port that is itself a modem always uses the modem path, so the box is
					// forced on and locked.
					m_modemCheckBox.Checked = true;
					m_modemCheckBox.Enabled = false;
				}
				else	// RS-232 or RS-485, enable modem option
				{
					m_modemCheckBox.Checked = false;
					m_modemCheckBox.Enabled = true;
				}
			}

			// The set of allowed baud rates depends on the port, so the list must be rebuilt each
			// time the port changes.
			PopulateBaudRateComboBox(m_baudComboBox);

			UpdateInterface();
		}

		private void OnForm_Load(Object sender, EventArgs e)
		{
			LoadSettings();
			UpdateInterface();
		}

		private void OnForm_Shown(Object sender, EventArgs e)
		{
		}

		private void PopulatePortComboBox(ComboBox cbx)
        {
            Cursor prevCursor = this.Cursor;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                SerialPortList portlist = new SerialPortList();

                cbx.Items.Clear();
                cbx.SelectedIndex = -1;

                cbx.DisplayMember = "FriendlyName";			// ComboBox property
                cbx.ValueMember = "PortName";    		    // ComboBox property

                int iSelected = -1;		// index of item to select

                cbx.BeginUpdate();

                foreach (SerialPortList.Info port in portlist)
                {
                    // Ports that are already in use are left out, so the list can end up empty.
                    if (ModbusPort.IsPortAvailable(port.PortName))	// this checks for port in use
                    {
                        int addedIndex = cbx.Items.Add(new PortComboBoxItem(port));

                        bool isMelveNixUsbPort = MelveNixDevice.IsMelveNixUsbService(
                            port.FriendlyName, port.Service, port.HardwareID);


                        // select what user had
                        if (port.PortName == Program.Settings.NetworkPortName)
                        {
                            iSelected = addedIndex;
                        }

                        // select first MelveNix port if not already selected set
                        if (iSelected < 0)
                        {
                            if (isMelveNixUsbPort)
                            {
                                iSelected = addedIndex;
                            }
                        }
                    }
                }

                cbx.EndUpdate();

                int numItems = cbx.Items.Count;
                // When no port is listed, UpdateInterface keeps OK disabled.
                m_portAvailable = (numItems > 0);

                // select port logic
                if (numItems > 0 && iSelected < 0)	// nothing selected yet
                {
                    iSelected = 0;	// select first available port
                }

                // finally, select the port
                cbx.SelectedIndex = iSelected;

                cbx.Update();	// force repaint for small amount of flicker
            }
            finally
            {
                this.Cursor = prevCursor;
            }
        }

		// populate locations combo
		private void PopulateModemLocationComboBox(ComboBox cbx)
		{
			using (new AutoCursor(this, Cursors.WaitCursor))
			{
				ModemLocationList list = Program.Settings.GetModemLocations();
				ArrayList arrayList = new ArrayList();

				// copy ModemLocationList into ArrayList
				foreach (ModemLocation loc in list)
				{
					arrayList.Add(loc);
				}

				cbx.BeginUpdate();
				// The DataSource must be cleared before Items.Clear. Items of a data-bound combo
				// box cannot be changed directly.
				cbx.DataSource = null;
				cbx.Items.Clear();
				cbx.DisplayMember = "Name";
				cbx.ValueMember = "ID";
				cbx.DataSource = arrayList;
				cbx.EndUpdate();

				this.m_modemLocationAvailable = (cbx.Items.Count > 0);
			}
		}

		private void OnLocationsButton_Click(Object sender, EventArgs e)
		{
			OptionsDialog dlg = new OptionsDialog(OptionsDialog.Page.Modem);

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				PopulateModemLocationComboBox(this.m_modemLocationComboBox);
				UpdateInterface();
			}
		}
		/// <summary>
		/// Populate the combo box
		/// </summary>
		/// <param name="cbx"></param>
		private void PopulateBaudRateComboBox(ComboBox cbx)
		{
			// get all baud rates
			ArrayList list = EnumTool.NameValueList(typeof(ModbusBaudRate));		// get all enums
			ArrayList filteredList = new ArrayList();	// store desired items here

			// select baud rate user had before this method was called
			object prevSelected = cbx.SelectedValue;

			// what port are we running over ?
			PortComboBoxItem portItem = GetSelectedPort();
			bool usbportSelected = (portItem != null) && MelveNixDevice.IsMelveNixUsbService(
				portItem.Info.FriendlyName, portItem.Info.Service, portItem.Info.HardwareID);

			// pick items to add to list
			foreach (NameValue nv in list)
			{
				if (usbportSelected)
				{
					// MelveNix USB ports keep only the normal MelveNix rate. For example, if 9600
					// was selected before switching to such a port, SetSelectedValue cannot find
					// it and falls back to index 0, the one remaining rate.
					if (ModbusBaudRate.Baud_19200.Equals(nv.Value))
					{
						filteredList.Add(nv);
					}
				}
				else  // port selected is not USB port for MelveNix
				{
					filteredList.Add(nv);	// all choices available
				}
			}

			// repopulate ComboBox
			ComboBoxTool.PopulateNameValueListCombo(cbx, filteredList);

			// select the baud rate user has had
			ComboBoxTool.SetSelectedValue(cbx, prevSelected, 0);
		}

		private void OnModemCheckBox_CheckChanged(object sender, EventArgs e)
		{
			UpdateInterface();
		}

		private void OnOkButton_Click(Object sender, EventArgs e)
		{
			SaveSettings();

			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// LoadSettings
		/// Called after populating combo boxes.  Select combo box item
		/// from user settings
		/// </summary>
		private void LoadSettings()
		{
			ComboBoxTool.SetSelectedValue(this.m_portComboBox,
				Program.Settings.NetworkPortName, 0);

			byte addr = ModbusTool.MakeValidModbusAddress(Program.Settings.NetworkAddress);
			// An address of 0 means no address, so the checkbox starts cleared and UpdateInterface
			// pins the control to 0.
			m_addressCheckBox.Checked = (addr != 0);
			m_addressUpDown.Value = addr;

			// baud rate
			ComboBoxTool.SetSelectedValue(this.m_baudComboBox,
				StringConvert.ToEnum(Program.Settings.NetworkBaudRate,
				typeof(ModbusBaudRate), ModbusBaudRate.Baud_19200), 0);

			// parity
			ComboBoxTool.SetSelectedValue(this.m_parityComboBox,
				StringConvert.ToEnum(Program.Settings.NetworkParity,
				typeof(ModbusParity), ModbusParity.Even), 0);

			// modem - only show checked if modem selected
			if (this.m_modemCheckBox.Enabled && (m_portComboBox.Items.Count > 0))
			{
				PortComboBoxItem portItem = m_portComboBox.SelectedItem as PortComboBoxItem;
				if (portItem != null && portItem.Info.PortName == Program.Settings.NetworkPortName)
				{
					m_modemCheckBox.Checked = Program.Settings.NetworkModem;
				}
			}

			ComboBoxTool.SetSelectedValue(this.m_modemLocationComboBox,
				Program.Settings.NetworkModemLocation, 0);
		}

		private void SaveSettings()
		{
            PortComboBoxItem portItem = GetSelectedPort();
            if (portItem != null)
            {
                // store whatever device name we got from the system
                Program.Settings.NetworkPortName = (portItem != null) ? portItem.Info.PortName : "";
            }

            Program.Settings.NetworkAddress = (byte)m_addressUpDown.Value;

			Program.Settings.NetworkBaudRate = m_baudComboBox.SelectedValue.ToString();
			Program.Settings.NetworkParity = m_parityComboBox.SelectedValue.ToString();
			Program.Settings.NetworkModem = m_modemCheckBox.Checked;
			// When the modem is off, UpdateInterface sets the index to -1, so the saved location
			// is left as it was.
			if (m_modemLocationComboBox.SelectedIndex >= 0)
			{
				Program.Settings.NetworkModemLocation = (Guid)m_modemLocationComboBox.SelectedValue;
			}

			Program.Settings.Save();
		}


		private void UpdateInterface()
		{
			// update modem location combo
			if (m_modemCheckBox.Checked)
			{
				m_modemLocationComboBox.Enabled = true;
				if (m_modemLocationComboBox.SelectedIndex < 0 && m_modemLocationComboBox.Items.Count > 0)
				{
					// select 0th item if none selected and items exist
					m_modemLocationComboBox.SelectedIndex = 0;
				}
			}
			else
			{
				m_modemLocationComboBox.Enabled = false;
				m_modemLocationComboBox.SelectedIndex = -1;
			}

			// update addressing controls
			if (m_addressCheckBox.Checked)
			{
				m_addressUpDown.Enabled = true;
				m_addressUpDown.Minimum = 0;
				m_addressUpDown.Maximum = 248;
				if (m_addressUpDown.Value == 0)
				{
					m_addressUpDown.Value = m_savedAddress;	// turn back on to previous address
				}
			}
			else
			{
				m_addressUpDown.Enabled = false;
				// Keep the address before forcing it to 0, so that re-checking the box restores it
				// instead of leaving 0.
				m_savedAddress = (byte)m_addressUpDown.Value;
				m_addressUpDown.Minimum = 0;
				// With Maximum set to 0 the control can only hold 0, which is the value that marks
				// addressing as off.
				m_addressUpDown.Maximum = 0;
				m_addressUpDown.Value = 0;			// turn off addressing
			}

			// update location select button.
			// We don't want the user to click the button while the
			// location combo is disabled.
			m_locationsButton.Enabled = m_modemLocationComboBox.Enabled;

			// OK button state
			m_okButton.Enabled = m_portAvailable;
			if (m_modemCheckBox.Checked)
			{
				// Using a modem also requires at least one location to be defined.
				m_okButton.Enabled &= m_modemLocationAvailable;
			}
		}

		private void OnPortRefreshButton_Click(Object sender, EventArgs e)
		{
			PopulatePortComboBox(m_portComboBox);
		}

		private void OnAddressCheckBox_CheckChanged(object sender, EventArgs e)
		{
			UpdateInterface();
		}

		private void OnAddressUpDown_ValueChanged(object sender, EventArgs e)
		{
			byte address = (byte)this.m_addressUpDown.Value;

			// check limits on address
			if (m_addressCheckBox.Checked)
			{
				if (address > ModbusTool.MODBUSADDRESS_MAX)
				{
					// A value of 248 comes from typing or from the up arrow. Typed input is
					// clamped to 247, while the arrow wraps round to 1.
					address = (m_userTypingAddress) ? ModbusTool.MODBUSADDRESS_MAX : ModbusTool.MODBUSADDRESS_MIN;	// wrap if up arrow, else topclamp
				}

				if (address < ModbusTool.MODBUSADDRESS_MIN)
				{
					// A value of 0 while addressing is on is clamped to 1 when typed, and wraps to
					// 247 when it comes from the down arrow.
					address = (m_userTypingAddress) ? ModbusTool.MODBUSADDRESS_MIN : ModbusTool.MODBUSADDRESS_MAX;	// wrap if down arrow, else bottomclamp
				}
			}
			else  // address not enabled
			{
				address = 0;
			}

			// fix address if it exceeds limits
			if (m_addressUpDown.Value != address)
			{
				// Setting Value here raises ValueChanged again. The second pass finds the value in
				// range and makes no further change, so the handler does not recurse.
				m_addressUpDown.Value = address;
			}

			// clear flag to prepare for next event
			m_userTypingAddress = false;
		}

		// detect keypress on address up down control
		private void OnAddressUpDown_KeyPress(object sender, KeyPressEventArgs e)
		{
			// did the keypress enter a character (e.g. digit) ?
			m_userTypingAddress = true;
		}
	}
}
