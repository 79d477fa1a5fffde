namespace LORRIRIA.MelveNix.PELTARIA
{
  partial class MemberForm_Monitor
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
      this.lorririaGroupBox2 = new LORRIRIA.Controls.GroupBox();
      this.label7 = new System.Windows.Forms.Label();
      this.m_deltaTempIndicator = new NumericLedIndicator();
      this.m_localOverrideLabel = new System.Windows.Forms.Label();
      this.m_localOverrideLed = new LORRIRIA.Controls.Led();
      this.m_outsideTempIndicator = new NumericLedIndicator();
      this.m_returnTempIndicator = new NumericLedIndicator();
      this.m_supplyTempIndicator = new NumericLedIndicator();
      this.m_headerTempIndicator = new NumericLedIndicator();
      this.m_softwareOperatorLabel = new System.Windows.Forms.Label();
      this.m_softwareOperatorLed = new LORRIRIA.Controls.Led();
      this.m_failureLabel = new System.Windows.Forms.Label();
      this.m_failureLed = new LORRIRIA.Controls.Led();
      this.m_alarmLabel = new System.Windows.Forms.Label();
      this.m_alarmLed = new LORRIRIA.Controls.Led();
      this.m_damperLabel = new System.Windows.Forms.Label();
      this.m_damperLed = new LORRIRIA.Controls.Led();
      this.m_localPumpLabel = new System.Windows.Forms.Label();
      this.m_localPumpLed = new LORRIRIA.Controls.Led();
      this.m_runningLabel = new System.Windows.Forms.Label();
      this.m_runningLed = new LORRIRIA.Controls.Led();
      this.m_modulationIndicator = new NumericLedIndicator();
      this.m_setpointIndicator = new NumericLedIndicator();
      this.m_boilersGroupBox = new LORRIRIA.Controls.GroupBox();
      this.m_boilerButtons = new BoilerButtons();
      this.lorririaGroupBox2.SuspendLayout();
      this.m_boilersGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // lorririaGroupBox2
      // 
      this.lorririaGroupBox2.BackColor = System.Drawing.Color.Transparent;
      this.lorririaGroupBox2.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
      this.lorririaGroupBox2.BackGradientStartColor = System.Drawing.SystemColors.Control;
      this.lorririaGroupBox2.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
      this.lorririaGroupBox2.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lorririaGroupBox2.Controls.Add(this.label7);
      this.lorririaGroupBox2.Controls.Add(this.m_deltaTempIndicator);
      this.lorririaGroupBox2.Controls.Add(this.m_localOverrideLabel);
      this.lorririaGroupBox2.Controls.Add(this.m_localOverrideLed);
      this.lorririaGroupBox2.Controls.Add(this.m_outsideTempIndicator);
      this.lorririaGroupBox2.Controls.Add(this.m_returnTempIndicator);
      this.lorririaGroupBox2.Controls.Add(this.m_supplyTempIndicator);
      this.lorririaGroupBox2.Controls.Add(this.m_headerTempIndicator);
      this.lorririaGroupBox2.Controls.Add(this.m_softwareOperatorLabel);
      this.lorririaGroupBox2.Controls.Add(this.m_softwareOperatorLed);
      this.lorririaGroupBox2.Controls.Add(this.m_failureLabel);
      this.lorririaGroupBox2.Controls.Add(this.m_failureLed);
      this.lorririaGroupBox2.Controls.Add(this.m_alarmLabel);
      this.lorririaGroupBox2.Controls.Add(this.m_alarmLed);
      this.lorririaGroupBox2.Controls.Add(this.m_damperLabel);
      this.lorririaGroupBox2.Controls.Add(this.m_damperLed);
      this.lorririaGroupBox2.Controls.Add(this.m_localPumpLabel);
      this.lorririaGroupBox2.Controls.Add(this.m_localPumpLed);
      this.lorririaGroupBox2.Controls.Add(this.m_runningLabel);
      this.lorririaGroupBox2.Controls.Add(this.m_runningLed);
      this.lorririaGroupBox2.Controls.Add(this.m_modulationIndicator);
      this.lorririaGroupBox2.Controls.Add(this.m_setpointIndicator);
      this.lorririaGroupBox2.CornerRadius = 10F;
      this.lorririaGroupBox2.Location = new System.Drawing.Point(16, 15);
      this.lorririaGroupBox2.Name = "lorririaGroupBox2";
      this.lorririaGroupBox2.ShadowColor = System.Drawing.SystemColors.ControlDark;
      this.lorririaGroupBox2.Size = new System.Drawing.Size(652, 210);
      this.lorririaGroupBox2.TabIndex = 80;
      this.lorririaGroupBox2.Text = "Member";
      this.lorririaGroupBox2.TextBackColor = System.Drawing.Color.Transparent;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label7.Location = new System.Drawing.Point(23, 184);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(140, 13);
      this.label7.TabIndex = 110;
      this.label7.Text = "¹ System (from Master Boiler)";
      // 
      // m_deltaTempIndicator
      // 
      this.m_deltaTempIndicator.Digits = 3;
      this.m_deltaTempIndicator.GuageIndent = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.m_deltaTempIndicator.Location = new System.Drawing.Point(556, 32);
      this.m_deltaTempIndicator.Name = "m_deltaTempIndicator";
      this.m_deltaTempIndicator.OffString = "---";
      this.m_deltaTempIndicator.Size = new System.Drawing.Size(80, 60);
      this.m_deltaTempIndicator.TabIndex = 108;
      this.m_deltaTempIndicator.Title = "Delta T";
      this.m_deltaTempIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
      // 
      // m_localOverrideLabel
      // 
      this.m_localOverrideLabel.AutoSize = true;
      this.m_localOverrideLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_localOverrideLabel.Location = new System.Drawing.Point(123, 136);
      this.m_localOverrideLabel.Name = "m_localOverrideLabel";
      this.m_localOverrideLabel.Size = new System.Drawing.Size(47, 26);
      this.m_localOverrideLabel.TabIndex = 100;
      this.m_localOverrideLabel.Text = "Local\r\nOverride";
      this.m_localOverrideLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_localOverrideLed
      // 
      this.m_localOverrideLed.Color0 = System.Drawing.Color.Silver;
      this.m_localOverrideLed.Color1 = System.Drawing.Color.Lime;
      this.m_localOverrideLed.Location = new System.Drawing.Point(135, 106);
      this.m_localOverrideLed.MinimumSize = new System.Drawing.Size(16, 16);
      this.m_localOverrideLed.Name = "m_localOverrideLed";
      this.m_localOverrideLed.On = true;
      this.m_localOverrideLed.Size = new System.Drawing.Size(22, 22);
      this.m_localOverrideLed.TabIndex = 99;
      this.m_localOverrideLed.Text = "lorririaLed3";
      // 
      // m_outsideTempIndicator
      // 
      this.m_outsideTempIndicator.Digits = 3;
      this.m_outsideTempIndicator.GuageIndent = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.m_outsideTempIndicator.Location = new System.Drawing.Point(267, 32);
      this.m_outsideTempIndicator.Name = "m_outsideTempIndicator";
      this.m_outsideTempIndicator.NumericFormatString = "##0;-#0;";
      this.m_outsideTempIndicator.OffString = "---";
      this.m_outsideTempIndicator.Size = new System.Drawing.Size(80, 60);
      this.m_outsideTempIndicator.TabIndex = 98;
      this.m_outsideTempIndicator.Title = "Outside";
      this.m_outsideTempIndicator.TitleSuffix = " ¹";
      this.m_outsideTempIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
      // 
      // m_returnTempIndicator
      // 
      this.m_returnTempIndicator.Digits = 3;
      this.m_returnTempIndicator.GuageIndent = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.m_returnTempIndicator.Location = new System.Drawing.Point(473, 32);
      this.m_returnTempIndicator.Name = "m_returnTempIndicator";
      this.m_returnTempIndicator.OffString = "---";
      this.m_returnTempIndicator.Size = new System.Drawing.Size(80, 60);
      this.m_returnTempIndicator.TabIndex = 97;
      this.m_returnTempIndicator.Title = "Return";
      this.m_returnTempIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
      // 
      // m_supplyTempIndicator
      // 
      this.m_supplyTempIndicator.Digits = 3;
      this.m_supplyTempIndicator.GuageIndent = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.m_supplyTempIndicator.Location = new System.Drawing.Point(388, 32);
      this.m_supplyTempIndicator.Name = "m_supplyTempIndicator";
      this.m_supplyTempIndicator.OffString = "---";
      this.m_supplyTempIndicator.Size = new System.Drawing.Size(80, 60);
      this.m_supplyTempIndicator.TabIndex = 96;
      this.m_supplyTempIndicator.Title = "Supply";
      this.m_supplyTempIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
      // 
      // m_headerTempIndicator
      // 
      this.m_headerTempIndicator.Digits = 3;
      this.m_headerTempIndicator.GuageIndent = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.m_headerTempIndicator.Location = new System.Drawing.Point(184, 32);
      this.m_headerTempIndicator.Name = "m_headerTempIndicator";
      this.m_headerTempIndicator.OffString = "---";
      this.m_headerTempIndicator.Size = new System.Drawing.Size(80, 60);
      this.m_headerTempIndicator.TabIndex = 95;
      this.m_headerTempIndicator.Title = "Header";
      this.m_headerTempIndicator.TitleSuffix = " ¹";
      this.m_headerTempIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
      // 
      // m_softwareOperatorLabel
      // 
      this.m_softwareOperatorLabel.AutoSize = true;
      this.m_softwareOperatorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_softwareOperatorLabel.Location = new System.Drawing.Point(386, 136);
      this.m_softwareOperatorLabel.Name = "m_softwareOperatorLabel";
      this.m_softwareOperatorLabel.Size = new System.Drawing.Size(49, 26);
      this.m_softwareOperatorLabel.TabIndex = 94;
      this.m_softwareOperatorLabel.Text = "Software\r\nOperator";
      this.m_softwareOperatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_softwareOperatorLed
      // 
      this.m_softwareOperatorLed.Color0 = System.Drawing.Color.Silver;
      this.m_softwareOperatorLed.Color1 = System.Drawing.Color.Yellow;
      this.m_softwareOperatorLed.Location = new System.Drawing.Point(399, 106);
      this.m_softwareOperatorLed.MinimumSize = new System.Drawing.Size(16, 16);
      this.m_softwareOperatorLed.Name = "m_softwareOperatorLed";
      this.m_softwareOperatorLed.On = true;
      this.m_softwareOperatorLed.Size = new System.Drawing.Size(22, 22);
      this.m_softwareOperatorLed.TabIndex = 93;
      this.m_softwareOperatorLed.Text = "lorririaLed3";
      // 
      // m_failureLabel
      // 
      this.m_failureLabel.AutoSize = true;
      this.m_failureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_failureLabel.Location = new System.Drawing.Point(567, 136);
      this.m_failureLabel.Name = "m_failureLabel";
      this.m_failureLabel.Size = new System.Drawing.Size(38, 13);
      this.m_failureLabel.TabIndex = 92;
      this.m_failureLabel.Text = "Failure";
      this.m_failureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_failureLed
      // 
      this.m_failureLed.Color0 = System.Drawing.Color.Silver;
      this.m_failureLed.Location = new System.Drawing.Point(575, 106);
      this.m_failureLed.MinimumSize = new System.Drawing.Size(16, 16);
      this.m_failureLed.Name = "m_failureLed";
      this.m_failureLed.On = true;
      this.m_failureLed.Size = new System.Drawing.Size(22, 22);
      this.m_failureLed.TabIndex = 91;
      this.m_failureLed.Text = "lorririaLed3";
      // 
      // m_alarmLabel
      // 
      this.m_alarmLabel.AutoSize = true;
      this.m_alarmLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_alarmLabel.Location = new System.Drawing.Point(482, 136);
      this.m_alarmLabel.Name = "m_alarmLabel";
      this.m_alarmLabel.Size = new System.Drawing.Size(33, 13);
      this.m_alarmLabel.TabIndex = 90;
      this.m_alarmLabel.Text = "Alarm";
      this.m_alarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_alarmLed
      // 
      this.m_alarmLed.Color0 = System.Drawing.Color.Silver;
      this.m_alarmLed.Location = new System.Drawing.Point(487, 106);
      this.m_alarmLed.MinimumSize = new System.Drawing.Size(16, 16);
      this.m_alarmLed.Name = "m_alarmLed";
      this.m_alarmLed.On = true;
      this.m_alarmLed.Size = new System.Drawing.Size(22, 22);
      this.m_alarmLed.TabIndex = 89;
      this.m_alarmLed.Text = "lorririaLed3";
      // 
      // m_damperLabel
      // 
      this.m_damperLabel.AutoSize = true;
      this.m_damperLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_damperLabel.Location = new System.Drawing.Point(300, 136);
      this.m_damperLabel.Name = "m_damperLabel";
      this.m_damperLabel.Size = new System.Drawing.Size(44, 26);
      this.m_damperLabel.TabIndex = 88;
      this.m_damperLabel.Text = "Damper\r\nOpen";
      this.m_damperLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_damperLed
      // 
      this.m_damperLed.Color0 = System.Drawing.Color.Silver;
      this.m_damperLed.Color1 = System.Drawing.Color.Lime;
      this.m_damperLed.Location = new System.Drawing.Point(311, 106);
      this.m_damperLed.MinimumSize = new System.Drawing.Size(16, 16);
      this.m_damperLed.Name = "m_damperLed";
      this.m_damperLed.On = true;
      this.m_damperLed.Size = new System.Drawing.Size(22, 22);
      this.m_damperLed.TabIndex = 87;
      this.m_damperLed.Text = "lorririaLed3";
      // 
      // m_localPumpLabel
      // 
      this.m_localPumpLabel.AutoSize = true;
      this.m_localPumpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_localPumpLabel.Location = new System.Drawing.Point(217, 136);
      this.m_localPumpLabel.Name = "m_localPumpLabel";
      this.m_localPumpLabel.Size = new System.Drawing.Size(34, 26);
      this.m_localPumpLabel.TabIndex = 84;
      this.m_localPumpLabel.Text = "Local\r\nPump";
      this.m_localPumpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_localPumpLed
      // 
      this.m_localPumpLed.Color0 = System.Drawing.Color.Silver;
      this.m_localPumpLed.Color1 = System.Drawing.Color.Lime;
      this.m_localPumpLed.Location = new System.Drawing.Point(223, 106);
      this.m_localPumpLed.MinimumSize = new System.Drawing.Size(16, 16);
      this.m_localPumpLed.Name = "m_localPumpLed";
      this.m_localPumpLed.On = true;
      this.m_localPumpLed.Size = new System.Drawing.Size(22, 22);
      this.m_localPumpLed.TabIndex = 83;
      this.m_localPumpLed.Text = "lorririaLed1";
      // 
      // m_runningLabel
      // 
      this.m_runningLabel.AutoSize = true;
      this.m_runningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_runningLabel.Location = new System.Drawing.Point(35, 136);
      this.m_runningLabel.Name = "m_runningLabel";
      this.m_runningLabel.Size = new System.Drawing.Size(47, 13);
      this.m_runningLabel.TabIndex = 82;
      this.m_runningLabel.Text = "Running";
      this.m_runningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_runningLed
      // 
      this.m_runningLed.Color0 = System.Drawing.Color.Silver;
      this.m_runningLed.Color1 = System.Drawing.Color.Lime;
      this.m_runningLed.Location = new System.Drawing.Point(47, 106);
      this.m_runningLed.MinimumSize = new System.Drawing.Size(16, 16);
      this.m_runningLed.Name = "m_runningLed";
      this.m_runningLed.On = true;
      this.m_runningLed.Size = new System.Drawing.Size(22, 22);
      this.m_runningLed.TabIndex = 81;
      this.m_runningLed.Text = "lorririaLed1";
      // 
      // m_modulationIndicator
      // 
      this.m_modulationIndicator.Digits = 3;
      this.m_modulationIndicator.GuageIndent = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.m_modulationIndicator.Location = new System.Drawing.Point(101, 32);
      this.m_modulationIndicator.Name = "m_modulationIndicator";
      this.m_modulationIndicator.OffString = "---";
      this.m_modulationIndicator.Size = new System.Drawing.Size(80, 60);
      this.m_modulationIndicator.TabIndex = 80;
      this.m_modulationIndicator.Title = "Modulation";
      this.m_modulationIndicator.TitleSuffix = " ¹";
      this.m_modulationIndicator.Units = LORRIRIA.Units.Percent;
      // 
      // m_setpointIndicator
      // 
      this.m_setpointIndicator.Digits = 3;
      this.m_setpointIndicator.GuageIndent = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.m_setpointIndicator.Location = new System.Drawing.Point(18, 32);
      this.m_setpointIndicator.Name = "m_setpointIndicator";
      this.m_setpointIndicator.OffString = "---";
      this.m_setpointIndicator.Size = new System.Drawing.Size(80, 60);
      this.m_setpointIndicator.TabIndex = 78;
      this.m_setpointIndicator.Title = "Setpoint";
      this.m_setpointIndicator.TitleSuffix = " ¹";
      this.m_setpointIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
      // 
      // m_boilersGroupBox
      // 
      this.m_boilersGroupBox.BackColor = System.Drawing.Color.Transparent;
      this.m_boilersGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
      this.m_boilersGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
      this.m_boilersGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
      this.m_boilersGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
      this.m_boilersGroupBox.Controls.Add(this.m_boilerButtons);
      this.m_boilersGroupBox.CornerRadius = 10F;
      this.m_boilersGroupBox.Location = new System.Drawing.Point(16, 246);
      this.m_boilersGroupBox.Name = "m_boilersGroupBox";
      this.m_boilersGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
      this.m_boilersGroupBox.Size = new System.Drawing.Size(652, 184);
      this.m_boilersGroupBox.TabIndex = 79;
      this.m_boilersGroupBox.Text = "MelveNix Boilers";
      this.m_boilersGroupBox.TextBackColor = System.Drawing.Color.Transparent;
      // 
      // m_boilerButtons
      // 
      this.m_boilerButtons.ButtonSize = new System.Drawing.Size(74, 64);
      this.m_boilerButtons.DataChannel = null;
      this.m_boilerButtons.Location = new System.Drawing.Point(28, 28);
      this.m_boilerButtons.Name = "m_boilerButtons";
      this.m_boilerButtons.Size = new System.Drawing.Size(596, 135);
      this.m_boilerButtons.TabIndex = 73;
      // 
      // MemberForm_Monitor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lorririaGroupBox2);
      this.Controls.Add(this.m_boilersGroupBox);
      this.Name = "MemberForm_Monitor";
      this.lorririaGroupBox2.ResumeLayout(false);
      this.lorririaGroupBox2.PerformLayout();
      this.m_boilersGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private LORRIRIA.Controls.GroupBox lorririaGroupBox2;
    private System.Windows.Forms.Label label7;
    private NumericLedIndicator m_deltaTempIndicator;
    private System.Windows.Forms.Label m_localOverrideLabel;
    private LORRIRIA.Controls.Led m_localOverrideLed;
    private NumericLedIndicator m_outsideTempIndicator;
    private NumericLedIndicator m_returnTempIndicator;
    private NumericLedIndicator m_supplyTempIndicator;
    private NumericLedIndicator m_headerTempIndicator;
    private System.Windows.Forms.Label m_softwareOperatorLabel;
    private LORRIRIA.Controls.Led m_softwareOperatorLed;
    private System.Windows.Forms.Label m_failureLabel;
    private LORRIRIA.Controls.Led m_failureLed;
    private System.Windows.Forms.Label m_alarmLabel;
    private LORRIRIA.Controls.Led m_alarmLed;
    private System.Windows.Forms.Label m_damperLabel;
    private LORRIRIA.Controls.Led m_damperLed;
    private System.Windows.Forms.Label m_localPumpLabel;
    private LORRIRIA.Controls.Led m_localPumpLed;
    private System.Windows.Forms.Label m_runningLabel;
    private LORRIRIA.Controls.Led m_runningLed;
    private NumericLedIndicator m_modulationIndicator;
    private NumericLedIndicator m_setpointIndicator;
    private LORRIRIA.Controls.GroupBox m_boilersGroupBox;
    private BoilerButtons m_boilerButtons;
  }
}
