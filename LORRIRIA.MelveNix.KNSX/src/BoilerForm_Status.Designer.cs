namespace LORRIRIA.MelveNix.KNSX
{
    partial class BoilerForm_Status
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
          this.m_layoutPanel = new System.Windows.Forms.Panel();
          this.m_stageGroupPanel = new LORRIRIA.Controls.GroupBox();
          this.m_t4Label = new System.Windows.Forms.Label();
          this.m_t4Led = new LORRIRIA.Controls.Led();
          this.m_t3Label = new System.Windows.Forms.Label();
          this.m_t3Led = new LORRIRIA.Controls.Led();
          this.m_t2Label = new System.Windows.Forms.Label();
          this.m_t2Led = new LORRIRIA.Controls.Led();
          this.m_t1Label = new System.Windows.Forms.Label();
          this.m_t1Led = new LORRIRIA.Controls.Led();
          this.m_oaOverrideLabel = new System.Windows.Forms.Label();
          this.m_oaOverrideLed = new LORRIRIA.Controls.Led();
          this.m_4to20RemoteLabel = new System.Windows.Forms.Label();
          this.m_4to20RemoteLed = new LORRIRIA.Controls.Led();
          this.m_heatDemandLabel = new System.Windows.Forms.Label();
          this.m_heatDemandLed = new LORRIRIA.Controls.Led();
          this.m_aaHighFireLabel = new System.Windows.Forms.Label();
          this.m_aaHighFireLed = new LORRIRIA.Controls.Led();
          this.m_ignitionGroupPanel = new LORRIRIA.Controls.GroupBox();
          this.m_airProveLabel = new System.Windows.Forms.Label();
          this.m_airPressureSwitchLed = new LORRIRIA.Controls.Led();
          this.m_xsFactoryLabel = new System.Windows.Forms.Label();
          this.m_xsFactoryLed = new LORRIRIA.Controls.Led();
          this.m_mainValveLabel = new System.Windows.Forms.Label();
          this.m_mainValveLed = new LORRIRIA.Controls.Led();
          this.m_pilotValveLabel = new System.Windows.Forms.Label();
          this.m_pilotValveLed = new LORRIRIA.Controls.Led();
          this.m_blowerLabel = new System.Windows.Forms.Label();
          this.m_blowerLed = new LORRIRIA.Controls.Led();
          this.m_ignitionAlarmLabel = new System.Windows.Forms.Label();
          this.m_ignitionAlarmLed = new LORRIRIA.Controls.Led();
          this.m_valveAlarmLabel = new System.Windows.Forms.Label();
          this.m_valveAlarmLed = new LORRIRIA.Controls.Led();
          this.m_highLimitLabel = new System.Windows.Forms.Label();
          this.m_highLimitLed = new LORRIRIA.Controls.Led();
          this.m_interlocksGroupPanel = new LORRIRIA.Controls.GroupBox();
          this.m_operatorLabel = new System.Windows.Forms.Label();
          this.m_operatorLed = new LORRIRIA.Controls.Led();
          this.m_spare4Label = new System.Windows.Forms.Label();
          this.m_spare4Led = new LORRIRIA.Controls.Led();
          this.m_gasPressureLabel = new System.Windows.Forms.Label();
          this.m_gasPressureLed = new LORRIRIA.Controls.Led();
          this.m_vfdLabel = new System.Windows.Forms.Label();
          this.m_vfdLed = new LORRIRIA.Controls.Led();
          this.m_lwcdLabel = new System.Windows.Forms.Label();
          this.m_lwcdLed = new LORRIRIA.Controls.Led();
          this.m_spare3Label = new System.Windows.Forms.Label();
          this.m_spare3Led = new LORRIRIA.Controls.Led();
          this.m_waterFlowLabel = new System.Windows.Forms.Label();
          this.m_waterFlowLed = new LORRIRIA.Controls.Led();
          this.m_uvSensorAirProveLabel = new System.Windows.Forms.Label();
          this.m_uvSensorAirProveLed = new LORRIRIA.Controls.Led();
          this.m_layoutPanel.SuspendLayout();
          this.m_stageGroupPanel.SuspendLayout();
          this.m_ignitionGroupPanel.SuspendLayout();
          this.m_interlocksGroupPanel.SuspendLayout();
          this.SuspendLayout();
          // 
          // m_layoutPanel
          // 
          this.m_layoutPanel.Controls.Add(this.m_stageGroupPanel);
          this.m_layoutPanel.Controls.Add(this.m_ignitionGroupPanel);
          this.m_layoutPanel.Controls.Add(this.m_interlocksGroupPanel);
          this.m_layoutPanel.Location = new System.Drawing.Point(3, 3);
          this.m_layoutPanel.Name = "m_layoutPanel";
          this.m_layoutPanel.Size = new System.Drawing.Size(666, 428);
          this.m_layoutPanel.TabIndex = 0;
          // 
          // m_stageGroupPanel
          // 
          this.m_stageGroupPanel.BackColor = System.Drawing.Color.Transparent;
          this.m_stageGroupPanel.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
          this.m_stageGroupPanel.BackGradientStartColor = System.Drawing.SystemColors.Control;
          this.m_stageGroupPanel.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalLeft;
          this.m_stageGroupPanel.BorderColor = System.Drawing.Color.DimGray;
          this.m_stageGroupPanel.Controls.Add(this.m_t4Label);
          this.m_stageGroupPanel.Controls.Add(this.m_t4Led);
          this.m_stageGroupPanel.Controls.Add(this.m_t3Label);
          this.m_stageGroupPanel.Controls.Add(this.m_t3Led);
          this.m_stageGroupPanel.Controls.Add(this.m_t2Label);
          this.m_stageGroupPanel.Controls.Add(this.m_t2Led);
          this.m_stageGroupPanel.Controls.Add(this.m_t1Label);
          this.m_stageGroupPanel.Controls.Add(this.m_t1Led);
          this.m_stageGroupPanel.Controls.Add(this.m_oaOverrideLabel);
          this.m_stageGroupPanel.Controls.Add(this.m_oaOverrideLed);
          this.m_stageGroupPanel.Controls.Add(this.m_4to20RemoteLabel);
          this.m_stageGroupPanel.Controls.Add(this.m_4to20RemoteLed);
          this.m_stageGroupPanel.Controls.Add(this.m_heatDemandLabel);
          this.m_stageGroupPanel.Controls.Add(this.m_heatDemandLed);
          this.m_stageGroupPanel.Controls.Add(this.m_aaHighFireLabel);
          this.m_stageGroupPanel.Controls.Add(this.m_aaHighFireLed);
          this.m_stageGroupPanel.CornerRadius = 10F;
          this.m_stageGroupPanel.ForeColor = System.Drawing.Color.Black;
          this.m_stageGroupPanel.Location = new System.Drawing.Point(14, 286);
          this.m_stageGroupPanel.Name = "m_stageGroupPanel";
          this.m_stageGroupPanel.ShadowColor = System.Drawing.SystemColors.ControlDark;
          this.m_stageGroupPanel.Size = new System.Drawing.Size(637, 116);
          this.m_stageGroupPanel.TabIndex = 5;
          this.m_stageGroupPanel.TabStop = false;
          this.m_stageGroupPanel.Text = "Stage Control";
          this.m_stageGroupPanel.TextBackColor = System.Drawing.Color.WhiteSmoke;
          // 
          // m_t4Label
          // 
          this.m_t4Label.AutoSize = true;
          this.m_t4Label.Location = new System.Drawing.Point(571, 56);
          this.m_t4Label.Name = "m_t4Label";
          this.m_t4Label.Size = new System.Drawing.Size(20, 13);
          this.m_t4Label.TabIndex = 15;
          this.m_t4Label.Text = "T4";
          this.m_t4Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_t4Led
          // 
          this.m_t4Led.Color0 = System.Drawing.Color.Silver;
          this.m_t4Led.Color1 = System.Drawing.Color.Lime;
          this.m_t4Led.Location = new System.Drawing.Point(570, 30);
          this.m_t4Led.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_t4Led.Name = "m_t4Led";
          this.m_t4Led.On = true;
          this.m_t4Led.Size = new System.Drawing.Size(22, 22);
          this.m_t4Led.TabIndex = 14;
          this.m_t4Led.TabStop = false;
          this.m_t4Led.Text = "lorririaLed4";
          // 
          // m_t3Label
          // 
          this.m_t3Label.AutoSize = true;
          this.m_t3Label.Location = new System.Drawing.Point(495, 56);
          this.m_t3Label.Name = "m_t3Label";
          this.m_t3Label.Size = new System.Drawing.Size(20, 13);
          this.m_t3Label.TabIndex = 13;
          this.m_t3Label.Text = "T3";
          this.m_t3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_t3Led
          // 
          this.m_t3Led.Color0 = System.Drawing.Color.Silver;
          this.m_t3Led.Color1 = System.Drawing.Color.Lime;
          this.m_t3Led.Location = new System.Drawing.Point(494, 30);
          this.m_t3Led.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_t3Led.Name = "m_t3Led";
          this.m_t3Led.On = true;
          this.m_t3Led.Size = new System.Drawing.Size(22, 22);
          this.m_t3Led.TabIndex = 12;
          this.m_t3Led.TabStop = false;
          this.m_t3Led.Text = "lorririaLed4";
          // 
          // m_t2Label
          // 
          this.m_t2Label.AutoSize = true;
          this.m_t2Label.Location = new System.Drawing.Point(419, 56);
          this.m_t2Label.Name = "m_t2Label";
          this.m_t2Label.Size = new System.Drawing.Size(20, 13);
          this.m_t2Label.TabIndex = 11;
          this.m_t2Label.Text = "T2";
          this.m_t2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_t2Led
          // 
          this.m_t2Led.Color0 = System.Drawing.Color.Silver;
          this.m_t2Led.Color1 = System.Drawing.Color.Lime;
          this.m_t2Led.Location = new System.Drawing.Point(418, 30);
          this.m_t2Led.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_t2Led.Name = "m_t2Led";
          this.m_t2Led.On = true;
          this.m_t2Led.Size = new System.Drawing.Size(22, 22);
          this.m_t2Led.TabIndex = 10;
          this.m_t2Led.TabStop = false;
          this.m_t2Led.Text = "lorririaLed4";
          // 
          // m_t1Label
          // 
          this.m_t1Label.AutoSize = true;
          this.m_t1Label.Location = new System.Drawing.Point(343, 56);
          this.m_t1Label.Name = "m_t1Label";
          this.m_t1Label.Size = new System.Drawing.Size(20, 13);
          this.m_t1Label.TabIndex = 9;
          this.m_t1Label.Text = "T1";
          this.m_t1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_t1Led
          // 
          this.m_t1Led.Color0 = System.Drawing.Color.Silver;
          this.m_t1Led.Color1 = System.Drawing.Color.Lime;
          this.m_t1Led.Location = new System.Drawing.Point(342, 30);
          this.m_t1Led.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_t1Led.Name = "m_t1Led";
          this.m_t1Led.On = true;
          this.m_t1Led.Size = new System.Drawing.Size(22, 22);
          this.m_t1Led.TabIndex = 8;
          this.m_t1Led.TabStop = false;
          this.m_t1Led.Text = "lorririaLed4";
          // 
          // m_oaOverrideLabel
          // 
          this.m_oaOverrideLabel.AutoSize = true;
          this.m_oaOverrideLabel.Location = new System.Drawing.Point(254, 56);
          this.m_oaOverrideLabel.Name = "m_oaOverrideLabel";
          this.m_oaOverrideLabel.Size = new System.Drawing.Size(47, 26);
          this.m_oaOverrideLabel.TabIndex = 7;
          this.m_oaOverrideLabel.Text = "OA\r\nOverride";
          this.m_oaOverrideLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_oaOverrideLed
          // 
          this.m_oaOverrideLed.Color0 = System.Drawing.Color.Silver;
          this.m_oaOverrideLed.Color1 = System.Drawing.Color.Lime;
          this.m_oaOverrideLed.Location = new System.Drawing.Point(266, 30);
          this.m_oaOverrideLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_oaOverrideLed.Name = "m_oaOverrideLed";
          this.m_oaOverrideLed.On = true;
          this.m_oaOverrideLed.Size = new System.Drawing.Size(22, 22);
          this.m_oaOverrideLed.TabIndex = 6;
          this.m_oaOverrideLed.TabStop = false;
          this.m_oaOverrideLed.Text = "lorririaLed4";
          // 
          // m_4to20RemoteLabel
          // 
          this.m_4to20RemoteLabel.AutoSize = true;
          this.m_4to20RemoteLabel.Location = new System.Drawing.Point(179, 56);
          this.m_4to20RemoteLabel.Name = "m_4to20RemoteLabel";
          this.m_4to20RemoteLabel.Size = new System.Drawing.Size(44, 26);
          this.m_4to20RemoteLabel.TabIndex = 5;
          this.m_4to20RemoteLabel.Text = "4-20ma\r\nRemote";
          this.m_4to20RemoteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_4to20RemoteLed
          // 
          this.m_4to20RemoteLed.Color0 = System.Drawing.Color.Silver;
          this.m_4to20RemoteLed.Color1 = System.Drawing.Color.Lime;
          this.m_4to20RemoteLed.Location = new System.Drawing.Point(190, 30);
          this.m_4to20RemoteLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_4to20RemoteLed.Name = "m_4to20RemoteLed";
          this.m_4to20RemoteLed.On = true;
          this.m_4to20RemoteLed.Size = new System.Drawing.Size(22, 22);
          this.m_4to20RemoteLed.TabIndex = 4;
          this.m_4to20RemoteLed.TabStop = false;
          this.m_4to20RemoteLed.Text = "lorririaLed4";
          // 
          // m_heatDemandLabel
          // 
          this.m_heatDemandLabel.AutoSize = true;
          this.m_heatDemandLabel.Location = new System.Drawing.Point(102, 56);
          this.m_heatDemandLabel.Name = "m_heatDemandLabel";
          this.m_heatDemandLabel.Size = new System.Drawing.Size(47, 26);
          this.m_heatDemandLabel.TabIndex = 3;
          this.m_heatDemandLabel.Text = "Heat\r\nDemand";
          this.m_heatDemandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_heatDemandLed
          // 
          this.m_heatDemandLed.Color0 = System.Drawing.Color.Silver;
          this.m_heatDemandLed.Color1 = System.Drawing.Color.Lime;
          this.m_heatDemandLed.Location = new System.Drawing.Point(114, 30);
          this.m_heatDemandLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_heatDemandLed.Name = "m_heatDemandLed";
          this.m_heatDemandLed.On = true;
          this.m_heatDemandLed.Size = new System.Drawing.Size(22, 22);
          this.m_heatDemandLed.TabIndex = 2;
          this.m_heatDemandLed.TabStop = false;
          this.m_heatDemandLed.Text = "lorririaLed4";
          // 
          // m_aaHighFireLabel
          // 
          this.m_aaHighFireLabel.AutoSize = true;
          this.m_aaHighFireLabel.Location = new System.Drawing.Point(25, 56);
          this.m_aaHighFireLabel.Name = "m_aaHighFireLabel";
          this.m_aaHighFireLabel.Size = new System.Drawing.Size(49, 26);
          this.m_aaHighFireLabel.TabIndex = 1;
          this.m_aaHighFireLabel.Text = "AA\r\nHigh Fire";
          this.m_aaHighFireLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_aaHighFireLed
          // 
          this.m_aaHighFireLed.Color0 = System.Drawing.Color.Silver;
          this.m_aaHighFireLed.Color1 = System.Drawing.Color.Lime;
          this.m_aaHighFireLed.Location = new System.Drawing.Point(38, 30);
          this.m_aaHighFireLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_aaHighFireLed.Name = "m_aaHighFireLed";
          this.m_aaHighFireLed.On = true;
          this.m_aaHighFireLed.Size = new System.Drawing.Size(22, 22);
          this.m_aaHighFireLed.TabIndex = 0;
          this.m_aaHighFireLed.TabStop = false;
          this.m_aaHighFireLed.Text = "lorririaLed4";
          // 
          // m_ignitionGroupPanel
          // 
          this.m_ignitionGroupPanel.BackColor = System.Drawing.Color.Transparent;
          this.m_ignitionGroupPanel.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
          this.m_ignitionGroupPanel.BackGradientStartColor = System.Drawing.SystemColors.Control;
          this.m_ignitionGroupPanel.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalLeft;
          this.m_ignitionGroupPanel.BorderColor = System.Drawing.Color.DimGray;
          this.m_ignitionGroupPanel.Controls.Add(this.m_airProveLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_airPressureSwitchLed);
          this.m_ignitionGroupPanel.Controls.Add(this.m_xsFactoryLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_xsFactoryLed);
          this.m_ignitionGroupPanel.Controls.Add(this.m_mainValveLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_mainValveLed);
          this.m_ignitionGroupPanel.Controls.Add(this.m_pilotValveLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_pilotValveLed);
          this.m_ignitionGroupPanel.Controls.Add(this.m_blowerLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_blowerLed);
          this.m_ignitionGroupPanel.Controls.Add(this.m_ignitionAlarmLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_ignitionAlarmLed);
          this.m_ignitionGroupPanel.Controls.Add(this.m_valveAlarmLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_valveAlarmLed);
          this.m_ignitionGroupPanel.Controls.Add(this.m_highLimitLabel);
          this.m_ignitionGroupPanel.Controls.Add(this.m_highLimitLed);
          this.m_ignitionGroupPanel.CornerRadius = 10F;
          this.m_ignitionGroupPanel.ForeColor = System.Drawing.Color.Black;
          this.m_ignitionGroupPanel.Location = new System.Drawing.Point(14, 154);
          this.m_ignitionGroupPanel.Name = "m_ignitionGroupPanel";
          this.m_ignitionGroupPanel.ShadowColor = System.Drawing.SystemColors.ControlDark;
          this.m_ignitionGroupPanel.Size = new System.Drawing.Size(637, 116);
          this.m_ignitionGroupPanel.TabIndex = 4;
          this.m_ignitionGroupPanel.TabStop = false;
          this.m_ignitionGroupPanel.Text = "Ignition Circuit";
          this.m_ignitionGroupPanel.TextBackColor = System.Drawing.Color.WhiteSmoke;
          // 
          // m_airProveLabel
          // 
          this.m_airProveLabel.AutoSize = true;
          this.m_airProveLabel.Location = new System.Drawing.Point(253, 58);
          this.m_airProveLabel.Name = "m_airProveLabel";
          this.m_airProveLabel.Size = new System.Drawing.Size(48, 26);
          this.m_airProveLabel.TabIndex = 7;
          this.m_airProveLabel.Text = "Air\r\nPressure";
          this.m_airProveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_airPressureSwitchLed
          // 
          this.m_airPressureSwitchLed.Location = new System.Drawing.Point(266, 32);
          this.m_airPressureSwitchLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_airPressureSwitchLed.Name = "m_airPressureSwitchLed";
          this.m_airPressureSwitchLed.On = true;
          this.m_airPressureSwitchLed.Size = new System.Drawing.Size(22, 22);
          this.m_airPressureSwitchLed.TabIndex = 6;
          this.m_airPressureSwitchLed.TabStop = false;
          this.m_airPressureSwitchLed.Text = "lorririaLed8";
          // 
          // m_xsFactoryLabel
          // 
          this.m_xsFactoryLabel.AutoSize = true;
          this.m_xsFactoryLabel.Location = new System.Drawing.Point(331, 58);
          this.m_xsFactoryLabel.Name = "m_xsFactoryLabel";
          this.m_xsFactoryLabel.Size = new System.Drawing.Size(43, 26);
          this.m_xsFactoryLabel.TabIndex = 9;
          this.m_xsFactoryLabel.Text = "Factory\r\nService";
          this.m_xsFactoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.m_xsFactoryLabel.Visible = false;
          // 
          // m_xsFactoryLed
          // 
          this.m_xsFactoryLed.Color0 = System.Drawing.Color.Silver;
          this.m_xsFactoryLed.Location = new System.Drawing.Point(342, 32);
          this.m_xsFactoryLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_xsFactoryLed.Name = "m_xsFactoryLed";
          this.m_xsFactoryLed.On = true;
          this.m_xsFactoryLed.Size = new System.Drawing.Size(22, 22);
          this.m_xsFactoryLed.TabIndex = 8;
          this.m_xsFactoryLed.TabStop = false;
          this.m_xsFactoryLed.Text = "lorririaLed7";
          this.m_xsFactoryLed.Visible = false;
          // 
          // m_mainValveLabel
          // 
          this.m_mainValveLabel.AutoSize = true;
          this.m_mainValveLabel.Location = new System.Drawing.Point(564, 58);
          this.m_mainValveLabel.Name = "m_mainValveLabel";
          this.m_mainValveLabel.Size = new System.Drawing.Size(34, 26);
          this.m_mainValveLabel.TabIndex = 15;
          this.m_mainValveLabel.Text = "Main\r\nValve";
          this.m_mainValveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_mainValveLed
          // 
          this.m_mainValveLed.Color0 = System.Drawing.Color.Silver;
          this.m_mainValveLed.Color1 = System.Drawing.Color.Lime;
          this.m_mainValveLed.Location = new System.Drawing.Point(570, 32);
          this.m_mainValveLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_mainValveLed.Name = "m_mainValveLed";
          this.m_mainValveLed.On = true;
          this.m_mainValveLed.Size = new System.Drawing.Size(22, 22);
          this.m_mainValveLed.TabIndex = 14;
          this.m_mainValveLed.TabStop = false;
          this.m_mainValveLed.Text = "lorririaLed6";
          // 
          // m_pilotValveLabel
          // 
          this.m_pilotValveLabel.AutoSize = true;
          this.m_pilotValveLabel.Location = new System.Drawing.Point(488, 58);
          this.m_pilotValveLabel.Name = "m_pilotValveLabel";
          this.m_pilotValveLabel.Size = new System.Drawing.Size(34, 26);
          this.m_pilotValveLabel.TabIndex = 13;
          this.m_pilotValveLabel.Text = "Pilot\r\nValve";
          this.m_pilotValveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_pilotValveLed
          // 
          this.m_pilotValveLed.Color0 = System.Drawing.Color.Silver;
          this.m_pilotValveLed.Color1 = System.Drawing.Color.Lime;
          this.m_pilotValveLed.Location = new System.Drawing.Point(494, 32);
          this.m_pilotValveLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_pilotValveLed.Name = "m_pilotValveLed";
          this.m_pilotValveLed.On = true;
          this.m_pilotValveLed.Size = new System.Drawing.Size(22, 22);
          this.m_pilotValveLed.TabIndex = 12;
          this.m_pilotValveLed.TabStop = false;
          this.m_pilotValveLed.Text = "lorririaLed5";
          // 
          // m_blowerLabel
          // 
          this.m_blowerLabel.AutoSize = true;
          this.m_blowerLabel.Location = new System.Drawing.Point(410, 58);
          this.m_blowerLabel.Name = "m_blowerLabel";
          this.m_blowerLabel.Size = new System.Drawing.Size(39, 13);
          this.m_blowerLabel.TabIndex = 11;
          this.m_blowerLabel.Text = "Blower";
          this.m_blowerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_blowerLed
          // 
          this.m_blowerLed.Color0 = System.Drawing.Color.Silver;
          this.m_blowerLed.Color1 = System.Drawing.Color.Lime;
          this.m_blowerLed.Location = new System.Drawing.Point(418, 32);
          this.m_blowerLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_blowerLed.Name = "m_blowerLed";
          this.m_blowerLed.On = true;
          this.m_blowerLed.Size = new System.Drawing.Size(22, 22);
          this.m_blowerLed.TabIndex = 10;
          this.m_blowerLed.TabStop = false;
          this.m_blowerLed.Text = "lorririaLed4";
          // 
          // m_ignitionAlarmLabel
          // 
          this.m_ignitionAlarmLabel.AutoSize = true;
          this.m_ignitionAlarmLabel.Location = new System.Drawing.Point(181, 58);
          this.m_ignitionAlarmLabel.Name = "m_ignitionAlarmLabel";
          this.m_ignitionAlarmLabel.Size = new System.Drawing.Size(41, 26);
          this.m_ignitionAlarmLabel.TabIndex = 5;
          this.m_ignitionAlarmLabel.Text = "Ignition\r\nAlarm";
          this.m_ignitionAlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_ignitionAlarmLed
          // 
          this.m_ignitionAlarmLed.Location = new System.Drawing.Point(190, 32);
          this.m_ignitionAlarmLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_ignitionAlarmLed.Name = "m_ignitionAlarmLed";
          this.m_ignitionAlarmLed.On = true;
          this.m_ignitionAlarmLed.Size = new System.Drawing.Size(22, 22);
          this.m_ignitionAlarmLed.TabIndex = 4;
          this.m_ignitionAlarmLed.TabStop = false;
          this.m_ignitionAlarmLed.Text = "lorririaLed3";
          // 
          // m_valveAlarmLabel
          // 
          this.m_valveAlarmLabel.AutoSize = true;
          this.m_valveAlarmLabel.Location = new System.Drawing.Point(108, 58);
          this.m_valveAlarmLabel.Name = "m_valveAlarmLabel";
          this.m_valveAlarmLabel.Size = new System.Drawing.Size(34, 26);
          this.m_valveAlarmLabel.TabIndex = 3;
          this.m_valveAlarmLabel.Text = "Valve\r\nAlarm";
          this.m_valveAlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_valveAlarmLed
          // 
          this.m_valveAlarmLed.Location = new System.Drawing.Point(114, 32);
          this.m_valveAlarmLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_valveAlarmLed.Name = "m_valveAlarmLed";
          this.m_valveAlarmLed.On = true;
          this.m_valveAlarmLed.Size = new System.Drawing.Size(22, 22);
          this.m_valveAlarmLed.TabIndex = 2;
          this.m_valveAlarmLed.TabStop = false;
          this.m_valveAlarmLed.Text = "lorririaLed2";
          // 
          // m_highLimitLabel
          // 
          this.m_highLimitLabel.AutoSize = true;
          this.m_highLimitLabel.Location = new System.Drawing.Point(35, 58);
          this.m_highLimitLabel.Name = "m_highLimitLabel";
          this.m_highLimitLabel.Size = new System.Drawing.Size(29, 26);
          this.m_highLimitLabel.TabIndex = 1;
          this.m_highLimitLabel.Text = "High\r\nLimit";
          this.m_highLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_highLimitLed
          // 
          this.m_highLimitLed.Location = new System.Drawing.Point(38, 32);
          this.m_highLimitLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_highLimitLed.Name = "m_highLimitLed";
          this.m_highLimitLed.On = true;
          this.m_highLimitLed.Size = new System.Drawing.Size(22, 22);
          this.m_highLimitLed.TabIndex = 0;
          this.m_highLimitLed.TabStop = false;
          this.m_highLimitLed.Text = "lorririaLed1";
          // 
          // m_interlocksGroupPanel
          // 
          this.m_interlocksGroupPanel.BackColor = System.Drawing.Color.Transparent;
          this.m_interlocksGroupPanel.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
          this.m_interlocksGroupPanel.BackGradientStartColor = System.Drawing.SystemColors.Control;
          this.m_interlocksGroupPanel.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalLeft;
          this.m_interlocksGroupPanel.BorderColor = System.Drawing.Color.DimGray;
          this.m_interlocksGroupPanel.Controls.Add(this.m_operatorLabel);
          this.m_interlocksGroupPanel.Controls.Add(this.m_operatorLed);
          this.m_interlocksGroupPanel.Controls.Add(this.m_spare4Label);
          this.m_interlocksGroupPanel.Controls.Add(this.m_spare4Led);
          this.m_interlocksGroupPanel.Controls.Add(this.m_gasPressureLabel);
          this.m_interlocksGroupPanel.Controls.Add(this.m_gasPressureLed);
          this.m_interlocksGroupPanel.Controls.Add(this.m_vfdLabel);
          this.m_interlocksGroupPanel.Controls.Add(this.m_vfdLed);
          this.m_interlocksGroupPanel.Controls.Add(this.m_lwcdLabel);
          this.m_interlocksGroupPanel.Controls.Add(this.m_lwcdLed);
          this.m_interlocksGroupPanel.Controls.Add(this.m_spare3Label);
          this.m_interlocksGroupPanel.Controls.Add(this.m_spare3Led);
          this.m_interlocksGroupPanel.Controls.Add(this.m_waterFlowLabel);
          this.m_interlocksGroupPanel.Controls.Add(this.m_waterFlowLed);
          this.m_interlocksGroupPanel.Controls.Add(this.m_uvSensorAirProveLabel);
          this.m_interlocksGroupPanel.Controls.Add(this.m_uvSensorAirProveLed);
          this.m_interlocksGroupPanel.CornerRadius = 10F;
          this.m_interlocksGroupPanel.ForeColor = System.Drawing.Color.Black;
          this.m_interlocksGroupPanel.Location = new System.Drawing.Point(15, 26);
          this.m_interlocksGroupPanel.Name = "m_interlocksGroupPanel";
          this.m_interlocksGroupPanel.ShadowColor = System.Drawing.SystemColors.ControlDark;
          this.m_interlocksGroupPanel.Size = new System.Drawing.Size(637, 116);
          this.m_interlocksGroupPanel.TabIndex = 3;
          this.m_interlocksGroupPanel.TabStop = false;
          this.m_interlocksGroupPanel.Text = "24 VAC Interlocks";
          this.m_interlocksGroupPanel.TextBackColor = System.Drawing.Color.WhiteSmoke;
          // 
          // m_operatorLabel
          // 
          this.m_operatorLabel.AutoSize = true;
          this.m_operatorLabel.Location = new System.Drawing.Point(405, 56);
          this.m_operatorLabel.Name = "m_operatorLabel";
          this.m_operatorLabel.Size = new System.Drawing.Size(48, 13);
          this.m_operatorLabel.TabIndex = 11;
          this.m_operatorLabel.Text = "Operator";
          this.m_operatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_operatorLed
          // 
          this.m_operatorLed.Color0 = System.Drawing.Color.Red;
          this.m_operatorLed.Color1 = System.Drawing.Color.Lime;
          this.m_operatorLed.Color2 = System.Drawing.Color.Silver;
          this.m_operatorLed.Location = new System.Drawing.Point(418, 28);
          this.m_operatorLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_operatorLed.Name = "m_operatorLed";
          this.m_operatorLed.On = true;
          this.m_operatorLed.Size = new System.Drawing.Size(22, 22);
          this.m_operatorLed.TabIndex = 10;
          this.m_operatorLed.TabStop = false;
          this.m_operatorLed.Text = "lorririaLed1";
          this.m_operatorLed.Value = 1;
          // 
          // m_spare4Label
          // 
          this.m_spare4Label.AutoSize = true;
          this.m_spare4Label.Location = new System.Drawing.Point(331, 56);
          this.m_spare4Label.Name = "m_spare4Label";
          this.m_spare4Label.Size = new System.Drawing.Size(44, 13);
          this.m_spare4Label.TabIndex = 9;
          this.m_spare4Label.Text = "Spare 4";
          this.m_spare4Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_spare4Led
          // 
          this.m_spare4Led.Color0 = System.Drawing.Color.Red;
          this.m_spare4Led.Color1 = System.Drawing.Color.Lime;
          this.m_spare4Led.Color2 = System.Drawing.Color.Silver;
          this.m_spare4Led.Location = new System.Drawing.Point(342, 28);
          this.m_spare4Led.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_spare4Led.Name = "m_spare4Led";
          this.m_spare4Led.On = true;
          this.m_spare4Led.Size = new System.Drawing.Size(22, 22);
          this.m_spare4Led.TabIndex = 8;
          this.m_spare4Led.TabStop = false;
          this.m_spare4Led.Text = "lorririaLed1";
          this.m_spare4Led.Value = 1;
          // 
          // m_gasPressureLabel
          // 
          this.m_gasPressureLabel.AutoSize = true;
          this.m_gasPressureLabel.Location = new System.Drawing.Point(253, 56);
          this.m_gasPressureLabel.Name = "m_gasPressureLabel";
          this.m_gasPressureLabel.Size = new System.Drawing.Size(48, 26);
          this.m_gasPressureLabel.TabIndex = 7;
          this.m_gasPressureLabel.Text = "Gas\r\nPressure";
          this.m_gasPressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_gasPressureLed
          // 
          this.m_gasPressureLed.Color0 = System.Drawing.Color.Red;
          this.m_gasPressureLed.Color1 = System.Drawing.Color.Lime;
          this.m_gasPressureLed.Color2 = System.Drawing.Color.Silver;
          this.m_gasPressureLed.Location = new System.Drawing.Point(266, 28);
          this.m_gasPressureLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_gasPressureLed.Name = "m_gasPressureLed";
          this.m_gasPressureLed.On = true;
          this.m_gasPressureLed.Size = new System.Drawing.Size(22, 22);
          this.m_gasPressureLed.TabIndex = 6;
          this.m_gasPressureLed.TabStop = false;
          this.m_gasPressureLed.Text = "lorririaLed1";
          this.m_gasPressureLed.Value = 1;
          // 
          // m_vfdLabel
          // 
          this.m_vfdLabel.AutoSize = true;
          this.m_vfdLabel.Location = new System.Drawing.Point(187, 56);
          this.m_vfdLabel.Name = "m_vfdLabel";
          this.m_vfdLabel.Size = new System.Drawing.Size(28, 13);
          this.m_vfdLabel.TabIndex = 5;
          this.m_vfdLabel.Text = "VFD";
          this.m_vfdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_vfdLed
          // 
          this.m_vfdLed.Color0 = System.Drawing.Color.Red;
          this.m_vfdLed.Color1 = System.Drawing.Color.Lime;
          this.m_vfdLed.Color2 = System.Drawing.Color.Silver;
          this.m_vfdLed.Location = new System.Drawing.Point(190, 28);
          this.m_vfdLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_vfdLed.Name = "m_vfdLed";
          this.m_vfdLed.On = true;
          this.m_vfdLed.Size = new System.Drawing.Size(22, 22);
          this.m_vfdLed.TabIndex = 4;
          this.m_vfdLed.TabStop = false;
          this.m_vfdLed.Text = "lorririaLed1";
          this.m_vfdLed.Value = 1;
          // 
          // m_lwcdLabel
          // 
          this.m_lwcdLabel.AutoSize = true;
          this.m_lwcdLabel.Location = new System.Drawing.Point(106, 56);
          this.m_lwcdLabel.Name = "m_lwcdLabel";
          this.m_lwcdLabel.Size = new System.Drawing.Size(39, 13);
          this.m_lwcdLabel.TabIndex = 3;
          this.m_lwcdLabel.Text = "LWCD";
          this.m_lwcdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lwcdLed
          // 
          this.m_lwcdLed.Color0 = System.Drawing.Color.Red;
          this.m_lwcdLed.Color1 = System.Drawing.Color.Lime;
          this.m_lwcdLed.Color2 = System.Drawing.Color.Silver;
          this.m_lwcdLed.Location = new System.Drawing.Point(114, 28);
          this.m_lwcdLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_lwcdLed.Name = "m_lwcdLed";
          this.m_lwcdLed.On = true;
          this.m_lwcdLed.Size = new System.Drawing.Size(22, 22);
          this.m_lwcdLed.TabIndex = 2;
          this.m_lwcdLed.TabStop = false;
          this.m_lwcdLed.Text = "lorririaLed1";
          this.m_lwcdLed.Value = 1;
          // 
          // m_spare3Label
          // 
          this.m_spare3Label.AutoSize = true;
          this.m_spare3Label.Location = new System.Drawing.Point(27, 56);
          this.m_spare3Label.Name = "m_spare3Label";
          this.m_spare3Label.Size = new System.Drawing.Size(66, 26);
          this.m_spare3Label.TabIndex = 1;
          this.m_spare3Label.Text = "System Flow\r\n(Spare 3)";
          this.m_spare3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_spare3Led
          // 
          this.m_spare3Led.Color0 = System.Drawing.Color.Red;
          this.m_spare3Led.Color1 = System.Drawing.Color.Lime;
          this.m_spare3Led.Color2 = System.Drawing.Color.Silver;
          this.m_spare3Led.Location = new System.Drawing.Point(38, 28);
          this.m_spare3Led.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_spare3Led.Name = "m_spare3Led";
          this.m_spare3Led.On = true;
          this.m_spare3Led.Size = new System.Drawing.Size(22, 22);
          this.m_spare3Led.TabIndex = 0;
          this.m_spare3Led.TabStop = false;
          this.m_spare3Led.Text = "lorririaLed1";
          this.m_spare3Led.Value = 1;
          // 
          // m_waterFlowLabel
          // 
          this.m_waterFlowLabel.AutoSize = true;
          this.m_waterFlowLabel.Location = new System.Drawing.Point(487, 56);
          this.m_waterFlowLabel.Name = "m_waterFlowLabel";
          this.m_waterFlowLabel.Size = new System.Drawing.Size(33, 26);
          this.m_waterFlowLabel.TabIndex = 13;
          this.m_waterFlowLabel.Text = "Local\r\nFlow";
          this.m_waterFlowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_waterFlowLed
          // 
          this.m_waterFlowLed.Color0 = System.Drawing.Color.Red;
          this.m_waterFlowLed.Color1 = System.Drawing.Color.Lime;
          this.m_waterFlowLed.Color2 = System.Drawing.Color.Silver;
          this.m_waterFlowLed.Location = new System.Drawing.Point(494, 28);
          this.m_waterFlowLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_waterFlowLed.Name = "m_waterFlowLed";
          this.m_waterFlowLed.On = true;
          this.m_waterFlowLed.Size = new System.Drawing.Size(22, 22);
          this.m_waterFlowLed.TabIndex = 12;
          this.m_waterFlowLed.TabStop = false;
          this.m_waterFlowLed.Text = "lorririaLed1";
          this.m_waterFlowLed.Value = 1;
          // 
          // m_uvSensorAirProveLabel
          // 
          this.m_uvSensorAirProveLabel.AutoSize = true;
          this.m_uvSensorAirProveLabel.Location = new System.Drawing.Point(550, 56);
          this.m_uvSensorAirProveLabel.Name = "m_uvSensorAirProveLabel";
          this.m_uvSensorAirProveLabel.Size = new System.Drawing.Size(63, 26);
          this.m_uvSensorAirProveLabel.TabIndex = 15;
          this.m_uvSensorAirProveLabel.Text = "UV Sensor\r\nAir Pressure";
          this.m_uvSensorAirProveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_uvSensorAirProveLed
          // 
          this.m_uvSensorAirProveLed.Color0 = System.Drawing.Color.Red;
          this.m_uvSensorAirProveLed.Color1 = System.Drawing.Color.Lime;
          this.m_uvSensorAirProveLed.Color2 = System.Drawing.Color.Silver;
          this.m_uvSensorAirProveLed.Location = new System.Drawing.Point(570, 28);
          this.m_uvSensorAirProveLed.MinimumSize = new System.Drawing.Size(16, 16);
          this.m_uvSensorAirProveLed.Name = "m_uvSensorAirProveLed";
          this.m_uvSensorAirProveLed.On = true;
          this.m_uvSensorAirProveLed.Size = new System.Drawing.Size(22, 22);
          this.m_uvSensorAirProveLed.TabIndex = 14;
          this.m_uvSensorAirProveLed.TabStop = false;
          this.m_uvSensorAirProveLed.Text = "lorririaLed1";
          this.m_uvSensorAirProveLed.Value = 1;
          // 
          // BoilerForm_Status
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
          this.BackColor = System.Drawing.Color.Transparent;
          this.Controls.Add(this.m_layoutPanel);
          this.Name = "BoilerForm_Status";
          this.m_layoutPanel.ResumeLayout(false);
          this.m_stageGroupPanel.ResumeLayout(false);
          this.m_stageGroupPanel.PerformLayout();
          this.m_ignitionGroupPanel.ResumeLayout(false);
          this.m_ignitionGroupPanel.PerformLayout();
          this.m_interlocksGroupPanel.ResumeLayout(false);
          this.m_interlocksGroupPanel.PerformLayout();
          this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel m_layoutPanel;
        private LORRIRIA.Controls.GroupBox m_stageGroupPanel;
        private System.Windows.Forms.Label m_t4Label;
        private LORRIRIA.Controls.Led m_t4Led;
        private System.Windows.Forms.Label m_t3Label;
        private LORRIRIA.Controls.Led m_t3Led;
        private System.Windows.Forms.Label m_t2Label;
        private LORRIRIA.Controls.Led m_t2Led;
        private System.Windows.Forms.Label m_t1Label;
        private LORRIRIA.Controls.Led m_t1Led;
        private System.Windows.Forms.Label m_oaOverrideLabel;
        private LORRIRIA.Controls.Led m_oaOverrideLed;
        private System.Windows.Forms.Label m_4to20RemoteLabel;
        private LORRIRIA.Controls.Led m_4to20RemoteLed;
        private System.Windows.Forms.Label m_heatDemandLabel;
        private LORRIRIA.Controls.Led m_heatDemandLed;
        private System.Windows.Forms.Label m_aaHighFireLabel;
        private LORRIRIA.Controls.Led m_aaHighFireLed;
        private LORRIRIA.Controls.GroupBox m_ignitionGroupPanel;
        private System.Windows.Forms.Label m_airProveLabel;
        private LORRIRIA.Controls.Led m_airPressureSwitchLed;
        private System.Windows.Forms.Label m_xsFactoryLabel;
        private LORRIRIA.Controls.Led m_xsFactoryLed;
        private System.Windows.Forms.Label m_mainValveLabel;
        private LORRIRIA.Controls.Led m_mainValveLed;
        private System.Windows.Forms.Label m_pilotValveLabel;
        private LORRIRIA.Controls.Led m_pilotValveLed;
        private System.Windows.Forms.Label m_blowerLabel;
        private LORRIRIA.Controls.Led m_blowerLed;
        private System.Windows.Forms.Label m_ignitionAlarmLabel;
        private LORRIRIA.Controls.Led m_ignitionAlarmLed;
        private System.Windows.Forms.Label m_valveAlarmLabel;
        private LORRIRIA.Controls.Led m_valveAlarmLed;
        private System.Windows.Forms.Label m_highLimitLabel;
        private LORRIRIA.Controls.Led m_highLimitLed;
        private LORRIRIA.Controls.GroupBox m_interlocksGroupPanel;
        private System.Windows.Forms.Label m_operatorLabel;
        private LORRIRIA.Controls.Led m_operatorLed;
        private System.Windows.Forms.Label m_spare4Label;
        private LORRIRIA.Controls.Led m_spare4Led;
        private System.Windows.Forms.Label m_gasPressureLabel;
        private LORRIRIA.Controls.Led m_gasPressureLed;
        private System.Windows.Forms.Label m_vfdLabel;
        private LORRIRIA.Controls.Led m_vfdLed;
        private System.Windows.Forms.Label m_lwcdLabel;
        private LORRIRIA.Controls.Led m_lwcdLed;
        private System.Windows.Forms.Label m_spare3Label;
        private LORRIRIA.Controls.Led m_spare3Led;
        private System.Windows.Forms.Label m_waterFlowLabel;
        private LORRIRIA.Controls.Led m_waterFlowLed;
        private System.Windows.Forms.Label m_uvSensorAirProveLabel;
        private LORRIRIA.Controls.Led m_uvSensorAirProveLed;
    }
}
