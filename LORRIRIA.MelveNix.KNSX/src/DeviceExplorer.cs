/*
 * Shows a boiler network as a vertical list of clickable items plus a Device drop-down menu,
 * refreshed by a one-second WinForms timer. Each tick reads two status data points per boiler
 * address 0–15 from the data channel into a BoilerInfo cache, then derives menu visibility and
 * item images and text from that cache alone. Clicking an item or a member menu entry waits for
 * that boiler's product ID and firmware version data points, then opens a master or member form
 * through base-class helpers. Menu commands are told apart by their string Tag parsed into the
 * private MenuItem enum. The constructor builds menus, items and cache before enabling the timer,
 * because each tick indexes all of them by boiler number.
 */
namespace LORRIRIA.MelveNix.KNSX
{
    //==========================================================================
    using LORRIRIA.Controls;
    using LORRIRIA.Modbus;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    //==========================================================================
    using LORRIRIA.MelveNix;
    using LORRIRIA.MelveNix.KNSX.Properties;
    using OptionsDialog = LORRIRIA.MelveNix.PELTARIA.OptionsDialog;
    //==========================================================================
    internal class DeviceExplorer : MelveNixDeviceExplorer, IModbusResponseHandler
    {
        #region Constants

        /// <summary>
        /// Milliseconds between display refreshes once items exist; OnUpdateTimer_Tick switches to
        /// 100 ms while m_items is empty.
        /// </summary>
        private const int TIMER_INTERVAL = 1000; // Time interval used by Timer Control

        /// <summary>
        /// Indices into m_imageList; each matches the SetKeyName position in InitializeComponent,
        /// so reordering the image stream means renumbering these.
        /// </summary>
        private const byte IMAGE_DISABLED       = 0;
        private const byte IMAGE_NORMAL         = 1;
        private const byte IMAGE_FIRING         = 2;
        private const byte IMAGE_FIRING_MELVENIX = 3;
        private const byte IMAGE_FIRING_OVERRIDE = 4;
        private const byte IMAGE_FIRING_STAGECTRL = 5;
        private const byte IMAGE_WARNING       = 6;
        private const byte IMAGE_ERROR         = 7;
        private const byte IMAGE_NETWORK_ERROR = 8;

        #endregion
        #region Data Members

        private System.Windows.Forms.Panel              m_panel;
        private System.Windows.Forms.Timer              m_updateTimer;
        private System.Windows.Forms.MenuStrip          m_menuStrip;
        private System.Windows.Forms.ToolStripMenuItem  m_deviceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem  m_uploadLogMenuItem;
        private System.Windows.Forms.ContextMenuStrip   m_contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem   m_contextMonitorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem   m_contextSettingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem   m_contextUploadLogMenuItem;
        private System.Windows.Forms.ToolStripMenuItem   m_contextControlMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_controlMenuItem;
        private System.Windows.Forms.ToolStripSeparator  m_break1MenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_optionsMenuItem;
        private System.Windows.Forms.Panel               m_panel2;
        private System.Windows.Forms.ImageList          m_imageList;
        private System.Windows.Forms.ToolStripMenuItem   m_masterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem   m_memberMenuItem;
        private System.Windows.Forms.ToolStripMenuItem    m_boilerMenuItem;
        private System.Windows.Forms.ToolStripSeparator m_break2MenuItem;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Status cache keyed by boiler address 0–15, filled once by InitializeBoilerInfo and then
        /// updated in place; the menu and item updaters read only from here, not from the data
        /// channel.
        /// </summary>
        private System.Collections.Generic.SortedList<byte, BoilerInfo> m_boilerInfo = new System.Collections.Generic.SortedList<byte, BoilerInfo>(16);
        /// <summary>
        /// Member submenu entries keyed by boiler number. UpdateBoilerMenus indexes this for every
        /// non-master address below 16, so AddMemberMenus must create an entry for each of those.
        /// </summary>
        private System.Collections.Generic.SortedList<byte, System.Windows.Forms.ToolStripMenuItem> m_memberMenuItems = new System.Collections.Generic.SortedList<byte, System.Windows.Forms.ToolStripMenuItem>(16);    

        private System.Windows.Forms.Label m_loadingLabel;
        /// <summary>
        /// Explorer items keyed by boiler number from 0 to Boilers.Max; all start hidden and are
        /// shown once their boiler is detected.
        /// </summary>
        private System.Collections.Generic.SortedList<byte, DeviceExplorerItem> m_items = new System.Collections.Generic.SortedList<byte, DeviceExplorerItem>(16);

        #endregion
        #region Constructors

