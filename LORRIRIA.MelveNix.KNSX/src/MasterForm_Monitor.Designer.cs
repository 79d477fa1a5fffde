using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LORRIRIA;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX
{
    partial class MasterForm_Monitor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_controlGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_softwareOperatorLabel = new System.Windows.Forms.Label();
            this.m_softwareOperatorLed = new LORRIRIA.Controls.Led();
            this.m_failureLabel = new System.Windows.Forms.Label();
            this.m_failureLed = new LORRIRIA.Controls.Led();
            this.m_alarmLabel = new System.Windows.Forms.Label();
            this.m_alarmLed = new LORRIRIA.Controls.Led();
            this.m_damperLabel = new System.Windows.Forms.Label();
            this.m_damperLed = new LORRIRIA.Controls.Led();
            this.m_systemPumpLabel = new System.Windows.Forms.Label();
            this.m_systemPumpLed = new LORRIRIA.Controls.Led();
            this.m_localPumpLabel = new System.Windows.Forms.Label();
            this.m_localPumpLed = new LORRIRIA.Controls.Led();
            this.m_runningLabel = new System.Windows.Forms.Label();
            this.m_runningLed = new LORRIRIA.Controls.Led();
            this.m_modulationIndicator = new NumericLedIndicator();
            this.m_setpointIndicator = new NumericLedIndicator();
            this.m_tempsGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_outsideThermometer = new Thermometer();
            this.m_returnThermometer = new Thermometer();
            this.m_supplyThermometer = new Thermometer();
            this.m_headerThermometer = new Thermometer();
            this.m_controlGroupBox.SuspendLayout();
            this.m_tempsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_controlGroupBox
            // 
            this.m_controlGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_controlGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_controlGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_controlGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalRight;
            this.m_controlGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_controlGroupBox.Controls.Add(this.m_softwareOperatorLabel);
            this.m_controlGroupBox.Controls.Add(this.m_softwareOperatorLed);
            this.m_controlGroupBox.Controls.Add(this.m_failureLabel);
            this.m_controlGroupBox.Controls.Add(this.m_failureLed);
            this.m_controlGroupBox.Controls.Add(this.m_alarmLabel);
            this.m_controlGroupBox.Controls.Add(this.m_alarmLed);
            this.m_controlGroupBox.Controls.Add(this.m_damperLabel);
            this.m_controlGroupBox.Controls.Add(this.m_damperLed);
            this.m_controlGroupBox.Controls.Add(this.m_systemPumpLabel);
            this.m_controlGroupBox.Controls.Add(this.m_systemPumpLed);
            this.m_controlGroupBox.Controls.Add(this.m_localPumpLabel);
            this.m_controlGroupBox.Controls.Add(this.m_localPumpLed);
            this.m_controlGroupBox.Controls.Add(this.m_runningLabel);
            this.m_controlGroupBox.Controls.Add(this.m_runningLed);
            this.m_controlGroupBox.Controls.Add(this.m_modulationIndicator);
            this.m_controlGroupBox.Controls.Add(this.m_setpointIndicator);
            this.m_controlGroupBox.CornerRadius = 10F;
            this.m_controlGroupBox.Location = new System.Drawing.Point(13, 11);
            this.m_controlGroupBox.Name = "m_controlGroupBox";
            this.m_controlGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_controlGroupBox.Size = new System.Drawing.Size(219, 413);
            this.m_controlGroupBox.TabIndex = 2;
            this.m_controlGroupBox.Text = "Master Control";
            this.m_controlGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_softwareOperatorLabel
            // 
            this.m_softwareOperatorLabel.AutoSize = true;
            this.m_softwareOperatorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_softwareOperatorLabel.Location = new System.Drawing.Point(12, 291);
            this.m_softwareOperatorLabel.Name = "m_softwareOperatorLabel";
            this.m_softwareOperatorLabel.Size = new System.Drawing.Size(49, 26);
            this.m_softwareOperatorLabel.TabIndex = 96;
            this.m_softwareOperatorLabel.Text = "Software\r\nOperator";
            this.m_softwareOperatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_softwareOperatorLed
            // 
            this.m_softwareOperatorLed.Color0 = System.Drawing.Color.Silver;
            this.m_softwareOperatorLed.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(144)))));
            this.m_softwareOperatorLed.Location = new System.Drawing.Point(25, 261);
            this.m_softwareOperatorLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_softwareOperatorLed.Name = "m_softwareOperatorLed";
            this.m_softwareOperatorLed.On = true;
            this.m_softwareOperatorLed.Size = new System.Drawing.Size(22, 22);
            this.m_softwareOperatorLed.TabIndex = 95;
            this.m_softwareOperatorLed.Text = "lorririaLed3";
            // 
            // m_failureLabel
            // 
            this.m_failureLabel.AutoSize = true;
            this.m_failureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_failureLabel.Location = new System.Drawing.Point(157, 216);
            this.m_failureLabel.Name = "m_failureLabel";
            this.m_failureLabel.Size = new System.Drawing.Size(38, 13);
            this.m_failureLabel.TabIndex = 13;
            this.m_failureLabel.Text = "Failure";
            this.m_failureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_failureLed
            // 
            this.m_failureLed.Color0 = System.Drawing.Color.Silver;
            this.m_failureLed.Location = new System.Drawing.Point(165, 184);
            this.m_failureLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_failureLed.Name = "m_failureLed";
            this.m_failureLed.On = true;
            this.m_failureLed.Size = new System.Drawing.Size(22, 22);
            this.m_failureLed.TabIndex = 12;
            // 
            // m_alarmLabel
            // 
            this.m_alarmLabel.AutoSize = true;
            this.m_alarmLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_alarmLabel.Location = new System.Drawing.Point(92, 216);
            this.m_alarmLabel.Name = "m_alarmLabel";
            this.m_alarmLabel.Size = new System.Drawing.Size(33, 13);
            this.m_alarmLabel.TabIndex = 11;
            this.m_alarmLabel.Text = "Alarm";
            this.m_alarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_alarmLed
            // 
            this.m_alarmLed.Color0 = System.Drawing.Color.Silver;
            this.m_alarmLed.Location = new System.Drawing.Point(97, 184);
            this.m_alarmLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_alarmLed.Name = "m_alarmLed";
            this.m_alarmLed.On = true;
            this.m_alarmLed.Size = new System.Drawing.Size(22, 22);
            this.m_alarmLed.TabIndex = 10;
            // 
            // m_damperLabel
            // 
            this.m_damperLabel.AutoSize = true;
            this.m_damperLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_damperLabel.Location = new System.Drawing.Point(14, 216);
            this.m_damperLabel.Name = "m_damperLabel";
            this.m_damperLabel.Size = new System.Drawing.Size(44, 26);
            this.m_damperLabel.TabIndex = 9;
            this.m_damperLabel.Text = "Damper\r\nOpen";
            this.m_damperLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_damperLed
            // 
            this.m_damperLed.Color0 = System.Drawing.Color.Silver;
            this.m_damperLed.Color1 = System.Drawing.Color.Lime;
            this.m_damperLed.Location = new System.Drawing.Point(25, 184);
            this.m_damperLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_damperLed.Name = "m_damperLed";
            this.m_damperLed.On = true;
            this.m_damperLed.Size = new System.Drawing.Size(22, 22);
            this.m_damperLed.TabIndex = 8;
            // 
            // m_systemPumpLabel
            // 
            this.m_systemPumpLabel.AutoSize = true;
            this.m_systemPumpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_systemPumpLabel.Location = new System.Drawing.Point(155, 139);
            this.m_systemPumpLabel.Name = "m_systemPumpLabel";
            this.m_systemPumpLabel.Size = new System.Drawing.Size(41, 26);
            this.m_systemPumpLabel.TabIndex = 7;
            this.m_systemPumpLabel.Text = "System\r\nPump";
            this.m_systemPumpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_systemPumpLed
            // 
            this.m_systemPumpLed.Color0 = System.Drawing.Color.Silver;
            this.m_systemPumpLed.Color1 = System.Drawing.Color.Lime;
            this.m_systemPumpLed.Location = new System.Drawing.Point(164, 107);
            this.m_systemPumpLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_systemPumpLed.Name = "m_systemPumpLed";
            this.m_systemPumpLed.On = true;
            this.m_systemPumpLed.Size = new System.Drawing.Size(22, 22);
            this.m_systemPumpLed.TabIndex = 6;
            // 
            // m_localPumpLabel
            // 
            this.m_localPumpLabel.AutoSize = true;
            this.m_localPumpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_localPumpLabel.Location = new System.Drawing.Point(90, 139);
            this.m_localPumpLabel.Name = "m_localPumpLabel";
            this.m_localPumpLabel.Size = new System.Drawing.Size(34, 26);
            this.m_localPumpLabel.TabIndex = 5;
            this.m_localPumpLabel.Text = "Local\r\nPump";
            this.m_localPumpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_localPumpLed
            // 
            this.m_localPumpLed.Color0 = System.Drawing.Color.Silver;
            this.m_localPumpLed.Color1 = System.Drawing.Color.Lime;
            this.m_localPumpLed.Location = new System.Drawing.Point(96, 107);
            this.m_localPumpLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_localPumpLed.Name = "m_localPumpLed";
            this.m_localPumpLed.On = true;
            this.m_localPumpLed.Size = new System.Drawing.Size(22, 22);
            this.m_localPumpLed.TabIndex = 4;
            // 
            // m_runningLabel
            // 
            this.m_runningLabel.AutoSize = true;
            this.m_runningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_runningLabel.Location = new System.Drawing.Point(16, 139);
            this.m_runningLabel.Name = "m_runningLabel";
            this.m_runningLabel.Size = new System.Drawing.Size(47, 13);
            this.m_runningLabel.TabIndex = 3;
            this.m_runningLabel.Text = "Running";
            this.m_runningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_runningLed
            // 
            this.m_runningLed.Color0 = System.Drawing.Color.Silver;
            this.m_runningLed.Color1 = System.Drawing.Color.Lime;
            this.m_runningLed.Location = new System.Drawing.Point(28, 107);
            this.m_runningLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_runningLed.Name = "m_runningLed";
            this.m_runningLed.On = true;
            this.m_runningLed.Size = new System.Drawing.Size(22, 22);
            this.m_runningLed.TabIndex = 2;
            // 
            // m_modulationIndicator
            // 
            this.m_modulationIndicator.Digits = 3;
            this.m_modulationIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_modulationIndicator.Location = new System.Drawing.Point(116, 33);
            this.m_modulationIndicator.Name = "m_modulationIndicator";
            this.m_modulationIndicator.OffString = "";
            this.m_modulationIndicator.Size = new System.Drawing.Size(82, 60);
            this.m_modulationIndicator.TabIndex = 1;
            this.m_modulationIndicator.Title = "Modulation (%)";
            this.m_modulationIndicator.Units = LORRIRIA.Units.Percent;
            // 
            // m_setpointIndicator
            // 
            this.m_setpointIndicator.Digits = 3;
            this.m_setpointIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_setpointIndicator.Location = new System.Drawing.Point(16, 33);
            this.m_setpointIndicator.Name = "m_setpointIndicator";
            this.m_setpointIndicator.OffString = "";
            this.m_setpointIndicator.Size = new System.Drawing.Size(82, 60);
            this.m_setpointIndicator.TabIndex = 0;
            this.m_setpointIndicator.Title = "Setpoint";
            this.m_setpointIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
            // 
            // m_tempsGroupBox
            // 
            this.m_tempsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_tempsGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_tempsGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_tempsGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalRight;
            this.m_tempsGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_tempsGroupBox.Controls.Add(this.m_outsideThermometer);
            this.m_tempsGroupBox.Controls.Add(this.m_returnThermometer);
            this.m_tempsGroupBox.Controls.Add(this.m_supplyThermometer);
            this.m_tempsGroupBox.Controls.Add(this.m_headerThermometer);
            this.m_tempsGroupBox.CornerRadius = 10F;
            this.m_tempsGroupBox.Location = new System.Drawing.Point(245, 11);
            this.m_tempsGroupBox.Name = "m_tempsGroupBox";
            this.m_tempsGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_tempsGroupBox.Size = new System.Drawing.Size(419, 413);
            this.m_tempsGroupBox.TabIndex = 3;
            this.m_tempsGroupBox.Text = "Temperatures";
            this.m_tempsGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_outsideThermometer
            // 
            this.m_outsideThermometer.BackColor = System.Drawing.Color.Transparent;
            this.m_outsideThermometer.Location = new System.Drawing.Point(307, 32);
            this.m_outsideThermometer.Name = "m_outsideThermometer";
            this.m_outsideThermometer.Size = new System.Drawing.Size(80, 359);
            this.m_outsideThermometer.TabIndex = 3;
            this.m_outsideThermometer.Title = "Outside";
            // 
            // m_returnThermometer
            // 
            this.m_returnThermometer.BackColor = System.Drawing.Color.Transparent;
            this.m_returnThermometer.Location = new System.Drawing.Point(214, 32);
            this.m_returnThermometer.Name = "m_returnThermometer";
            this.m_returnThermometer.Size = new System.Drawing.Size(80, 359);
            this.m_returnThermometer.TabIndex = 2;
            this.m_returnThermometer.Title = "Return";
            // 
            // m_supplyThermometer
            // 
            this.m_supplyThermometer.BackColor = System.Drawing.Color.Transparent;
            this.m_supplyThermometer.Location = new System.Drawing.Point(121, 32);
            this.m_supplyThermometer.Name = "m_supplyThermometer";
            this.m_supplyThermometer.Size = new System.Drawing.Size(80, 359);
            this.m_supplyThermometer.TabIndex = 1;
            this.m_supplyThermometer.Title = "Supply";
            // 
            // m_headerThermometer
            // 
            this.m_headerThermometer.BackColor = System.Drawing.Color.Transparent;
            this.m_headerThermometer.Location = new System.Drawing.Point(28, 32);
            this.m_headerThermometer.Name = "m_headerThermometer";
            this.m_headerThermometer.Size = new System.Drawing.Size(80, 359);
            this.m_headerThermometer.TabIndex = 0;
            this.m_headerThermometer.Title = "Header";
            // 
            // MasterForm_Monitor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_controlGroupBox);
            this.Controls.Add(this.m_tempsGroupBox);
            this.Name = "MasterForm_Monitor";
            this.m_controlGroupBox.ResumeLayout(false);
            this.m_controlGroupBox.PerformLayout();
            this.m_tempsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LORRIRIA.Controls.GroupBox m_controlGroupBox;
        private System.Windows.Forms.Label m_failureLabel;
        private LORRIRIA.Controls.Led m_failureLed;
        private System.Windows.Forms.Label m_alarmLabel;
        private LORRIRIA.Controls.Led m_alarmLed;
        private System.Windows.Forms.Label m_damperLabel;
        private LORRIRIA.Controls.Led m_damperLed;
        private System.Windows.Forms.Label m_systemPumpLabel;
        private LORRIRIA.Controls.Led m_systemPumpLed;
        private System.Windows.Forms.Label m_localPumpLabel;
        private LORRIRIA.Controls.Led m_localPumpLed;
        private System.Windows.Forms.Label m_runningLabel;
        private LORRIRIA.Controls.Led m_runningLed;
        private NumericLedIndicator m_modulationIndicator;
        private NumericLedIndicator m_setpointIndicator;
        private LORRIRIA.Controls.GroupBox m_tempsGroupBox;
        private Thermometer m_outsideThermometer;
        private Thermometer m_returnThermometer;
        private Thermometer m_supplyThermometer;
        private Thermometer m_headerThermometer;
        private System.Windows.Forms.Label m_softwareOperatorLabel;
        private LORRIRIA.Controls.Led m_softwareOperatorLed;
    }
}
