/*
 * Builds a settings page of two group boxes, system pump options at the top and local pump options
 * below, and ties each input control to a named setting. The constructor must call
 * InitializeComponent before the Initialize and BindCurrent helpers, because the controls they
 * configure are created there. Each control gets its range or item list first and its setting
 * binding second. Group and Pages report where the page sits, under "Setup" with the page name
 * "Pump Options".
 */
using LORRIRIA;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
    #region SettingsDialogPage12 Class

    // Notes:
    //		1. This class provides the control code for the SettingsDialogPage12 dialog.

    /// <summary>
    /// Provides the dialog page for 'Setup, Pump Options' settings
    /// </summary>
    internal class SettingsDialogPage12 : SettingsDialogPage
    {
        #region Class Data
        //Static
        private const string DIALOG_GROUP			= "Setup";
        /// <summary>
        /// Pages returns this text split on ','. It holds no comma, so it yields one page name.
        /// </summary>
        private const string DIALOG_PAGES			= "Pump Options";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        #endregion

		#region Windows Designer generated code
		
		/// <summary>
		/// The local group box holds fifteen of these controls, including the flow prove and master
		/// remains-on rows, and the system group box holds the other seven.
		/// </summary>
		private System.Windows.Forms.GroupBox m_localGroupBox;
		private System.Windows.Forms.ComboBox m_localDeltaTempEnableComboBox;
		private System.Windows.Forms.Label m_localDeltaTempEnableLabel;
		private System.Windows.Forms.ComboBox m_localAlwaysEnabledComboBox;
		private System.Windows.Forms.Label m_localPostPurgeUnitsLabel;
		private System.Windows.Forms.NumericUpDown m_localPostPurgeUpDown;
		private System.Windows.Forms.Label m_localPostPurgeLabel;
		private System.Windows.Forms.Label m_deltaTempUnitsLabel;
		private System.Windows.Forms.NumericUpDown m_localDeltaTempUpDown;
		private System.Windows.Forms.Label m_localAlwaysEnabledLabel;
		private System.Windows.Forms.Label m_localDeltaTempLabel;
		private System.Windows.Forms.GroupBox m_systemGroupBox;
		private System.Windows.Forms.ComboBox m_systemAlwaysEnabledComboBox;
		private System.Windows.Forms.Label m_systemPostPurgeUnitsLabel;
		private System.Windows.Forms.NumericUpDown m_systemPostPurgeUpDown;
		private System.Windows.Forms.Label m_systemPostPurgeLabel;
		private System.Windows.Forms.Label m_systemAlwaysEnabledLabel;
		private System.Windows.Forms.ComboBox m_systemSummerJogComboBox;
		private System.Windows.Forms.Label m_systemSummerJogLabel;
		private System.Windows.Forms.Label m_flowProveUnitsLabel;
		private System.Windows.Forms.NumericUpDown m_flowProveUpDown;
		private System.Windows.Forms.Label m_flowProveLabel;
		private System.Windows.Forms.ComboBox m_masterRemainsOnComboBox;
		private System.Windows.Forms.Label m_masterRemainsOnLabel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing is true only on an explicit Dispose call. Managed components are released
			// only in that case, never during finalization.
			if( disposing )
			{
				// Nothing in this class assigns components, so it stays null unless set elsewhere
				// and the check avoids a null call.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the base control releases its own resources.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_localGroupBox = new System.Windows.Forms.GroupBox();
			this.m_flowProveUnitsLabel = new System.Windows.Forms.Label();
			this.m_flowProveUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_flowProveLabel = new System.Windows.Forms.Label();
			this.m_masterRemainsOnComboBox = new System.Windows.Forms.ComboBox();
			this.m_masterRemainsOnLabel = new System.Windows.Forms.Label();
			this.m_localDeltaTempEnableComboBox = new System.Windows.Forms.ComboBox();
			this.m_localDeltaTempEnableLabel = new System.Windows.Forms.Label();
			this.m_localAlwaysEnabledComboBox = new System.Windows.Forms.ComboBox();
			this.m_localPostPurgeUnitsLabel = new System.Windows.Forms.Label();
			this.m_localPostPurgeUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_localPostPurgeLabel = new System.Windows.Forms.Label();
			this.m_deltaTempUnitsLabel = new System.Windows.Forms.Label();
			this.m_localDeltaTempUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_localAlwaysEnabledLabel = new System.Windows.Forms.Label();
			this.m_localDeltaTempLabel = new System.Windows.Forms.Label();
			this.m_systemGroupBox = new System.Windows.Forms.GroupBox();
			this.m_systemSummerJogComboBox = new System.Windows.Forms.ComboBox();
			this.m_systemSummerJogLabel = new System.Windows.Forms.Label();
			this.m_systemAlwaysEnabledComboBox = new System.Windows.Forms.ComboBox();
			this.m_systemPostPurgeUnitsLabel = new System.Windows.Forms.Label();
			this.m_systemPostPurgeUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_systemPostPurgeLabel = new System.Windows.Forms.Label();
			this.m_systemAlwaysEnabledLabel = new System.Windows.Forms.Label();
			this.m_localGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_flowProveUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_localPostPurgeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_localDeltaTempUpDown)).BeginInit();
			this.m_systemGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_systemPostPurgeUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_localGroupBox
			// 
			this.m_localGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_localGroupBox.Controls.Add(this.m_flowProveUnitsLabel);
			this.m_localGroupBox.Controls.Add(this.m_flowProveUpDown);
			this.m_localGroupBox.Controls.Add(this.m_flowProveLabel);
			this.m_localGroupBox.Controls.Add(this.m_masterRemainsOnComboBox);
			this.m_localGroupBox.Controls.Add(this.m_masterRemainsOnLabel);
			this.m_localGroupBox.Controls.Add(this.m_localDeltaTempEnableComboBox);
			this.m_localGroupBox.Controls.Add(this.m_localDeltaTempEnableLabel);
			this.m_localGroupBox.Controls.Add(this.m_localAlwaysEnabledComboBox);
			this.m_localGroupBox.Controls.Add(this.m_localPostPurgeUnitsLabel);
			this.m_localGroupBox.Controls.Add(this.m_localPostPurgeUpDown);
			this.m_localGroupBox.Controls.Add(this.m_localPostPurgeLabel);
			this.m_localGroupBox.Controls.Add(this.m_deltaTempUnitsLabel);
			this.m_localGroupBox.Controls.Add(this.m_localDeltaTempUpDown);
			this.m_localGroupBox.Controls.Add(this.m_localAlwaysEnabledLabel);
			this.m_localGroupBox.Controls.Add(this.m_localDeltaTempLabel);
			this.m_localGroupBox.Location = new System.Drawing.Point(0, 117);
			this.m_localGroupBox.Name = "m_localGroupBox";
			this.m_localGroupBox.Size = new System.Drawing.Size(350, 180);
			this.m_localGroupBox.TabIndex = 1;
			this.m_localGroupBox.TabStop = false;
			this.m_localGroupBox.Text = "Local Pump Options";
			// 
			// m_flowProveUnitsLabel
			// 
			this.m_flowProveUnitsLabel.AutoSize = true;
			this.m_flowProveUnitsLabel.Location = new System.Drawing.Point(259, 157);
			this.m_flowProveUnitsLabel.Name = "m_flowProveUnitsLabel";
			this.m_flowProveUnitsLabel.Size = new System.Drawing.Size(47, 13);
			this.m_flowProveUnitsLabel.TabIndex = 14;
			this.m_flowProveUnitsLabel.Text = "seconds";
			// 
			// m_flowProveUpDown
			// 
			this.m_flowProveUpDown.Location = new System.Drawing.Point(190, 153);
			this.m_flowProveUpDown.Name = "m_flowProveUpDown";
			this.m_flowProveUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_flowProveUpDown.TabIndex = 13;
			// 
			// m_flowProveLabel
			// 
			this.m_flowProveLabel.AutoSize = true;
			this.m_flowProveLabel.Location = new System.Drawing.Point(17, 154);
			this.m_flowProveLabel.Name = "m_flowProveLabel";
			this.m_flowProveLabel.Size = new System.Drawing.Size(63, 13);
			this.m_flowProveLabel.TabIndex = 12;
			this.m_flowProveLabel.Text = "Flow Prove:";
			// 
			// m_masterRemainsOnComboBox
			// 
			this.m_masterRemainsOnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_masterRemainsOnComboBox.FormattingEnabled = true;
			this.m_masterRemainsOnComboBox.Location = new System.Drawing.Point(190, 126);
			this.m_masterRemainsOnComboBox.Name = "m_masterRemainsOnComboBox";
			this.m_masterRemainsOnComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_masterRemainsOnComboBox.TabIndex = 11;
			// 
			// m_masterRemainsOnLabel
			// 
			this.m_masterRemainsOnLabel.AutoSize = true;
			this.m_masterRemainsOnLabel.Location = new System.Drawing.Point(17, 129);
			this.m_masterRemainsOnLabel.Name = "m_masterRemainsOnLabel";
			this.m_masterRemainsOnLabel.Size = new System.Drawing.Size(165, 13);
			this.m_masterRemainsOnLabel.TabIndex = 10;
			this.m_masterRemainsOnLabel.Text = "Master Pump/Valve Remains On:";
			// 
			// m_localDeltaTempEnableComboBox
			// 
			this.m_localDeltaTempEnableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_localDeltaTempEnableComboBox.FormattingEnabled = true;
			this.m_localDeltaTempEnableComboBox.Location = new System.Drawing.Point(190, 22);
			this.m_localDeltaTempEnableComboBox.Name = "m_localDeltaTempEnableComboBox";
			this.m_localDeltaTempEnableComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_localDeltaTempEnableComboBox.TabIndex = 1;
			// 
			// m_localDeltaTempEnableLabel
			// 
			this.m_localDeltaTempEnableLabel.AutoSize = true;
			this.m_localDeltaTempEnableLabel.Location = new System.Drawing.Point(17, 26);
			this.m_localDeltaTempEnableLabel.Name = "m_localDeltaTempEnableLabel";
			this.m_localDeltaTempEnableLabel.Size = new System.Drawing.Size(134, 13);
			this.m_localDeltaTempEnableLabel.TabIndex = 0;
			this.m_localDeltaTempEnableLabel.Text = "Delta Temperature Enable:";
			// 
			// m_localAlwaysEnabledComboBox
			// 
			this.m_localAlwaysEnabledComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_localAlwaysEnabledComboBox.FormattingEnabled = true;
			this.m_localAlwaysEnabledComboBox.Location = new System.Drawing.Point(190, 100);
			this.m_localAlwaysEnabledComboBox.Name = "m_localAlwaysEnabledComboBox";
			this.m_localAlwaysEnabledComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_localAlwaysEnabledComboBox.TabIndex = 9;
			// 
			// m_localPostPurgeUnitsLabel
			// 
			this.m_localPostPurgeUnitsLabel.AutoSize = true;
			this.m_localPostPurgeUnitsLabel.Location = new System.Drawing.Point(259, 78);
			this.m_localPostPurgeUnitsLabel.Name = "m_localPostPurgeUnitsLabel";
			this.m_localPostPurgeUnitsLabel.Size = new System.Drawing.Size(47, 13);
			this.m_localPostPurgeUnitsLabel.TabIndex = 7;
			this.m_localPostPurgeUnitsLabel.Text = "seconds";
			// 
			// m_localPostPurgeUpDown
			// 
			this.m_localPostPurgeUpDown.Location = new System.Drawing.Point(190, 74);
			this.m_localPostPurgeUpDown.Name = "m_localPostPurgeUpDown";
			this.m_localPostPurgeUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_localPostPurgeUpDown.TabIndex = 6;
			// 
			// m_localPostPurgeLabel
			// 
			this.m_localPostPurgeLabel.AutoSize = true;
			this.m_localPostPurgeLabel.Location = new System.Drawing.Point(17, 78);
			this.m_localPostPurgeLabel.Name = "m_localPostPurgeLabel";
			this.m_localPostPurgeLabel.Size = new System.Drawing.Size(88, 13);
			this.m_localPostPurgeLabel.TabIndex = 5;
			this.m_localPostPurgeLabel.Text = "Post Purge Time:";
			// 
			// m_deltaTempUnitsLabel
			// 
			this.m_deltaTempUnitsLabel.AutoSize = true;
			this.m_deltaTempUnitsLabel.Location = new System.Drawing.Point(259, 52);
			this.m_deltaTempUnitsLabel.Name = "m_deltaTempUnitsLabel";
			this.m_deltaTempUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_deltaTempUnitsLabel.TabIndex = 4;
			this.m_deltaTempUnitsLabel.Text = "°F";
			// 
			// m_localDeltaTempUpDown
			// 
			this.m_localDeltaTempUpDown.Location = new System.Drawing.Point(190, 48);
			this.m_localDeltaTempUpDown.Name = "m_localDeltaTempUpDown";
			this.m_localDeltaTempUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_localDeltaTempUpDown.TabIndex = 3;
			// 
			// m_localAlwaysEnabledLabel
			// 
			this.m_localAlwaysEnabledLabel.AutoSize = true;
			this.m_localAlwaysEnabledLabel.Location = new System.Drawing.Point(17, 104);
			this.m_localAlwaysEnabledLabel.Name = "m_localAlwaysEnabledLabel";
			this.m_localAlwaysEnabledLabel.Size = new System.Drawing.Size(85, 13);
			this.m_localAlwaysEnabledLabel.TabIndex = 8;
			this.m_localAlwaysEnabledLabel.Text = "Always Enabled:";
			// 
			// m_localDeltaTempLabel
			// 
			this.m_localDeltaTempLabel.AutoSize = true;
			this.m_localDeltaTempLabel.Location = new System.Drawing.Point(17, 52);
			this.m_localDeltaTempLabel.Name = "m_localDeltaTempLabel";
			this.m_localDeltaTempLabel.Size = new System.Drawing.Size(98, 13);
			this.m_localDeltaTempLabel.TabIndex = 2;
			this.m_localDeltaTempLabel.Text = "Delta Temperature:";
			// 
			// m_systemGroupBox
			// 
			this.m_systemGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_systemGroupBox.Controls.Add(this.m_systemSummerJogComboBox);
			this.m_systemGroupBox.Controls.Add(this.m_systemSummerJogLabel);
			this.m_systemGroupBox.Controls.Add(this.m_systemAlwaysEnabledComboBox);
			this.m_systemGroupBox.Controls.Add(this.m_systemPostPurgeUnitsLabel);
			this.m_systemGroupBox.Controls.Add(this.m_systemPostPurgeUpDown);
			this.m_systemGroupBox.Controls.Add(this.m_systemPostPurgeLabel);
			this.m_systemGroupBox.Controls.Add(this.m_systemAlwaysEnabledLabel);
			this.m_systemGroupBox.Location = new System.Drawing.Point(0, 0);
			this.m_systemGroupBox.Name = "m_systemGroupBox";
			this.m_systemGroupBox.Size = new System.Drawing.Size(350, 110);
			this.m_systemGroupBox.TabIndex = 0;
			this.m_systemGroupBox.TabStop = false;
			this.m_systemGroupBox.Text = "System Pump Options";
			// 
			// m_systemSummerJogComboBox
			// 
			this.m_systemSummerJogComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_systemSummerJogComboBox.FormattingEnabled = true;
			this.m_systemSummerJogComboBox.Location = new System.Drawing.Point(165, 76);
			this.m_systemSummerJogComboBox.Name = "m_systemSummerJogComboBox";
			this.m_systemSummerJogComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_systemSummerJogComboBox.TabIndex = 6;
			// 
			// m_systemSummerJogLabel
			// 
			this.m_systemSummerJogLabel.AutoSize = true;
			this.m_systemSummerJogLabel.Location = new System.Drawing.Point(17, 80);
			this.m_systemSummerJogLabel.Name = "m_systemSummerJogLabel";
			this.m_systemSummerJogLabel.Size = new System.Drawing.Size(98, 13);
			this.m_systemSummerJogLabel.TabIndex = 5;
			this.m_systemSummerJogLabel.Text = "Summer Pump Jog:";
			// 
			// m_systemAlwaysEnabledComboBox
			// 
			this.m_systemAlwaysEnabledComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_systemAlwaysEnabledComboBox.FormattingEnabled = true;
			this.m_systemAlwaysEnabledComboBox.Location = new System.Drawing.Point(165, 49);
			this.m_systemAlwaysEnabledComboBox.Name = "m_systemAlwaysEnabledComboBox";
			this.m_systemAlwaysEnabledComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_systemAlwaysEnabledComboBox.TabIndex = 4;
			// 
			// m_systemPostPurgeUnitsLabel
			// 
			this.m_systemPostPurgeUnitsLabel.AutoSize = true;
			this.m_systemPostPurgeUnitsLabel.Location = new System.Drawing.Point(233, 27);
			this.m_systemPostPurgeUnitsLabel.Name = "m_systemPostPurgeUnitsLabel";
			this.m_systemPostPurgeUnitsLabel.Size = new System.Drawing.Size(47, 13);
			this.m_systemPostPurgeUnitsLabel.TabIndex = 2;
			this.m_systemPostPurgeUnitsLabel.Text = "seconds";
			// 
			// m_systemPostPurgeUpDown
			// 
			this.m_systemPostPurgeUpDown.Location = new System.Drawing.Point(165, 23);
			this.m_systemPostPurgeUpDown.Name = "m_systemPostPurgeUpDown";
			this.m_systemPostPurgeUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_systemPostPurgeUpDown.TabIndex = 1;
			// 
			// m_systemPostPurgeLabel
			// 
			this.m_systemPostPurgeLabel.AutoSize = true;
			this.m_systemPostPurgeLabel.Location = new System.Drawing.Point(17, 27);
			this.m_systemPostPurgeLabel.Name = "m_systemPostPurgeLabel";
			this.m_systemPostPurgeLabel.Size = new System.Drawing.Size(88, 13);
			this.m_systemPostPurgeLabel.TabIndex = 0;
			this.m_systemPostPurgeLabel.Text = "Post Purge Time:";
			// 
			// m_systemAlwaysEnabledLabel
			// 
			this.m_systemAlwaysEnabledLabel.AutoSize = true;
			this.m_systemAlwaysEnabledLabel.Location = new System.Drawing.Point(17, 53);
			this.m_systemAlwaysEnabledLabel.Name = "m_systemAlwaysEnabledLabel";
			this.m_systemAlwaysEnabledLabel.Size = new System.Drawing.Size(85, 13);
			this.m_systemAlwaysEnabledLabel.TabIndex = 3;
			this.m_systemAlwaysEnabledLabel.Text = "Always Enabled:";
			// 
			// SettingsDialogPage12
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_systemGroupBox);
			this.Controls.Add(this.m_localGroupBox);
			this.Name = "SettingsDialogPage12";
			this.m_localGroupBox.ResumeLayout(false);
			this.m_localGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_flowProveUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_localPostPurgeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_localDeltaTempUpDown)).EndInit();
			this.m_systemGroupBox.ResumeLayout(false);
			this.m_systemGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_systemPostPurgeUpDown)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion

		#endregion

        #region Class Constructor

        /// <summary>
        /// Creates an instance of the dialog class.  Specify an settings class
        /// to initialize dialog with
        /// </summary>
        /// <param name="settingsList">An list of settings</param>
        public SettingsDialogPage12(Settings settingsList) : base(settingsList)
        {
            //Required by Designer
            InitializeComponent();
            //
            //Setup Dialog Page Controls
            //

            Initialize(m_systemPostPurgeUpDown, 1, 60, 2);
            // The numeric arguments follow the same min, max, default order as the Limits calls
            // below. Here that is 1 to 60 with 2 as the default, shown in seconds.
            BindCurrent(m_systemPostPurgeUpDown, "SystemPumpPostPurgeTime");
            //
            Initialize(m_systemAlwaysEnabledComboBox, typeof(YesNoItems));
            // The item list comes from the YesNoItems type rather than literal strings.
            BindCurrent(m_systemAlwaysEnabledComboBox, "SystemPumpAlwaysOn");
            //
            Initialize(m_systemSummerJogComboBox, typeof(MondayToSundayOffItems));
            // Summer jog choices come from MondayToSundayOffItems.
            BindCurrent(m_systemSummerJogComboBox, "SystemPumpSummerJog");
            //
            Initialize(m_localDeltaTempEnableComboBox, typeof(OnOffItems));
            BindCurrent(m_localDeltaTempEnableComboBox, "LocalPumpDeltaTempEnabled");
            //
            Initialize(m_localDeltaTempUpDown,
                (decimal)Limits.LocalPumpDeltaTemp.Min,
                (decimal)Limits.LocalPumpDeltaTemp.Max,
                (decimal)Limits.LocalPumpDeltaTemp.Default);
            // Range and default come from Limits.LocalPumpDeltaTemp, cast to decimal for the
            // up-down, and the unit label shows °F.
            BindCurrent(m_localDeltaTempUpDown, "LocalPumpDeltaTemp");
            //
            Initialize(m_localPostPurgeUpDown, 1, 60, 2);
            // Uses the same literal 1 to 60 range and default of 2 as the system post purge time.
            BindCurrent(m_localPostPurgeUpDown, "LocalPumpPostPurgeTime");
            //
            Initialize(m_localAlwaysEnabledComboBox, typeof(YesNoItems));
            BindCurrent(m_localAlwaysEnabledComboBox, "LocalPumpAlwaysOn");
            //
            Initialize(m_masterRemainsOnComboBox, typeof(YesNoItems));
            // Sits in the local group box although the setting name has no "Local" prefix.
            BindCurrent(m_masterRemainsOnComboBox , "MasterPumpRemainsOn");
            //
            Initialize(m_flowProveUpDown, (decimal)Limits.FlowProveTime.Min, (decimal)Limits.FlowProveTime.Max,
                (decimal)Limits.FlowProveTime.Default);
            // Flow prove limits come from Limits.FlowProveTime, and the value is shown in seconds.
            BindCurrent(m_flowProveUpDown, "FlowProveTime");
        }
        #endregion

        #region Class Properties

        /// <summary>
        /// Get the group name for this dialog box
        /// </summary>
        public override string Group
        {
            // Every instance reports the same group, so the page is always listed under "Setup".
            get {return SettingsDialogPage12.DIALOG_GROUP;}
        }

        /// <summary>
        /// Get the page names of this dialog box
        /// </summary>
        public override string[] Pages
        {
             // To list this page under more names, add them to DIALOG_PAGES separated by the ','
             // passed here.
             get { return StringConvert.ToArray(SettingsDialogPage12.DIALOG_PAGES, ','); }
        }

        #endregion
    }
    #endregion
}