        /// <summary>
        /// Construction order matters: controls first, then menus and items that use those
        /// controls, then the cache, and only then the timer that reads all three.
        /// </summary>
        public DeviceExplorer(MelveNixLibrary library, MelveNixProductID productID, string firmwareVersion)
            : base(library, productID, firmwareVersion)
        {
            InitializeComponent();

            m_deviceMenuItem.Text = "KN Series Boiler";
            m_updateTimer.Interval = TIMER_INTERVAL;

            // AddMemberMenus copies the Member item's image and AddExplorerItems reads the image
            // list size, so both must follow InitializeComponent.
            AddMemberMenus();
            AddExplorerItems();

            InitializeBoilerInfo();
            ShowLoadingLabel();

            // Polling starts only when a library was supplied; otherwise no tick ever runs and the
            // loading label stays.
            m_updateTimer.Enabled = MelveNixLibrary != null;
        }

        /// <summary>
        /// components owns the context menu, image list and timer, so disposing it also disposes
        /// the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree. Every command item shares OnMenuItem_Click and is identified by
        /// its Tag string, which must match a MenuItem name; the menu strip itself is hidden and
        /// its Device item is handed out through GetMenu.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceExplorer));

            m_panel                   = new Panel();
            m_panel2                  = new Panel();
            m_loadingLabel            = new Label();
            m_contextMenuStrip        = new ContextMenuStrip(components);
            m_contextMonitorMenuItem  = new ToolStripMenuItem();
            m_contextControlMenuItem  = new ToolStripMenuItem();
            m_contextSettingsMenuItem = new ToolStripMenuItem();
            m_contextUploadLogMenuItem = new ToolStripMenuItem();
            m_imageList               = new ImageList(components);
            m_updateTimer             = new System.Windows.Forms.Timer(components);
            m_menuStrip               = new MenuStrip();
            m_deviceMenuItem          = new ToolStripMenuItem();
            m_boilerMenuItem          = new ToolStripMenuItem();
            m_masterMenuItem          = new ToolStripMenuItem();
            m_memberMenuItem          = new ToolStripMenuItem();
            m_break1MenuItem          = new ToolStripSeparator();
            m_controlMenuItem         = new ToolStripMenuItem();
            m_settingsMenuItem        = new ToolStripMenuItem();
            m_uploadLogMenuItem       = new ToolStripMenuItem();
            m_break2MenuItem          = new ToolStripSeparator();
            m_optionsMenuItem         = new ToolStripMenuItem();

            m_panel.SuspendLayout();
            m_panel2.SuspendLayout();
            m_contextMenuStrip.SuspendLayout();
            m_menuStrip.SuspendLayout();
            SuspendLayout();

            // m_panel
            m_panel.BackColor = SystemColors.Control;
            m_panel.Controls.Add(m_panel2);
            m_panel.Dock      = DockStyle.Fill;
            m_panel.ForeColor = SystemColors.ControlText;
            m_panel.Location  = new Point(0, 24);
            m_panel.Name      = "m_panel";
            m_panel.Padding   = new Padding(1);
            m_panel.Size      = new Size(204, 320);
            m_panel.TabIndex  = 4;

            // m_panel2
            m_panel2.AutoScroll = true;
            m_panel2.BackColor  = SystemColors.Window;
            m_panel2.Controls.Add(m_loadingLabel);
            m_panel2.Dock       = DockStyle.Fill;
            m_panel2.Location   = new Point(1, 1);
            m_panel2.Name       = "m_panel2";
            m_panel2.Size       = new Size(202, 318);
            m_panel2.TabIndex   = 1;

            // m_loadingLabel
            m_loadingLabel.Dock      = DockStyle.Top;
            m_loadingLabel.Location  = new Point(0, 0);
            m_loadingLabel.Name      = "m_loadingLabel";
            m_loadingLabel.Size      = new Size(202, 19);
            m_loadingLabel.TabIndex  = 3;
            m_loadingLabel.Text      = "Loading...";
            m_loadingLabel.TextAlign = ContentAlignment.MiddleLeft;

