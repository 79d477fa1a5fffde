using System;
using System.ComponentModel;
using System.Windows.Forms;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using LORRIRIA.MelveNix.KNSX.Packets;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	using Win32 = LORRIRIA.Controls.Win32; // not PELTARIA's global Win32, visible to this library
	internal partial class SettingsDialog : Form, IModbusResponseHandler
	{
		#region Constants
		private const byte IMAGE_GROUP = 0;
		private const byte IMAGE_PAGE = 1;
		private const byte IMAGE_PAGESELECTED = 2;
		#endregion

		#region State
		enum State
		{
			Idle,
			Upload,
			Download,
		}
		#endregion

		#region UploadState
		enum UploadState
		{
			Idle,
			Initialize,
			Request,
			Response,
			Uploaded,
			Error,
		}
		#endregion

		#region Private Members
		private Container components = null;
		private ModbusQueuedPort m_port = null;
		private byte m_modbusAddress = 1;
		private State m_state = State.Idle;
		private UploadState m_uploadState = UploadState.Idle;
		private bool m_uploaded = false;
		private bool m_passwordRequired = false;
		private bool m_passwordValid = false;
		private ResponseQueue m_responseQueue = new ResponseQueue();
		private SettingsDialogPage m_activePage = null;
		private ushort m_uploadAddress = 0x0000;
		private Settings m_settings = new Settings(512);
		#endregion

		#region Construction
		public SettingsDialog(ModbusQueuedPort port, byte modbusAddress)
		{
			this.InitializeComponent();
			// Check Arguments
			if (port == null) throw new ArgumentNullException();
			// Modbus slave addresses run from 1 to 247.
			if (!ModbusTool.InRange((ushort)1, (ushort)247, modbusAddress))
			{
				throw new ArgumentOutOfRangeException();
			}
			// Save Modbus Information
			m_port = port;
			m_modbusAddress = modbusAddress;
			// Add Pages
			this.AddPage(new SettingsDialogPage10(m_settings));
			this.AddPage(new SettingsDialogPage11(m_settings));
			this.AddPage(new SettingsDialogPage12(m_settings));
            this.AddPage(new SettingsDialogPage13(m_settings));
            this.AddPage(new SettingsDialogPage14(m_settings));
            this.AddPage(new SettingsDialogPage15(m_settings));
            this.AddPage(new SettingsDialogPage16(m_settings));
            this.AddPage(new SettingsDialogPage17(m_settings));
            this.AddPage(new SettingsDialogPage20(m_settings));
            this.AddPage(new SettingsDialogPage21(m_settings));
            this.AddPage(new SettingsDialogPage22(m_settings));
            this.AddPage(new SettingsDialogPage23(m_settings));
            this.AddPage(new SettingsDialogPage24(m_settings));
			// Expand Nodes
			m_treeview.ExpandAll();
		}
		#endregion

		#region IModbusResponseHandler Members
		void IModbusResponseHandler.OnModbusRequestCancelled(RequestPacket request, object requestData)
		{
			// Do nothing
		}
		void IModbusResponseHandler.OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
		{
			// Enqueue the response
			m_responseQueue.Enqueue(request, requestData, response);
		}
		void IModbusResponseHandler.OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
		{
			// Enqueue an empty response so the state machine leaves the Response state
			m_responseQueue.Enqueue(request, requestData, null);
		}
		void IModbusResponseHandler.OnModbusResponseTimeout(RequestPacket request, object requestData)
		{
			// Enqueue an empty response so the state machine leaves the Response state
			m_responseQueue.Enqueue(request, requestData, null);
		}
		#endregion

		#region Methods
		private void AutoSizeDialog()
		{
            long val;
			// Widen the tree node until the scroll bar is not present
			while (true)
			{
				// Reads the tree view's window style (GWL_STYLE = -16). Bit 0x00100000 is the
				// vertical scroll bar flag.
				val = Win32.GetWindowLong(m_treeview.Handle, -16);
				if ((val & 0x00100000L) == 0) break;
				m_treePanel.Width += 10;
			}
			// Shrink the tree node until the tree view has a scroll bar
			while (true)
			{
				val = Win32.GetWindowLong(m_treeview.Handle, -16);
				if ((val & 0x00100000L) != 0) break;
				m_treePanel.Width -= 1;
			}
			// Add enough width so there is 3 pixels of margin
			m_treePanel.Width += 6;        
			// Resize the whole dialog to fit the largest page
			foreach (Control control in m_pagePanel.Controls)
			{
				// Each page's size is compared with the panel's current size and the difference is
				// added to the dialog. The page panel is docked, so it grows with the dialog, and
				// a later, smaller page adds nothing.
				this.Width += Math.Max(0, control.Width - m_pagePanel.Width);
				this.Height += Math.Max(0, control.Height - m_pagePanel.Height);
			}
		}
		private void AddPage(SettingsDialogPage page)
		{
			// Add the Group
			this.AddGroupNode(page.Group);
			// Add the pages
			foreach (string pageName in page.Pages)
			{
				this.AddGroupPageNode(page, pageName);
			}
			// Move the user control into position
			page.Left = 0;
			page.Top = 0;
			page.Parent = m_pageParentPanel;
			page.Visible = false;
			m_pagePanel.Controls.Add(page);
			// If it's the first page select it
			if (m_activePage == null)
			{
				m_activePage = page;
				page.Visible = true;
			}
		}
		private void AddGroupNode(string group)
		{
			// Try to find the node
			TreeNode treenode = this.FindFirstNode(group);
			// If the node was not found create it
			if (treenode == null)
			{
				m_treeview.Nodes.Add(group, group, IMAGE_GROUP, IMAGE_GROUP);
			}
		}
		private void AddGroupPageNode(SettingsDialogPage page, string pageName)
		{
			// Try to find the group node
			TreeNode groupNode = this.FindFirstNode(page.Group);
			// AddPage adds the group node first, so this lookup finds it.
			if (groupNode == null) return;                                                                      
			// Create the path name
			string path = string.Format("{0}.{1}", page.Group, pageName);
			// Try to find the node
			TreeNode treenode = this.FindFirstNode(path);
			// If the node was not found create it
			if (treenode == null)
			{
				// Add the node
				groupNode.Nodes.Add(path, pageName, IMAGE_PAGE, IMAGE_PAGESELECTED);
				// Save the reference to the user control
				treenode = this.FindFirstNode(path);
				treenode.Tag = page;
			}
		}
		private TreeNode FindFirstNode(string key)
		{
			// Find searches every level of the tree. Group and page keys are kept apart by the
			// "Group.Page" form of page keys.
			TreeNode[] nodes = m_treeview.Nodes.Find(key, true);
			if (nodes == null) return null;
			if (nodes.Length == 0) return null;
			return nodes[0];			
		}
		private void LoadSettings()
		{
			// Every control in m_pagePanel is expected to be a settings page. If one page fails to
			// read its values, the rest still load.
			foreach (SettingsDialogPage page in m_pagePanel.Controls)
			{
				try
				{
					if (page != null) page.ReadValues();
				}
				catch { }
			}
		}
		#endregion

		#region Event Handlers
		private void OnCancelButton_Click(object sender, EventArgs e)
		{
			// Change the state to idle
			m_state = State.Idle;
		}
		private void OnStateTimer_Tick(object sender, EventArgs e)
		{
			// Stop the timer
			m_stateTimer.Stop();
			// The timer is stopped while the work runs, so a modal password prompt raised from the
			// state machine cannot trigger another tick. The finally block restarts it even if an
			// exception is thrown.
			try
			{
				// Update the user interface
				this.UpdateInterface();
				// Update the state machine
				this.StateMachine();
			}
			finally
			{
				// Restart the timer
				m_stateTimer.Start();				
			}
		}
		private void OnTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			// Test the argument
			if (node == null) return;
			// Check the tag to see if this node has a page
			if (node.Tag == null) return;
			// Try to cast the node tag as the typed reference
			SettingsDialogPage page = e.Node.Tag as SettingsDialogPage;
			if (page == null) return;
			// Ok - this node is associated with a page, hide the current active page and show the new one
			m_activePage.Visible = false;
			m_activePage = page;
			m_activePage.Visible = true;
		}
		private void OnTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			TreeNode node = e.Node;
			// Assume that the user is not allowed to select the node
			e.Cancel = true;
			// Test the argument
			if (node == null) return;
			// Check the tag to see if this node has a page
			if (node.Tag == null) return;
			if (node.Tag is SettingsDialogPage) e.Cancel = false;
		}
		private void OnUploadButton_Click(object sender, EventArgs e)
		{
			// Start the state of the upload
			m_uploadState = UploadState.Initialize;
			// Change the state to upload
			m_state = State.Upload;
		}
		#endregion

		#region Overrides
		protected override void OnShown(EventArgs e)
		{
			// Call the base class implementation
			base.OnShown(e);
			// Auto-size the form
			this.AutoSizeDialog();
			// Start the State machine timer
			m_stateTimer.Start();
			// Start the upload process
			m_uploadState = UploadState.Initialize;
			m_state = State.Upload;
		}
		private void GetPassword()
		{
			GetPasswordDialog dialog = new GetPasswordDialog();
			dialog.CharacterCasing = CharacterCasing.Upper;
			dialog.AllowDigits = true;
			dialog.AllowLeters = true;
			dialog.MinLength = 6;
			dialog.MaxLength = 6;
			// This keeps asking until the password matches or the user cancels. If the user
			// cancels, m_passwordValid stays false and the pages stay disabled.
			while (!m_passwordValid)
			{
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				m_passwordValid = dialog.Password == m_settings.Original.Password;
				// The password field is cleared so the next prompt starts out empty.
				dialog.Password = "";
			}
		}
		#endregion

		#region State Machine
		private void StateMachine()
		{
			switch (m_state)
			{
				#region Idle
				case State.Idle:
					m_statusLabel.Text = string.Empty;
					m_progressbar.Value = 0;
					m_progressbar.Visible = false;
					break;
				#endregion
				#region Upload
				case State.Upload:
					this.UploadStateMachine();
					break;
				#endregion
				#region Download
				case State.Download:
					break;
				#endregion
			}
		}
		private void UploadStateMachine()
		{
			switch (m_uploadState)
			{
				#region Idle
				case UploadState.Idle:
					// Restart the state machine
					m_uploadState = UploadState.Initialize;
					break;
				#endregion
				#region Initialize
				case UploadState.Initialize:
					// Start the upload address at 0
					m_uploadAddress = 0;
					m_passwordValid = false;
					m_passwordRequired = false;
					// Update the status
					m_statusLabel.Text = "Uploading Settings...";
					m_progressbar.Visible = true;
					m_uploadState = UploadState.Request;
					break;
				#endregion
				#region Request
				case UploadState.Request:
					// Each request asks for 64 values starting at m_uploadAddress, so a full read
					// of 512 takes 8 round trips.
					Packets.ReadSetting.Request request = new Packets.ReadSetting.Request(
							m_modbusAddress,
							m_uploadAddress,
							(byte)64);
					m_port.AddRequest(request, null, this, ModbusRequestPriority.Low);
					m_uploadState = UploadState.Response;
					break;
				#endregion
				#region Response
				case UploadState.Response:
					// The handler adds responses from the port's callback, and this state takes
					// them off the queue on the timer tick. If no reply has arrived yet, the state
					// stays at Response and checks again on the next tick.
					if (m_responseQueue.Count > 0)
					{
						ResponseQueue.Item item = m_responseQueue.Dequeue();
						Packets.ReadSetting.Response response = item.Response as Packets.ReadSetting.Response;
						if (response != null)
						{
							// Check the response
							if (response.ErrorCode != 0)
							{
								// An error occurred
								m_uploadState = UploadState.Error;
								m_statusLabel.Text = string.Format("Error {0} occurred while uploading.", response.ErrorCode);
							}
							else
							{
								// Save the values
								ushort address = response.StartAddress;
								// Each value is written to both Original and Current, so right
								// after an upload the two copies match.
								for (ushort i = 0; i < response.Length; i++)
								{
									m_settings.Original[address] = response[i];
									m_settings.Current[address] = response[i];
									address++;
								}
								// Update the upload address
								m_uploadAddress += response.Length;
								// Update the progress bar
								m_progressbar.Value = (int)(100d * (m_uploadAddress / 512d));
								// Reading stops once the address reaches 512, the size the
								// Settings block was created with. A reply that carries fewer
								// values simply leads to another request from the new address.
								if (m_uploadAddress >= 512)
								{
									// We are done update the settings user inteface
									m_uploadState = UploadState.Uploaded;
								}
								else
								{
									// There's more data - Request the next block
									m_uploadState = UploadState.Request;
								}
							}
						}
						else
						{
							// The request failed or timed out
							m_uploadState = UploadState.Error;
							m_statusLabel.Text = "An error occurred while uploading.";
						}
					}
					break;
				#endregion
				#region Uploaded
				case UploadState.Uploaded:
					// Change the state to idle
					m_state = State.Idle;
					// Set the upload state to idle
					m_uploadState = UploadState.Idle;
					// Set the upload flag to true
					m_uploaded = true;
					// Check the password
					if (m_settings.Original.DisplaySkipPassword == 1)
					{
						// The user doesn't need a password to use the settings dialog
						m_passwordValid = true;
						m_passwordRequired = false;
					}
					else if (m_settings.Original.Password.Length == 0) 
					{
						// The MelveNix doesn't have a password as far as this computer is aware
						m_passwordValid = true;
						m_passwordRequired = false;
					}
					else
					{
						// The user needs a password
						m_passwordRequired = true;
						// Get the user password
						this.GetPassword();
					}
					// Update the settings pages
					this.LoadSettings();
					break;
				#endregion
				#region Error
				case UploadState.Error:
					break;
				#endregion
			}
		}
		private void UpdateInterface()
		{
			switch (m_state)
			{
				case State.Idle:
					// Load, Save, Upload, and Download enabled
					bool enabled = (m_uploaded & m_passwordValid);
					if (m_passwordRequired) enabled &= m_passwordValid;
					m_settingsPanel.Enabled = enabled;
					m_loadButton.Enabled = enabled;
					m_saveButton.Enabled = enabled;
					m_uploadButton.Enabled = true;
					m_downloadButton.Enabled = enabled;
					m_cancelButton.Enabled = false;
					m_closeButton.Enabled = true;
					break;
				case State.Download:
					m_settingsPanel.Enabled = false;
					m_loadButton.Enabled = false;
					m_saveButton.Enabled = false;
					m_uploadButton.Enabled = false;
					m_downloadButton.Enabled = false;
					m_cancelButton.Enabled = false;
					m_closeButton.Enabled = false;
					break;
				case State.Upload:
					m_settingsPanel.Enabled = false;
					m_loadButton.Enabled = false;
					m_saveButton.Enabled = false;
					m_uploadButton.Enabled = false;
					m_downloadButton.Enabled = false;
					m_cancelButton.Enabled = true;
					m_closeButton.Enabled = false;
					break;
			}
		}

		private void OnContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
            // Enter Password is offered only while a required password has not been entered. Clear
            // Password is offered only after it has been entered.
            m_enterPasswordTSMenuItem.Enabled = this.m_uploaded && this.m_passwordRequired && !this.m_passwordValid;
            m_clearPasswordTSMenuItem.Enabled = this.m_uploaded && this.m_passwordRequired && this.m_passwordValid;
		}

		private void OnTSMenuItem_Click(object sender, EventArgs e)
		{
            // Test the arguments
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) return;
            if (item.Tag == null) return;
            string tag = item.Tag as string;
            switch (tag)
            {
                case "Unlock" :
                    this.GetPassword();
                    break;
                case "Lock" :
                    // Clearing the flag locks the pages again on the next Idle tick.
                    m_passwordValid = false;
                    break;
            }
		}
		#endregion
	}
}
