/*
 * Builds the domestic hot water settings page: four yes/no combo boxes (enabled, use sensor,
 * priority, master) and three numeric boxes (setpoint, differential, post purge) whose minimum,
 * maximum and default come from Limits.DHW. The constructor calls InitializeComponent first so the
 * controls exist. It then calls Initialize before BindCurrent for each control, passing a setting
 * name such as "DHWBand" for the differential box. Group and Pages tell the dialog where the page
 * belongs, and Dispose releases the designer container.
 */
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	/// <summary>
	///   Setup Dialog Page 17 for the Setup Dialog Box.
	/// </summary>
	internal class SettingsDialogPage17 : SettingsDialogPage
	{
		private const string DIALOG_GROUP = "Setup";
		/// <summary>
		/// Also the group box caption, so this text appears both in the page list produced by Pages
		/// and as the title on screen.
		/// </summary>
		private const string DIALOG_PAGES = "Domestic Hot Water";

		/// <summary>
		/// Holds all seventeen child controls. Their tab indexes rise row by row: enabled 1,
		/// setpoint 3, differential 6, use sensor 9, priority 11, post purge 13, master 16, so Tab
		/// moves from top to bottom. The box is 223 pixels high, enough for the last row at y 186
		/// plus its 21-pixel height (207).
		/// </summary>
		private System.Windows.Forms.GroupBox m_groupbox;
		/// <summary>
		/// Bound to the setting named "DHWBand", whose range comes from Limits.DHW.Band. Its °F
		/// units label is separate display text.
		/// </summary>
		private System.Windows.Forms.NumericUpDown m_differentialUpDown;
		private System.Windows.Forms.Label m_differentialLabel;
		private System.Windows.Forms.NumericUpDown m_setpointUpDown;
		private System.Windows.Forms.Label m_setpointLabel;
		private System.Windows.Forms.ComboBox m_enabledComboBox;
		private System.Windows.Forms.Label m_enabledLabel;
		/// <summary>
		/// Shown next to a "seconds" label, with its range taken from Limits.DHW.PostPurge.
		/// </summary>
		private System.Windows.Forms.NumericUpDown m_postPurgeUpDown;
		private System.Windows.Forms.Label m_postPurgeLabel;
		private System.Windows.Forms.ComboBox m_priorityComboBox;
		private System.Windows.Forms.Label m_priorityLabel;
		private System.Windows.Forms.ComboBox m_useSensorComboBox;
		private System.Windows.Forms.Label m_useSensorLabel;
		private System.Windows.Forms.Label m_postPurgeUnitsLabel;
		private System.Windows.Forms.Label m_differentialUnitsLabel;
		private System.Windows.Forms.Label m_setpointUnitsLabel;
		private System.Windows.Forms.ComboBox m_masterComboBox;
		private System.Windows.Forms.Label m_masterLabel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///   Constructor
		/// </summary>
		public SettingsDialogPage17(Settings settingsList) : base(settingsList)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialize the DHW Enabled combobox.
			Initialize(m_enabledComboBox, typeof(YesNoItems));
	
			// Bind the combo box to the DHW Enabled setting
			BindCurrent(m_enabledComboBox, "DHWEnabled");

			// Initialize the DHW Setpoint control.
			Initialize(m_setpointUpDown,(decimal) Limits.DHW.Setpoint.Min, (decimal) Limits.DHW.Setpoint.Max, (decimal) Limits.DHW.Setpoint.Default);
	
			// Bind the numeric field to the DHW Setpoint setting
			BindCurrent(m_setpointUpDown, "DHWSetpoint");

			// Initialize the DHW Differential control.
			Initialize(m_differentialUpDown, (decimal) Limits.DHW.Band.Min, (decimal) Limits.DHW.Band.Max, (decimal) Limits.DHW.Band.Default);
	
			// Bind the numeric field to the DHW Differential setting
			BindCurrent(m_differentialUpDown, "DHWBand");

			// Initialize the DHW Use Sensor combobox.
			Initialize(m_useSensorComboBox, typeof(YesNoItems));
	
			// Bind the combo box to the DHW Use Sensor setting
			BindCurrent(m_useSensorComboBox, "DHWUseSensor");

			// Initialize the DHW Priority combobox.
			Initialize(m_priorityComboBox, typeof(YesNoItems));
	
			// Bind the combo box to the DHW Priority setting
			BindCurrent(m_priorityComboBox, "DHWPriority");

			// Initialize the DHW Post Purge control.
			Initialize(m_postPurgeUpDown,(decimal) Limits.DHW.PostPurge.Min, (decimal) Limits.DHW.PostPurge.Max, (decimal) Limits.DHW.PostPurge.Default);
	
			// Bind the numeric field to the DHW Post Purge setting
			BindCurrent(m_postPurgeUpDown, "DHWPostPurge");

			// Initialize the DHW Master combobox.
			Initialize(m_masterComboBox, typeof(YesNoItems));
	
			// Bind the combo box to the DHW Master setting
			BindCurrent(m_masterComboBox, "DHWMaster");
		}

		/// <summary>
		///   Get the group.
		/// </summary>
		public override string Group
		{
			get
			{
				return(DIALOG_GROUP);
			}
		}

		/// <summary>
		///   Get the pages.
		/// </summary>
		public override string[] Pages
		{
			get
			{
				return(LORRIRIA.StringConvert.ToArray(DIALOG_PAGES,','));
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called whether or not disposing is true, so the base control always gets its own
			// cleanup call after the designer container is handled.
			base.Dispose( disposing );
		}

		#region Private ******

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_groupbox = new System.Windows.Forms.GroupBox();
			this.m_masterComboBox = new System.Windows.Forms.ComboBox();
			this.m_masterLabel = new System.Windows.Forms.Label();
			this.m_postPurgeUnitsLabel = new System.Windows.Forms.Label();
			this.m_differentialUnitsLabel = new System.Windows.Forms.Label();
			this.m_setpointUnitsLabel = new System.Windows.Forms.Label();
			this.m_postPurgeUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_postPurgeLabel = new System.Windows.Forms.Label();
			this.m_priorityComboBox = new System.Windows.Forms.ComboBox();
			this.m_priorityLabel = new System.Windows.Forms.Label();
			this.m_useSensorComboBox = new System.Windows.Forms.ComboBox();
			this.m_useSensorLabel = new System.Windows.Forms.Label();
			this.m_differentialUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_differentialLabel = new System.Windows.Forms.Label();
			this.m_setpointUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_setpointLabel = new System.Windows.Forms.Label();
			this.m_enabledComboBox = new System.Windows.Forms.ComboBox();
			this.m_enabledLabel = new System.Windows.Forms.Label();
			this.m_groupbox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_postPurgeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_differentialUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_setpointUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_groupbox
			// 
			this.m_groupbox.Controls.Add(this.m_masterComboBox);
			this.m_groupbox.Controls.Add(this.m_masterLabel);
			this.m_groupbox.Controls.Add(this.m_postPurgeUnitsLabel);
			this.m_groupbox.Controls.Add(this.m_differentialUnitsLabel);
			this.m_groupbox.Controls.Add(this.m_setpointUnitsLabel);
			this.m_groupbox.Controls.Add(this.m_postPurgeUpDown);
			this.m_groupbox.Controls.Add(this.m_postPurgeLabel);
			this.m_groupbox.Controls.Add(this.m_priorityComboBox);
			this.m_groupbox.Controls.Add(this.m_priorityLabel);
			this.m_groupbox.Controls.Add(this.m_useSensorComboBox);
			this.m_groupbox.Controls.Add(this.m_useSensorLabel);
			this.m_groupbox.Controls.Add(this.m_differentialUpDown);
			this.m_groupbox.Controls.Add(this.m_differentialLabel);
			this.m_groupbox.Controls.Add(this.m_setpointUpDown);
			this.m_groupbox.Controls.Add(this.m_setpointLabel);
			this.m_groupbox.Controls.Add(this.m_enabledComboBox);
			this.m_groupbox.Controls.Add(this.m_enabledLabel);
			this.m_groupbox.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_groupbox.Location = new System.Drawing.Point(0, 0);
			this.m_groupbox.Name = "m_groupbox";
			this.m_groupbox.Size = new System.Drawing.Size(350, 223);
			this.m_groupbox.TabIndex = 0;
			this.m_groupbox.TabStop = false;
			this.m_groupbox.Text = DIALOG_PAGES;
			// 
			// m_masterComboBox
			// 
			this.m_masterComboBox.FormattingEnabled = true;
			this.m_masterComboBox.Location = new System.Drawing.Point(132, 186);
			this.m_masterComboBox.Name = "m_masterComboBox";
			this.m_masterComboBox.Size = new System.Drawing.Size(66, 21);
			this.m_masterComboBox.TabIndex = 16;
			// 
			// m_masterLabel
			// 
			this.m_masterLabel.AutoSize = true;
			this.m_masterLabel.Location = new System.Drawing.Point(18, 190);
			this.m_masterLabel.Name = "m_masterLabel";
			this.m_masterLabel.Size = new System.Drawing.Size(42, 13);
			this.m_masterLabel.TabIndex = 15;
			this.m_masterLabel.Text = "Master:";
			// 
			// m_postPurgeUnitsLabel
			// 
			this.m_postPurgeUnitsLabel.AutoSize = true;
			this.m_postPurgeUnitsLabel.Location = new System.Drawing.Point(202, 164);
			this.m_postPurgeUnitsLabel.Name = "m_postPurgeUnitsLabel";
			this.m_postPurgeUnitsLabel.Size = new System.Drawing.Size(47, 13);
			this.m_postPurgeUnitsLabel.TabIndex = 14;
			this.m_postPurgeUnitsLabel.Text = "seconds";
			// 
			// m_differentialUnitsLabel
			// 
			this.m_differentialUnitsLabel.AutoSize = true;
			this.m_differentialUnitsLabel.Location = new System.Drawing.Point(202, 84);
			this.m_differentialUnitsLabel.Name = "m_differentialUnitsLabel";
			this.m_differentialUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_differentialUnitsLabel.TabIndex = 7;
			this.m_differentialUnitsLabel.Text = "°F";
			// 
			// m_setpointUnitsLabel
			// 
			this.m_setpointUnitsLabel.AutoSize = true;
			this.m_setpointUnitsLabel.Location = new System.Drawing.Point(202, 58);
			this.m_setpointUnitsLabel.Name = "m_setpointUnitsLabel";
			this.m_setpointUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_setpointUnitsLabel.TabIndex = 4;
			this.m_setpointUnitsLabel.Text = "°F";
			// 
			// m_postPurgeUpDown
			// 
			this.m_postPurgeUpDown.Location = new System.Drawing.Point(132, 160);
			this.m_postPurgeUpDown.Name = "m_postPurgeUpDown";
			this.m_postPurgeUpDown.Size = new System.Drawing.Size(66, 20);
			this.m_postPurgeUpDown.TabIndex = 13;
			// 
			// m_postPurgeLabel
			// 
			this.m_postPurgeLabel.AutoSize = true;
			this.m_postPurgeLabel.Location = new System.Drawing.Point(17, 164);
			this.m_postPurgeLabel.Name = "m_postPurgeLabel";
			this.m_postPurgeLabel.Size = new System.Drawing.Size(62, 13);
			this.m_postPurgeLabel.TabIndex = 12;
			this.m_postPurgeLabel.Text = "Post Purge:";
			// 
			// m_priorityComboBox
			// 
			this.m_priorityComboBox.FormattingEnabled = true;
			this.m_priorityComboBox.Location = new System.Drawing.Point(132, 133);
			this.m_priorityComboBox.Name = "m_priorityComboBox";
			this.m_priorityComboBox.Size = new System.Drawing.Size(66, 21);
			this.m_priorityComboBox.TabIndex = 11;
			// 
			// m_priorityLabel
			// 
			this.m_priorityLabel.AutoSize = true;
			this.m_priorityLabel.Location = new System.Drawing.Point(17, 137);
			this.m_priorityLabel.Name = "m_priorityLabel";
			this.m_priorityLabel.Size = new System.Drawing.Size(41, 13);
			this.m_priorityLabel.TabIndex = 10;
			this.m_priorityLabel.Text = "Priority:";
			// 
			// m_useSensorComboBox
			// 
			this.m_useSensorComboBox.FormattingEnabled = true;
			this.m_useSensorComboBox.Location = new System.Drawing.Point(132, 106);
			this.m_useSensorComboBox.Name = "m_useSensorComboBox";
			this.m_useSensorComboBox.Size = new System.Drawing.Size(66, 21);
			this.m_useSensorComboBox.TabIndex = 9;
			// 
			// m_useSensorLabel
			// 
			this.m_useSensorLabel.AutoSize = true;
			this.m_useSensorLabel.Location = new System.Drawing.Point(18, 110);
			this.m_useSensorLabel.Name = "m_useSensorLabel";
			this.m_useSensorLabel.Size = new System.Drawing.Size(65, 13);
			this.m_useSensorLabel.TabIndex = 8;
			this.m_useSensorLabel.Text = "Use Sensor:";
			// 
			// m_differentialUpDown
			// 
			this.m_differentialUpDown.Location = new System.Drawing.Point(132, 80);
			this.m_differentialUpDown.Name = "m_differentialUpDown";
			this.m_differentialUpDown.Size = new System.Drawing.Size(66, 20);
			this.m_differentialUpDown.TabIndex = 6;
			// 
			// m_differentialLabel
			// 
			this.m_differentialLabel.AutoSize = true;
			this.m_differentialLabel.Location = new System.Drawing.Point(18, 84);
			this.m_differentialLabel.Name = "m_differentialLabel";
			this.m_differentialLabel.Size = new System.Drawing.Size(60, 13);
			this.m_differentialLabel.TabIndex = 5;
			this.m_differentialLabel.Text = "Differential:";
			// 
			// m_setpointUpDown
			// 
			this.m_setpointUpDown.Location = new System.Drawing.Point(132, 54);
			this.m_setpointUpDown.Name = "m_setpointUpDown";
			this.m_setpointUpDown.Size = new System.Drawing.Size(66, 20);
			this.m_setpointUpDown.TabIndex = 3;
			// 
			// m_setpointLabel
			// 
			this.m_setpointLabel.AutoSize = true;
			this.m_setpointLabel.Location = new System.Drawing.Point(18, 58);
			this.m_setpointLabel.Name = "m_setpointLabel";
			this.m_setpointLabel.Size = new System.Drawing.Size(49, 13);
			this.m_setpointLabel.TabIndex = 2;
			this.m_setpointLabel.Text = "Setpoint:";
			// 
			// m_enabledComboBox
			// 
			this.m_enabledComboBox.FormattingEnabled = true;
			this.m_enabledComboBox.Location = new System.Drawing.Point(132, 27);
			this.m_enabledComboBox.Name = "m_enabledComboBox";
			this.m_enabledComboBox.Size = new System.Drawing.Size(66, 21);
			this.m_enabledComboBox.TabIndex = 1;
			// 
			// m_enabledLabel
			// 
			this.m_enabledLabel.AutoSize = true;
			this.m_enabledLabel.Location = new System.Drawing.Point(18, 31);
			this.m_enabledLabel.Name = "m_enabledLabel";
			this.m_enabledLabel.Size = new System.Drawing.Size(66, 13);
			this.m_enabledLabel.TabIndex = 0;
			this.m_enabledLabel.Text = "DHW Boiler:";
			// 
			// SettingsDialogPage17
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_groupbox);
			this.Name = "SettingsDialogPage17";
			this.m_groupbox.ResumeLayout(false);
			this.m_groupbox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_postPurgeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_differentialUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_setpointUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