            // m_contextMenuStrip
            m_contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                m_contextMonitorMenuItem,
                m_contextControlMenuItem,
                m_contextSettingsMenuItem,
                m_contextUploadLogMenuItem});
            m_contextMenuStrip.Name       = "m_contextMenuStrip";
            m_contextMenuStrip.RenderMode = ToolStripRenderMode.System;
            m_contextMenuStrip.Size       = new Size(151, 92);
            m_contextMenuStrip.Opening   += new CancelEventHandler(OnContextMenuStrip_Opening);

            // m_contextMonitorMenuItem
            m_contextMonitorMenuItem.Image = Resources.monitor;
            m_contextMonitorMenuItem.Name  = "m_contextMonitorMenuItem";
            m_contextMonitorMenuItem.Size  = new Size(150, 22);
            m_contextMonitorMenuItem.Tag   = "Monitor";
            m_contextMonitorMenuItem.Text  = "&Monitor";
            m_contextMonitorMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // m_contextControlMenuItem
            m_contextControlMenuItem.Image = Resources.wrench;
            m_contextControlMenuItem.Name  = "m_contextControlMenuItem";
            m_contextControlMenuItem.Size  = new Size(150, 22);
            m_contextControlMenuItem.Tag   = "Control";
            m_contextControlMenuItem.Text  = "&Control";
            m_contextControlMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // m_contextSettingsMenuItem
            m_contextSettingsMenuItem.Image   = Resources.settings;
            m_contextSettingsMenuItem.Name    = "m_contextSettingsMenuItem";
            m_contextSettingsMenuItem.Size    = new Size(150, 22);
            m_contextSettingsMenuItem.Tag     = "Settings";
            m_contextSettingsMenuItem.Text    = "&Settings...";
            m_contextSettingsMenuItem.Click  += new EventHandler(OnMenuItem_Click);

            // m_contextUploadLogMenuItem
            m_contextUploadLogMenuItem.Image = Resources.log_upload;
            m_contextUploadLogMenuItem.Name  = "m_contextUploadLogMenuItem";
            m_contextUploadLogMenuItem.Size  = new Size(150, 22);
            m_contextUploadLogMenuItem.Tag   = "UploadLog";
            m_contextUploadLogMenuItem.Text  = "&Upload Log...";
            m_contextUploadLogMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // m_imageList
            m_imageList.ImageStream      = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            m_imageList.TransparentColor = Color.Transparent;
            m_imageList.Images.SetKeyName(0, "disabled.gif");
            m_imageList.Images.SetKeyName(1, "normal.gif");
            m_imageList.Images.SetKeyName(2, "firing.gif");
            m_imageList.Images.SetKeyName(3, "firing_melvenix.gif");
            m_imageList.Images.SetKeyName(4, "firing_override.gif");
            m_imageList.Images.SetKeyName(5, "firing_stagectrl.gif");
            m_imageList.Images.SetKeyName(6, "warning.gif");
            m_imageList.Images.SetKeyName(7, "error.gif");
            m_imageList.Images.SetKeyName(8, "network_error.gif");

            // m_updateTimer
            m_updateTimer.Tick += new EventHandler(OnUpdateTimer_Tick);

            // m_menuStrip
            m_menuStrip.Items.AddRange(new ToolStripItem[] {
                m_deviceMenuItem});
            m_menuStrip.Location   = new Point(0, 0);
            m_menuStrip.Name       = "m_menuStrip";
            m_menuStrip.RenderMode = ToolStripRenderMode.System;
            m_menuStrip.Size       = new Size(204, 24);
            m_menuStrip.TabIndex   = 5;
            m_menuStrip.Visible    = false;

            // m_deviceMenuItem
            m_deviceMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                m_boilerMenuItem,
                m_masterMenuItem,
                m_memberMenuItem,
                m_break1MenuItem,
                m_controlMenuItem,
                m_settingsMenuItem,
                m_uploadLogMenuItem,
                m_break2MenuItem,
                m_optionsMenuItem});
            m_deviceMenuItem.MergeAction = MergeAction.Replace;
            m_deviceMenuItem.MergeIndex  = 100;
            m_deviceMenuItem.Name        = "m_deviceMenuItem";
            m_deviceMenuItem.Size        = new Size(54, 20);
            m_deviceMenuItem.Tag         = "Device";
            m_deviceMenuItem.Text        = "Device";
            m_deviceMenuItem.DropDownOpening += new EventHandler(OnMenuItem_DropDownOpening);

            // m_boilerMenuItem
            m_boilerMenuItem.Image = Resources.monitor;
            m_boilerMenuItem.Name  = "m_boilerMenuItem";
            m_boilerMenuItem.Size  = new Size(152, 22);
            m_boilerMenuItem.Tag   = "Boiler";
            m_boilerMenuItem.Text  = "Boiler";
            m_boilerMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // m_masterMenuItem
            m_masterMenuItem.Image = Resources.monitor;
            m_masterMenuItem.Name  = "m_masterMenuItem";
            m_masterMenuItem.Size  = new Size(152, 22);
            m_masterMenuItem.Tag   = "Master";
            m_masterMenuItem.Text  = "Master";
            m_masterMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // m_memberMenuItem
            m_memberMenuItem.Image = Resources.monitor;
            m_memberMenuItem.Name  = "m_memberMenuItem";
            m_memberMenuItem.Size  = new Size(152, 22);
            m_memberMenuItem.Tag   = "Member";
            m_memberMenuItem.Text  = "Member";

            // m_break1MenuItem
            m_break1MenuItem.Name = "m_break1MenuItem";
            m_break1MenuItem.Size = new Size(149, 6);

            // m_controlMenuItem
            m_controlMenuItem.Image = Resources.wrench;
            m_controlMenuItem.Name  = "m_controlMenuItem";
            m_controlMenuItem.Size  = new Size(152, 22);
            m_controlMenuItem.Tag   = "Control";
            m_controlMenuItem.Text  = "&Control";
            m_controlMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // m_settingsMenuItem
            m_settingsMenuItem.Image   = Resources.settings;
            m_settingsMenuItem.Name    = "m_settingsMenuItem";
            m_settingsMenuItem.Size    = new Size(152, 22);
            m_settingsMenuItem.Tag     = "Settings";
            m_settingsMenuItem.Text    = "&Settings...";
            m_settingsMenuItem.Click  += new EventHandler(OnMenuItem_Click);

            // m_uploadLogMenuItem
            m_uploadLogMenuItem.Image = Resources.log_upload;
            m_uploadLogMenuItem.Name  = "m_uploadLogMenuItem";
            m_uploadLogMenuItem.Size  = new Size(152, 22);
            m_uploadLogMenuItem.Tag   = "UploadLog";
            m_uploadLogMenuItem.Text  = "&Upload Log...";
            m_uploadLogMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // m_break2MenuItem
            m_break2MenuItem.Name = "m_break2MenuItem";
            m_break2MenuItem.Size = new Size(149, 6);

            // m_optionsMenuItem
            m_optionsMenuItem.Image = Resources.options;
            m_optionsMenuItem.Name  = "m_optionsMenuItem";
            m_optionsMenuItem.Size  = new Size(152, 22);
            m_optionsMenuItem.Tag   = "Options";
            m_optionsMenuItem.Text  = "Options...";
            m_optionsMenuItem.Click += new EventHandler(OnMenuItem_Click);

            // DeviceExplorer
            Controls.Add(m_panel);
            Controls.Add(m_menuStrip);
            ForeColor = SystemColors.Control;
            Name      = "DeviceExplorer";
            Size      = new Size(204, 344);

            m_panel.ResumeLayout(false);
            m_panel2.ResumeLayout(false);
            m_contextMenuStrip.ResumeLayout(false);
            m_menuStrip.ResumeLayout(false);
            m_menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region MelveNixDeviceExplorer Methods

        /// <summary>
        /// Returns the Device drop-down built in InitializeComponent; its own strip is hidden, so
        /// the menu appears only where the caller places this item.
        /// </summary>
        public override ToolStripMenuItem GetMenu()
        {
            return m_deviceMenuItem;
        }

        public override string GetTitle()
        {
            return "KN Series Boiler";
        }

        public override string GetWebSiteURL()
        {
            return "http://www.product-site.example/";
        }

        #endregion
        #region IModbusResponseHandler Methods

        void IModbusResponseHandler.OnModbusRequestCancelled(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData)
        {
        }

        void IModbusResponseHandler.OnModbusResponse(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData, LORRIRIA.Modbus.Packets.ResponsePacket response)
        {
        }

        void IModbusResponseHandler.OnModbusResponseError(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData, ModbusError error)
        {
        }

        void IModbusResponseHandler.OnModbusResponseTimeout(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData)
        {
        }

        #endregion
        #region Message Handlers

        /// <summary>
        /// Resets the context entries to the same fixed state on every opening, regardless of what
        /// was clicked.
        /// </summary>
        private void OnContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            m_contextMonitorMenuItem.Enabled   = false;
            m_contextControlMenuItem.Enabled   = true;
            m_contextSettingsMenuItem.Enabled  = true;
            m_contextUploadLogMenuItem.Enabled = true;
        }

        /// <summary>
        /// Hidden items are ignored. ItemID holds the boiler number passed to the item's
        /// constructor in AddExplorerItems, cast back to byte.
        /// </summary>
        private void OnDeviceExplorerItem_Click(object sender, EventArgs e)
        {
            DeviceExplorerItem item = sender as DeviceExplorerItem;
            if (item == null) return;
            if (item.Visible == false) return;

            byte boiler = (byte)item.ItemID;
            OpenBoilerForm(boiler);
        }

        /// <summary>
        /// Tag holds the boxed byte set in AddMemberMenus, so the unboxing cast must stay (byte) to
        /// match it.
        /// </summary>
        private void OnMemberMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            byte boiler = (byte)item.Tag;
            OpenBoilerForm(boiler);
        }

        /// <summary>
        /// Returns before dispatch when there is no data channel, so no command opens then, Options
        /// included.
        /// </summary>
        private void OnMenuItem_Click(object sender, EventArgs e)
        {
            MelveNixDataChannel dataChannel = DataChannel;
            if (dataChannel == null) return;

            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) return;

            // A Tag that is not a MenuItem name parses to Invalid and matches no case.
            switch (ParseMenuItem(item.Tag as string))
            {
                case MenuItem.UploadLog:
                    {
                        DataPointWaitDialog dialog = new DataPointWaitDialog(dataChannel);
                        dialog.Message = "Waiting for Product/Version Information...";

                        // Queries the master's product ID and firmware version. If Wait is not OK,
                        // the explorer's own firmware version is kept and the zero product ID is
                        // replaced below.
                        int productIndex  = dialog.AddDataPoint(MelveNixDataPointInfoList.BoilerNProductID(Boilers.Master));
                        int versionIndex = dialog.AddDataPoint(MelveNixDataPointInfoList.BoilerNFirmwareVersion(Boilers.Master));

                        MelveNixProductID productID = (MelveNixProductID)0;
                        MelveNixFirmwareVersion firmwareVersion = FirmwareVersion;

                        if (dialog.Wait() == DialogResult.OK)
                        {
                            productID = MelveNixTool.GetProductID(dialog[productIndex].AsUInt16);
                            firmwareVersion = new MelveNixFirmwareVersion(dialog[versionIndex].AsUInt16);
                        }

                        // Zero means unknown: either the wait failed or the reported value
                        // converted to 0; the explorer's ProductID is used instead.
                        if (productID == (MelveNixProductID)0) productID = ProductID;

                        UploadLogDialog uploadLogDialog = new UploadLogDialog(productID, firmwareVersion);
                        uploadLogDialog.Port         = dataChannel.Port;
                        uploadLogDialog.ModbusAddress = dataChannel.ModbusAddress;
                        uploadLogDialog.ShowDialog(FindForm());
                    }
                    break;

                case MenuItem.Boiler:
                case MenuItem.Master:
                    OpenBoilerForm(Boilers.Master);
                    break;

                case MenuItem.Control:
                    OpenControlForm();
                    break;

                case MenuItem.Settings:
                    {
                        // The settings dialog gets the channel's port and Modbus address, not the
                        // channel itself.
                        Settings.SettingsDialog dialog = new Settings.SettingsDialog(dataChannel.Port, dataChannel.ModbusAddress);
                        dialog.ShowDialog(FindForm());
                    }
                    break;

                case MenuItem.Options:
                    {
                        OptionsDialog dialog = new OptionsDialog();
                        dialog.ProgramSettings = GetProgramSettings();
                        dialog.ShowDialog(FindForm());
                    }
                    break;
            }
        }

        /// <summary>
        /// Recomputes menu visibility from the cached BoilerInfo each time Device opens, so entries
        /// reflect the last timer tick rather than a new read.
        /// </summary>
        private void OnMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) return;

            switch (ParseMenuItem(item.Tag as string))
            {
                case MenuItem.Device:
                    // UpdateBoilerMenus sets the Master and Member entries again right after;
                    // Boiler is hidden there as well.
                    m_boilerMenuItem.Visible = false;
                    m_masterMenuItem.Visible = false;
                    m_memberMenuItem.Visible = false;

                    UpdateBoilerMenus(); 

                    m_controlMenuItem.Enabled   = true;
                    m_settingsMenuItem.Enabled  = true;
                    m_uploadLogMenuItem.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Top-level nodes cannot collapse; deeper nodes still can.
        /// </summary>
        private void OnTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = e.Node.Level == 0;
        }

        private void OnUserControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stopping and restarting the timer restarts the countdown after each update, and the
        /// finally block keeps polling alive even if UpdateDisplay throws.
        /// </summary>
        private void OnUpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                m_updateTimer.Stop();
                // With items present each wait is 1000 ms; an empty m_items gives 100 ms.
                m_updateTimer.Interval = m_items.Count == 0 ? 100 : TIMER_INTERVAL;

                // Skipped in the designer so no data-channel reads happen there.
                if (DesignMode == false) UpdateDisplay();
            }
            finally
            {
                m_updateTimer.Start();
            }
        }

        #endregion
        #region Support Methods

        /// <summary>
        /// Creates one hidden submenu entry per member address from Boilers.MinMember to
        /// Boilers.MaxMember, tagged with its boiler number as a boxed byte for
        /// OnMemberMenuItem_Click.
        /// </summary>
        private void AddMemberMenus()
        {
            for (byte boiler = Boilers.MinMember; boiler <= Boilers.MaxMember; boiler++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();

                item.Image = m_memberMenuItem.Image;
                item.Text = string.Format(Boilers.Name(boiler));
                item.Tag = boiler;
                item.Click += new EventHandler(OnMemberMenuItem_Click);
                item.Visible = false;

                m_memberMenuItem.DropDownItems.Add(item);
                m_memberMenuItems.Add(boiler, item);
            }
        }

        /// <summary>
        /// Builds one hidden item per boiler from 0 to Boilers.Max. Master items get no gutter; the
        /// others get a gutter with a connector line so they sit indented under the master.
        /// </summary>
        private void AddExplorerItems()
        {
            Size size = m_imageList.ImageSize;

            for (byte boiler = 0; boiler <= Boilers.Max; boiler++)
            {
                DeviceExplorerItem item = new DeviceExplorerItem(boiler);

                item.MouseOverBackColor = SystemColors.ControlLight;
                item.MouseDownBackColor = SystemColors.Control;

                item.Dock      = DockStyle.Top;
                item.ImageList = m_imageList;
                item.ImageIndex = 0;

                item.Click += new EventHandler(OnDeviceExplorerItem_Click);

                if (Boilers.IsMaster(boiler))
                {
                    item.GutterWidth = 0;
                }
                else
                {
                    // Gutter width equals one image width, so member rows indent by exactly one
                    // icon.
                    item.GutterWidth = size.Width;
                    item.GutterLineStyle = DeviceExplorerItem.LineStyle.Middle;
                    item.GutterLineSpace = 0;
                    item.GutterLineExtension = 0;

                    // The highest address starts with the closing line style; UpdateExplorerItems
                    // also sets it on the last visible member.
                    if (boiler == Boilers.Max) item.GutterLineStyle = DeviceExplorerItem.LineStyle.Last;
                }

                item.Visible = false;

                m_items.Add(boiler, item);
                m_panel2.Controls.Add(item);
                // Bringing each new item to the front makes it dock after the earlier ones, so
                // with DockStyle.Top the list runs downward in ascending boiler order.
                item.BringToFront();
            }
        }

        private void HideLoadingLabel()
        {
            m_loadingLabel.Visible = false;
        }

        private void ShowLoadingLabel()
        {
            // Sending the label to the back makes it dock first, placing it above every item in
            // m_panel2.
            m_loadingLabel.SendToBack();
            m_loadingLabel.Visible = true;
        }

        /// <summary>
        /// Maps a Tag string to MenuItem by exact, case-sensitive name. Null, empty or unknown text
        /// makes Enum.Parse throw, which becomes Invalid; a numeric string would parse to the value
        /// with that number.
        /// </summary>
        private MenuItem ParseMenuItem(string item)
        {
            try
            {
                return (MenuItem)Enum.Parse(typeof(MenuItem), item);
            }
            catch
            {
                return MenuItem.Invalid;
            }
        }

        private void InitializeBoilerInfo()
        {
            // Adds entries for addresses 0 to 15 once; later code indexes m_boilerInfo directly,
            // and the SortedList indexer throws on a missing key.
            for (byte boiler = 0; boiler < 16; boiler++)
            {
                m_boilerInfo.Add(boiler, new BoilerInfo(boiler));
            }
        }

        /// <summary>
        /// Decodes bits from the boiler's two status data points into its BoilerInfo, and refreshes
        /// and caches product ID and firmware version for newly detected boilers.
        /// </summary>
        private void UpdateBoilerInfo(byte boiler)
        {
            MelveNixDataChannel dataChannel = DataChannel;
            if (dataChannel == null) return;

            LORRIRIA.Modbus.ModbusDataPoint point1 = dataChannel[MelveNixDataPointInfoList.BoilerNStatus1(boiler)];
            LORRIRIA.Modbus.ModbusDataPoint point2 = dataChannel[MelveNixDataPointInfoList.BoilerNStatus2(boiler)];

            Bits bits1 = new Bits(point1.AsUInt16);
            Bits bits2 = new Bits(point2.AsUInt16);

            BoilerInfo info = m_boilerInfo[boiler];

            // Detected state before this update, used to spot the change from not detected to
            // detected.
            bool found  = info.Detected;
            bool valid = point1.IsValid && point2.IsValid;

            info.Alarm    = bits2[BoilerStatus2Bit.Alarm];
            // Setting Detected to a new value clears the cached product ID and firmware version.
            // It must be assigned before ProductID and FirmwareVersion below, because those
            // setters ignore values while not detected.
            info.Detected = bits1[BoilerStatus1Bit.Detected];
            info.Failed   = bits2[BoilerStatus2Bit.Failed];
            info.Master   = bits1[BoilerStatus1Bit.Master];
            info.Running  = bits2[BoilerStatus2Bit.Running];
            info.Valid    = valid;

            // Runs only on first detection: a boiler going from absent to present triggers up to
            // two Refresh calls, one per point the channel contains, while a boiler that stays
            // present triggers none.
            if (!found && info.Detected)
            {
                string productIDName     = MelveNixDataPointInfoList.BoilerNProductID(boiler);
                string firmwareVersionName = MelveNixDataPointInfoList.BoilerNFirmwareVersion(boiler);

                if (dataChannel.Contains(productIDName        )) dataChannel[productIDName        ].Refresh();
                if (dataChannel.Contains(firmwareVersionName)) dataChannel[firmwareVersionName].Refresh();
            }

            // Read on every call; a value is stored only when the point is valid, and BoilerInfo
            // then keeps it only while the boiler is detected.
            LORRIRIA.Modbus.ModbusDataPoint point3 = dataChannel[MelveNixDataPointInfoList.BoilerNProductID(boiler)];
            LORRIRIA.Modbus.ModbusDataPoint point4 = dataChannel[MelveNixDataPointInfoList.BoilerNFirmwareVersion(boiler)];

            if (point3.IsValid)
            {
                info.ProductID = MelveNixTool.GetProductID(point3.AsUInt16);
            }

            if (point4.IsValid)
            {
                info.FirmwareVersion = new MelveNixFirmwareVersion(point4.AsUInt16);
            }
        }

        /// <summary>
        /// Refreshes all 16 cache entries first, then derives menus and items from the cache, so
        /// both show the same snapshot.
        /// </summary>
        private void UpdateDisplay()
        {
            for (byte boiler = 0; boiler < 16; boiler++)
            {
                UpdateBoilerInfo(boiler);
            }

            UpdateBoilerMenus();
            UpdateExplorerItems();
        }

        /// <summary>
        /// Waits for the boiler's product ID and firmware version, then opens a master or member
        /// form depending on the address.
        /// </summary>
        public void OpenBoilerForm(byte boiler)
        {
            MelveNixDataChannel dataChannel = DataChannel;
            if (dataChannel == null) return;

            DataPointWaitDialog dialog = new DataPointWaitDialog(dataChannel);
            dialog.Message = "Waiting for Product/Version Information...";

            int productIndex  = dialog.AddDataPoint(MelveNixDataPointInfoList.BoilerNProductID(boiler));
            int versionIndex = dialog.AddDataPoint(MelveNixDataPointInfoList.BoilerNFirmwareVersion(boiler));

            MelveNixProductID productID = (MelveNixProductID)0;
            // A default version is used when the wait fails, and its string form is passed on
            // unchanged.
            MelveNixFirmwareVersion firmwareVersion = new MelveNixFirmwareVersion();

            if (dialog.Wait() == DialogResult.OK)
            {
                productID = MelveNixTool.GetProductID(dialog[productIndex].AsUInt16);
                firmwareVersion = new MelveNixFirmwareVersion(dialog[versionIndex].AsUInt16);
            }

            if (Boilers.IsMaster(boiler))
            {
                // For the master an unknown product ID silently falls back to the explorer's
                // ProductID.
                if (productID == (MelveNixProductID)0) productID = ProductID;
                OpenMasterForm(productID, boiler, firmwareVersion.ToString());
            }
            else
            {
                // For a member an unknown product ID shows a warning first, then falls back to the
                // explorer's ProductID.
                if (productID == (MelveNixProductID)0)
                {
                    WarningMessageDialog.Show(GetProgramSettings(), WarningMessages.NoProductID);
                    productID = ProductID;
                }

                OpenMemberForm(productID, boiler, boiler, firmwareVersion.ToString());
            }
        }

        /// <summary>
        /// Looks up an existing control form by ProductID with -1 as the second key; if none
        /// exists, creates one, wires it to this explorer's channel, display units, container and
        /// settings, and registers it. Either way the form is activated. Nothing happens without a
        /// form container.
        /// </summary>
        public void OpenControlForm()
        {
            IMelveNixFormContainer formContainer = FormContainer;

            if (formContainer != null)
            {
                IMelveNixForm form = formContainer.FindForm(ProductID, -1);

                if (form == null)
                {
                    form = new ControlForm(MelveNixLibrary, ProductID, FirmwareVersion.ToString());

                    if (form != null)
                    {
                        form.SetDataChannel(DataChannel);
                        form.SetDisplayUnitsList(DisplayUnitsList);
                        form.SetFormContainer(FormContainer);
                        form.SetProgramSettings(ProgramSettings);
                        formContainer.AddForm(form);
                    }
                }

                if (form != null)
                {
                    System.Windows.Forms.Form f = form.GetForm();
                    f.Activate();
                }
            }
        }

        /// <summary>
        /// The Master entry shows only when the master address is detected and reports the master
        /// bit; each member entry follows its own Detected flag. Two detected members, for example,
        /// make two entries visible, give members = 2 and show the Member submenu.
        /// </summary>
        private void UpdateBoilerMenus()
        {
            int members = 0;

            for (byte boiler = 0; boiler < 16; boiler++)
            {
                BoilerInfo info = m_boilerInfo[boiler];

                if (Boilers.IsMaster(boiler))
                {
                    bool masterVisible = info.Detected && info.Master;
                    m_masterMenuItem.Visible = masterVisible;
                    m_boilerMenuItem.Visible = false;
                }
                else
                {
                    m_memberMenuItems[boiler].Visible = info.Detected;
                    if (info.Detected) members += 1;
                }
            }

            m_memberMenuItem.Visible = (members > 0);
        }

        /// <summary>
        /// Updates every item from the cache, then fixes the closing gutter line and the loading
        /// label.
        /// </summary>
        private void UpdateExplorerItems()
        {
            int count = 0;
            DeviceExplorerItem lastItem = null;

            for (byte boiler = 0; boiler <= Boilers.Max; boiler++)
            {
                bool isMaster = Boilers.IsMaster(boiler);
                bool isMember = Boilers.IsMember(boiler);

                DeviceExplorerItem item = m_items[boiler];
                BoilerInfo info = m_boilerInfo[boiler];

                // Items become visible on first detection and are never hidden here, so a boiler
                // that drops off stays listed with the network error image.
                if (item.Visible == false && info.Detected) item.Visible = true;

                if (item.Visible)
                {
                    string productName    = "KN Series Boiler";
                    string versionName = string.Empty;

                    // Product ID 0 means not yet known, so the default title is kept.
                    if (info.ProductID != (MelveNixProductID)0)
                        productName    = EnumTool.GetDescription(info.ProductID);

                    if (info.FirmwareVersion.Valid)
                        versionName = string.Format(" v{0}", info.FirmwareVersion);

                    item.Line1 = string.Format("{0}{1}", productName, versionName);
                    item.Line2 = Boilers.Name(boiler);

                    // A boiler at the master address without the master bit gets an empty second
                    // line.
                    if (isMaster && info.Master == false) item.Line2 = string.Empty;

                    // Status priority is: invalid data or not detected, then failed, alarm,
                    // running, normal. A boiler that has both failed and raised an alarm therefore
                    // shows Error.
                    if (info.Valid == false || info.Detected == false)
                    {
                        item.ImageIndex = IMAGE_NETWORK_ERROR;
                        item.Line3 = "";
                    }
                    else if (info.Failed)
                    {
                        item.ImageIndex = IMAGE_ERROR;
                        item.Line3 = "Error";
                    }
                    else if (info.Alarm)
                    {
                        item.ImageIndex = IMAGE_WARNING;
                        item.Line3 = "Alarm";
                    }
                    else if (info.Running)
                    {
                        item.ImageIndex = IMAGE_FIRING;
                        item.Line3 = "Running";
                    }
                    else
                    {
                        item.ImageIndex = IMAGE_NORMAL;
                        item.Line3 = "";
                    }

                    // Tracks the highest-numbered visible member so its gutter line can close the
                    // tree.
                    if (isMember) lastItem = item;
                }

                if (item.Visible) count += 1;
            }

            if (lastItem != null) lastItem.GutterLineStyle = DeviceExplorerItem.LineStyle.Last;
            // The loading label hides once any item is visible and is not shown again here.
            if (count > 0) HideLoadingLabel();
        }

        #endregion

        /// <summary>
        /// Names must match the Tag strings in InitializeComponent exactly for ParseMenuItem to
        /// find them; Invalid is its fallback.
        /// </summary>
        private enum MenuItem
        {
            Invalid,
            Device,
            UploadLog,
            Control,
            Settings,
            Options,
            Boiler,
            Master,
            Member,
        };

        private enum ModbusRequestType
        {
            Invalid,
            ProductIDs,
            FirmwareVersions,
        };

        /// <summary>
        /// Status snapshot for one boiler address. Product ID and firmware version are tied to
        /// detection: they are cleared whenever Detected changes and cannot be set while it is
        /// false.
        /// </summary>
        private class BoilerInfo
        {
            #region Members

            private byte                  m_boiler;
            private bool                  m_alarm          = false;
            private bool                  m_detected       = false;
            private bool                  m_failed         = false;
            private bool                  m_master         = false;
            private bool                  m_running        = false;
            private bool                  m_valid          = false;
            private MelveNixProductID      m_productID      = (MelveNixProductID)0;
            private MelveNixFirmwareVersion m_firmwareVersion = new MelveNixFirmwareVersion();

            #endregion
            #region Constructors

            public BoilerInfo(byte boiler)
            {
                m_boiler = boiler;
            }

            #endregion
            #region Public Properties

            public byte Boiler
            {
                get { return m_boiler; }
            }

            public bool Alarm
            {
                get { return m_alarm; }
                set { m_alarm = value; }
            }

            public bool Detected
            {
                get { return m_detected; }
                set 
                {
                    // An unchanged value returns early, so repeated detection keeps the product ID
                    // and version already learned.
                    if (m_detected == value) return;
                    m_detected = value; 
                    // Any change, either way, resets identity, so a boiler replaced at the same
                    // address is read afresh.
                    m_productID = (MelveNixProductID)0;
                    m_firmwareVersion = new MelveNixFirmwareVersion();
                }
            }

            public bool Failed
            {
                get { return m_failed; }
                set { m_failed = value; }
            }

            public MelveNixFirmwareVersion FirmwareVersion
            {
                get { return m_firmwareVersion; }
                // Ignored while not detected, so stale reads cannot fill in an absent boiler.
                set { if(m_detected == false) return; m_firmwareVersion = value; }
            }

            public bool Master
            {
                get { return m_master; }
                set { m_master = value; }
            }

            public MelveNixProductID ProductID
            {
                get { return m_productID; }
                // Ignored while not detected; a zero ID then continues to mean unknown.
                set { if(m_detected == false) return; m_productID = value; }
            }

            public bool Running
            {
                get { return m_running; }
                set { m_running = value; }
            }

            public bool Valid
            {
                get { return m_valid; }
                set { m_valid = value; }
            }

            #endregion
        };

    }
}
