/*
 * Shows an advanced settings page with three numeric inputs and a priority combo box. Each control
 * is passed to Initialize with its values and then bound by name to a setting. Group and Pages
 * place the page within the settings dialog under "Advanced Setup".
 */
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	internal class SettingsDialogPage23 : SettingsDialogPage
	{
		private const string DIALOG_GROUP = "Advanced Setup";
		/// <summary>
		/// These are two comma-separated names, which match the titles of the two group boxes built
		/// in InitializeComponent.
		/// </summary>
		private const string DIALOG_PAGES = "4-20mA Input,Password";

		public SettingsDialogPage23(Settings settingsList) :
			base(settingsList)
		{
			// InitializeComponent must run before the Initialize and BindCurrent calls, because
			// they use the controls it creates.
			InitializeComponent();

			Initialize(
				m_4maSetpointUpDown,
				new decimal(50),
				new decimal(200),
				new decimal(50));
			BindCurrent(m_4maSetpointUpDown, "Setpoint4maMapping");

			Initialize(
				m_20maSetpointUpDown,
				new decimal(50),
				new decimal(200),
				new decimal(200));
			BindCurrent(m_20maSetpointUpDown, "Setpoint20maMapping");

			// These double literals are converted to decimal for the boiler start input, which the
			// page labels in mA.
			Initialize(
				m_boilerStartUpDown,
				new decimal(3.70799994468689),
				new decimal(5),
				new decimal(4.1100001335144));
			BindCurrent(m_boilerStartUpDown, "Setpoint4to20StartMa");

			Initialize(
				m_priorityComboBox,
				typeof(Setpoint4to20PriorityItems));
			BindCurrent(m_priorityComboBox, "Setpoint4to20Priority");
		}

		public override string Group
		{
			get
			{
				return DIALOG_GROUP;
			}
		}
		public override string[] Pages
		{
			get
			{
				return StringConvert.ToArray(DIALOG_PAGES, ',');
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only when disposing is true and it is not null.
			// The base Dispose runs in every case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Generated Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_setpointsGroupBox = new System.Windows.Forms.GroupBox();
			this.m_boilerStartUnitsLabel = new System.Windows.Forms.Label();
			this.m_20maSetpointUnitsLabel = new System.Windows.Forms.Label();
			this.m_4maSetpointUnitsLabel = new System.Windows.Forms.Label();
			this.m_priorityLabel = new System.Windows.Forms.Label();
			this.m_boilerStartLabel = new System.Windows.Forms.Label();
			this.m_20maSetpointLabel = new System.Windows.Forms.Label();
			this.m_4maSetpointLabel = new System.Windows.Forms.Label();
			this.m_priorityComboBox = new System.Windows.Forms.ComboBox();
			this.m_boilerStartUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_20maSetpointUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_4maSetpointUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_spacerPanel = new System.Windows.Forms.Panel();
			this.m_passwordGroupBox = new System.Windows.Forms.GroupBox();

			this.m_setpointsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_boilerStartUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_20maSetpointUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_4maSetpointUpDown)).BeginInit();
			this.SuspendLayout();

			this.m_setpointsGroupBox.Controls.Add(this.m_boilerStartUnitsLabel);
			this.m_setpointsGroupBox.Controls.Add(this.m_20maSetpointUnitsLabel);
			this.m_setpointsGroupBox.Controls.Add(this.m_4maSetpointUnitsLabel);
			this.m_setpointsGroupBox.Controls.Add(this.m_priorityLabel);
			this.m_setpointsGroupBox.Controls.Add(this.m_boilerStartLabel);
			this.m_setpointsGroupBox.Controls.Add(this.m_20maSetpointLabel);
			this.m_setpointsGroupBox.Controls.Add(this.m_4maSetpointLabel);
			this.m_setpointsGroupBox.Controls.Add(this.m_priorityComboBox);
			this.m_setpointsGroupBox.Controls.Add(this.m_boilerStartUpDown);
			this.m_setpointsGroupBox.Controls.Add(this.m_20maSetpointUpDown);
			this.m_setpointsGroupBox.Controls.Add(this.m_4maSetpointUpDown);
			this.m_setpointsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_setpointsGroupBox.Location = new System.Drawing.Point(0, 0);
			this.m_setpointsGroupBox.Name = "m_setpointsGroupBox";
			this.m_setpointsGroupBox.Size = new System.Drawing.Size(350, 131);
			this.m_setpointsGroupBox.TabIndex = 0;
			this.m_setpointsGroupBox.TabStop = false;
			this.m_setpointsGroupBox.Text = "4-20mA Input";

			this.m_boilerStartUnitsLabel.AutoSize = true;
			this.m_boilerStartUnitsLabel.Location = new System.Drawing.Point(165, 75);
			this.m_boilerStartUnitsLabel.Name = "m_boilerStartUnitsLabel";
			this.m_boilerStartUnitsLabel.Size = new System.Drawing.Size(22, 13);
			this.m_boilerStartUnitsLabel.TabIndex = 8;
			this.m_boilerStartUnitsLabel.Text = "mA";

			this.m_20maSetpointUnitsLabel.AutoSize = true;
			this.m_20maSetpointUnitsLabel.Location = new System.Drawing.Point(165, 49);
			this.m_20maSetpointUnitsLabel.Name = "m_20maSetpointUnitsLabel";
			this.m_20maSetpointUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_20maSetpointUnitsLabel.TabIndex = 5;
			this.m_20maSetpointUnitsLabel.Text = "°F";

			this.m_4maSetpointUnitsLabel.AutoSize = true;
			this.m_4maSetpointUnitsLabel.Location = new System.Drawing.Point(165, 23);
			this.m_4maSetpointUnitsLabel.Name = "m_4maSetpointUnitsLabel";
			this.m_4maSetpointUnitsLabel.Size = new System.Drawing.Size(17, 13);
			this.m_4maSetpointUnitsLabel.TabIndex = 2;
			this.m_4maSetpointUnitsLabel.Text = "°F";

			this.m_priorityLabel.AutoSize = true;
			this.m_priorityLabel.Location = new System.Drawing.Point(16, 101);
			this.m_priorityLabel.Name = "m_priorityLabel";
			this.m_priorityLabel.Size = new System.Drawing.Size(41, 13);
			this.m_priorityLabel.TabIndex = 9;
			this.m_priorityLabel.Text = "Priority:";

			this.m_boilerStartLabel.AutoSize = true;
			this.m_boilerStartLabel.Location = new System.Drawing.Point(16, 75);
			this.m_boilerStartLabel.Name = "m_boilerStartLabel";
			this.m_boilerStartLabel.Size = new System.Drawing.Size(61, 13);
			this.m_boilerStartLabel.TabIndex = 6;
			this.m_boilerStartLabel.Text = "Boiler Start:";

			this.m_20maSetpointLabel.AutoSize = true;
			this.m_20maSetpointLabel.Location = new System.Drawing.Point(16, 49);
			this.m_20maSetpointLabel.Name = "m_20maSetpointLabel";
			this.m_20maSetpointLabel.Size = new System.Drawing.Size(82, 13);
			this.m_20maSetpointLabel.TabIndex = 3;
			this.m_20maSetpointLabel.Text = "20 mA Setpoint:";

			this.m_4maSetpointLabel.AutoSize = true;
			this.m_4maSetpointLabel.Location = new System.Drawing.Point(16, 23);
			this.m_4maSetpointLabel.Name = "m_4maSetpointLabel";
			this.m_4maSetpointLabel.Size = new System.Drawing.Size(73, 13);
			this.m_4maSetpointLabel.TabIndex = 0;
			this.m_4maSetpointLabel.Text = "4 mA Setpoint";

			this.m_priorityComboBox.FormattingEnabled = true;
			this.m_priorityComboBox.Location = new System.Drawing.Point(107, 97);
			this.m_priorityComboBox.Name = "m_priorityComboBox";
			this.m_priorityComboBox.Size = new System.Drawing.Size(90, 21);
			this.m_priorityComboBox.TabIndex = 10;

			this.m_boilerStartUpDown.DecimalPlaces = 2;
			this.m_boilerStartUpDown.Increment = new decimal(new int[] {
				1,
				0,
				0,
				131072});
			this.m_boilerStartUpDown.Location = new System.Drawing.Point(107, 71);
			this.m_boilerStartUpDown.Maximum = new decimal(new int[] {
				5000,
				0,
				0,
				196608});
			this.m_boilerStartUpDown.Minimum = new decimal(new int[] {
				3708,
				0,
				0,
				196608});
			this.m_boilerStartUpDown.Name = "m_boilerStartUpDown";
			this.m_boilerStartUpDown.Size = new System.Drawing.Size(55, 20);
			this.m_boilerStartUpDown.TabIndex = 7;
			this.m_boilerStartUpDown.Value = new decimal(new int[] {
				411,
				0,
				0,
				131072});

			this.m_20maSetpointUpDown.Location = new System.Drawing.Point(107, 45);
			this.m_20maSetpointUpDown.Maximum = new decimal(new int[] {
				230,
				0,
				0,
				0});
			this.m_20maSetpointUpDown.Minimum = new decimal(new int[] {
				50,
				0,
				0,
				0});
			this.m_20maSetpointUpDown.Name = "m_20maSetpointUpDown";
			this.m_20maSetpointUpDown.Size = new System.Drawing.Size(55, 20);
			this.m_20maSetpointUpDown.TabIndex = 4;
			this.m_20maSetpointUpDown.Value = new decimal(new int[] {
				215,
				0,
				0,
				0});

			this.m_4maSetpointUpDown.Location = new System.Drawing.Point(107, 19);
			this.m_4maSetpointUpDown.Maximum = new decimal(new int[] {
				230,
				0,
				0,
				0});
			this.m_4maSetpointUpDown.Minimum = new decimal(new int[] {
				50,
				0,
				0,
				0});
			this.m_4maSetpointUpDown.Name = "m_4maSetpointUpDown";
			this.m_4maSetpointUpDown.Size = new System.Drawing.Size(55, 20);
			this.m_4maSetpointUpDown.TabIndex = 1;
			this.m_4maSetpointUpDown.Value = new decimal(new int[] {
				215,
				0,
				0,
				0});

			this.m_spacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_spacerPanel.Location = new System.Drawing.Point(0, 131);
			this.m_spacerPanel.Name = "m_spacerPanel";
			this.m_spacerPanel.Size = new System.Drawing.Size(350, 15);
			this.m_spacerPanel.TabIndex = 1;

			this.m_passwordGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_passwordGroupBox.Location = new System.Drawing.Point(0, 146);
			this.m_passwordGroupBox.Name = "m_passwordGroupBox";
			this.m_passwordGroupBox.Size = new System.Drawing.Size(350, 100);
			this.m_passwordGroupBox.TabIndex = 2;
			this.m_passwordGroupBox.TabStop = false;
			this.m_passwordGroupBox.Text = "Password";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_passwordGroupBox);
			this.Controls.Add(this.m_spacerPanel);
			this.Controls.Add(this.m_setpointsGroupBox);
			this.Name = "SettingsDialogPage24";

			this.m_setpointsGroupBox.ResumeLayout(false);
			this.m_setpointsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_boilerStartUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_20maSetpointUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_4maSetpointUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox m_setpointsGroupBox;
		private System.Windows.Forms.Label m_boilerStartUnitsLabel;
		private System.Windows.Forms.Label m_20maSetpointUnitsLabel;
		private System.Windows.Forms.Label m_4maSetpointUnitsLabel;
		private System.Windows.Forms.Label m_priorityLabel;
		private System.Windows.Forms.Label m_boilerStartLabel;
		private System.Windows.Forms.Label m_20maSetpointLabel;
		private System.Windows.Forms.Label m_4maSetpointLabel;
		private System.Windows.Forms.ComboBox m_priorityComboBox;
		/// <summary>
		/// In InitializeComponent this input is set to two decimal places with a step of 0.01; for
		/// example, the designer value 411 with scale 2 is 4.11.
		/// </summary>
		private System.Windows.Forms.NumericUpDown m_boilerStartUpDown;
		private System.Windows.Forms.NumericUpDown m_20maSetpointUpDown;
		private System.Windows.Forms.NumericUpDown m_4maSetpointUpDown;
		private System.Windows.Forms.Panel m_spacerPanel;
		private System.Windows.Forms.GroupBox m_passwordGroupBox;



	}
}
