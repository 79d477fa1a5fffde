/*
 * Builds the "Advanced Setup" page for adaptive modulation and firing mode, with each control tied
 * to a property of Settings.Current. The base constructor runs first: it sizes and hides the page
 * and stores the settings. This constructor then creates the child controls, fills each combo box
 * from an enum and binds it, so the base ReadValues can later load values into them. A selection
 * handler on the firing-mode combo enables the lead-boiler choice for one mode value only.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using LORRIRIA;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	class SettingsDialogPage21 : SettingsDialogPage
	{
		const string DIALOG_GROUP = "Advanced Setup";
		const string DIALOG_PAGES = "Adaptive Modulation,Firing Mode";

		public SettingsDialogPage21(Settings settingsList) : base(settingsList)
		{
			InitializeComponent();

			// adaptive

			Initialize(m_adaptiveModeComboBox, typeof(AdaptiveModulationModeItems));
			// Initialize must come first because it supplies the Name/Value list, so SelectedValue
			// carries the enum's underlying number that the binding exchanges with the setting. If
			// the setting name is missing, the combo turns red instead of throwing.
			BindCurrent(m_adaptiveModeComboBox, "AdaptiveModulationMode");

			Initialize(m_adaptiveWhenComboBox, typeof(AdaptiveModulationWhenItems));
			BindCurrent(m_adaptiveWhenComboBox, "AdaptiveModulationWhen");

			// The limits table supplies the range and the starting value, and the bound setting
			// replaces that default once it is read.
			Initialize(m_adaptiveReleaseUpDown, Limits.AdaptiveModulation.ReleaseTime.Min, Limits.AdaptiveModulation.ReleaseTime.Max, Limits.AdaptiveModulation.ReleaseTime.Default);
			BindCurrent(m_adaptiveReleaseUpDown, "AdaptiveModulationReleaseTime");

			// firingmode

			Initialize(m_firingModeComboBox, typeof(FireModeItems));
			BindCurrent(m_firingModeComboBox, "FiringMode");

			Initialize(m_firingUseLeadComboBox, typeof(YesNoItems));
			BindCurrent(m_firingUseLeadComboBox, "FiringModeUseLeadBoiler");
		}

		#region Properties
		public override string Group
		{
			get { return DIALOG_GROUP; }
		}

		/// <summary>
		/// The comma list yields the two page names this page covers.
		/// </summary>
		public override string[] Pages
		{
			get { return StringConvert.ToArray(DIALOG_PAGES, ','); }
		}
		#endregion

        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
		{
            this.m_fireModeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_firingUseLeadComboBox = new System.Windows.Forms.ComboBox();
            this.m_firingUseLeadLabel = new System.Windows.Forms.Label();
            this.m_firingModeComboBox = new System.Windows.Forms.ComboBox();
            this.m_firingModeLabel = new System.Windows.Forms.Label();
            this.m_spacerPanel = new System.Windows.Forms.Panel();
            this.m_adaptiveGroupBox = new System.Windows.Forms.GroupBox();
            this.m_adaptiveReleaseUnitsLabel = new System.Windows.Forms.Label();
            this.m_adaptiveReleaseUpDown = new LORRIRIA.Controls.IntegerUpDown();
            this.m_adaptiveWhenComboBox = new System.Windows.Forms.ComboBox();
            this.m_adaptiveModeComboBox = new System.Windows.Forms.ComboBox();
            this.m_adaptiveReleaseLabel = new System.Windows.Forms.Label();
            this.m_adaptiveWhenLabel = new System.Windows.Forms.Label();
            this.m_adaptiveModeLabel = new System.Windows.Forms.Label();
            this.m_fireModeGroupBox.SuspendLayout();
            this.m_adaptiveGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_fireModeGroupBox
            // 
            this.m_fireModeGroupBox.Controls.Add(this.m_firingUseLeadComboBox);
            this.m_fireModeGroupBox.Controls.Add(this.m_firingUseLeadLabel);
            this.m_fireModeGroupBox.Controls.Add(this.m_firingModeComboBox);
            this.m_fireModeGroupBox.Controls.Add(this.m_firingModeLabel);
            this.m_fireModeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_fireModeGroupBox.Location = new System.Drawing.Point(0, 125);
            this.m_fireModeGroupBox.Name = "m_fireModeGroupBox";
            this.m_fireModeGroupBox.Size = new System.Drawing.Size(350, 87);
            this.m_fireModeGroupBox.TabIndex = 2;
            this.m_fireModeGroupBox.TabStop = false;
            this.m_fireModeGroupBox.Text = "Firing Mode";
            // 
            // m_firingUseLeadComboBox
            // 
            this.m_firingUseLeadComboBox.FormattingEnabled = true;
            this.m_firingUseLeadComboBox.Location = new System.Drawing.Point(108, 50);
            this.m_firingUseLeadComboBox.Name = "m_firingUseLeadComboBox";
            this.m_firingUseLeadComboBox.Size = new System.Drawing.Size(56, 21);
            this.m_firingUseLeadComboBox.TabIndex = 3;
            // 
            // m_firingUseLeadLabel
            // 
            this.m_firingUseLeadLabel.AutoSize = true;
            this.m_firingUseLeadLabel.Location = new System.Drawing.Point(17, 54);
            this.m_firingUseLeadLabel.Name = "m_firingUseLeadLabel";
            this.m_firingUseLeadLabel.Size = new System.Drawing.Size(85, 13);
            this.m_firingUseLeadLabel.TabIndex = 2;
            this.m_firingUseLeadLabel.Text = "Use Lead Boiler:";
            // 
            // m_firingModeComboBox
            // 
            this.m_firingModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_firingModeComboBox.FormattingEnabled = true;
            this.m_firingModeComboBox.Location = new System.Drawing.Point(108, 23);
            this.m_firingModeComboBox.Name = "m_firingModeComboBox";
            this.m_firingModeComboBox.Size = new System.Drawing.Size(159, 21);
            this.m_firingModeComboBox.TabIndex = 1;
            this.m_firingModeComboBox.SelectedValueChanged += new System.EventHandler(this.OnFireModeComboBox_SelectedValueChanged);
            // 
            // m_firingModeLabel
            // 
            this.m_firingModeLabel.AutoSize = true;
            this.m_firingModeLabel.Location = new System.Drawing.Point(17, 26);
            this.m_firingModeLabel.Name = "m_firingModeLabel";
            this.m_firingModeLabel.Size = new System.Drawing.Size(65, 13);
            this.m_firingModeLabel.TabIndex = 0;
            this.m_firingModeLabel.Text = "Firing Mode:";
            // 
            // m_spacerPanel
            // 
            this.m_spacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_spacerPanel.Location = new System.Drawing.Point(0, 110);
            this.m_spacerPanel.Name = "m_spacerPanel";
            this.m_spacerPanel.Size = new System.Drawing.Size(350, 15);
            this.m_spacerPanel.TabIndex = 1;
            // 
            // m_adaptiveGroupBox
            // 
            this.m_adaptiveGroupBox.Controls.Add(this.m_adaptiveReleaseUnitsLabel);
            this.m_adaptiveGroupBox.Controls.Add(this.m_adaptiveReleaseUpDown);
            this.m_adaptiveGroupBox.Controls.Add(this.m_adaptiveWhenComboBox);
            this.m_adaptiveGroupBox.Controls.Add(this.m_adaptiveModeComboBox);
            this.m_adaptiveGroupBox.Controls.Add(this.m_adaptiveReleaseLabel);
            this.m_adaptiveGroupBox.Controls.Add(this.m_adaptiveWhenLabel);
            this.m_adaptiveGroupBox.Controls.Add(this.m_adaptiveModeLabel);
            this.m_adaptiveGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_adaptiveGroupBox.Location = new System.Drawing.Point(0, 0);
            this.m_adaptiveGroupBox.Name = "m_adaptiveGroupBox";
            this.m_adaptiveGroupBox.Size = new System.Drawing.Size(350, 110);
            this.m_adaptiveGroupBox.TabIndex = 0;
            this.m_adaptiveGroupBox.TabStop = false;
            this.m_adaptiveGroupBox.Text = "Adaptive Modulation";
            // 
            // m_adaptiveReleaseUnitsLabel
            // 
            this.m_adaptiveReleaseUnitsLabel.AutoSize = true;
            this.m_adaptiveReleaseUnitsLabel.Location = new System.Drawing.Point(167, 80);
            this.m_adaptiveReleaseUnitsLabel.Name = "m_adaptiveReleaseUnitsLabel";
            this.m_adaptiveReleaseUnitsLabel.Size = new System.Drawing.Size(47, 13);
            this.m_adaptiveReleaseUnitsLabel.TabIndex = 6;
            this.m_adaptiveReleaseUnitsLabel.Text = "seconds";
            // 
            // m_adaptiveReleaseUpDown
            // 
            this.m_adaptiveReleaseUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.m_adaptiveReleaseUpDown.Format = null;
            this.m_adaptiveReleaseUpDown.Location = new System.Drawing.Point(108, 76);
            this.m_adaptiveReleaseUpDown.Name = "m_adaptiveReleaseUpDown";
            this.m_adaptiveReleaseUpDown.Size = new System.Drawing.Size(56, 20);
            this.m_adaptiveReleaseUpDown.TabIndex = 5;
            this.m_adaptiveReleaseUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_adaptiveWhenComboBox
            // 
            this.m_adaptiveWhenComboBox.FormattingEnabled = true;
            this.m_adaptiveWhenComboBox.Location = new System.Drawing.Point(108, 49);
            this.m_adaptiveWhenComboBox.Name = "m_adaptiveWhenComboBox";
            this.m_adaptiveWhenComboBox.Size = new System.Drawing.Size(100, 21);
            this.m_adaptiveWhenComboBox.TabIndex = 3;
            // 
            // m_adaptiveModeComboBox
            // 
            this.m_adaptiveModeComboBox.FormattingEnabled = true;
            this.m_adaptiveModeComboBox.Location = new System.Drawing.Point(108, 23);
            this.m_adaptiveModeComboBox.Name = "m_adaptiveModeComboBox";
            this.m_adaptiveModeComboBox.Size = new System.Drawing.Size(100, 21);
            this.m_adaptiveModeComboBox.TabIndex = 1;
            // 
            // m_adaptiveReleaseLabel
            // 
            this.m_adaptiveReleaseLabel.AutoSize = true;
            this.m_adaptiveReleaseLabel.Location = new System.Drawing.Point(17, 80);
            this.m_adaptiveReleaseLabel.Name = "m_adaptiveReleaseLabel";
            this.m_adaptiveReleaseLabel.Size = new System.Drawing.Size(79, 13);
            this.m_adaptiveReleaseLabel.TabIndex = 4;
            this.m_adaptiveReleaseLabel.Text = "Delay Release:";
            // 
            // m_adaptiveWhenLabel
            // 
            this.m_adaptiveWhenLabel.AutoSize = true;
            this.m_adaptiveWhenLabel.Location = new System.Drawing.Point(17, 53);
            this.m_adaptiveWhenLabel.Name = "m_adaptiveWhenLabel";
            this.m_adaptiveWhenLabel.Size = new System.Drawing.Size(64, 13);
            this.m_adaptiveWhenLabel.TabIndex = 2;
            this.m_adaptiveWhenLabel.Text = "Drop Down:";
            // 
            // m_adaptiveModeLabel
            // 
            this.m_adaptiveModeLabel.AutoSize = true;
            this.m_adaptiveModeLabel.Location = new System.Drawing.Point(17, 27);
            this.m_adaptiveModeLabel.Name = "m_adaptiveModeLabel";
            this.m_adaptiveModeLabel.Size = new System.Drawing.Size(37, 13);
            this.m_adaptiveModeLabel.TabIndex = 0;
            this.m_adaptiveModeLabel.Text = "Mode:";
            // 
            // SettingsDialogPage21
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_fireModeGroupBox);
            this.Controls.Add(this.m_spacerPanel);
            this.Controls.Add(this.m_adaptiveGroupBox);
            this.Name = "SettingsDialogPage21";
            this.m_fireModeGroupBox.ResumeLayout(false);
            this.m_fireModeGroupBox.PerformLayout();
            this.m_adaptiveGroupBox.ResumeLayout(false);
            this.m_adaptiveGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Required designer variable.
        /// </summary>

        #region non-generated Components
        private System.ComponentModel.IContainer components = null;
		#endregion
		#endregion

        private System.Windows.Forms.GroupBox m_fireModeGroupBox;
        private System.Windows.Forms.ComboBox m_firingModeComboBox;
        private System.Windows.Forms.Label m_firingModeLabel;
        private System.Windows.Forms.Panel m_spacerPanel;
        private System.Windows.Forms.GroupBox m_adaptiveGroupBox;
        private System.Windows.Forms.Label m_adaptiveReleaseLabel;
        private System.Windows.Forms.Label m_adaptiveWhenLabel;
        private System.Windows.Forms.Label m_adaptiveModeLabel;
        private System.Windows.Forms.ComboBox m_adaptiveWhenComboBox;
        private System.Windows.Forms.ComboBox m_adaptiveModeComboBox;
        private System.Windows.Forms.Label m_adaptiveReleaseUnitsLabel;
        private IntegerUpDown m_adaptiveReleaseUpDown;
        private System.Windows.Forms.ComboBox m_firingUseLeadComboBox;
        private System.Windows.Forms.Label m_firingUseLeadLabel;

        /// <summary>
        /// This handler is wired in InitializeComponent, so it can also run when Initialize or a
        /// binding changes the selection. Index 0 leaves the lead-boiler controls as they are. For
        /// any other entry they are enabled only when the underlying value is 2, so value 2 enables
        /// them and value 1 disables them.
        /// </summary>
        private void OnFireModeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // firemode Lead boiler combo
            if (m_firingModeComboBox.SelectedIndex > 0)
            {
                byte num = Convert.ToByte(m_firingModeComboBox.SelectedValue);
                bool lead = (num == 2);

                m_firingUseLeadLabel.Enabled = lead;
                m_firingUseLeadComboBox.Enabled = lead;
            }
        }
    }
}
