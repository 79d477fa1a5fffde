/*
 * Hosts the application's MDI main window: a left explorer toolbar holds the network explorer and
 * the panel of the loaded device explorer, and document windows open beside it. Menu items and
 * toolbar buttons carry string Tags that are parsed into MainMenuItemID values and dispatched by
 * ExecuteMenuItem. Connecting opens the single shared port through NetworkConnect; the network
 * explorer then reports devices, and selecting one loads a library for its product family, which
 * opens a data channel and builds a device explorer whose forms the nested FormContainer shows as
 * MDI children. Data files arrive from the Open menu, the command line or a WM_COPYDATA message,
 * and all of them go through OpenFile, which reuses a view already open for the same name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;
using LORRIRIA.MelveNix;

namespace MelveNixControlPro
{
  public class MainForm : Form
  {
    // member variables
    private MdiClient m_mdiclient;
    /// <summary>
    /// Starts false and is flipped by the PinExplorerToolbar item; while true, the explorer toolbar
    /// does not auto-hide.
    /// </summary>
    private bool m_pinExplorerToolbar;

    /// <summary>
    /// Handed to each device explorer so its forms open as MDI children here; CloseDeviceLibrary
    /// empties it.
    /// </summary>
    private FormContainer m_formContainer;
    /// <summary>
    /// The one port of the form; the network explorer and each data channel are given this same
    /// instance, and disconnect and form closing close it.
    /// </summary>
    private MelveNixPort m_port = new MelveNixPort();
    /// <summary>
    /// Passed to every device explorer; the constructor locks it under this type's full name before
    /// any units are set.
    /// </summary>
    private MelveNixUnitsList m_displayUnits = new MelveNixUnitsList();
    /// <summary>
    /// Looks up a library by product family and creates device explorers; LoadDeviceLibrary clears
    /// it before each load.
    /// </summary>
    private MelveNixLibraryManager m_libraryManager = new MelveNixLibraryManager();
    /// <summary>
    /// Null whenever no device library is loaded; UpdateToolStripButtons enables the web-site
    /// button from this.
    /// </summary>
    private IMelveNixDeviceExplorer m_ideviceExplorer;
    /// <summary>
    /// Also stored in the Firmware Update item's Tag, and checked for existence each time the Tools
    /// menu opens.
    /// </summary>
    private string m_firmwareUpdatePath;
    private string m_flashDriveCreatorPath;

    /// <summary>
    /// Records the last Normal or Maximized state, so an activation by WM_COPYDATA never restores
    /// to Minimized.
    /// </summary>
    private FormWindowState m_restoreWindowState = FormWindowState.Maximized;

    // designer controls
    private IContainer components;
    private ToolTip m_toolTip;
    private StatusStrip m_statusStrip;
    private ToolbarPanel m_explorerToolbar;
    private BorderPanel m_deviceExplorerPanel;
    private ToolStrip m_deviceToolStrip;
    private ToolStripLabel m_deviceTSLabel;
    private ToolStripButton m_deviceWebSiteTSButton;
    private Splitter m_explorerPanelSplitter;
    private BorderPanel m_explorerNetworkPanel;
    private NetworkExplorer m_networkExplorer;
    private ToolStrip m_networkToolStrip;
    private ToolStripLabel m_networkTSLabel;
    private ToolStripMenuItem m_fileMenuItem;
    private ToolStripMenuItem m_fileOpenTSMenuItem;
    private ToolStripMenuItem m_fileCloseTSMenuItem;
    private ToolStripSeparator m_fileExitBreakTSMenuItem;
    private ToolStripMenuItem m_fileExitTSMenuItem;
    private ToolStripMenuItem m_editMenuItem;
    private ToolStripMenuItem m_networkMenuItem;
    private ToolStripMenuItem m_networkConnectMenuItem;
    private ToolStripMenuItem m_networkDisconnectMenuItem;
    private ToolStripSeparator m_networkSettingsBreakMenuItem;
    private ToolStripMenuItem m_networkSettingsMenuItem;
    private ToolStripMenuItem m_deviceMenuItem;
    private ToolStripMenuItem m_windowMenuItem;
    private ToolStripMenuItem m_helpMenuItem;
    private MenuStrip m_menuStrip;
    private BorderSplitter m_splitter;
    private ToolStripMenuItem connectToolStripMenuItem;
    private ToolStripSplitButton m_networkTSSplitButton;
    private ToolStripMenuItem m_networkConnectTSMenuItem;
    private ToolStripMenuItem m_networkDisconnectTSMenuItem;
    private ToolStripMenuItem m_networkOptionsTSMenuItem;
    private ToolStripButton m_pinExplorerToolbarTSButton;
    private ToolStripMenuItem m_toolsMenuItem;
    private ToolStripMenuItem m_toolsFirmwareUpdateMenuItem;
    private ToolStripMenuItem m_toolsOptionsMenuItem;
    private ToolStripMenuItem m_debugTSMenuItem;
    private ToolStripMenuItem m_debugTestTSMenuItem;
    private ToolStripMenuItem m_windowArrangeAllMenuItem;
    private ToolStripMenuItem m_windowCloseAllMenuItem;
    private ToolStripMenuItem m_toolsFlashDriveCreatorMenuItem;
    private ToolStripMenuItem m_modbusDebugTSMenuItem;

    // constructors
    public MainForm()
    {
      // Must run first: every step below uses controls it creates.
      InitializeComponent();

      // The container keeps this form to make device forms its MDI children.
      m_formContainer = new FormContainer(this);

      // The explorer receives the port while it is still closed; disconnect detaches it and a
      // successful connect attaches it again.
      m_networkExplorer.Port = m_port;
      // Device libraries are looked for in the application's startup folder by default.
      m_libraryManager.DefaultDirectory = Application.StartupPath;

      m_networkToolStrip.Renderer = new MelveNixToolStripRenderer();
      ToolStripOverflowButton button = m_networkToolStrip.OverflowButton;
      // Items that overflow the network strip are shown stacked vertically in its drop-down.
      button.DropDown.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;

      m_deviceToolStrip.Renderer = new MelveNixToolStripRenderer();

      // AutoHide starts false, the value UpdateExplorerToolBarAutoHide compares against, so the
      // toolbar starts shown.
      m_explorerToolbar.Splitter = m_splitter;
      m_explorerToolbar.AutoHide = false;

      // InitializeComponent set IsMdiContainer, so the MdiClient already exists here;
      // UpdateExplorerToolBarAutoHide relies on it not being null.
      m_mdiclient = GetMdiClient();
      // Opening or closing an MDI child adds or removes a control on the client, which recomputes
      // auto-hide.
      m_mdiclient.ControlAdded += new ControlEventHandler(OnMdiClient_ControlAdded);
      m_mdiclient.ControlRemoved += new ControlEventHandler(OnMdiClient_ControlRemoved);

      // Under Mono an empty StatusStrip sizes itself to no height and is never shown, which leaves
      // the MdiClient stacked above the explorer toolbar; it keeps its designer height here.
      m_statusStrip.AutoSize = false;
      // Undocks the MdiClient so it sits beside the explorer toolbar instead of filling the form.
      PositionMdiClient();

      // Locks the units list under this type's full name; UpdateDisplayUnits must use the same
      // key.
      m_displayUnits.Lock(this.GetType().FullName);

      // At this point WindowState holds the designer value, Maximized.
      m_restoreWindowState = WindowState;

      // Hides the Debug menu, and with it the Modbus debug window item.
      m_debugTSMenuItem.Visible = false;

      m_firmwareUpdatePath = Program.GetMelveNixFilePath(Path.Combine("Firmware Update", "FirmwareUpdate.exe"));
      // The Tag holds the executable path that OnLaunchFileMenuItem_Click starts.
      m_toolsFirmwareUpdateMenuItem.Tag = m_firmwareUpdatePath;

      // Built the same way as the firmware updater path and likewise stored in its menu item's
      // Tag.
      m_flashDriveCreatorPath = Program.GetMelveNixFilePath(Path.Combine("Flash Drive Creator", "FlashDriveCreator.exe"));
      m_toolsFlashDriveCreatorMenuItem.Tag = m_flashDriveCreatorPath;

      UpdateTitle();
      // UpdateTitle replaces Text, so the bitness suffix must be appended after it.
      if (Environment.Is64BitProcess)
      {
        this.Text = string.Format("{0} (x64)", this.Text);
      }
      else
      {
        this.Text = string.Format("{0} (x32)", this.Text);
      }

      // Sets the starting UI: the port is closed, so the split button shows Connect; no MDI child
      // is open, so the toolbar stays shown; display units come from settings.
      UpdateToolStripButtons();
      UpdateExplorerToolBarAutoHide();
      UpdateDisplayUnits();
    }

    /// <summary>
    /// Build 0 gives ALPHA, build 1 gives BETA, 2 and above give no status. Version 2.5.1 gives
    /// "&lt;name&gt; v2.05 BETA".
    /// </summary>
    private void UpdateTitle()
    {
      // form title
      Version version = new Version(Application.ProductVersion);
      string status = "";
      if (version.Build < 1)
      {
        status = "ALPHA";
      }
      else if (version.Build < 2)
      {
        status = "BETA";
      }

      // The minor number is padded to two digits, so 5 becomes "05"; with an empty status the
      // title ends in a space.
      this.Text = string.Format(
        "{0} v{1}.{2:00} {3}",
        Application.ProductName, version.Major, version.Minor, status
        );
    }

    /// <summary>
    /// Runs once, after the form is first displayed, so dialogs opened here have a visible owner.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // Order matters: splash first, then the file from the command line, then auto-connect, which
      // opens the connect dialog.
      if (Program.ShowSplash == true)
      {
        SplashForm splash = new SplashForm();
        splash.DisplayTimer = 3000;
        // The splash is modal, so the file open and auto-connect below wait until it closes.
        splash.ShowDialog(this);
      }

      if (string.IsNullOrEmpty(Program.OpenFile) == false)
      {
        // A command-line file that does not exist is skipped without any message.
        if (File.Exists(Program.OpenFile) == true)
        {
          OpenFile(Program.OpenFile);
        }
      }

      if (Program.Settings.NetworkAutoConnect == true)
      {
        // Goes through the same path as the menu item, so the connect dialog and retry loop of
        // NetworkConnect apply.
        ExecuteMenuItem(MainMenuItemID.NetworkConnect);
      } // if
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // base raises the Closing event first; the port is closed after it.
      base.OnClosing(e);

      // Closes the port before the form goes so the link is not left open.
      if (m_port.IsOpen)
      {
        m_port.Close();
      }
    }

    // event handlers
    private void OnMdiClient_ControlAdded(object sender, ControlEventArgs e)
    {
      UpdateExplorerToolBarAutoHide();
    }

    private void OnMdiClient_ControlRemoved(object sender, ControlEventArgs e)
    {
      UpdateExplorerToolBarAutoHide();
    }

    /// <summary>
    /// A first device found at, say, address 3 is selected here, which raises DeviceSelected and
    /// loads its library.
    /// </summary>
    private void OnNetworkPanel_DeviceAdded(object sender, NetworkExplorer.MelveNixDeviceEventArgs e)
    {
      // Selects a device automatically only when it is the first and only one found.
      if (m_networkExplorer.DeviceCount == 1)
      {
        m_networkExplorer.SelectDevice(e.ModbusAddress);
      }
    }

    private void OnNetworkPanel_DeviceRemoved(object sender, NetworkExplorer.MelveNixDeviceEventArgs e)
    {
      // Closes whatever library is loaded, whichever address was removed.
      CloseDeviceLibrary();
    }

    /// <summary>
    /// Each selection loads afresh; LoadDeviceLibrary closes the previous library first.
    /// </summary>
    private void OnNetworkPanel_DeviceSelected(object sender, NetworkExplorer.MelveNixDeviceEventArgs e)
    {
      LoadDeviceLibrary(e.ModbusAddress, e.Product, e.Version);
    }

    private void OnTestMenuItemClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Handles the Network and Tools menus, told apart by their Tag strings "NetworkMenu" and
    /// "ToolsMenu"; other Tags are ignored.
    /// </summary>
    private void OnToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
    {
      ToolStripMenuItem menu = sender as ToolStripMenuItem;
      if (menu == null) return;

      if (menu.Tag == null) return;

      MainMenuItemID id = MainMenuTool.ParseMainMenuItemID(menu.Tag as string);

      switch (id)
      {
        case MainMenuItemID.NetworkMenu:
          // Enable states are computed each time the menu opens, from the current port state and
          // file presence.
          m_networkSettingsMenuItem.Enabled = m_port.IsOpen == false;
          m_networkConnectMenuItem.Enabled = m_port.IsOpen == false;
          m_networkDisconnectMenuItem.Enabled = m_port.IsOpen == true;
          break;

        case MainMenuItemID.ToolsMenu:
          // Firmware update needs the port closed and its executable present.
          m_toolsFirmwareUpdateMenuItem.Enabled = m_port.IsOpen == false;
          m_toolsFirmwareUpdateMenuItem.Enabled &= File.Exists(m_firmwareUpdatePath);
          // The flash drive creator needs only its executable, not a closed port.
          m_toolsFlashDriveCreatorMenuItem.Enabled = File.Exists(m_flashDriveCreatorPath);
          break;
      } // switch
    }

    /// <summary>
    /// Shared by menu items, toolbar buttons and the split button's ButtonClick; a Tag such as
    /// "FileOpen" is parsed to MainMenuItemID.FileOpen and run.
    /// </summary>
    private void OnToolStripItem_Click(object sender, EventArgs e)
    {
      ToolStripItem item = sender as ToolStripItem;
      if (item == null) return;

      // Items without a string Tag, such as the File menu header, do nothing.
      if (item.Tag == null) return;
      MainMenuItemID id = MainMenuTool.ParseMainMenuItemID(item.Tag as string);
      ExecuteMenuItem(id);
    }

    /// <summary>
    /// Copies port name, baud rate and parity from the program settings into the port's settings.
    /// </summary>
    private void ConfigurePort()
    {
      m_port.Settings.PortName = Program.Settings.NetworkPortName;
      // Unparsable settings fall back to 19200 baud and even parity.
      m_port.Settings.BaudRate = (ModbusBaudRate)StringConvert.ToEnum(
        Program.Settings.NetworkBaudRate, 
        typeof(ModbusBaudRate), 
        ModbusBaudRate.Baud_19200
        );
      m_port.Settings.Parity = (ModbusParity)StringConvert.ToEnum(
        Program.Settings.NetworkParity, 
        typeof(ModbusParity),
        ModbusParity.Even
        );
    } // ConfigurePort()

    /// <summary>
    /// Only an OK result reapplies the display units; the dialog is opened at the given page.
    /// </summary>
    private void EditOptions(OptionsDialog.Page page)
    {
      OptionsDialog dlg = new OptionsDialog(page);
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        UpdateDisplayUnits();
      } // if
    } // EditOptions()

    /// <summary>
    /// IDs with no case here, and the debug entries, do nothing.
    /// </summary>
    private void ExecuteMenuItem(MainMenuItemID item)
    {
      switch (item)
      {
        case MainMenuItemID.FileOpen:
          OpenFile();
          break;

        case MainMenuItemID.FileClose:
          // With no MDI child open, Close does nothing; otherwise the active child closes.
          if (MdiChildren.Length > 0)
          {
            ActiveMdiChild.Close();
          }
          break;

        case MainMenuItemID.FileExit:
          this.Close();
          // Set after Close returns, so the flag is raised even for a programmatic exit.
          Program.NormalExit = true;
          break;

        case MainMenuItemID.DeviceWebSite:
          {
            string url = m_ideviceExplorer.GetWebSiteURL();
            // A null or empty URL does nothing; otherwise Process.Start hands it to the shell.
            if ((url != null) && (url.Length > 0))
            {
              Process.Start(url);
            }
          }
          break;

        case MainMenuItemID.NetworkConnect:
          NetworkConnect();
          break;

        case MainMenuItemID.NetworkDisconnect:
          // The explorer is detached before the port closes.
          m_networkExplorer.Port = null;
          m_port.Close();
          UpdateToolStripButtons();
          break;

        case MainMenuItemID.NetworkOptions:
          EditOptions(OptionsDialog.Page.Modem);
          break;

        case MainMenuItemID.PinExplorerToolbar:
          // Each click flips the pin; the button's own checked look comes from CheckOnClick, not
          // from this flag.
          m_pinExplorerToolbar = !m_pinExplorerToolbar;
          UpdateExplorerToolBarAutoHide();
          break;

        case MainMenuItemID.ToolsOptions:
          EditOptions(OptionsDialog.Page.First);
          break;

        case MainMenuItemID.DebugMenu:
          break;

        case MainMenuItemID.DebugTest:
          break;

        case MainMenuItemID.WindowArrangeAll:
          {
            LayoutMdi(MdiLayout.Cascade);
            // Cascade starts at the client's left edge; windows left of the network panel's right
            // edge are moved right by that width.
            int minLeft = m_explorerNetworkPanel.Right;
            // The panel's Right is 210 with the designer sizes, so a cascaded window at Left 0
            // moves to 210 and one at 250 stays.
            foreach (Form form in MdiChildren)
            {
              if (form.Left < minLeft) form.Left += minLeft;
            } // foreach
          }
          break;

        case MainMenuItemID.WindowCloseAll:
          // Runs from the end because each Close shrinks MdiChildren, which is read again on every
          // pass.
          for (int i = MdiChildren.Length - 1; i >= 0; i--)
          {
            MdiChildren[i].Close();
          }
          break;
      } // switch
    }

    /// <summary>
    /// Returns null when the form has no MdiClient.
    /// </summary>
    private MdiClient GetMdiClient()
    {
      // Takes the first MdiClient among the form's direct controls.
      MdiClient mdiclient = null;
      foreach (Control control in this.Controls)
      {
        mdiclient = control as MdiClient;
        if (mdiclient != null) break;
      } // foreach
      return mdiclient;
    }

    /// <summary>
    /// With a window width of 656, HiddenWidth 22, menu height 24 and status strip top at 410, the
    /// client is placed at 22,24 with size 634x386.
    /// </summary>
    private void PositionMdiClient()
    {
      if (m_mdiclient == null) return;

      // Undocked and anchored on four sides, the client follows form resizes but keeps the left
      // gap for the toolbar's hidden width; OnResize calls this again.
      m_mdiclient.Dock = DockStyle.None;
      m_mdiclient.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

      m_mdiclient.Left = m_explorerToolbar.HiddenWidth;
      m_mdiclient.Width = this.ClientRectangle.Width - m_explorerToolbar.HiddenWidth;
      m_mdiclient.Top = m_menuStrip.Height;
      m_mdiclient.Height = m_statusStrip.Top - m_menuStrip.Height;
    }

    private void UpdateDisplayUnits()
    {
      // Must equal the key used for Lock in the constructor.
      string key = this.GetType().FullName;

      // Only the Temperature category is set from the settings.
      m_displayUnits.SetUnits(key, UnitsCategory.Temperature, Program.Settings.DisplayUnits.Temperature);
    }

    private void UpdateExplorerToolBarAutoHide()
    {
      // Auto-hide applies only when unpinned and at least one MDI child is open.
      bool autoHide = (m_pinExplorerToolbar == false) && (m_mdiclient.Controls.Count > 0);
      // Returns early so the toolbar is not hidden or shown again when nothing changed.
      if (autoHide == m_explorerToolbar.AutoHide) return;

      // AutoHide is stored before hiding or showing so the next call compares against the new
      // state.
      m_explorerToolbar.AutoHide = autoHide;
      if (autoHide)
      {
        m_explorerToolbar.HideToolbar();
      }
      else
      {
        m_explorerToolbar.ShowToolbar();
      } // else
    }

    private void UpdateToolStripButtons()
    {
      // update network connect button
      if (m_port.IsOpen == true)
      {
        // While open, the button shows the disconnect image and its click disconnects.
        m_networkTSSplitButton.Image = Properties.Resources.melvenix_disconnect;
        // The split button's Tag flips with port state, so one ButtonClick handler toggles connect
        // and disconnect.
        m_networkTSSplitButton.Tag = MainMenuItemID.NetworkDisconnect.ToString();
      }
      else
      {
        m_networkTSSplitButton.Image = Properties.Resources.melvenix_connect;
        m_networkTSSplitButton.Tag = MainMenuItemID.NetworkConnect.ToString();
      }
      // The split button's drop-down items follow the same rule as the Network menu: Connect and
      // Options only while closed.
      m_networkConnectTSMenuItem.Enabled = (m_port.IsOpen == false);
      m_networkDisconnectTSMenuItem.Enabled = (m_port.IsOpen == true);
      m_networkOptionsTSMenuItem.Enabled = (m_port.IsOpen == false);

      // update device button(s)
      m_deviceWebSiteTSButton.Enabled = (m_ideviceExplorer != null);
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);

      // Catches the MdiClient the moment it is added, before the constructor looks for it.
      if ((e.Control is MdiClient) == true)
      {
        m_mdiclient = e.Control as MdiClient;
      }
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      // The client is undocked, so each resize must size it again.
      PositionMdiClient();
    }

    /// <summary>
    /// WM_COPYDATA is handled here and never passed to base; any failure while reading the payload
    /// is swallowed so a bad message cannot stop the UI thread.
    /// </summary>
    protected override void WndProc(ref Message msg)
    {
      // Kept equal to CopyData.Activate; a WM_COPYDATA with any other wParam is ignored.
      const int COPYDATA_ACTIVATE = 1000;
      const int WM_COPYDATA = 0x004A;

      // Messages other than WM_COPYDATA go to the base handler unchanged.
      switch ((uint)msg.Msg)
      {
        case WM_COPYDATA:
          try
          {
            IntPtr type = msg.WParam;
            // A WParam of 1000 restores the window if minimized and opens the file named in the
            // payload.
            if (type.ToInt32() == COPYDATA_ACTIVATE)
            {
              if (WindowState == FormWindowState.Minimized)
              {
                // Restores to the last normal or maximized state recorded in OnSizeChanged, not to
                // Normal.
                WindowState = m_restoreWindowState;
              }

              // LParam points to the sender's COPYDATASTRUCT; its lpData and cbData give the
              // payload to copy out.
              WinAPI.COPYDATASTRUCT cp = (WinAPI.COPYDATASTRUCT)Marshal.PtrToStructure(msg.LParam, typeof(WinAPI.COPYDATASTRUCT));
              // cbData is a byte count and the payload is read as UTF-16, so a 10-character path
              // arrives as 20 bytes.
              byte[] data = new byte[cp.cbData];
              Marshal.Copy(cp.lpData, data, 0, cp.cbData);
              string filename = System.Text.Encoding.Unicode.GetString(data);
              // The decoded name goes through OpenFile, so a file already open is brought to front
              // rather than opened twice.
              OpenFile(filename);
            }
          }
          catch (Exception)
          {
          } // catch (Exception)
          break;

        default:
          base.WndProc(ref msg);
          break;
      }
    }

    /// <summary>
    /// The device menu goes just before the hidden placeholder, whose Tag keeps the inserted menu
    /// so it can be removed later.
    /// </summary>
    private void AddDeviceExplorerMenu(ToolStripMenuItem menu)
    {
      // A null menu returns before removal, leaving any earlier device menu in place.
      if (menu == null) return;

      // Removes any previous device menu so only one is shown.
      RemoveDeviceExplorerlMenu();
      int index = m_menuStrip.Items.IndexOf(m_deviceMenuItem);
      // Inserting at the placeholder's index puts the new menu before it and pushes the
      // placeholder one place right.
      m_menuStrip.Items.Insert(index, menu);
      m_deviceMenuItem.Tag = menu;
    }

    private void CloseDeviceLibrary()
    {
      // Does nothing when no device explorer is loaded.
      if (m_ideviceExplorer == null) return;

      RemoveDeviceExplorerlMenu();
      // Closes every window the device explorer opened.
      m_formContainer.Clear();

      // The explorer's control leaves the panel before the explorer reference is dropped.
      m_deviceExplorerPanel.Controls.Remove(m_ideviceExplorer.GetControl());
      // Ends the polling of the data channel LoadDeviceLibrary opened for this device.
      m_ideviceExplorer.GetDataChannel().Close();
      m_deviceTSLabel.Text = "MelveNix Device";
      m_deviceWebSiteTSButton.ToolTipText = "";
      // Cleared last, so a second call returns at the top.
      m_ideviceExplorer = null;
      UpdateToolStripButtons();
    }

    private void LoadDeviceLibrary(Byte address, string product, string version)
    {
      CloseDeviceLibrary();

      // Clears the panel and the manager before a new library is looked up.
      m_deviceExplorerPanel.Controls.Clear();
      m_libraryManager.Clear();

      // The library is chosen by product family; unknown families leave no explorer loaded.
      MelveNixProductID productID = MelveNixTool.GetProductID(product);
      MelveNixProductFamily productFamily = MelveNixTool.GetProductFamily(productID);

      // The indexer gives null for a family with no library, and loading stops there.
      IMelveNixLibrary library = m_libraryManager[productFamily];
      if (library == null) return;

      // Port and address must be set before Open.
      MelveNixDataChannel dataChannel = library.CreateDataChannel(productID, version);
      dataChannel.Port = m_port;
      dataChannel.ModbusAddress = address;
      dataChannel.Open();

      // The explorer comes from the library manager, not the library that made the data channel.
      m_ideviceExplorer = m_libraryManager.CreateDeviceExplorer(productID, version);
      if (m_ideviceExplorer == null) return;

      // Units, settings and form container are handed over before the data channel.
      m_ideviceExplorer.SetDisplayUnitsList(m_displayUnits);
      // Settings are kept per product name.
      m_ideviceExplorer.SetProgramSettings(Program.Settings.Section(product));
      m_ideviceExplorer.SetFormContainer(m_formContainer);
      m_ideviceExplorer.SetDataChannel(dataChannel);

      Control control = m_ideviceExplorer.GetControl();
      // With a null control the explorer stays loaded, but nothing is shown and no device menu or
      // title is set.
      if (control != null)
      {
        control.Dock = DockStyle.Fill;
        m_deviceExplorerPanel.Controls.Add(control);
        m_deviceTSLabel.Text = m_ideviceExplorer.GetTitle();
        m_deviceWebSiteTSButton.ToolTipText = string.Format("{0} Web Site", m_ideviceExplorer.GetTitle());
        AddDeviceExplorerMenu(m_ideviceExplorer.GetMenu());
      } // if (control != null)

      UpdateToolStripButtons();
    }

    private void RemoveDeviceExplorerlMenu()
    {
      // Holds the menu inserted by AddDeviceExplorerMenu; a null or non-menu Tag means none is
      // inserted.
      if (m_deviceMenuItem.Tag == null) return;
      ToolStripMenuItem menu = m_deviceMenuItem.Tag as ToolStripMenuItem;
      if (menu == null) return;

      m_menuStrip.Items.Remove(menu);
      // Clearing the Tag makes a second removal do nothing.
      m_deviceMenuItem.Tag = null;
    }

    /// <summary>
    /// File names are compared as exact strings, so two spellings of one path give two views.
    /// </summary>
    private MelveNixDataFileView FindDataFileView(string filename)
    {
      // Only MelveNixDataFileView children are checked; other MDI children are skipped.
      foreach (Form form in this.MdiChildren)
      {
        if ((form is MelveNixDataFileView) == true)
        {
          MelveNixDataFileView view = form as MelveNixDataFileView;
          if (view.DataFile.FileName == filename)
          {
            return view;
          }
        } // if ((form is MelveNixDataFileView) == true)
      } // foreach
      return null;
    }

    private void OpenFile()
    {
      OpenFile(null);
    }

    private void OpenFile(string filename)
    {
      try
      {
        // Null or empty asks the user; cancelling the dialog opens nothing.
        if (string.IsNullOrEmpty(filename))
        {
          OpenFileDialog dlg = new OpenFileDialog();
          MelveNixDataFile.FileDialog.Initialize(dlg);
          DialogResult result = dlg.ShowDialog(this);
          if (result != DialogResult.OK) return;
          filename = dlg.FileName;
        } // if (string.IsNullOrEmpty(filename) == true)

        // "x.abc" gives "abc"; files with an extension not accepted are silently ignored.
        string ext = Path.GetExtension(filename).Replace(".", "");
        if (MelveNixDataFile.FileDialog.IsValidOpenFileExtension(ext) == true)
        {
          // An existing view for the same name is raised instead of opening a second one.
          MelveNixDataFileView view = FindDataFileView(filename);
          if (view != null)
          {
            view.BringToFront();
          }
          else
          {
            view = new MelveNixDataFileView();
            // Opens before becoming an MDI child, so a failing open jumps to the catch before any
            // window appears.
            view.Open(filename);
            view.MdiParent = this;
            view.Show();
          } // else
        } // if (MelveNixDataFile.FileDialog.IsValidOpenFileExtension(ext) == true)
      }
      catch (Exception ex)
      {
        // Any failure while opening is shown to the user rather than thrown.
        Program.ShowErrorDialog(ex.Message);
      } // catch (Exception ex)
    }

    /// <summary>
    /// Loops until the port opens or the user cancels; each failure shows a warning and brings the
    /// dialog back.
    /// </summary>
    private void NetworkConnect()
    {
      // One dialog is reused across retries, so the user's last choices stay in it.
      ConnectDialog connectDlg = new ConnectDialog();

      // open port
      while (m_port.IsOpen == false)
      {
        try
        {
          // Only Cancel ends the loop; any other result tries to open the port.
          if (connectDlg.ShowDialog(this) == DialogResult.Cancel) break;

          // Settings are read again on every attempt so changes made in the dialog take effect.
          ConfigurePort();
          if (Program.Settings.NetworkModem == true)
          {
            ModemLocationList list = Program.Settings.GetModemLocations();
            // The modem location list is indexed by the saved location setting.
            ModemLocation modemLocation = list[Program.Settings.NetworkModemLocation];
            ModbusModemPort modemPort = new ModbusModemPort(modemLocation);
            // Modem links get 2000 as response timeout, direct serial 1500.
            m_port.Settings.ResponseTimeout = 2000;
            m_port.SerialPort = modemPort;
          }
          else
          {
            ModbusSerialPort serialPort = new ModbusSerialPort();
            m_port.Settings.ResponseTimeout = 1500;
            m_port.SerialPort = serialPort;
          } // else
          // The explorer's target address is set before the port opens.
          m_networkExplorer.DeviceAddress = Program.Settings.NetworkAddress;
          m_port.Open();
        }
        catch
        {
          string message = "Unable to opening Network Port!" + "\n" +
            "Please verify your Settings.";
          Program.ShowWarningDialog(message);
        } // catch

        // On success the explorer is reattached and the buttons updated; the loop then ends
        // because the port is open.
        if (m_port.IsOpen == true)
        {
          m_networkExplorer.Port = m_port;
          UpdateToolStripButtons();
        } // if
      } // while
    }

    /// <summary>
    /// Remembers the last non-minimized state so a WM_COPYDATA activation can restore it.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      // Minimized is not recorded, so the last normal or maximized state survives.
      switch (WindowState)
      {
        case FormWindowState.Normal:
        case FormWindowState.Maximized:
          m_restoreWindowState = WindowState;
          break;
      } // switch

      base.OnSizeChanged(e);
    }

    private void OnLaunchFileMenuItem_Click(object sender, EventArgs e)
    {
      ToolStripMenuItem menuitem = sender as ToolStripMenuItem;
      if (menuitem == null) return;
      // The Tag must be a string path, as the constructor sets for both launch items.
      string filename = menuitem.Tag as string;
      if (filename == null) return;
      Program.LaunchFile(filename, false);
    }

    private void OnForm_Closing(object sender, FormClosingEventArgs e)
    {
      // Other close reasons leave NormalExit as it is.
      if (e.CloseReason == CloseReason.UserClosing)
      {
        // Only a user close marks the exit as normal.
        Program.NormalExit = true;
      }
    }

    private void OnModbusDebugTSMenuItem_Click(object sender, EventArgs e)
    {
      // Each click opens a new window and links the port to it, replacing any earlier link.
      ModbusDebugWindow window = new ModbusDebugWindow();
      window.FormClosing += OnModbusDebugWindow_FormClosing;
      window.Show();
      // The port writes to this window until it starts closing, when the link is cleared.
      m_port.DebugWindow = window;
    }

    private void OnModbusDebugWindow_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Closing the window unlinks the port from its debug window.
      m_port.DebugWindow = null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The Tag strings set here are what OnToolStripItem_Click parses; the constructor replaces the
    /// Firmware Update Tag with its executable path, and the split button has no Tag until
    /// UpdateToolStripButtons sets one.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ToolStripSeparator m_toolsBreakMenuItem;
      ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
      this.m_toolTip = new ToolTip(this.components);
      this.m_statusStrip = new StatusStrip();
      this.m_fileMenuItem = new ToolStripMenuItem();
      this.m_fileOpenTSMenuItem = new ToolStripMenuItem();
      this.m_fileCloseTSMenuItem = new ToolStripMenuItem();
      this.m_fileExitBreakTSMenuItem = new ToolStripSeparator();
      this.m_fileExitTSMenuItem = new ToolStripMenuItem();
      this.m_editMenuItem = new ToolStripMenuItem();
      this.m_networkMenuItem = new ToolStripMenuItem();
      this.m_networkConnectMenuItem = new ToolStripMenuItem();
      this.m_networkDisconnectMenuItem = new ToolStripMenuItem();
      this.m_networkSettingsBreakMenuItem = new ToolStripSeparator();
      this.m_networkSettingsMenuItem = new ToolStripMenuItem();
      this.m_deviceMenuItem = new ToolStripMenuItem();
      this.m_windowMenuItem = new ToolStripMenuItem();
      this.m_windowArrangeAllMenuItem = new ToolStripMenuItem();
      this.m_windowCloseAllMenuItem = new ToolStripMenuItem();
      this.m_helpMenuItem = new ToolStripMenuItem();
      this.m_menuStrip = new MenuStrip();
      this.m_toolsMenuItem = new ToolStripMenuItem();
      this.m_toolsFirmwareUpdateMenuItem = new ToolStripMenuItem();
      this.m_toolsFlashDriveCreatorMenuItem = new ToolStripMenuItem();
      this.m_toolsOptionsMenuItem = new ToolStripMenuItem();
      this.m_debugTSMenuItem = new ToolStripMenuItem();
      this.m_debugTestTSMenuItem = new ToolStripMenuItem();
      this.m_splitter = new BorderSplitter();
      this.connectToolStripMenuItem = new ToolStripMenuItem();
      this.m_explorerToolbar = new ToolbarPanel();
      this.m_deviceExplorerPanel = new BorderPanel();
      this.m_deviceToolStrip = new ToolStrip();
      this.m_deviceTSLabel = new ToolStripLabel();
      this.m_deviceWebSiteTSButton = new ToolStripButton();
      this.m_explorerPanelSplitter = new Splitter();
      this.m_explorerNetworkPanel = new BorderPanel();
      this.m_networkExplorer = new NetworkExplorer();
      this.m_networkToolStrip = new ToolStrip();
      this.m_networkTSLabel = new ToolStripLabel();
      this.m_pinExplorerToolbarTSButton = new ToolStripButton();
      this.m_networkTSSplitButton = new ToolStripSplitButton();
      this.m_networkConnectTSMenuItem = new ToolStripMenuItem();
      this.m_networkDisconnectTSMenuItem = new ToolStripMenuItem();
      this.m_networkOptionsTSMenuItem = new ToolStripMenuItem();
      this.m_modbusDebugTSMenuItem = new ToolStripMenuItem();
      m_toolsBreakMenuItem = new ToolStripSeparator();
      this.m_menuStrip.SuspendLayout();
      this.m_explorerToolbar.SuspendLayout();
      this.m_deviceToolStrip.SuspendLayout();
      this.m_explorerNetworkPanel.SuspendLayout();
      this.m_networkToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_toolsBreakMenuItem
      // 
      m_toolsBreakMenuItem.Name = "m_toolsBreakMenuItem";
      m_toolsBreakMenuItem.Size = new Size(170, 6);
      // 
      // m_statusStrip
      // 
      this.m_statusStrip.Location = new Point(0, 410);
      this.m_statusStrip.Name = "m_statusStrip";
      this.m_statusStrip.Size = new Size(656, 22);
      this.m_statusStrip.TabIndex = 4;
      // 
      // m_fileMenuItem
      // 
      this.m_fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.m_fileOpenTSMenuItem,
        this.m_fileCloseTSMenuItem,
        this.m_fileExitBreakTSMenuItem,
        this.m_fileExitTSMenuItem});
      this.m_fileMenuItem.MergeAction = MergeAction.MatchOnly;
      this.m_fileMenuItem.Name = "m_fileMenuItem";
      this.m_fileMenuItem.Size = new Size(37, 20);
      this.m_fileMenuItem.Text = "&File";
      this.m_fileMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_fileOpenTSMenuItem
      // 
      this.m_fileOpenTSMenuItem.Image = Properties.Resources.openfile;
      this.m_fileOpenTSMenuItem.Name = "m_fileOpenTSMenuItem";
      this.m_fileOpenTSMenuItem.Size = new Size(103, 22);
      this.m_fileOpenTSMenuItem.Tag = "FileOpen";
      this.m_fileOpenTSMenuItem.Text = "&Open";
      this.m_fileOpenTSMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_fileCloseTSMenuItem
      // 
      this.m_fileCloseTSMenuItem.Name = "m_fileCloseTSMenuItem";
      this.m_fileCloseTSMenuItem.Size = new Size(103, 22);
      this.m_fileCloseTSMenuItem.Tag = "FileClose";
      this.m_fileCloseTSMenuItem.Text = "&Close";
      this.m_fileCloseTSMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_fileExitBreakTSMenuItem
      // 
      this.m_fileExitBreakTSMenuItem.Name = "m_fileExitBreakTSMenuItem";
      this.m_fileExitBreakTSMenuItem.Size = new Size(100, 6);
      // 
      // m_fileExitTSMenuItem
      // 
      this.m_fileExitTSMenuItem.Image = Properties.Resources.exit;
      this.m_fileExitTSMenuItem.Name = "m_fileExitTSMenuItem";
      this.m_fileExitTSMenuItem.Size = new Size(103, 22);
      this.m_fileExitTSMenuItem.Tag = "FileExit";
      this.m_fileExitTSMenuItem.Text = "E&xit";
      this.m_fileExitTSMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_editMenuItem
      // 
      this.m_editMenuItem.MergeAction = MergeAction.MatchOnly;
      this.m_editMenuItem.Name = "m_editMenuItem";
      this.m_editMenuItem.Size = new Size(39, 20);
      this.m_editMenuItem.Text = "&Edit";
      this.m_editMenuItem.Visible = false;
      // 
      // m_networkMenuItem
      // 
      this.m_networkMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.m_networkConnectMenuItem,
        this.m_networkDisconnectMenuItem,
        this.m_networkSettingsBreakMenuItem,
        this.m_networkSettingsMenuItem});
      this.m_networkMenuItem.Name = "m_networkMenuItem";
      this.m_networkMenuItem.Size = new Size(64, 20);
      this.m_networkMenuItem.Tag = "NetworkMenu";
      this.m_networkMenuItem.Text = "&Network";
      this.m_networkMenuItem.DropDownOpening += new EventHandler(this.OnToolStripMenuItem_DropDownOpening);
      // 
      // m_networkConnectMenuItem
      // 
      this.m_networkConnectMenuItem.Image = Properties.Resources.melvenix_connect;
      this.m_networkConnectMenuItem.Name = "m_networkConnectMenuItem";
      this.m_networkConnectMenuItem.Size = new Size(133, 22);
      this.m_networkConnectMenuItem.Tag = "NetworkConnect";
      this.m_networkConnectMenuItem.Text = "&Connect";
      this.m_networkConnectMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_networkDisconnectMenuItem
      // 
      this.m_networkDisconnectMenuItem.Image = Properties.Resources.melvenix_disconnect;
      this.m_networkDisconnectMenuItem.Name = "m_networkDisconnectMenuItem";
      this.m_networkDisconnectMenuItem.Size = new Size(133, 22);
      this.m_networkDisconnectMenuItem.Tag = "NetworkDisconnect";
      this.m_networkDisconnectMenuItem.Text = "&Disconnect";
      this.m_networkDisconnectMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_networkSettingsBreakMenuItem
      // 
      this.m_networkSettingsBreakMenuItem.Name = "m_networkSettingsBreakMenuItem";
      this.m_networkSettingsBreakMenuItem.Size = new Size(130, 6);
      // 
      // m_networkSettingsMenuItem
      // 
      this.m_networkSettingsMenuItem.Image = Properties.Resources.options;
      this.m_networkSettingsMenuItem.Name = "m_networkSettingsMenuItem";
      this.m_networkSettingsMenuItem.Size = new Size(133, 22);
      this.m_networkSettingsMenuItem.Tag = "NetworkOptions";
      this.m_networkSettingsMenuItem.Text = "&Options...";
      this.m_networkSettingsMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_deviceMenuItem
      // 
      this.m_deviceMenuItem.MergeAction = MergeAction.MatchOnly;
      this.m_deviceMenuItem.Name = "m_deviceMenuItem";
      this.m_deviceMenuItem.Size = new Size(69, 20);
      this.m_deviceMenuItem.Text = "<device>";
      this.m_deviceMenuItem.Visible = false;
      // 
      // m_windowMenuItem
      // 
      this.m_windowMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.m_windowArrangeAllMenuItem,
        this.m_windowCloseAllMenuItem});
      this.m_windowMenuItem.MergeAction = MergeAction.MatchOnly;
      this.m_windowMenuItem.Name = "m_windowMenuItem";
      this.m_windowMenuItem.Size = new Size(63, 20);
      this.m_windowMenuItem.Text = "Window";
      // 
      // m_windowArrangeAllMenuItem
      // 
      this.m_windowArrangeAllMenuItem.Name = "m_windowArrangeAllMenuItem";
      this.m_windowArrangeAllMenuItem.Size = new Size(133, 22);
      this.m_windowArrangeAllMenuItem.Tag = "WindowArrangeAll";
      this.m_windowArrangeAllMenuItem.Text = "&Arrange All";
      this.m_windowArrangeAllMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_windowCloseAllMenuItem
      // 
      this.m_windowCloseAllMenuItem.Name = "m_windowCloseAllMenuItem";
      this.m_windowCloseAllMenuItem.Size = new Size(133, 22);
      this.m_windowCloseAllMenuItem.Tag = "WindowCloseAll";
      this.m_windowCloseAllMenuItem.Text = "&Close All";
      this.m_windowCloseAllMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_helpMenuItem
      // 
      this.m_helpMenuItem.MergeAction = MergeAction.MatchOnly;
      this.m_helpMenuItem.Name = "m_helpMenuItem";
      this.m_helpMenuItem.Size = new Size(44, 20);
      this.m_helpMenuItem.Text = "Help";
      this.m_helpMenuItem.Visible = false;
      // 
      // m_menuStrip
      // 
      this.m_menuStrip.Items.AddRange(new ToolStripItem[] {
        this.m_fileMenuItem,
        this.m_editMenuItem,
        this.m_networkMenuItem,
        this.m_deviceMenuItem,
        this.m_toolsMenuItem,
        this.m_windowMenuItem,
        this.m_helpMenuItem,
        this.m_debugTSMenuItem});
      this.m_menuStrip.Location = new Point(0, 0);
      this.m_menuStrip.MdiWindowListItem = this.m_windowMenuItem;
      this.m_menuStrip.Name = "m_menuStrip";
      this.m_menuStrip.RenderMode = ToolStripRenderMode.System;
      this.m_menuStrip.Size = new Size(656, 24);
      this.m_menuStrip.TabIndex = 0;
      // 
      // m_toolsMenuItem
      // 
      this.m_toolsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.m_toolsFirmwareUpdateMenuItem,
        this.m_toolsFlashDriveCreatorMenuItem,
        m_toolsBreakMenuItem,
        this.m_toolsOptionsMenuItem});
      this.m_toolsMenuItem.Name = "m_toolsMenuItem";
      this.m_toolsMenuItem.Size = new Size(48, 20);
      this.m_toolsMenuItem.Tag = "ToolsMenu";
      this.m_toolsMenuItem.Text = "&Tools";
      this.m_toolsMenuItem.DropDownOpening += new EventHandler(this.OnToolStripMenuItem_DropDownOpening);
      // 
      // m_toolsFirmwareUpdateMenuItem
      // 
      this.m_toolsFirmwareUpdateMenuItem.Enabled = false;
      this.m_toolsFirmwareUpdateMenuItem.Image = Properties.Resources.chip;
      this.m_toolsFirmwareUpdateMenuItem.Name = "m_toolsFirmwareUpdateMenuItem";
      this.m_toolsFirmwareUpdateMenuItem.Size = new Size(173, 22);
      this.m_toolsFirmwareUpdateMenuItem.Tag = "ToolsFirmwareUpdate";
      this.m_toolsFirmwareUpdateMenuItem.Text = "&Firmware Update";
      this.m_toolsFirmwareUpdateMenuItem.Click += new EventHandler(this.OnLaunchFileMenuItem_Click);
      // 
      // m_toolsFlashDriveCreatorMenuItem
      // 
      this.m_toolsFlashDriveCreatorMenuItem.Image = Properties.Resources.drive;
      this.m_toolsFlashDriveCreatorMenuItem.Name = "m_toolsFlashDriveCreatorMenuItem";
      this.m_toolsFlashDriveCreatorMenuItem.Size = new Size(173, 22);
      this.m_toolsFlashDriveCreatorMenuItem.Text = "&Flash Drive Creator";
      this.m_toolsFlashDriveCreatorMenuItem.Click += new EventHandler(this.OnLaunchFileMenuItem_Click);
      // 
      // m_toolsOptionsMenuItem
      // 
      this.m_toolsOptionsMenuItem.Image = Properties.Resources.options;
      this.m_toolsOptionsMenuItem.Name = "m_toolsOptionsMenuItem";
      this.m_toolsOptionsMenuItem.Size = new Size(173, 22);
      this.m_toolsOptionsMenuItem.Tag = "ToolsOptions";
      this.m_toolsOptionsMenuItem.Text = "&Options";
      this.m_toolsOptionsMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_debugTSMenuItem
      // 
      this.m_debugTSMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.m_debugTestTSMenuItem,
        this.m_modbusDebugTSMenuItem});
      this.m_debugTSMenuItem.Name = "m_debugTSMenuItem";
      this.m_debugTSMenuItem.Size = new Size(54, 20);
      this.m_debugTSMenuItem.Text = "Debug";
      this.m_debugTSMenuItem.Visible = false;
      // 
      // m_debugTestTSMenuItem
      // 
      this.m_debugTestTSMenuItem.Name = "m_debugTestTSMenuItem";
      this.m_debugTestTSMenuItem.Size = new Size(203, 22);
      this.m_debugTestTSMenuItem.Text = "Test";
      this.m_debugTestTSMenuItem.Click += new EventHandler(this.OnTestMenuItemClick);
      // 
      // m_splitter
      // 
      this.m_splitter.Location = new Point(210, 24);
      this.m_splitter.Name = "m_splitter";
      this.m_splitter.OuterBorder.RightColor = Color.DarkGray;
      this.m_splitter.OuterBorder.RightWidth = 1;
      this.m_splitter.Size = new Size(6, 386);
      this.m_splitter.TabIndex = 14;
      this.m_splitter.TabStop = false;
      // 
      // connectToolStripMenuItem
      // 
      this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
      this.connectToolStripMenuItem.Size = new Size(125, 22);
      this.connectToolStripMenuItem.Text = "Connect";
      // 
      // m_explorerToolbar
      // 
      this.m_explorerToolbar.Controls.Add(this.m_deviceExplorerPanel);
      this.m_explorerToolbar.Controls.Add(this.m_deviceToolStrip);
      this.m_explorerToolbar.Controls.Add(this.m_explorerPanelSplitter);
      this.m_explorerToolbar.Controls.Add(this.m_explorerNetworkPanel);
      this.m_explorerToolbar.Controls.Add(this.m_networkToolStrip);
      this.m_explorerToolbar.Dock = DockStyle.Left;
      this.m_explorerToolbar.Location = new Point(0, 24);
      this.m_explorerToolbar.Name = "m_explorerToolbar";
      this.m_explorerToolbar.Size = new Size(210, 386);
      this.m_explorerToolbar.Splitter = null;
      this.m_explorerToolbar.State = ToolbarPanel.ToolbarState.Shown;
      this.m_explorerToolbar.TabImage = Properties.Resources.network;
      this.m_explorerToolbar.TabImagePadding = new Padding(3, 1, 0, 1);
      this.m_explorerToolbar.TabIndex = 1;
      this.m_explorerToolbar.TabText = "MelveNix Explorer";
      // 
      // m_deviceExplorerPanel
      // 
      this.m_deviceExplorerPanel.BackColor = SystemColors.Window;
      this.m_deviceExplorerPanel.BottomBorderColor = SystemColors.ControlDark;
      this.m_deviceExplorerPanel.BottomBorderWidth = 1;
      this.m_deviceExplorerPanel.Dock = DockStyle.Fill;
      this.m_deviceExplorerPanel.ForeColor = SystemColors.ControlText;
      this.m_deviceExplorerPanel.LeftBorderColor = SystemColors.ControlDark;
      this.m_deviceExplorerPanel.LeftBorderWidth = 1;
      this.m_deviceExplorerPanel.Location = new Point(22, 208);
      this.m_deviceExplorerPanel.Name = "m_deviceExplorerPanel";
      this.m_deviceExplorerPanel.RightBorderColor = SystemColors.ControlDark;
      this.m_deviceExplorerPanel.RightBorderWidth = 1;
      this.m_deviceExplorerPanel.Size = new Size(188, 178);
      this.m_deviceExplorerPanel.TabIndex = 14;
      this.m_deviceExplorerPanel.TopBorderColor = SystemColors.ControlDark;
      this.m_deviceExplorerPanel.TopBorderWidth = 1;
      // 
      // m_deviceToolStrip
      // 
      this.m_deviceToolStrip.BackColor = SystemColors.Control;
      this.m_deviceToolStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.m_deviceToolStrip.Items.AddRange(new ToolStripItem[] {
        this.m_deviceTSLabel,
        this.m_deviceWebSiteTSButton});
      this.m_deviceToolStrip.Location = new Point(22, 183);
      this.m_deviceToolStrip.Name = "m_deviceToolStrip";
      this.m_deviceToolStrip.RenderMode = ToolStripRenderMode.System;
      this.m_deviceToolStrip.Size = new Size(188, 25);
      this.m_deviceToolStrip.Stretch = true;
      this.m_deviceToolStrip.TabIndex = 4;
      // 
      // m_deviceTSLabel
      // 
      this.m_deviceTSLabel.Name = "m_deviceTSLabel";
      this.m_deviceTSLabel.Size = new Size(42, 22);
      this.m_deviceTSLabel.Text = "Device";
      // 
      // m_deviceWebSiteTSButton
      // 
      this.m_deviceWebSiteTSButton.Alignment = ToolStripItemAlignment.Right;
      this.m_deviceWebSiteTSButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.m_deviceWebSiteTSButton.Image = ((Image)(resources.GetObject("m_deviceWebSiteTSButton.Image")));
      this.m_deviceWebSiteTSButton.ImageTransparentColor = Color.Magenta;
      this.m_deviceWebSiteTSButton.Name = "m_deviceWebSiteTSButton";
      this.m_deviceWebSiteTSButton.Size = new Size(23, 22);
      this.m_deviceWebSiteTSButton.Tag = "DeviceWebSite";
      this.m_deviceWebSiteTSButton.ToolTipText = "Web Site";
      this.m_deviceWebSiteTSButton.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_explorerPanelSplitter
      // 
      this.m_explorerPanelSplitter.Dock = DockStyle.Top;
      this.m_explorerPanelSplitter.Location = new Point(22, 179);
      this.m_explorerPanelSplitter.Name = "m_explorerPanelSplitter";
      this.m_explorerPanelSplitter.Size = new Size(188, 4);
      this.m_explorerPanelSplitter.TabIndex = 1;
      this.m_explorerPanelSplitter.TabStop = false;
      // 
      // m_explorerNetworkPanel
      // 
      this.m_explorerNetworkPanel.BackColor = SystemColors.Control;
      this.m_explorerNetworkPanel.BottomBorderColor = SystemColors.ControlDark;
      this.m_explorerNetworkPanel.BottomBorderWidth = 1;
      this.m_explorerNetworkPanel.Controls.Add(this.m_networkExplorer);
      this.m_explorerNetworkPanel.Dock = DockStyle.Top;
      this.m_explorerNetworkPanel.LeftBorderColor = SystemColors.ControlDark;
      this.m_explorerNetworkPanel.LeftBorderWidth = 1;
      this.m_explorerNetworkPanel.Location = new Point(22, 25);
      this.m_explorerNetworkPanel.Name = "m_explorerNetworkPanel";
      this.m_explorerNetworkPanel.RightBorderColor = SystemColors.ControlDark;
      this.m_explorerNetworkPanel.RightBorderWidth = 1;
      this.m_explorerNetworkPanel.Size = new Size(188, 154);
      this.m_explorerNetworkPanel.TabIndex = 0;
      this.m_explorerNetworkPanel.TopBorderColor = SystemColors.ControlDark;
      this.m_explorerNetworkPanel.TopBorderWidth = 1;
      // 
      // m_networkExplorer
      // 
      this.m_networkExplorer.DeviceAddress = 0;
      this.m_networkExplorer.Dock = DockStyle.Fill;
      this.m_networkExplorer.ForeColor = SystemColors.Control;
      this.m_networkExplorer.Location = new Point(1, 1);
      this.m_networkExplorer.Name = "m_networkExplorer";
      this.m_networkExplorer.Port = null;
      this.m_networkExplorer.Size = new Size(186, 152);
      this.m_networkExplorer.TabIndex = 0;
      this.m_networkExplorer.DeviceAdded += new NetworkExplorer.DeviceEventHandler(this.OnNetworkPanel_DeviceAdded);
      this.m_networkExplorer.DeviceRemoved += new NetworkExplorer.DeviceEventHandler(this.OnNetworkPanel_DeviceRemoved);
      this.m_networkExplorer.DeviceSelected += new NetworkExplorer.DeviceEventHandler(this.OnNetworkPanel_DeviceSelected);
      // 
      // m_networkToolStrip
      // 
      this.m_networkToolStrip.BackColor = SystemColors.Control;
      this.m_networkToolStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.m_networkToolStrip.Items.AddRange(new ToolStripItem[] {
        this.m_networkTSLabel,
        this.m_pinExplorerToolbarTSButton,
        this.m_networkTSSplitButton});
      this.m_networkToolStrip.Location = new Point(22, 0);
      this.m_networkToolStrip.Name = "m_networkToolStrip";
      this.m_networkToolStrip.RenderMode = ToolStripRenderMode.System;
      this.m_networkToolStrip.Size = new Size(188, 25);
      this.m_networkToolStrip.TabIndex = 7;
      // 
      // m_networkTSLabel
      // 
      this.m_networkTSLabel.BackColor = SystemColors.Control;
      this.m_networkTSLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.m_networkTSLabel.Name = "m_networkTSLabel";
      this.m_networkTSLabel.Overflow = ToolStripItemOverflow.Never;
      this.m_networkTSLabel.Size = new Size(52, 22);
      this.m_networkTSLabel.Text = "Network";
      this.m_networkTSLabel.TextImageRelation = TextImageRelation.TextBeforeImage;
      // 
      // m_pinExplorerToolbarTSButton
      // 
      this.m_pinExplorerToolbarTSButton.Alignment = ToolStripItemAlignment.Right;
      this.m_pinExplorerToolbarTSButton.CheckOnClick = true;
      this.m_pinExplorerToolbarTSButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.m_pinExplorerToolbarTSButton.Image = Properties.Resources.pushpin;
      this.m_pinExplorerToolbarTSButton.ImageTransparentColor = Color.Magenta;
      this.m_pinExplorerToolbarTSButton.Name = "m_pinExplorerToolbarTSButton";
      this.m_pinExplorerToolbarTSButton.Size = new Size(23, 22);
      this.m_pinExplorerToolbarTSButton.Tag = "PinExplorerToolbar";
      this.m_pinExplorerToolbarTSButton.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_networkTSSplitButton
      // 
      this.m_networkTSSplitButton.Alignment = ToolStripItemAlignment.Right;
      this.m_networkTSSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.m_networkTSSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
        this.m_networkConnectTSMenuItem,
        this.m_networkDisconnectTSMenuItem,
        this.m_networkOptionsTSMenuItem});
      this.m_networkTSSplitButton.Image = Properties.Resources.network;
      this.m_networkTSSplitButton.ImageTransparentColor = Color.Magenta;
      this.m_networkTSSplitButton.Name = "m_networkTSSplitButton";
      this.m_networkTSSplitButton.Size = new Size(32, 22);
      this.m_networkTSSplitButton.ButtonClick += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_networkConnectTSMenuItem
      // 
      this.m_networkConnectTSMenuItem.Image = Properties.Resources.melvenix_connect;
      this.m_networkConnectTSMenuItem.Name = "m_networkConnectTSMenuItem";
      this.m_networkConnectTSMenuItem.Size = new Size(133, 22);
      this.m_networkConnectTSMenuItem.Tag = "NetworkConnect";
      this.m_networkConnectTSMenuItem.Text = "Connect";
      this.m_networkConnectTSMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_networkDisconnectTSMenuItem
      // 
      this.m_networkDisconnectTSMenuItem.Image = Properties.Resources.melvenix_disconnect;
      this.m_networkDisconnectTSMenuItem.Name = "m_networkDisconnectTSMenuItem";
      this.m_networkDisconnectTSMenuItem.Size = new Size(133, 22);
      this.m_networkDisconnectTSMenuItem.Tag = "NetworkDisconnect";
      this.m_networkDisconnectTSMenuItem.Text = "Disconnect";
      this.m_networkDisconnectTSMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_networkOptionsTSMenuItem
      // 
      this.m_networkOptionsTSMenuItem.Image = Properties.Resources.options;
      this.m_networkOptionsTSMenuItem.Name = "m_networkOptionsTSMenuItem";
      this.m_networkOptionsTSMenuItem.Size = new Size(133, 22);
      this.m_networkOptionsTSMenuItem.Tag = "NetworkOptions";
      this.m_networkOptionsTSMenuItem.Text = "Options";
      this.m_networkOptionsTSMenuItem.Click += new EventHandler(this.OnToolStripItem_Click);
      // 
      // m_modbusDebugTSMenuItem
      // 
      this.m_modbusDebugTSMenuItem.Name = "m_modbusDebugTSMenuItem";
      this.m_modbusDebugTSMenuItem.Size = new Size(203, 22);
      this.m_modbusDebugTSMenuItem.Text = "Modbus Debug Window";
      this.m_modbusDebugTSMenuItem.Click += new EventHandler(this.OnModbusDebugTSMenuItem_Click);
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.ClientSize = new Size(656, 432);
      this.Controls.Add(this.m_splitter);
      this.Controls.Add(this.m_explorerToolbar);
      this.Controls.Add(this.m_statusStrip);
      this.Controls.Add(this.m_menuStrip);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.m_menuStrip;
      this.Name = "MainForm";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "MelveNix Control Pro";
      this.WindowState = FormWindowState.Maximized;
      this.FormClosing += new FormClosingEventHandler(this.OnForm_Closing);
      this.m_menuStrip.ResumeLayout(false);
      this.m_menuStrip.PerformLayout();
      this.m_explorerToolbar.ResumeLayout(false);
      this.m_explorerToolbar.PerformLayout();
      this.m_deviceToolStrip.ResumeLayout(false);
      this.m_deviceToolStrip.PerformLayout();
      this.m_explorerNetworkPanel.ResumeLayout(false);
      this.m_networkToolStrip.ResumeLayout(false);
      this.m_networkToolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    // nested types
    internal static class CopyData
    {
      /// <summary>
      /// Value expected in wParam of WM_COPYDATA to activate the form and open a file.
      /// </summary>
      public const int Activate = 1000;
    }

    /// <summary>
    /// Shows device forms as MDI children of the main form and closes them when they are removed.
    /// </summary>
    private class FormContainer : MelveNixFormContainer
    {
      // member variables
      private MainForm m_mainform;

      // constructors
      public FormContainer(MainForm mainform)
      {
        // Kept so added forms can be made MDI children of this window.
        m_mainform = mainform;
      }

      // event handlers
      private void OnForm_Closed(object sender, FormClosedEventArgs e)
      {
        Form form = sender as Form;
        if (form == null) return;
        IMelveNixForm iform = form as IMelveNixForm;
        if (iform == null) return;

        // A device form that closes is taken out of the container by product ID and form ID.
        RemoveForm(iform.GetProductID(), iform.GetFormID());
      }

      protected override void OnFormAdded(IMelveNixForm iform)
      {
        base.OnFormAdded(iform);

        Form form = iform as Form;
        if (form != null)
        {
          // The base handler runs first; the form is then parented to the main window and shown.
          form.MdiParent = m_mainform;
          form.Show();
        }
      }

      protected override void OnFormRemoved(IMelveNixForm iform)
      {
        base.OnFormRemoved(iform);

        Form form = iform as Form;
        if (form != null)
        {
          // After the base handler removes it, the form itself is closed.
          form.Close();
        }
      }

      protected override void OnFormFound(ref IMelveNixForm iform)
      {
        base.OnFormFound(ref iform);

        Form form = iform as Form;
        // A form that is found but already disposed counts as missing, so the caller sees null.
        if ((form != null) && (form.IsDisposed == true))
        {
          // A disposed form is reported as null.
          iform = null;
        }
      }
    }
  }
}
