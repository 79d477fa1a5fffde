/*
 * Builds the Outdoor Air Reset tab of the settings dialog. The constructor lays out the controls
 * first. It then gives each combo box its On/Off choices and each numeric box its range and
 * default. Last, it binds each control to a setting by name. Group and Pages tell the dialog where
 * the tab belongs. Dispose releases the designer container before the base cleanup runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	/// <summary>
	/// Outdoor air reset page for the KN settings dialog.
	/// </summary>
	/// <threadsafety instance="false" static="false" />
	internal class SettingsDialogPage11 : SettingsDialogPage
	{
		#region Constants

		/// <summary>
		/// Dialog group name.
		/// </summary>
		private const string DIALOG_GROUP = "Setup";

		/// <summary>
		/// Dialog page names.
		/// </summary>
		private const string DIALOG_PAGES = "Outdoor Air Reset";

		#endregion

		#region Group Box Controls

		private GroupBox m_outdoorAirGBX;

		#endregion

		#region Combo Box Controls

		private ComboBox m_resetEnableComboBox;
		private ComboBox m_warmShutdownComboxBox;

		#endregion

		#region Labels

		private Label m_resetEnableLabel;
		private Label m_wtAtLatAtLabel;
		private Label m_wtAtHaTAtLabel;
		private Label m_wtAtLatUnitsLabel;
		private Label m_latUnitsLabel;
		private Label m_wtAtHatUnitsLabel;
		private Label m_hatUnitsLabel;
		private Label m_setpointUnitsLabel;
		private Label m_wtAtLatLabel;
		private Label m_latLabel;
		private Label m_wtAtHatLabel;
		private Label m_hatLabel;
		private Label m_warmShutdownLabel;
		private Label m_setpointLabel;

		#endregion

		#region Numeric Up Down Controls

		/// <summary>
		/// In the layout each water temperature box sits one row above its air temperature box:
		/// this one at y 180 over m_latNumericUpDown at 210, and m_wtAtHatNumericUpDown at 112 over
		/// m_hatNumericUpDown at 143.
		/// </summary>
		private NumericUpDown m_wtAtLatNumericUpDown;
		private NumericUpDown m_latNumericUpDown;
		private NumericUpDown m_wtAtHatNumericUpDown;
		private NumericUpDown m_hatNumericUpDown;
		private NumericUpDown m_setpointNumericUpDown;

		#endregion

		#region Construction

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="settingsList">Current module setting list.</param>
		public SettingsDialogPage11(Settings settingsList)
			: base(settingsList)
		{
			// This call must run first, because the calls below use the controls it creates and
			// the fields are null until it runs.
			InitializeComponent();

			// Every setting goes through the same two steps: fill or range the control, then bind
			// it to the setting by name.
			Initialize(m_resetEnableComboBox, typeof(OnOffItems));
			BindCurrent(m_resetEnableComboBox, "OAResetEnable");

			Initialize(m_warmShutdownComboxBox, typeof(OnOffItems));
			BindCurrent(m_warmShutdownComboxBox, "WarmWeatherShutdownEnable");

			// These three values equal the setpoint minimum, maximum and default in Limits.OAR,
			// but they are written out here, so a change to Limits.OAR does not reach this page.
			Initialize(m_setpointNumericUpDown, new Decimal(40), new Decimal(100), new Decimal(68));
			BindCurrent(m_setpointNumericUpDown, "OARSetpoint");

			Initialize(m_wtAtHatNumericUpDown, new Decimal(60), new Decimal(150), new Decimal(140));
			BindCurrent(m_wtAtHatNumericUpDown, "OARWaterAtHighAirTemp");
			
			Initialize(m_hatNumericUpDown, new Decimal(50), new Decimal(90), new Decimal(70));
			BindCurrent(m_hatNumericUpDown, "OARHighAirTemp");

			Initialize(m_wtAtLatNumericUpDown, new Decimal(70), new Decimal(220), new Decimal(180));
			BindCurrent(m_wtAtLatNumericUpDown, "OARWaterAtLowAirTemp");

			// Low air temperature is the only range on this page that goes below zero, running
			// from -35 to 40.
			Initialize(m_latNumericUpDown, new Decimal(-35), new Decimal(40), new Decimal(10));
			BindCurrent(m_latNumericUpDown, "OARLowAirTemp");
		}

		#endregion

		#region Helper Properties

		/// <summary>
		/// Dialog group name. Page groups are arranged by this name.
		/// </summary>
		public override string Group
		{
			get { return DIALOG_GROUP; }
		}

		/// <summary>
		/// Array of tab names for this dialog page.
		/// </summary>
		public override string[] Pages
		{
			get { return LORRIRIA.StringConvert.ToArray(DIALOG_PAGES, ','); }
		}

		#endregion

		#region Member Cleanup

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Overrides the default Dispose.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Generated Code

		/// <summary>
		/// Initializes the dialog page.
		///	Note: Generated code. Do not modify inside editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_outdoorAirGBX = new System.Windows.Forms.GroupBox();
			this.m_resetEnableComboBox = new System.Windows.Forms.ComboBox();
			this.m_resetEnableLabel = new System.Windows.Forms.Label();
			this.m_warmShutdownComboxBox = new System.Windows.Forms.ComboBox();
			this.m_wtAtLatAtLabel = new System.Windows.Forms.Label();
			this.m_wtAtHaTAtLabel = new System.Windows.Forms.Label();
			this.m_wtAtLatUnitsLabel = new System.Windows.Forms.Label();
			this.m_latUnitsLabel = new System.Windows.Forms.Label();
			this.m_wtAtHatUnitsLabel = new System.Windows.Forms.Label();
			this.m_hatUnitsLabel = new System.Windows.Forms.Label();
			this.m_setpointUnitsLabel = new System.Windows.Forms.Label();
			this.m_wtAtLatNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_latNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_wtAtHatNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_hatNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_setpointNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_wtAtLatLabel = new System.Windows.Forms.Label();
			this.m_latLabel = new System.Windows.Forms.Label();
			this.m_wtAtHatLabel = new System.Windows.Forms.Label();
			this.m_hatLabel = new System.Windows.Forms.Label();
			this.m_warmShutdownLabel = new System.Windows.Forms.Label();
			this.m_setpointLabel = new System.Windows.Forms.Label();
			this.m_outdoorAirGBX.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_wtAtLatNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_latNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_wtAtHatNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_hatNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_setpointNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_outdoorAirGBX
			// 
			this.m_outdoorAirGBX.Controls.Add(this.m_resetEnableComboBox);
			this.m_outdoorAirGBX.Controls.Add(this.m_resetEnableLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_warmShutdownComboxBox);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtLatAtLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtHaTAtLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtLatUnitsLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_latUnitsLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtHatUnitsLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_hatUnitsLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_setpointUnitsLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtLatNumericUpDown);
			this.m_outdoorAirGBX.Controls.Add(this.m_latNumericUpDown);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtHatNumericUpDown);
			this.m_outdoorAirGBX.Controls.Add(this.m_hatNumericUpDown);
			this.m_outdoorAirGBX.Controls.Add(this.m_setpointNumericUpDown);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtLatLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_latLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_wtAtHatLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_hatLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_warmShutdownLabel);
			this.m_outdoorAirGBX.Controls.Add(this.m_setpointLabel);
			this.m_outdoorAirGBX.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_outdoorAirGBX.Location = new System.Drawing.Point(0, 0);
			this.m_outdoorAirGBX.Name = "m_outdoorAirGBX";
			this.m_outdoorAirGBX.Size = new System.Drawing.Size(350, 250);
			this.m_outdoorAirGBX.TabIndex = 1;
			this.m_outdoorAirGBX.TabStop = false;
			this.m_outdoorAirGBX.Text = "Outdoor Air Reset";
			// 
			// m_resetEnableComboBox
			// 
			this.m_resetEnableComboBox.FormattingEnabled = true;
			this.m_resetEnableComboBox.Location = new System.Drawing.Point(156, 22);
			this.m_resetEnableComboBox.Name = "m_resetEnableComboBox";
			this.m_resetEnableComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_resetEnableComboBox.TabIndex = 1;
			// 
			// m_resetEnableLabel
			// 
			this.m_resetEnableLabel.AutoSize = true;
			this.m_resetEnableLabel.Location = new System.Drawing.Point(16, 26);
			this.m_resetEnableLabel.Name = "m_resetEnableLabel";
			this.m_resetEnableLabel.Size = new System.Drawing.Size(56, 13);
			this.m_resetEnableLabel.TabIndex = 0;
			this.m_resetEnableLabel.Text = "OA Reset:";
			// 
			// m_warmShutdownComboxBox
			// 
			this.m_warmShutdownComboxBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_warmShutdownComboxBox.FormattingEnabled = true;
			this.m_warmShutdownComboxBox.Location = new System.Drawing.Point(156, 49);
			this.m_warmShutdownComboxBox.Name = "m_warmShutdownComboxBox";
			this.m_warmShutdownComboxBox.Size = new System.Drawing.Size(64, 21);
			this.m_warmShutdownComboxBox.TabIndex = 6;
			// 
			// m_wtAtLatAtLabel
			// 
			this.m_wtAtLatAtLabel.AutoSize = true;
			this.m_wtAtLatAtLabel.Location = new System.Drawing.Point(17, 199);
			this.m_wtAtLatAtLabel.Name = "m_wtAtLatAtLabel";
			this.m_wtAtLatAtLabel.Size = new System.Drawing.Size(16, 13);
			this.m_wtAtLatAtLabel.TabIndex = 17;
			this.m_wtAtLatAtLabel.Text = "at";
			// 
			// m_wtAtHaTAtLabel
			// 
			this.m_wtAtHaTAtLabel.AutoSize = true;
			this.m_wtAtHaTAtLabel.Location = new System.Drawing.Point(17, 131);
			this.m_wtAtHaTAtLabel.Name = "m_wtAtHaTAtLabel";
			this.m_wtAtHaTAtLabel.Size = new System.Drawing.Size(16, 13);
			this.m_wtAtHaTAtLabel.TabIndex = 10;
			this.m_wtAtHaTAtLabel.Text = "at";
			// 
			// m_wtAtLatUnitsLabel
			// 
			this.m_wtAtLatUnitsLabel.AutoSize = true;
			this.m_wtAtLatUnitsLabel.Location = new System.Drawing.Point(224, 184);
			this.m_wtAtLatUnitsLabel.Name = "m_wtAtLatUnitsLabel";
			this.m_wtAtLatUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_wtAtLatUnitsLabel.TabIndex = 16;
			this.m_wtAtLatUnitsLabel.Text = "°F";
			// 
			// m_latUnitsLabel
			// 
			this.m_latUnitsLabel.AutoSize = true;
			this.m_latUnitsLabel.Location = new System.Drawing.Point(224, 214);
			this.m_latUnitsLabel.Name = "m_latUnitsLabel";
			this.m_latUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_latUnitsLabel.TabIndex = 20;
			this.m_latUnitsLabel.Text = "°F";
			// 
			// m_wtAtHatUnitsLabel
			// 
			this.m_wtAtHatUnitsLabel.AutoSize = true;
			this.m_wtAtHatUnitsLabel.Location = new System.Drawing.Point(224, 116);
			this.m_wtAtHatUnitsLabel.Name = "m_wtAtHatUnitsLabel";
			this.m_wtAtHatUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_wtAtHatUnitsLabel.TabIndex = 9;
			this.m_wtAtHatUnitsLabel.Text = "°F";
			// 
			// m_hatUnitsLabel
			// 
			this.m_hatUnitsLabel.AutoSize = true;
			this.m_hatUnitsLabel.Location = new System.Drawing.Point(224, 147);
			this.m_hatUnitsLabel.Name = "m_hatUnitsLabel";
			this.m_hatUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_hatUnitsLabel.TabIndex = 13;
			this.m_hatUnitsLabel.Text = "°F";
			// 
			// m_setpointUnitsLabel
			// 
			this.m_setpointUnitsLabel.AutoSize = true;
			this.m_setpointUnitsLabel.Location = new System.Drawing.Point(224, 80);
			this.m_setpointUnitsLabel.Name = "m_setpointUnitsLabel";
			this.m_setpointUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_setpointUnitsLabel.TabIndex = 4;
			this.m_setpointUnitsLabel.Text = "°F";
			// 
			// m_wtAtLatNumericUpDown
			// 
			this.m_wtAtLatNumericUpDown.Location = new System.Drawing.Point(156, 180);
			this.m_wtAtLatNumericUpDown.Name = "m_wtAtLatNumericUpDown";
			this.m_wtAtLatNumericUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_wtAtLatNumericUpDown.TabIndex = 15;
			// 
			// m_latNumericUpDown
			// 
			this.m_latNumericUpDown.Location = new System.Drawing.Point(156, 210);
			this.m_latNumericUpDown.Name = "m_latNumericUpDown";
			this.m_latNumericUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_latNumericUpDown.TabIndex = 19;
			// 
			// m_wtAtHatNumericUpDown
			// 
			this.m_wtAtHatNumericUpDown.Location = new System.Drawing.Point(156, 112);
			this.m_wtAtHatNumericUpDown.Name = "m_wtAtHatNumericUpDown";
			this.m_wtAtHatNumericUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_wtAtHatNumericUpDown.TabIndex = 8;
			// 
			// m_hatNumericUpDown
			// 
			this.m_hatNumericUpDown.Location = new System.Drawing.Point(156, 143);
			this.m_hatNumericUpDown.Name = "m_hatNumericUpDown";
			this.m_hatNumericUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_hatNumericUpDown.TabIndex = 12;
			// 
			// m_setpointNumericUpDown
			// 
			this.m_setpointNumericUpDown.Location = new System.Drawing.Point(156, 76);
			this.m_setpointNumericUpDown.Name = "m_setpointNumericUpDown";
			this.m_setpointNumericUpDown.Size = new System.Drawing.Size(64, 20);
			this.m_setpointNumericUpDown.TabIndex = 3;
			// 
			// m_wtAtLatLabel
			// 
			this.m_wtAtLatLabel.AutoSize = true;
			this.m_wtAtLatLabel.Location = new System.Drawing.Point(17, 184);
			this.m_wtAtLatLabel.Name = "m_wtAtLatLabel";
			this.m_wtAtLatLabel.Size = new System.Drawing.Size(102, 13);
			this.m_wtAtLatLabel.TabIndex = 14;
			this.m_wtAtLatLabel.Text = "Water Temperature:";
			// 
			// m_latLabel
			// 
			this.m_latLabel.AutoSize = true;
			this.m_latLabel.Location = new System.Drawing.Point(17, 214);
			this.m_latLabel.Name = "m_latLabel";
			this.m_latLabel.Size = new System.Drawing.Size(108, 13);
			this.m_latLabel.TabIndex = 18;
			this.m_latLabel.Text = "Low Air Temperature:";
			// 
			// m_wtAtHatLabel
			// 
			this.m_wtAtHatLabel.AutoSize = true;
			this.m_wtAtHatLabel.BackColor = System.Drawing.SystemColors.Control;
			this.m_wtAtHatLabel.Location = new System.Drawing.Point(17, 116);
			this.m_wtAtHatLabel.Name = "m_wtAtHatLabel";
			this.m_wtAtHatLabel.Size = new System.Drawing.Size(102, 13);
			this.m_wtAtHatLabel.TabIndex = 7;
			this.m_wtAtHatLabel.Text = "Water Temperature:";
			// 
			// m_hatLabel
			// 
			this.m_hatLabel.AutoSize = true;
			this.m_hatLabel.Location = new System.Drawing.Point(17, 146);
			this.m_hatLabel.Name = "m_hatLabel";
			this.m_hatLabel.Size = new System.Drawing.Size(110, 13);
			this.m_hatLabel.TabIndex = 11;
			this.m_hatLabel.Text = "High Air Temperature:";
			// 
			// m_warmShutdownLabel
			// 
			this.m_warmShutdownLabel.AutoSize = true;
			this.m_warmShutdownLabel.Location = new System.Drawing.Point(16, 53);
			this.m_warmShutdownLabel.Name = "m_warmShutdownLabel";
			this.m_warmShutdownLabel.Size = new System.Drawing.Size(133, 13);
			this.m_warmShutdownLabel.TabIndex = 5;
			this.m_warmShutdownLabel.Text = "Warm Weather Shutdown:";
			// 
			// m_setpointLabel
			// 
			this.m_setpointLabel.AutoSize = true;
			this.m_setpointLabel.Location = new System.Drawing.Point(16, 80);
			this.m_setpointLabel.Name = "m_setpointLabel";
			this.m_setpointLabel.Size = new System.Drawing.Size(67, 13);
			this.m_setpointLabel.TabIndex = 2;
			this.m_setpointLabel.Text = "OA Setpoint:";
			// 
			// SettingsDialogPage11
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_outdoorAirGBX);
			this.Name = "SettingsDialogPage11";
			this.m_outdoorAirGBX.ResumeLayout(false);
			this.m_outdoorAirGBX.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_wtAtLatNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_latNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_wtAtHatNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_hatNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_setpointNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
