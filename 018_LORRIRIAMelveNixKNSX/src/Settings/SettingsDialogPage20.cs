/*
 * Builds a settings page with two sections: editable modular boiler timing values and a read-only
 * view of distributed control settings. The constructor first creates the controls, then gives
 * each up-down its limits, default and setting binding. The read-only boxes are not bound;
 * OnAfterReadValues fills them from Settings.Current each time values are read. Group and Pages
 * tell the dialog where the page is listed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA.MelveNix;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	#region SettingsDialogPage20 Class
	/// <summary>
	/// Create controllers for add/shed/modulation delay bindings and such
	/// </summary>
	internal class SettingsDialogPage20 : SettingsDialogPage
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsDialogPage20"/> class.
		/// </summary>
		/// <param name="settingsList">The settings list.</param>
		public SettingsDialogPage20(Settings settingsList) : base(settingsList)
		{
			InitializeComponent();

			// This must come after InitializeComponent, which creates the control and sets Format
			// to null; set earlier, the formatter would be lost or hit a null field. The units
			// label shows these values as minutes:seconds.
			m_addDelayUpDown.Format = new IntegerMinSecFormater( );
			this.Initialize(m_addDelayUpDown, 
				(long)Limits.Modular.AddDelay.Min, 
				(long)Limits.Modular.AddDelay.Max, 
				(long)Limits.Modular.AddDelay.Default);
			// The setting name is passed as a string, so it must match the setting's name exactly.
			this.BindCurrent(m_addDelayUpDown, "ModularStartDelay");

			m_shedDelayUpDown.Format = new IntegerMinSecFormater( );
			this.Initialize(m_shedDelayUpDown, 
				(long)Limits.Modular.ShedDelay.Min, 
				(long)Limits.Modular.ShedDelay.Max, 
				(long)Limits.Modular.ShedDelay.Default);
			this.BindCurrent(m_shedDelayUpDown, "ModularStopDelay");

			m_modulateDelayUpDown.Format = new IntegerMinSecFormater( );
			this.Initialize( m_modulateDelayUpDown, 
				(long)Limits.Modular.ModulateDelay.Min, 
				(long)Limits.Modular.ModulateDelay.Max, 
				(long)Limits.Modular.ModulateDelay.Default);
			this.BindCurrent(m_modulateDelayUpDown, "ModularModulationDelay");

			// No formatter is set here, so the value shows as a plain integer next to the "%"
			// units label.
			this.Initialize( m_modMaxUpDown, 
				(long)Limits.Modular.ModulateMax.Min, 
				(long)Limits.Modular.ModulateMax.Max, 
				(long)Limits.Modular.ModulateMax.Default);
			this.BindCurrent(m_modMaxUpDown, "ModularModulateMax");
		}
		#endregion

		#region Protected/Private Methods
		/// <summary>
		/// Read the values.
		/// </summary>
		protected override void OnAfterReadValues( )
		{
			base.OnAfterReadValues( );
			
			// Control mode
			DistControlTypeItems controlType = (DistControlTypeItems)EnumTool.Convert(
				this.Settings.Current.DistControlType,
				typeof(DistControlTypeItems),
				DistControlTypeItems.MelveNix);
			// EnumTool.Convert is given DistControlTypeItems.MelveNix as its fallback, so the
			// read-only box shows a mode name rather than failing when the stored control type
			// does not map to a member of the enum.
			m_controlTypeTextBox.Text = controlType.ToString( );

			// The addresses are display-only text, rebuilt on every read, so typing in these boxes
			// never changes a setting.
			m_melvenixAddressTextBox.Text = this.Settings.Current.DistControlMelveNixAddress.ToString( );
			m_modbusAddressTextBox.Text = this.Settings.Current.DistControlModbusAddress.ToString( );
		}
		#endregion

		#region IPageable Members
		/// <summary>
		/// Limit this dialog page to the advanced setup
		/// </summary>
		public override string Group
		{
			get { return DIALOG_GROUP; }
		}
		/// <summary>
		/// These are the pages of the advanced group that this page should show up on
		/// </summary>
		public override string[] Pages
		{
			// The comma-separated DIALOG_PAGES string is split on ',', so a page name must not
			// itself contain a comma.
			get { return StringConvert.ToArray( DIALOG_PAGES, ','); }
		}
		#endregion
		#region Windows Forms Designer

		/// <summary>
		/// The dialog matches these strings against its own group and page names, so editing them
		/// can move or hide this page.
		/// </summary>
		private const string DIALOG_GROUP = "Advanced Setup";
		private const string DIALOG_PAGES = "Distributed Control,Modular Boiler Settings";

		private System.Windows.Forms.GroupBox m_modularGroupBox;
		private System.Windows.Forms.Label m_modMaxUnitsLabel;
		private System.Windows.Forms.Label m_modulateDelayUnitsLabel;
		private System.Windows.Forms.Label m_shedDelayUnitsLabel;
		private System.Windows.Forms.Label m_addDelayUnitsLabel;
		private System.Windows.Forms.Label m_modMaxLabel;
		private System.Windows.Forms.Label m_modulateDelayLabel;
		private System.Windows.Forms.Label m_shedDelayLabel;
		private System.Windows.Forms.Label m_addDelayLabel;
		private System.Windows.Forms.Panel m_spacerPanel;
		private System.Windows.Forms.GroupBox m_distributedGroupBox;
		private System.Windows.Forms.Label m_modbusAddressLabel;
		private System.Windows.Forms.Label m_melvenixAddressLabel;
		private System.Windows.Forms.Label m_controlTypeLabel;
		private System.Windows.Forms.Label m_melvenixMasterLabel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private LORRIRIA.Controls.IntegerUpDown m_addDelayUpDown;
		private LORRIRIA.Controls.IntegerUpDown m_shedDelayUpDown;
		private LORRIRIA.Controls.IntegerUpDown m_modulateDelayUpDown;
		private LORRIRIA.Controls.IntegerUpDown m_modMaxUpDown;
		private LORRIRIA.Controls.ReadOnlyTextBox m_modbusAddressTextBox;
		private LORRIRIA.Controls.ReadOnlyTextBox m_melvenixAddressTextBox;
		private LORRIRIA.Controls.ReadOnlyTextBox m_melvenixMasterTextBox;
		private LORRIRIA.Controls.ReadOnlyTextBox m_controlTypeTextBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Dispose still runs on the finalizer path, but only releases the designer's
			// components when called with disposing true.
			if( disposing && components != null )
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The three docked parts are added bottom to top, because WinForms docks the last-added
		/// control first. m_distributedGroupBox sits at y 0, the 15-pixel spacer at 135 and
		/// m_modularGroupBox at 150. The Minimum, Maximum and Value set here are replaced when the
		/// constructor calls Initialize with the Limits values.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_modularGroupBox = new System.Windows.Forms.GroupBox();
			this.m_modMaxUpDown = new LORRIRIA.Controls.IntegerUpDown();
			this.m_modulateDelayUpDown = new LORRIRIA.Controls.IntegerUpDown();
			this.m_shedDelayUpDown = new LORRIRIA.Controls.IntegerUpDown();
			this.m_addDelayUpDown = new LORRIRIA.Controls.IntegerUpDown();
			this.m_modMaxUnitsLabel = new System.Windows.Forms.Label();
			this.m_modulateDelayUnitsLabel = new System.Windows.Forms.Label();
			this.m_shedDelayUnitsLabel = new System.Windows.Forms.Label();
			this.m_addDelayUnitsLabel = new System.Windows.Forms.Label();
			this.m_modMaxLabel = new System.Windows.Forms.Label();
			this.m_modulateDelayLabel = new System.Windows.Forms.Label();
			this.m_shedDelayLabel = new System.Windows.Forms.Label();
			this.m_addDelayLabel = new System.Windows.Forms.Label();
			this.m_spacerPanel = new System.Windows.Forms.Panel();
			this.m_distributedGroupBox = new System.Windows.Forms.GroupBox();
			this.m_modbusAddressTextBox = new LORRIRIA.Controls.ReadOnlyTextBox();
			this.m_melvenixAddressTextBox = new LORRIRIA.Controls.ReadOnlyTextBox();
			this.m_melvenixMasterTextBox = new LORRIRIA.Controls.ReadOnlyTextBox();
			this.m_controlTypeTextBox = new LORRIRIA.Controls.ReadOnlyTextBox();
			this.m_melvenixMasterLabel = new System.Windows.Forms.Label();
			this.m_modbusAddressLabel = new System.Windows.Forms.Label();
			this.m_melvenixAddressLabel = new System.Windows.Forms.Label();
			this.m_controlTypeLabel = new System.Windows.Forms.Label();
			this.m_modularGroupBox.SuspendLayout();
			this.m_distributedGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_modularGroupBox
			// 
			this.m_modularGroupBox.Controls.Add(this.m_modMaxUpDown);
			this.m_modularGroupBox.Controls.Add(this.m_modulateDelayUpDown);
			this.m_modularGroupBox.Controls.Add(this.m_shedDelayUpDown);
			this.m_modularGroupBox.Controls.Add(this.m_addDelayUpDown);
			this.m_modularGroupBox.Controls.Add(this.m_modMaxUnitsLabel);
			this.m_modularGroupBox.Controls.Add(this.m_modulateDelayUnitsLabel);
			this.m_modularGroupBox.Controls.Add(this.m_shedDelayUnitsLabel);
			this.m_modularGroupBox.Controls.Add(this.m_addDelayUnitsLabel);
			this.m_modularGroupBox.Controls.Add(this.m_modMaxLabel);
			this.m_modularGroupBox.Controls.Add(this.m_modulateDelayLabel);
			this.m_modularGroupBox.Controls.Add(this.m_shedDelayLabel);
			this.m_modularGroupBox.Controls.Add(this.m_addDelayLabel);
			this.m_modularGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_modularGroupBox.Location = new System.Drawing.Point(0, 150);
			this.m_modularGroupBox.Name = "m_modularGroupBox";
			this.m_modularGroupBox.Size = new System.Drawing.Size(350, 140);
			this.m_modularGroupBox.TabIndex = 2;
			this.m_modularGroupBox.TabStop = false;
			this.m_modularGroupBox.Text = "Modular Boilers";
			// 
			// m_modMaxUpDown
			// 
			this.m_modMaxUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_modMaxUpDown.Format = null;
			this.m_modMaxUpDown.LargeIncrement = ((long)(5));
			this.m_modMaxUpDown.Location = new System.Drawing.Point(137, 100);
			this.m_modMaxUpDown.Maximum = ((long)(100));
			this.m_modMaxUpDown.Minimum = ((long)(25));
			this.m_modMaxUpDown.Name = "m_modMaxUpDown";
			this.m_modMaxUpDown.Size = new System.Drawing.Size(62, 20);
			this.m_modMaxUpDown.TabIndex = 10;
			this.m_modMaxUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_modMaxUpDown.Value = ((long)(25));
			// 
			// m_modulateDelayUpDown
			// 
			this.m_modulateDelayUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_modulateDelayUpDown.Format = null;
			this.m_modulateDelayUpDown.Location = new System.Drawing.Point(137, 74);
			this.m_modulateDelayUpDown.Maximum = ((long)(900));
			this.m_modulateDelayUpDown.Minimum = ((long)(0));
			this.m_modulateDelayUpDown.Name = "m_modulateDelayUpDown";
			this.m_modulateDelayUpDown.Size = new System.Drawing.Size(62, 20);
			this.m_modulateDelayUpDown.TabIndex = 7;
			this.m_modulateDelayUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_shedDelayUpDown
			// 
			this.m_shedDelayUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_shedDelayUpDown.Format = null;
			this.m_shedDelayUpDown.Increment = ((long)(30));
			this.m_shedDelayUpDown.LargeIncrement = ((long)(150));
			this.m_shedDelayUpDown.Location = new System.Drawing.Point(137, 48);
			this.m_shedDelayUpDown.Maximum = ((long)(900));
			this.m_shedDelayUpDown.Minimum = ((long)(0));
			this.m_shedDelayUpDown.Name = "m_shedDelayUpDown";
			this.m_shedDelayUpDown.Size = new System.Drawing.Size(62, 20);
			this.m_shedDelayUpDown.TabIndex = 4;
			this.m_shedDelayUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_addDelayUpDown
			// 
			this.m_addDelayUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_addDelayUpDown.Format = null;
			this.m_addDelayUpDown.Increment = ((long)(30));
			this.m_addDelayUpDown.LargeIncrement = ((long)(150));
			this.m_addDelayUpDown.Location = new System.Drawing.Point(137, 22);
			this.m_addDelayUpDown.Maximum = ((long)(900));
			this.m_addDelayUpDown.Minimum = ((long)(0));
			this.m_addDelayUpDown.Name = "m_addDelayUpDown";
			this.m_addDelayUpDown.Size = new System.Drawing.Size(62, 20);
			this.m_addDelayUpDown.TabIndex = 1;
			this.m_addDelayUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_modMaxUnitsLabel
			// 
			this.m_modMaxUnitsLabel.AutoSize = true;
			this.m_modMaxUnitsLabel.Location = new System.Drawing.Point(202, 104);
			this.m_modMaxUnitsLabel.Name = "m_modMaxUnitsLabel";
			this.m_modMaxUnitsLabel.Size = new System.Drawing.Size(15, 13);
			this.m_modMaxUnitsLabel.TabIndex = 11;
			this.m_modMaxUnitsLabel.Text = "%";
			// 
			// m_modulateDelayUnitsLabel
			// 
			this.m_modulateDelayUnitsLabel.AutoSize = true;
			this.m_modulateDelayUnitsLabel.Location = new System.Drawing.Point(202, 78);
			this.m_modulateDelayUnitsLabel.Name = "m_modulateDelayUnitsLabel";
			this.m_modulateDelayUnitsLabel.Size = new System.Drawing.Size(86, 13);
			this.m_modulateDelayUnitsLabel.TabIndex = 8;
			this.m_modulateDelayUnitsLabel.Text = "minutes:seconds";
			// 
			// m_shedDelayUnitsLabel
			// 
			this.m_shedDelayUnitsLabel.AutoSize = true;
			this.m_shedDelayUnitsLabel.Location = new System.Drawing.Point(202, 52);
			this.m_shedDelayUnitsLabel.Name = "m_shedDelayUnitsLabel";
			this.m_shedDelayUnitsLabel.Size = new System.Drawing.Size(86, 13);
			this.m_shedDelayUnitsLabel.TabIndex = 5;
			this.m_shedDelayUnitsLabel.Text = "minutes:seconds";
			// 
			// m_addDelayUnitsLabel
			// 
			this.m_addDelayUnitsLabel.AutoSize = true;
			this.m_addDelayUnitsLabel.Location = new System.Drawing.Point(202, 26);
			this.m_addDelayUnitsLabel.Name = "m_addDelayUnitsLabel";
			this.m_addDelayUnitsLabel.Size = new System.Drawing.Size(86, 13);
			this.m_addDelayUnitsLabel.TabIndex = 2;
			this.m_addDelayUnitsLabel.Text = "minutes:seconds";
			// 
			// m_modMaxLabel
			// 
			this.m_modMaxLabel.AutoSize = true;
			this.m_modMaxLabel.Location = new System.Drawing.Point(17, 104);
			this.m_modMaxLabel.Name = "m_modMaxLabel";
			this.m_modMaxLabel.Size = new System.Drawing.Size(103, 13);
			this.m_modMaxLabel.TabIndex = 9;
			this.m_modMaxLabel.Text = "Mod Max - Last Fire:";
			// 
			// m_modulateDelayLabel
			// 
			this.m_modulateDelayLabel.AutoSize = true;
			this.m_modulateDelayLabel.Location = new System.Drawing.Point(17, 78);
			this.m_modulateDelayLabel.Name = "m_modulateDelayLabel";
			this.m_modulateDelayLabel.Size = new System.Drawing.Size(110, 13);
			this.m_modulateDelayLabel.TabIndex = 6;
			this.m_modulateDelayLabel.Text = "Modulate Delay Time:";
			// 
			// m_shedDelayLabel
			// 
			this.m_shedDelayLabel.AutoSize = true;
			this.m_shedDelayLabel.Location = new System.Drawing.Point(17, 52);
			this.m_shedDelayLabel.Name = "m_shedDelayLabel";
			this.m_shedDelayLabel.Size = new System.Drawing.Size(94, 13);
			this.m_shedDelayLabel.TabIndex = 3;
			this.m_shedDelayLabel.Text = "Shed Boiler Delay:";
			// 
			// m_addDelayLabel
			// 
			this.m_addDelayLabel.AutoSize = true;
			this.m_addDelayLabel.Location = new System.Drawing.Point(17, 26);
			this.m_addDelayLabel.Name = "m_addDelayLabel";
			this.m_addDelayLabel.Size = new System.Drawing.Size(88, 13);
			this.m_addDelayLabel.TabIndex = 0;
			this.m_addDelayLabel.Text = "Add Boiler Delay:";
			// 
			// m_spacerPanel
			// 
			this.m_spacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_spacerPanel.Location = new System.Drawing.Point(0, 135);
			this.m_spacerPanel.Name = "m_spacerPanel";
			this.m_spacerPanel.Size = new System.Drawing.Size(350, 15);
			this.m_spacerPanel.TabIndex = 1;
			// 
			// m_distributedGroupBox
			// 
			this.m_distributedGroupBox.Controls.Add(this.m_modbusAddressTextBox);
			this.m_distributedGroupBox.Controls.Add(this.m_melvenixAddressTextBox);
			this.m_distributedGroupBox.Controls.Add(this.m_melvenixMasterTextBox);
			this.m_distributedGroupBox.Controls.Add(this.m_controlTypeTextBox);
			this.m_distributedGroupBox.Controls.Add(this.m_melvenixMasterLabel);
			this.m_distributedGroupBox.Controls.Add(this.m_modbusAddressLabel);
			this.m_distributedGroupBox.Controls.Add(this.m_melvenixAddressLabel);
			this.m_distributedGroupBox.Controls.Add(this.m_controlTypeLabel);
			this.m_distributedGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_distributedGroupBox.Location = new System.Drawing.Point(0, 0);
			this.m_distributedGroupBox.Name = "m_distributedGroupBox";
			this.m_distributedGroupBox.Size = new System.Drawing.Size(350, 135);
			this.m_distributedGroupBox.TabIndex = 0;
			this.m_distributedGroupBox.TabStop = false;
			this.m_distributedGroupBox.Text = "Distributed Control";
			// 
			// m_modbusAddressTextBox
			// 
			this.m_modbusAddressTextBox.BorderColor = System.Drawing.SystemColors.GrayText;
			this.m_modbusAddressTextBox.BorderWidth = 1;
			this.m_modbusAddressTextBox.Location = new System.Drawing.Point(112, 101);
			this.m_modbusAddressTextBox.Name = "m_modbusAddressTextBox";
			this.m_modbusAddressTextBox.Size = new System.Drawing.Size(56, 20);
			this.m_modbusAddressTextBox.TabIndex = 11;
			this.m_modbusAddressTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_melvenixAddressTextBox
			// 
			this.m_melvenixAddressTextBox.BorderColor = System.Drawing.SystemColors.GrayText;
			this.m_melvenixAddressTextBox.BorderWidth = 1;
			this.m_melvenixAddressTextBox.Location = new System.Drawing.Point(112, 75);
			this.m_melvenixAddressTextBox.Name = "m_melvenixAddressTextBox";
			this.m_melvenixAddressTextBox.Size = new System.Drawing.Size(56, 20);
			this.m_melvenixAddressTextBox.TabIndex = 10;
			this.m_melvenixAddressTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_melvenixMasterTextBox
			// 
			this.m_melvenixMasterTextBox.BorderColor = System.Drawing.SystemColors.GrayText;
			this.m_melvenixMasterTextBox.BorderWidth = 1;
			this.m_melvenixMasterTextBox.Location = new System.Drawing.Point(112, 49);
			this.m_melvenixMasterTextBox.Name = "m_melvenixMasterTextBox";
			this.m_melvenixMasterTextBox.Size = new System.Drawing.Size(56, 20);
			this.m_melvenixMasterTextBox.TabIndex = 9;
			this.m_melvenixMasterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_controlTypeTextBox
			// 
			this.m_controlTypeTextBox.BorderColor = System.Drawing.SystemColors.GrayText;
			this.m_controlTypeTextBox.BorderWidth = 1;
			this.m_controlTypeTextBox.Location = new System.Drawing.Point(112, 24);
			this.m_controlTypeTextBox.Name = "m_controlTypeTextBox";
			this.m_controlTypeTextBox.Size = new System.Drawing.Size(56, 20);
			this.m_controlTypeTextBox.TabIndex = 8;
			this.m_controlTypeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_melvenixMasterLabel
			// 
			this.m_melvenixMasterLabel.AutoSize = true;
			this.m_melvenixMasterLabel.Location = new System.Drawing.Point(17, 53);
			this.m_melvenixMasterLabel.Name = "m_melvenixMasterLabel";
			this.m_melvenixMasterLabel.Size = new System.Drawing.Size(85, 13);
			this.m_melvenixMasterLabel.TabIndex = 2;
			this.m_melvenixMasterLabel.Text = "MelveNix Master:";
			// 
			// m_modbusAddressLabel
			// 
			this.m_modbusAddressLabel.AutoSize = true;
			this.m_modbusAddressLabel.Location = new System.Drawing.Point(16, 105);
			this.m_modbusAddressLabel.Name = "m_modbusAddressLabel";
			this.m_modbusAddressLabel.Size = new System.Drawing.Size(89, 13);
			this.m_modbusAddressLabel.TabIndex = 6;
			this.m_modbusAddressLabel.Text = "Modbus Address:";
			// 
			// m_melvenixAddressLabel
			// 
			this.m_melvenixAddressLabel.AutoSize = true;
			this.m_melvenixAddressLabel.Location = new System.Drawing.Point(17, 79);
			this.m_melvenixAddressLabel.Name = "m_melvenixAddressLabel";
			this.m_melvenixAddressLabel.Size = new System.Drawing.Size(91, 13);
			this.m_melvenixAddressLabel.TabIndex = 4;
			this.m_melvenixAddressLabel.Text = "MelveNix Address:";
			// 
			// m_controlTypeLabel
			// 
			this.m_controlTypeLabel.AutoSize = true;
			this.m_controlTypeLabel.Location = new System.Drawing.Point(17, 28);
			this.m_controlTypeLabel.Name = "m_controlTypeLabel";
			this.m_controlTypeLabel.Size = new System.Drawing.Size(79, 13);
			this.m_controlTypeLabel.TabIndex = 0;
			this.m_controlTypeLabel.Text = "Control (Mode):";
			// 
			// SettingsDialogPage20
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_modularGroupBox);
			this.Controls.Add(this.m_spacerPanel);
			this.Controls.Add(this.m_distributedGroupBox);
			this.Name = "SettingsDialogPage20";
			this.m_modularGroupBox.ResumeLayout(false);
			this.m_modularGroupBox.PerformLayout();
			this.m_distributedGroupBox.ResumeLayout(false);
			this.m_distributedGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
