/*
 * Hosts one tester control per tab page and sends menu clicks to actions by parsing each item's
 * Tag string. The constructor gives each tester its own ProgramSettings built over the shared
 * Program.Settings, then merges the menu of the selected tab's tester into the form's main menu.
 * As tabs change, Deselecting reverts the old tester's merge and Selecting merges the new one, so
 * the active tester's items replace the previous one's. On closing, the tester on every tab is
 * shut down.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Lon.Tester;
using N2.Tester;
using Modbus.Tester;
using CommTest;
using Serial.Tester;

namespace CalvoTra
{
    internal class MainForm : Form
    {
        #region Menu
        /// <summary>
        /// Member names must match the Tag strings set on the menu items ("FileExit", "HelpAbout")
        /// because the Tag is parsed by name. The click handlers pass None as the default, and
        /// ProcessMenuItemClick takes no action for it.
        /// </summary>
        enum MenuItem
        {
            None = 0,
            File,                     // File
            FileExit,     // File | Exit
            HelpAbout,    // Help | About
            Test,
        };
        #endregion

        #region Constructors

        public MainForm()
        {
            // This must come first: the tester fields assigned below are created inside
            // InitializeComponent.
            InitializeComponent();

            // Set the all tester environment accessors.
            ProgramSettings programSettings;

            // Set the text on the window for our main form to include the EXE name and version number.
            string executableTitle = LORRIRIA.AssemblyTool.GetTitle(Assembly.GetEntryAssembly());
            this.Text = string.Format("{0} v{1}", executableTitle, CalvoTra.Program.Version());

            // The four testers differ only by the first string. All of them wrap the same
            // Program.Settings, which Program.Main saves after the form closes.
            programSettings = new ProgramSettings("SerialTester", Program.Settings);
            m_serialTester.ProgramSettings = programSettings;

            programSettings = new ProgramSettings("ModbusTester", Program.Settings);
            m_modbusTester.ProgramSettings = programSettings;

            programSettings = new ProgramSettings("LonTester", Program.Settings);
            m_lonTester.ProgramSettings = programSettings;

            programSettings = new ProgramSettings("N2Tester", Program.Settings);
            m_n2Tester.ProgramSettings = programSettings;

            // Update the program menu to merge in the menu of the initially-selected tab
            TesterControl initialSelection = GetTester(m_tabControl.SelectedTab);
            // InitializeComponent sets SelectedIndex to 0 before it attaches the Selecting
            // handler. The first tab's menu therefore has to be merged here.
            MergeTesterMenu(initialSelection);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Every tab is visited, not just the selected one. A page whose single child is not a
        /// TesterControl is skipped.
        /// </summary>
        private void OnForm_Closing(object sender, FormClosingEventArgs e)
        {
            foreach (TabPage page in m_tabControl.TabPages)
            {
                TesterControl tester = GetTester(page);
                if (tester != null)
                {
                    tester.ShutDown();
                }
            }
        }

        /// <summary>
        /// TabControl raises Deselecting for the old page before Selecting for the new one. The
        /// previous tester's merge is therefore reverted before the next is added.
        /// </summary>
        private void OnTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Update the program menu to merge in the menu of the newly-selected tab
            MergeTesterMenu(GetTester(e.TabPage));
        }

        private void OnTabControl_Selected(object sender, TabControlEventArgs e)
        {
        }

        private void OnTabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Update the program menu to remove the contribution from the newly-deselected panel
            UnMergeTesterMenu(GetTester(e.TabPage));
        }

        private void OnTabControl_Deselected(object sender, TabControlEventArgs e)
        {
        }

        /// <summary>
        /// Click event for all toolbar buttons and all menu items; they are the
        /// same.  We need to determine which one was clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTSButtonClick(object sender, EventArgs e)
        {
            // Any sender that is not a ToolStripButton is ignored.
            ToolStripButton btn = sender as ToolStripButton;
            if (btn == null)
            {
                return;
            }

            // This uses the Tag property of the tool strip button to dictate
            // the action.  The designer is even kind enough to put in a 'Tag'
            // property and allow us to edit it!  The problem is that it's only
            // a string and a compile error wouldn't be generated if the object
            // were renamed.  To mitigate this risk, the EnumTool has been used.
            MenuItem action = (MenuItem)LORRIRIA.EnumTool.Parse(typeof(MenuItem), btn.Tag, MenuItem.None);

            // Process the request
            ProcessMenuItemClick(action);
        }

        private void OnTSMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu == null)
            {
                return;
            }

            // This uses the Tag property of the tool strip button to dictate
            // the action.  The designer is even kind enough to put in a 'Tag'
            // property and allow us to edit it!  The problem is that it's only
            // a string and a compile error wouldn't be generated if the object
            // were renamed.  To mitigate this risk, the EnumTool has been used.
            MenuItem action = (MenuItem)LORRIRIA.EnumTool.Parse(typeof(MenuItem), menu.Tag, MenuItem.None);

            // Process the request
            ProcessMenuItemClick(action);
        }

        #endregion

        #region Methods

        private TesterControl GetActiveTester()
        {
            return GetTester(m_tabControl.SelectedTab);
        }

        /// <summary>
        /// Returns a tester only when the page holds exactly one control and that control is a
        /// TesterControl. For example, a null page, an empty page, or a page with two controls all
        /// give null.
        /// </summary>
        private TesterControl GetTester(TabPage page)
        {
            TesterControl tester = null;

            if ((page != null) && (page.Controls.Count == 1))
            {
                tester = page.Controls[0] as TesterControl;
            }

            return tester;
        }

        /// <summary>
        /// Null testers and testers without a menu strip are skipped. Otherwise the tester's items
        /// are merged into this form's menu by ToolStripManager's merge rules.
        /// </summary>
        private void MergeTesterMenu(TesterControl tester)
        {
            if (tester == null)
            {
                return;
            }

            if (tester.MainMenuStrip == null)
            {
                return;
            }

            // Merge in the tester menu strip
            ToolStripManager.Merge(tester.MainMenuStrip, this.MainMenuStrip);
        }

        private void UnMergeTesterMenu(TesterControl tester)
        {
            if (tester == null)
            {
                return;
            }

            if (tester.MainMenuStrip == null)
            {
                return;
            }

            // Reverting on the form's strip removes the items merged into it and returns them to
            // the tester's strip.
            ToolStripManager.RevertMerge(this.MainMenuStrip, tester.MainMenuStrip);
        }

        /// <summary>
        /// Perform the requested menu item function
        /// </summary>
        /// <param name="menu"></param>
        private void ProcessMenuItemClick(MenuItem menu)
        {
            // FileExit closes the form, which raises FormClosing and shuts down the testers. None
            // and File fall through with no action.
            switch (menu)
            {
                case MenuItem.FileExit:
                    this.Close();
                    break;

                case MenuItem.HelpAbout:
                    // ShowDialog(this) makes the dialog modal to this form, and the dialog centres
                    // itself because its StartPosition is CenterParent.
                    AboutDialog about = new AboutDialog();
                    about.ShowDialog(this);
                    break;

                case MenuItem.Test:
                    Test();
                    break;
            }
        }


        private void Test()
        {
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Stuff

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip m_statusStrip;
        private System.Windows.Forms.MenuStrip m_menuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_fileTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_fileExitTSMenuItem;
        private System.Windows.Forms.ImageList m_menuImageList;
        private System.Windows.Forms.ToolStripMenuItem m_helpTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_helpAboutTSMenuItem;
        private TabControl m_tabControl;
        private TabPage m_lonTabPage;
        private LonTester m_lonTester;
        private TabPage m_n2TabPage;
        private N2Tester m_n2Tester;
        private System.Windows.Forms.TabPage m_modbusTabPage;
        private Modbus.Tester.ModbusTester m_modbusTester;
        private System.Windows.Forms.TabPage m_serialTabPage;
        private SerialTester m_serialTester;

        /// <summary>
        /// Tab pages are added in the order serial, modbus, lon, n2, so the serial page is the one
        /// selected at startup. Each tester starts with ProgramSettings null until the constructor
        /// assigns it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_fileTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_fileExitTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_helpTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_helpAboutTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_serialTabPage = new System.Windows.Forms.TabPage();
            this.m_modbusTabPage = new System.Windows.Forms.TabPage();
            this.m_modbusTester = new Modbus.Tester.ModbusTester();
            this.m_lonTabPage = new System.Windows.Forms.TabPage();
            this.m_lonTester = new Lon.Tester.LonTester();
            this.m_n2TabPage = new System.Windows.Forms.TabPage();
            this.m_n2Tester = new N2.Tester.N2Tester();
            this.m_serialTester = new Serial.Tester.SerialTester();
            this.m_menuStrip.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.m_serialTabPage.SuspendLayout();
            this.m_modbusTabPage.SuspendLayout();
            this.m_lonTabPage.SuspendLayout();
            this.m_n2TabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Location = new System.Drawing.Point(0, 540);
            this.m_statusStrip.Name = "m_statusStrip";
            this.m_statusStrip.Size = new System.Drawing.Size(784, 22);
            this.m_statusStrip.TabIndex = 4;
            this.m_statusStrip.Text = "statusStrip1";
            // 
            // m_menuStrip
            // 
            this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_fileTSMenuItem,
            this.m_helpTSMenuItem});
            this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_menuStrip.Name = "m_menuStrip";
            this.m_menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_menuStrip.Size = new System.Drawing.Size(784, 24);
            this.m_menuStrip.TabIndex = 5;
            // 
            // m_fileTSMenuItem
            // 
            this.m_fileTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_fileExitTSMenuItem});
            this.m_fileTSMenuItem.Name = "m_fileTSMenuItem";
            this.m_fileTSMenuItem.Size = new System.Drawing.Size(37, 20);
            this.m_fileTSMenuItem.Text = "&File";
            // 
            // m_fileExitTSMenuItem
            // 
            this.m_fileExitTSMenuItem.Name = "m_fileExitTSMenuItem";
            this.m_fileExitTSMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_fileExitTSMenuItem.Tag = "FileExit";
            this.m_fileExitTSMenuItem.Text = "E&xit";
            this.m_fileExitTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
            // 
            // m_helpTSMenuItem
            // 
            this.m_helpTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_helpAboutTSMenuItem});
            this.m_helpTSMenuItem.Name = "m_helpTSMenuItem";
            this.m_helpTSMenuItem.Size = new System.Drawing.Size(44, 20);
            this.m_helpTSMenuItem.Text = "&Help";
            // 
            // m_helpAboutTSMenuItem
            // 
            this.m_helpAboutTSMenuItem.Name = "m_helpAboutTSMenuItem";
            this.m_helpAboutTSMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_helpAboutTSMenuItem.Tag = "HelpAbout";
            this.m_helpAboutTSMenuItem.Text = "&About";
            this.m_helpAboutTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
            // 
            // m_menuImageList
            // 
            this.m_menuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_menuImageList.ImageStream")));
            this.m_menuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_menuImageList.Images.SetKeyName(0, "network.png");
            this.m_menuImageList.Images.SetKeyName(1, "network_close.png");
            // 
            // m_tabControl
            // 
            this.m_tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.m_tabControl.Controls.Add(this.m_serialTabPage);
            this.m_tabControl.Controls.Add(this.m_modbusTabPage);
            this.m_tabControl.Controls.Add(this.m_lonTabPage);
            this.m_tabControl.Controls.Add(this.m_n2TabPage);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 24);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(784, 516);
            this.m_tabControl.TabIndex = 6;
            this.m_tabControl.Selecting += new TabControlCancelEventHandler(this.OnTabControl_Selecting);
            this.m_tabControl.Selected += new TabControlEventHandler(this.OnTabControl_Selected);
            this.m_tabControl.Deselected += new TabControlEventHandler(this.OnTabControl_Deselected);
            this.m_tabControl.Deselecting += new TabControlCancelEventHandler(this.OnTabControl_Deselecting);
            // 
            // m_serialTabPage
            // 
            this.m_serialTabPage.Controls.Add(this.m_serialTester);
            this.m_serialTabPage.Location = new System.Drawing.Point(4, 25);
            this.m_serialTabPage.Name = "m_serialTabPage";
            this.m_serialTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_serialTabPage.Size = new System.Drawing.Size(776, 487);
            this.m_serialTabPage.TabIndex = 4;
            this.m_serialTabPage.Text = "Serial";
            this.m_serialTabPage.UseVisualStyleBackColor = true;
            // 
            // m_modbusTabPage
            // 
            this.m_modbusTabPage.Controls.Add(this.m_modbusTester);
            this.m_modbusTabPage.Location = new System.Drawing.Point(4, 25);
            this.m_modbusTabPage.Name = "m_modbusTabPage";
            this.m_modbusTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_modbusTabPage.Size = new System.Drawing.Size(776, 487);
            this.m_modbusTabPage.TabIndex = 3;
            this.m_modbusTabPage.Text = "Modbus";
            this.m_modbusTabPage.UseVisualStyleBackColor = true;
            // 
            // m_modbusTester
            // 
            this.m_modbusTester.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_modbusTester.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_modbusTester.Location = new System.Drawing.Point(3, 3);
            this.m_modbusTester.Name = "m_modbusTester";
            this.m_modbusTester.ProgramSettings = null;
            this.m_modbusTester.Size = new System.Drawing.Size(770, 481);
            this.m_modbusTester.TabIndex = 0;
            // 
            // m_lonTabPage
            // 
            this.m_lonTabPage.Controls.Add(this.m_lonTester);
            this.m_lonTabPage.Location = new System.Drawing.Point(4, 25);
            this.m_lonTabPage.Name = "m_lonTabPage";
            this.m_lonTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_lonTabPage.Size = new System.Drawing.Size(776, 487);
            this.m_lonTabPage.TabIndex = 1;
            this.m_lonTabPage.Text = "LonWorks®";
            this.m_lonTabPage.UseVisualStyleBackColor = true;
            // 
            // m_lonTester
            // 
            this.m_lonTester.BackColor = System.Drawing.SystemColors.Control;
            this.m_lonTester.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_lonTester.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lonTester.Location = new System.Drawing.Point(3, 3);
            this.m_lonTester.MinimumSize = new System.Drawing.Size(320, 240);
            this.m_lonTester.Name = "m_lonTester";
            this.m_lonTester.ProgramSettings = null;
            this.m_lonTester.Size = new System.Drawing.Size(770, 481);
            this.m_lonTester.TabIndex = 10;
            this.m_lonTester.Tag = "";
            // 
            // m_n2TabPage
            // 
            this.m_n2TabPage.Controls.Add(this.m_n2Tester);
            this.m_n2TabPage.Location = new System.Drawing.Point(4, 25);
            this.m_n2TabPage.Name = "m_n2TabPage";
            this.m_n2TabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_n2TabPage.Size = new System.Drawing.Size(776, 487);
            this.m_n2TabPage.TabIndex = 2;
            this.m_n2TabPage.Text = "Metasys® N2";
            this.m_n2TabPage.UseVisualStyleBackColor = true;
            // 
            // m_n2Tester
            // 
            this.m_n2Tester.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_n2Tester.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_n2Tester.Location = new System.Drawing.Point(3, 3);
            this.m_n2Tester.Name = "m_n2Tester";
            this.m_n2Tester.ProgramSettings = null;
            this.m_n2Tester.Size = new System.Drawing.Size(770, 481);
            this.m_n2Tester.TabIndex = 0;
            // 
            // m_serialTester
            // 
            this.m_serialTester.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_serialTester.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_serialTester.Location = new System.Drawing.Point(3, 3);
            this.m_serialTester.Name = "m_serialTester";
            this.m_serialTester.ProgramSettings = null;
            this.m_serialTester.Size = new System.Drawing.Size(770, 481);
            this.m_serialTester.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.m_statusStrip);
            this.Controls.Add(this.m_menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.m_menuStrip;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.Tag = "";
            this.Text = "MelveNix Bridge Test";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.OnForm_Closing);
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            this.m_tabControl.ResumeLayout(false);
            this.m_serialTabPage.ResumeLayout(false);
            this.m_modbusTabPage.ResumeLayout(false);
            this.m_lonTabPage.ResumeLayout(false);
            this.m_n2TabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
