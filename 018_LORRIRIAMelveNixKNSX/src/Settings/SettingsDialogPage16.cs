/*
 * Builds a settings page with three fail-safe controls: two combo boxes filled from YesNoItems and
 * FailSafeSensorItems, and a numeric box whose minimum, maximum and default come from
 * Limits.FailSafe.SensorTemp. The constructor calls InitializeComponent first, because that method
 * creates the controls that the base-class Initialize and BindCurrent calls then receive. Each
 * control is initialized before it is bound to its setting name. The dialog places the page
 * through the Group and Pages properties.
 */
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	/// <summary>
	///   Setup Dialog Page 16 for the Setup Dialog Box.
	/// </summary>
	internal class SettingsDialogPage16 : SettingsDialogPage
	{
		/// <summary>
		/// Returned by Group; page 17 reports the same "Setup" group.
		/// </summary>
		private const string DIALOG_GROUP = "Setup";
		/// <summary>
		/// Also used as the group box caption, so renaming it changes both the on-screen title and
		/// the entry that Pages builds from it.
		/// </summary>
		private const string DIALOG_PAGES = "Failsafe Modes";

		private System.Windows.Forms.GroupBox m_groupbox;
		private System.Windows.Forms.Label m_lowTempLabel;
		private System.Windows.Forms.Label m_onLowTempLabel;
		private System.Windows.Forms.Label m_onCommLostLabel;
		/// <summary>
		/// Takes decimal values, so the Limits values are cast to decimal before Initialize. Its
		/// tab index 5 follows the two combo boxes (3 and 4), and the labels do not take focus. It
		/// sits at y 91 and is 20 pixels high, ending at 111, inside the 130-pixel group box.
		/// </summary>
		private System.Windows.Forms.NumericUpDown m_lowTempUpDown;
		private System.Windows.Forms.ComboBox m_onLowTempComboBox;
		private System.Windows.Forms.ComboBox m_onCommLostComboBox;
		private System.Windows.Forms.Label m_lowTempUnitsLabel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///   Constructor
		/// </summary>
		public SettingsDialogPage16(Settings settingsList) : base(settingsList)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialize the Fail Safe On Communications Lost combobox.
			Initialize(m_onCommLostComboBox, typeof(YesNoItems));
	
			// Bind the combo box to the Fail Safe Communications Lost setting
			BindCurrent(m_onCommLostComboBox, "FailSafeOnCommLost");

			// Initialize the Fail Safe Temperature on Low Temperature Sensor
			Initialize(m_onLowTempComboBox, typeof(FailSafeSensorItems));

			// Bind the Low Temperature Sensor Combobox
			BindCurrent(m_onLowTempComboBox, "FailSafeSensor");

			// Initialize the Low Temperature control.
			Initialize(m_lowTempUpDown,(decimal) Limits.FailSafe.SensorTemp.Min, (decimal) Limits.FailSafe.SensorTemp.Max, (decimal) Limits.FailSafe.SensorTemp.Default);

			// Bind the numeric field to the low temperature setting
			BindCurrent(m_lowTempUpDown, "FailSafeSensorTemp");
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base control always gets its own
			// cleanup call.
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
			this.m_lowTempUnitsLabel = new System.Windows.Forms.Label();
			this.m_lowTempUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_onLowTempComboBox = new System.Windows.Forms.ComboBox();
			this.m_onCommLostComboBox = new System.Windows.Forms.ComboBox();
			this.m_lowTempLabel = new System.Windows.Forms.Label();
			this.m_onLowTempLabel = new System.Windows.Forms.Label();
			this.m_onCommLostLabel = new System.Windows.Forms.Label();
			this.m_groupbox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lowTempUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_groupbox
			// 
			this.m_groupbox.Controls.Add(this.m_lowTempUnitsLabel);
			this.m_groupbox.Controls.Add(this.m_lowTempUpDown);
			this.m_groupbox.Controls.Add(this.m_onLowTempComboBox);
			this.m_groupbox.Controls.Add(this.m_onCommLostComboBox);
			this.m_groupbox.Controls.Add(this.m_lowTempLabel);
			this.m_groupbox.Controls.Add(this.m_onLowTempLabel);
			this.m_groupbox.Controls.Add(this.m_onCommLostLabel);
			this.m_groupbox.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_groupbox.Location = new System.Drawing.Point(0, 0);
			this.m_groupbox.Name = "m_groupbox";
			this.m_groupbox.Size = new System.Drawing.Size(350, 130);
			this.m_groupbox.TabIndex = 0;
			this.m_groupbox.TabStop = false;
			this.m_groupbox.Text = DIALOG_PAGES;
			// 
			// m_lowTempUnitsLabel
			// 
			this.m_lowTempUnitsLabel.AutoSize = true;
			this.m_lowTempUnitsLabel.Location = new System.Drawing.Point(248, 95);
			this.m_lowTempUnitsLabel.Name = "m_lowTempUnitsLabel";
			this.m_lowTempUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_lowTempUnitsLabel.TabIndex = 6;
			this.m_lowTempUnitsLabel.Text = "°F";
			// 
			// m_lowTempUpDown
			// 
			this.m_lowTempUpDown.Location = new System.Drawing.Point(177, 91);
			this.m_lowTempUpDown.Name = "m_lowTempUpDown";
			this.m_lowTempUpDown.Size = new System.Drawing.Size(68, 20);
			this.m_lowTempUpDown.TabIndex = 5;
			// 
			// m_onLowTempComboBox
			// 
			this.m_onLowTempComboBox.FormattingEnabled = true;
			this.m_onLowTempComboBox.Location = new System.Drawing.Point(177, 64);
			this.m_onLowTempComboBox.Name = "m_onLowTempComboBox";
			this.m_onLowTempComboBox.Size = new System.Drawing.Size(121, 21);
			this.m_onLowTempComboBox.TabIndex = 4;
			// 
			// m_onCommLostComboBox
			// 
			this.m_onCommLostComboBox.FormattingEnabled = true;
			this.m_onCommLostComboBox.Location = new System.Drawing.Point(177, 22);
			this.m_onCommLostComboBox.Name = "m_onCommLostComboBox";
			this.m_onCommLostComboBox.Size = new System.Drawing.Size(77, 21);
			this.m_onCommLostComboBox.TabIndex = 3;
			// 
			// m_lowTempLabel
			// 
			this.m_lowTempLabel.AutoSize = true;
			this.m_lowTempLabel.Location = new System.Drawing.Point(12, 95);
			this.m_lowTempLabel.Name = "m_lowTempLabel";
			this.m_lowTempLabel.Size = new System.Drawing.Size(153, 13);
			this.m_lowTempLabel.TabIndex = 2;
			this.m_lowTempLabel.Text = "When temperature is less than:";
			// 
			// m_onLowTempLabel
			// 
			this.m_onLowTempLabel.AutoSize = true;
			this.m_onLowTempLabel.Location = new System.Drawing.Point(12, 68);
			this.m_onLowTempLabel.Name = "m_onLowTempLabel";
			this.m_onLowTempLabel.Size = new System.Drawing.Size(144, 13);
			this.m_onLowTempLabel.TabIndex = 1;
			this.m_onLowTempLabel.Text = "Low Temperature on Sensor:";
			// 
			// m_onCommLostLabel
			// 
			this.m_onCommLostLabel.AutoSize = true;
			this.m_onCommLostLabel.Location = new System.Drawing.Point(12, 25);
			this.m_onCommLostLabel.Name = "m_onCommLostLabel";
			this.m_onCommLostLabel.Size = new System.Drawing.Size(153, 13);
			this.m_onCommLostLabel.TabIndex = 0;
			this.m_onCommLostLabel.Text = "MelveNix Communications Lost:";
			// 
			// SettingsDialogPage16
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_groupbox);
			this.Name = "SettingsDialogPage16";
			this.m_groupbox.ResumeLayout(false);
			this.m_groupbox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lowTempUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
