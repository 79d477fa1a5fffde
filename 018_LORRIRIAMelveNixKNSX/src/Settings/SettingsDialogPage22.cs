/*
 * A Windows Forms settings page in the "Advanced Setup" group shows six drop-down lists, one per
 * sensor, inside one group box titled "Sensors". The constructor builds the controls, fills each
 * list from SensorTypeItems and binds it to a setting named Sensor1Type through Sensor6Type. After
 * values are read, two labels are renamed from the current settings.
 */
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	internal class SettingsDialogPage22 : SettingsDialogPage
	{
		//	Constants...
		private const string DIALOG_GROUP		= "Advanced Setup";
		private const string DIALOG_PAGES		= "Sensors";

		//	Member methods...
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.m_sensorGBX = new System.Windows.Forms.GroupBox();
			this.m_sensor6ComboBox = new System.Windows.Forms.ComboBox();
			this.m_sensor6Label = new System.Windows.Forms.Label();
			this.m_sensor5ComboBox = new System.Windows.Forms.ComboBox();
			this.m_sensor5Label = new System.Windows.Forms.Label();
			this.m_sensor4ComboBox = new System.Windows.Forms.ComboBox();
			this.m_sensor4Label = new System.Windows.Forms.Label();
			this.m_sensor3ComboBox = new System.Windows.Forms.ComboBox();
			this.m_sensor3Label = new System.Windows.Forms.Label();
			this.m_sensor2ComboBox = new System.Windows.Forms.ComboBox();
			this.m_sensor2Label = new System.Windows.Forms.Label();
			this.m_sensor1ComboBox = new System.Windows.Forms.ComboBox();
			this.m_sensor1Label = new System.Windows.Forms.Label();
			this.m_sensorGBX.SuspendLayout();
			this.SuspendLayout();

			// 
			// m_sensorGBX
			// 
			this.m_sensorGBX.Controls.Add(this.m_sensor6ComboBox);
			this.m_sensorGBX.Controls.Add(this.m_sensor6Label);
			this.m_sensorGBX.Controls.Add(this.m_sensor5ComboBox);
			this.m_sensorGBX.Controls.Add(this.m_sensor5Label);
			this.m_sensorGBX.Controls.Add(this.m_sensor4ComboBox);
			this.m_sensorGBX.Controls.Add(this.m_sensor4Label);
			this.m_sensorGBX.Controls.Add(this.m_sensor3ComboBox);
			this.m_sensorGBX.Controls.Add(this.m_sensor3Label);
			this.m_sensorGBX.Controls.Add(this.m_sensor2ComboBox);
			this.m_sensorGBX.Controls.Add(this.m_sensor2Label);
			this.m_sensorGBX.Controls.Add(this.m_sensor1ComboBox);
			this.m_sensorGBX.Controls.Add(this.m_sensor1Label);
			this.m_sensorGBX.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_sensorGBX.Location = new System.Drawing.Point(0,0);
			this.m_sensorGBX.Name = "m_sensorGBX";
			this.m_sensorGBX.Size = new System.Drawing.Size(350,199);
			this.m_sensorGBX.TabIndex = 0;
			this.m_sensorGBX.TabStop = false;
			this.m_sensorGBX.Text = DIALOG_PAGES;

			// 
			// m_sensor6ComboBox
			// 
			this.m_sensor6ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_sensor6ComboBox.FormattingEnabled = true;
			this.m_sensor6ComboBox.Location = new System.Drawing.Point(85,157);
			this.m_sensor6ComboBox.Name = "m_sensor6ComboBox";
			this.m_sensor6ComboBox.Size = new System.Drawing.Size(121,21);
			this.m_sensor6ComboBox.TabIndex = 11;

			// 
			// m_sensor6Label
			// 
			this.m_sensor6Label.AutoSize = true;
			this.m_sensor6Label.Location = new System.Drawing.Point(17,161);
			this.m_sensor6Label.Name = "m_sensor6Label";
			this.m_sensor6Label.Size = new System.Drawing.Size(52, 13);
			this.m_sensor6Label.TabIndex = 10;
			this.m_sensor6Label.Text = "Sensor 6:";

			// 
			// m_sensor5ComboBox
			// 
			this.m_sensor5ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_sensor5ComboBox.FormattingEnabled = true;
			this.m_sensor5ComboBox.Location = new System.Drawing.Point(85,130);
			this.m_sensor5ComboBox.Name = "m_sensor5ComboBox";
			this.m_sensor5ComboBox.Size = new System.Drawing.Size(121,21);
			this.m_sensor5ComboBox.TabIndex = 9;

			// 
			// m_sensor5Label
			// 
			this.m_sensor5Label.AutoSize = true;
			this.m_sensor5Label.Location = new System.Drawing.Point(17,134);
			this.m_sensor5Label.Name = "m_sensor5Label";
			this.m_sensor5Label.Size = new System.Drawing.Size(52, 13);
			this.m_sensor5Label.TabIndex = 8;
			this.m_sensor5Label.Text = "Sensor 5:";

			// 
			// m_sensor4ComboBox
			// 
			this.m_sensor4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_sensor4ComboBox.FormattingEnabled = true;
			this.m_sensor4ComboBox.Location = new System.Drawing.Point(85,103);
			this.m_sensor4ComboBox.Name = "m_sensor4ComboBox";
			this.m_sensor4ComboBox.Size = new System.Drawing.Size(121,21);
			this.m_sensor4ComboBox.TabIndex = 7;

			// 
			// m_sensor4Label
			// 
			this.m_sensor4Label.AutoSize = true;
			this.m_sensor4Label.Location = new System.Drawing.Point(17,107);
			this.m_sensor4Label.Name = "m_sensor4Label";
			this.m_sensor4Label.Size = new System.Drawing.Size(45, 13);
			this.m_sensor4Label.TabIndex = 6;
			this.m_sensor4Label.Text = "Header:";

			// 
			// m_sensor3ComboBox
			// 
			this.m_sensor3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_sensor3ComboBox.FormattingEnabled = true;
			this.m_sensor3ComboBox.Location = new System.Drawing.Point(85,76);
			this.m_sensor3ComboBox.Name = "m_sensor3ComboBox";
			this.m_sensor3ComboBox.Size = new System.Drawing.Size(121,21);
			this.m_sensor3ComboBox.TabIndex = 5;

			// 
			// m_sensor3Label
			// 
			this.m_sensor3Label.AutoSize = true;
			this.m_sensor3Label.Location = new System.Drawing.Point(17,80);
			this.m_sensor3Label.Name = "m_sensor3Label";
			this.m_sensor3Label.Size = new System.Drawing.Size(42, 13);
			this.m_sensor3Label.TabIndex = 4;
			this.m_sensor3Label.Text = "Return:";

			// 
			// m_sensor2ComboBox
			// 
			this.m_sensor2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_sensor2ComboBox.FormattingEnabled = true;
			this.m_sensor2ComboBox.Location = new System.Drawing.Point(85,49);
			this.m_sensor2ComboBox.Name = "m_sensor2ComboBox";
			this.m_sensor2ComboBox.Size = new System.Drawing.Size(121,21);
			this.m_sensor2ComboBox.TabIndex = 3;

			// 
			// m_sensor2Label
			// 
			this.m_sensor2Label.AutoSize = true;
			this.m_sensor2Label.Location = new System.Drawing.Point(17,53);
			this.m_sensor2Label.Name = "m_sensor2Label";
			this.m_sensor2Label.Size = new System.Drawing.Size(42, 13);
			this.m_sensor2Label.TabIndex = 2;
			this.m_sensor2Label.Text = "Supply:";

			// 
			// m_sensor1ComboBox
			// 
			this.m_sensor1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_sensor1ComboBox.FormattingEnabled = true;
			this.m_sensor1ComboBox.Location = new System.Drawing.Point(85,22);
			this.m_sensor1ComboBox.Name = "m_sensor1ComboBox";
			this.m_sensor1ComboBox.Size = new System.Drawing.Size(121,21);
			this.m_sensor1ComboBox.TabIndex = 1;

			// 
			// m_sensor1Label
			// 
			this.m_sensor1Label.AutoSize = true;
			this.m_sensor1Label.Location = new System.Drawing.Point(17,26);
			this.m_sensor1Label.Name = "m_sensor1Label";
			this.m_sensor1Label.Size = new System.Drawing.Size(46, 13);
			this.m_sensor1Label.TabIndex = 0;
			this.m_sensor1Label.Text = "Outside:";

			// 
			// SettingsDialogPage22
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_sensorGBX);
			this.Name = "SettingsDialogPage22";
			this.m_sensorGBX.ResumeLayout(false);
			this.m_sensorGBX.PerformLayout();
			this.ResumeLayout(false);
		}

		public SettingsDialogPage22(Settings settingsList)
			: base(settingsList)
		{
			// This must run first, because the combo box fields stay null until it creates them.
			InitializeComponent();

			// Initialize our combo boxes to their allowable selections...
			//
			Initialize(m_sensor1ComboBox, typeof(SensorTypeItems));
			BindCurrent(m_sensor1ComboBox, "Sensor1Type");

			Initialize(m_sensor2ComboBox, typeof(SensorTypeItems));
			BindCurrent(m_sensor2ComboBox, "Sensor2Type");

			Initialize(m_sensor3ComboBox, typeof(SensorTypeItems));
			BindCurrent(m_sensor3ComboBox, "Sensor3Type");

			Initialize(m_sensor4ComboBox, typeof(SensorTypeItems));
			BindCurrent(m_sensor4ComboBox, "Sensor4Type");

			Initialize(m_sensor5ComboBox, typeof(SensorTypeItems));
			BindCurrent(m_sensor5ComboBox, "Sensor5Type");

			Initialize(m_sensor6ComboBox, typeof(SensorTypeItems));
			BindCurrent(m_sensor6ComboBox, "Sensor6Type");
		}

		//	Member properties...
		public override string		Group
		{
			get
			{
				return DIALOG_GROUP;
			}
		}
		public override string[]	Pages
		{
			get
			{
				// Splits DIALOG_PAGES on commas; the same constant also titles the group box.
				return StringConvert.ToArray(DIALOG_PAGES, ',');
			}
		}

		//	Override methods...
		protected override void OnAfterReadValues()
		{
			// The base read runs first, and then the label text is overridden.
			base.OnAfterReadValues();

			// Rename the sensor4 for FIIIC and DHW
			if (Settings.Current.FIIIHeatingApplication)
			{
				m_sensor4Label.Text = "Tank";
			}

			// Version 2 or higher renames sensor 5; at version 1 the designer text "Sensor 5:"
			// stays.
			if (Settings.Current.EtchVersion >= 2)
			{
				m_sensor5Label.Text = "DHW";
			}
		}


		//	Member data...
		private System.ComponentModel.IContainer components = null;

		//	Member controls...
		private System.Windows.Forms.GroupBox m_sensorGBX;
		/// <summary>
		/// The number in each field name matches the SensorNType setting it is bound to, even where
		/// its label reads "Outside:" or "Supply:".
		/// </summary>
		private System.Windows.Forms.ComboBox m_sensor6ComboBox;
		private System.Windows.Forms.Label m_sensor6Label;
		private System.Windows.Forms.ComboBox m_sensor5ComboBox;
		private System.Windows.Forms.Label m_sensor5Label;
		private System.Windows.Forms.ComboBox m_sensor4ComboBox;
		private System.Windows.Forms.Label m_sensor4Label;
		private System.Windows.Forms.ComboBox m_sensor3ComboBox;
		private System.Windows.Forms.Label m_sensor3Label;
		private System.Windows.Forms.ComboBox m_sensor2ComboBox;
		private System.Windows.Forms.Label m_sensor2Label;
		private System.Windows.Forms.ComboBox m_sensor1ComboBox;
		private System.Windows.Forms.Label m_sensor1Label;
	}
}
