/*
 * Shows one boiler's status registers as LEDs in three fixed panels: interlocks, ignition and
 * faults, and stage control. The constructor builds the controls before setting m_initialized,
 * which lets OnResize start centring the panels. UpdateDisplay reads four status registers for the
 * given boiler from the data channel and sets each LED's Value from one bit. The interlock LEDs
 * form a chain in which the first fault greys every later one, while the ignition and stage LEDs
 * always show their raw bits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LORRIRIA;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.PELTARIA
{
	/// <summary>
	/// Summary description for BoilerForm_Status.
	/// </summary>
	internal class BoilerForm_Status : MelveNixFormUserControl
	{
		/// <summary>
		/// Dispose releases this container only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// All three panels are 637 pixels wide and sit at fixed heights (12, 140 and 272), so
		/// OnResize only moves them sideways.
		/// </summary>
		private LORRIRIA.Controls.GroupBox m_stageGroupPanel;
		private LORRIRIA.Controls.GroupBox m_ignitionGroupPanel;
		private LORRIRIA.Controls.GroupBox m_interlocksGroupPanel;

		/// <summary>
		/// Each LED has a label beside it. UpdateDisplay sets only the LEDs' Value, so the labels
		/// keep their designer text.
		/// </summary>
		private System.Windows.Forms.Label	m_waterFlowLabel;
		private LORRIRIA.Controls.Led			m_waterFlowLed;
		private System.Windows.Forms.Label	m_blowerFaultLabel;
		private LORRIRIA.Controls.Led			m_blowerProveLed;
		private System.Windows.Forms.Label	m_highLimitLabel;
		private LORRIRIA.Controls.Led			m_highLimitLed;
		private System.Windows.Forms.Label	m_mainValveLabel;
		private LORRIRIA.Controls.Led			m_mainValveLed;
		private System.Windows.Forms.Label	m_blowerLabel;
		private LORRIRIA.Controls.Led			m_blowerLed;
		private System.Windows.Forms.Label	m_ignitionAlarmLabel;
		private LORRIRIA.Controls.Led			m_ignitionAlarmLed;
		private System.Windows.Forms.Label	m_4to20RemoteLabel;
		private LORRIRIA.Controls.Led			m_4to20RemoteLed;
		private System.Windows.Forms.Label	m_heatDemandLabel;
		private LORRIRIA.Controls.Led			m_heatDemandLed;
		private System.Windows.Forms.Label	m_highFireLabel;
		private LORRIRIA.Controls.Led			m_highFireLed;
		private LORRIRIA.Controls.Led			m_userInterlockLed;
		private System.Windows.Forms.Label	m_userInterlockLabel;
		private System.Windows.Forms.Label	m_blockedInletLabel;
		private LORRIRIA.Controls.Led			m_blockedInletLed;
		private System.Windows.Forms.Label	m_blockedFlueLabel;
		private LORRIRIA.Controls.Led			m_blockedFlueLed;
		private System.Windows.Forms.Label	m_dhwFaultLabel;
		private LORRIRIA.Controls.Led			m_dhwFaultLed;
		private System.Windows.Forms.Label	m_dhwDemandLabel;
		private LORRIRIA.Controls.Led			m_dhwDemandLed;
		private System.Windows.Forms.Label	m_lowFireLabel;
		private LORRIRIA.Controls.Led			m_lowFireLed;

		/// <summary>
		/// Stays false until the constructor has finished InitializeComponent, and OnResize checks
		/// it.
		/// </summary>
		private bool m_initialized;
		private LORRIRIA.Bits m_bits;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not during finalization. The
			// base call still runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_stageGroupPanel = new LORRIRIA.Controls.GroupBox();
			this.m_lowFireLabel = new System.Windows.Forms.Label();
			this.m_lowFireLed = new LORRIRIA.Controls.Led();
			this.m_dhwDemandLabel = new System.Windows.Forms.Label();
			this.m_dhwDemandLed = new LORRIRIA.Controls.Led();
			this.m_4to20RemoteLabel = new System.Windows.Forms.Label();
			this.m_4to20RemoteLed = new LORRIRIA.Controls.Led();
			this.m_heatDemandLabel = new System.Windows.Forms.Label();
			this.m_heatDemandLed = new LORRIRIA.Controls.Led();
			this.m_highFireLabel = new System.Windows.Forms.Label();
			this.m_highFireLed = new LORRIRIA.Controls.Led();
			this.m_ignitionGroupPanel = new LORRIRIA.Controls.GroupBox();
			this.m_mainValveLabel = new System.Windows.Forms.Label();
			this.m_mainValveLed = new LORRIRIA.Controls.Led();
			this.m_blowerLabel = new System.Windows.Forms.Label();
			this.m_blowerLed = new LORRIRIA.Controls.Led();
			this.m_dhwFaultLabel = new System.Windows.Forms.Label();
			this.m_ignitionAlarmLabel = new System.Windows.Forms.Label();
			this.m_dhwFaultLed = new LORRIRIA.Controls.Led();
			this.m_ignitionAlarmLed = new LORRIRIA.Controls.Led();
			this.m_blowerProveLed = new LORRIRIA.Controls.Led();
			this.m_blowerFaultLabel = new System.Windows.Forms.Label();
			this.m_highLimitLabel = new System.Windows.Forms.Label();
			this.m_highLimitLed = new LORRIRIA.Controls.Led();
			this.m_interlocksGroupPanel = new LORRIRIA.Controls.GroupBox();
			this.m_blockedInletLabel = new System.Windows.Forms.Label();
			this.m_blockedInletLed = new LORRIRIA.Controls.Led();
			this.m_blockedFlueLabel = new System.Windows.Forms.Label();
			this.m_blockedFlueLed = new LORRIRIA.Controls.Led();
			this.m_userInterlockLabel = new System.Windows.Forms.Label();
			this.m_userInterlockLed = new LORRIRIA.Controls.Led();
			this.m_waterFlowLabel = new System.Windows.Forms.Label();
			this.m_waterFlowLed = new LORRIRIA.Controls.Led();
			this.m_stageGroupPanel.SuspendLayout();
			this.m_ignitionGroupPanel.SuspendLayout();
			this.m_interlocksGroupPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_stageGroupPanel
			// 
			this.m_stageGroupPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_stageGroupPanel.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
			this.m_stageGroupPanel.BackGradientStartColor = System.Drawing.SystemColors.Control;
			this.m_stageGroupPanel.BackGradientType = LORRIRIA.Controls.GradientType.HorizontalCenter;
			this.m_stageGroupPanel.BorderColor = System.Drawing.Color.DimGray;
			this.m_stageGroupPanel.Controls.Add(this.m_lowFireLabel);
			this.m_stageGroupPanel.Controls.Add(this.m_lowFireLed);
			this.m_stageGroupPanel.Controls.Add(this.m_dhwDemandLabel);
			this.m_stageGroupPanel.Controls.Add(this.m_dhwDemandLed);
			this.m_stageGroupPanel.Controls.Add(this.m_4to20RemoteLabel);
			this.m_stageGroupPanel.Controls.Add(this.m_4to20RemoteLed);
			this.m_stageGroupPanel.Controls.Add(this.m_heatDemandLabel);
			this.m_stageGroupPanel.Controls.Add(this.m_heatDemandLed);
			this.m_stageGroupPanel.Controls.Add(this.m_highFireLabel);
			this.m_stageGroupPanel.Controls.Add(this.m_highFireLed);
			this.m_stageGroupPanel.CornerRadius = 10F;
			this.m_stageGroupPanel.ForeColor = System.Drawing.Color.Black;
			this.m_stageGroupPanel.Location = new System.Drawing.Point(20, 272);
			this.m_stageGroupPanel.Name = "m_stageGroupPanel";
			this.m_stageGroupPanel.ShadowColor = System.Drawing.SystemColors.ControlDark;
			this.m_stageGroupPanel.Size = new System.Drawing.Size(637, 116);
			this.m_stageGroupPanel.TabIndex = 2;
			this.m_stageGroupPanel.TabStop = false;
			this.m_stageGroupPanel.Text = "Stage Control";
			this.m_stageGroupPanel.TextBackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// m_lowFireLabel
			// 
			this.m_lowFireLabel.AutoSize = true;
			this.m_lowFireLabel.Location = new System.Drawing.Point(559, 56);
			this.m_lowFireLabel.Name = "m_lowFireLabel";
			this.m_lowFireLabel.Size = new System.Drawing.Size(27, 26);
			this.m_lowFireLabel.TabIndex = 9;
			this.m_lowFireLabel.Text = "Low\r\nFire";
			this.m_lowFireLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lowFireLed
			// 
			this.m_lowFireLed.Color0 = System.Drawing.Color.Silver;
			this.m_lowFireLed.Color1 = System.Drawing.Color.Lime;
			this.m_lowFireLed.Location = new System.Drawing.Point(561, 30);
			this.m_lowFireLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_lowFireLed.Name = "m_lowFireLed";
			this.m_lowFireLed.On = true;
			this.m_lowFireLed.Size = new System.Drawing.Size(22, 22);
			this.m_lowFireLed.TabIndex = 8;
			this.m_lowFireLed.TabStop = false;
			this.m_lowFireLed.Text = "lorririaLed4";
			// 
			// m_dhwDemandLabel
			// 
			this.m_dhwDemandLabel.AutoSize = true;
			this.m_dhwDemandLabel.Location = new System.Drawing.Point(424, 56);
			this.m_dhwDemandLabel.Name = "m_dhwDemandLabel";
			this.m_dhwDemandLabel.Size = new System.Drawing.Size(34, 13);
			this.m_dhwDemandLabel.TabIndex = 7;
			this.m_dhwDemandLabel.Text = "DHW";
			this.m_dhwDemandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_dhwDemandLed
			// 
			this.m_dhwDemandLed.Color0 = System.Drawing.Color.Silver;
			this.m_dhwDemandLed.Color1 = System.Drawing.Color.Lime;
			this.m_dhwDemandLed.Location = new System.Drawing.Point(430, 30);
			this.m_dhwDemandLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_dhwDemandLed.Name = "m_dhwDemandLed";
			this.m_dhwDemandLed.On = true;
			this.m_dhwDemandLed.Size = new System.Drawing.Size(22, 22);
			this.m_dhwDemandLed.TabIndex = 6;
			this.m_dhwDemandLed.TabStop = false;
			this.m_dhwDemandLed.Text = "lorririaLed4";
			// 
			// m_4to20RemoteLabel
			// 
			this.m_4to20RemoteLabel.AutoSize = true;
			this.m_4to20RemoteLabel.Location = new System.Drawing.Point(288, 56);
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
			this.m_4to20RemoteLed.Location = new System.Drawing.Point(299, 30);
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
			this.m_heatDemandLabel.Location = new System.Drawing.Point(156, 56);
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
			this.m_heatDemandLed.Location = new System.Drawing.Point(168, 30);
			this.m_heatDemandLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_heatDemandLed.Name = "m_heatDemandLed";
			this.m_heatDemandLed.On = true;
			this.m_heatDemandLed.Size = new System.Drawing.Size(22, 22);
			this.m_heatDemandLed.TabIndex = 2;
			this.m_heatDemandLed.TabStop = false;
			this.m_heatDemandLed.Text = "lorririaLed4";
			// 
			// m_highFireLabel
			// 
			this.m_highFireLabel.AutoSize = true;
			this.m_highFireLabel.Location = new System.Drawing.Point(35, 56);
			this.m_highFireLabel.Name = "m_highFireLabel";
			this.m_highFireLabel.Size = new System.Drawing.Size(29, 26);
			this.m_highFireLabel.TabIndex = 1;
			this.m_highFireLabel.Text = "High\r\nFire";
			this.m_highFireLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_highFireLed
			// 
			this.m_highFireLed.Color0 = System.Drawing.Color.Silver;
			this.m_highFireLed.Color1 = System.Drawing.Color.Lime;
			this.m_highFireLed.Location = new System.Drawing.Point(38, 30);
			this.m_highFireLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_highFireLed.Name = "m_highFireLed";
			this.m_highFireLed.On = true;
			this.m_highFireLed.Size = new System.Drawing.Size(22, 22);
			this.m_highFireLed.TabIndex = 0;
			this.m_highFireLed.TabStop = false;
			this.m_highFireLed.Text = "lorririaLed4";
			// 
			// m_ignitionGroupPanel
			// 
			this.m_ignitionGroupPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_ignitionGroupPanel.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
			this.m_ignitionGroupPanel.BackGradientStartColor = System.Drawing.SystemColors.Control;
			this.m_ignitionGroupPanel.BackGradientType = LORRIRIA.Controls.GradientType.HorizontalCenter;
			this.m_ignitionGroupPanel.BorderColor = System.Drawing.Color.DimGray;
			this.m_ignitionGroupPanel.Controls.Add(this.m_mainValveLabel);
			this.m_ignitionGroupPanel.Controls.Add(this.m_mainValveLed);
			this.m_ignitionGroupPanel.Controls.Add(this.m_blowerLabel);
			this.m_ignitionGroupPanel.Controls.Add(this.m_blowerLed);
			this.m_ignitionGroupPanel.Controls.Add(this.m_dhwFaultLabel);
			this.m_ignitionGroupPanel.Controls.Add(this.m_ignitionAlarmLabel);
			this.m_ignitionGroupPanel.Controls.Add(this.m_dhwFaultLed);
			this.m_ignitionGroupPanel.Controls.Add(this.m_ignitionAlarmLed);
			this.m_ignitionGroupPanel.Controls.Add(this.m_blowerProveLed);
			this.m_ignitionGroupPanel.Controls.Add(this.m_blowerFaultLabel);
			this.m_ignitionGroupPanel.CornerRadius = 10F;
			this.m_ignitionGroupPanel.ForeColor = System.Drawing.Color.Black;
			this.m_ignitionGroupPanel.Location = new System.Drawing.Point(20, 140);
			this.m_ignitionGroupPanel.Name = "m_ignitionGroupPanel";
			this.m_ignitionGroupPanel.ShadowColor = System.Drawing.SystemColors.ControlDark;
			this.m_ignitionGroupPanel.Size = new System.Drawing.Size(637, 116);
			this.m_ignitionGroupPanel.TabIndex = 1;
			this.m_ignitionGroupPanel.TabStop = false;
			this.m_ignitionGroupPanel.Text = "Ignition and Faults";
			this.m_ignitionGroupPanel.TextBackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// m_mainValveLabel
			// 
			this.m_mainValveLabel.AutoSize = true;
			this.m_mainValveLabel.Location = new System.Drawing.Point(162, 55);
			this.m_mainValveLabel.Name = "m_mainValveLabel";
			this.m_mainValveLabel.Size = new System.Drawing.Size(34, 26);
			this.m_mainValveLabel.TabIndex = 3;
			this.m_mainValveLabel.Text = "Main\r\nValve";
			this.m_mainValveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_mainValveLed
			// 
			this.m_mainValveLed.Color0 = System.Drawing.Color.Silver;
			this.m_mainValveLed.Color1 = System.Drawing.Color.Lime;
			this.m_mainValveLed.Location = new System.Drawing.Point(168, 29);
			this.m_mainValveLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_mainValveLed.Name = "m_mainValveLed";
			this.m_mainValveLed.On = true;
			this.m_mainValveLed.Size = new System.Drawing.Size(22, 22);
			this.m_mainValveLed.TabIndex = 2;
			this.m_mainValveLed.TabStop = false;
			this.m_mainValveLed.Text = "lorririaLed6";
			// 
			// m_blowerLabel
			// 
			this.m_blowerLabel.AutoSize = true;
			this.m_blowerLabel.Location = new System.Drawing.Point(30, 55);
			this.m_blowerLabel.Name = "m_blowerLabel";
			this.m_blowerLabel.Size = new System.Drawing.Size(39, 13);
			this.m_blowerLabel.TabIndex = 1;
			this.m_blowerLabel.Text = "Blower";
			this.m_blowerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_blowerLed
			// 
			this.m_blowerLed.Color0 = System.Drawing.Color.Silver;
			this.m_blowerLed.Color1 = System.Drawing.Color.Lime;
			this.m_blowerLed.Location = new System.Drawing.Point(38, 29);
			this.m_blowerLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_blowerLed.Name = "m_blowerLed";
			this.m_blowerLed.On = true;
			this.m_blowerLed.Size = new System.Drawing.Size(22, 22);
			this.m_blowerLed.TabIndex = 0;
			this.m_blowerLed.TabStop = false;
			this.m_blowerLed.Text = "lorririaLed4";
			// 
			// m_dhwFaultLabel
			// 
			this.m_dhwFaultLabel.AutoSize = true;
			this.m_dhwFaultLabel.Location = new System.Drawing.Point(555, 60);
			this.m_dhwFaultLabel.Name = "m_dhwFaultLabel";
			this.m_dhwFaultLabel.Size = new System.Drawing.Size(34, 26);
			this.m_dhwFaultLabel.TabIndex = 9;
			this.m_dhwFaultLabel.Text = "DHW\r\nFault";
			this.m_dhwFaultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_ignitionAlarmLabel
			// 
			this.m_ignitionAlarmLabel.AutoSize = true;
			this.m_ignitionAlarmLabel.Location = new System.Drawing.Point(290, 58);
			this.m_ignitionAlarmLabel.Name = "m_ignitionAlarmLabel";
			this.m_ignitionAlarmLabel.Size = new System.Drawing.Size(41, 26);
			this.m_ignitionAlarmLabel.TabIndex = 5;
			this.m_ignitionAlarmLabel.Text = "Ignition\r\nAlarm";
			this.m_ignitionAlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_dhwFaultLed
			// 
			this.m_dhwFaultLed.Color0 = System.Drawing.Color.Silver;
			this.m_dhwFaultLed.Location = new System.Drawing.Point(561, 32);
			this.m_dhwFaultLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_dhwFaultLed.Name = "m_dhwFaultLed";
			this.m_dhwFaultLed.On = true;
			this.m_dhwFaultLed.Size = new System.Drawing.Size(22, 22);
			this.m_dhwFaultLed.TabIndex = 8;
			this.m_dhwFaultLed.TabStop = false;
			this.m_dhwFaultLed.Text = "lorririaLed1";
			// 
			// m_ignitionAlarmLed
			// 
			this.m_ignitionAlarmLed.Color0 = System.Drawing.Color.Silver;
			this.m_ignitionAlarmLed.Location = new System.Drawing.Point(299, 32);
			this.m_ignitionAlarmLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_ignitionAlarmLed.Name = "m_ignitionAlarmLed";
			this.m_ignitionAlarmLed.On = true;
			this.m_ignitionAlarmLed.Size = new System.Drawing.Size(22, 22);
			this.m_ignitionAlarmLed.TabIndex = 4;
			this.m_ignitionAlarmLed.TabStop = false;
			this.m_ignitionAlarmLed.Text = "lorririaLed3";
			// 
			// m_blowerProveLed
			// 
			this.m_blowerProveLed.Color0 = System.Drawing.Color.Silver;
			this.m_blowerProveLed.Location = new System.Drawing.Point(430, 32);
			this.m_blowerProveLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_blowerProveLed.Name = "m_blowerProveLed";
			this.m_blowerProveLed.On = true;
			this.m_blowerProveLed.Size = new System.Drawing.Size(22, 22);
			this.m_blowerProveLed.TabIndex = 6;
			this.m_blowerProveLed.TabStop = false;
			this.m_blowerProveLed.Text = "lorririaLed1";
			// 
			// m_blowerFaultLabel
			// 
			this.m_blowerFaultLabel.AutoSize = true;
			this.m_blowerFaultLabel.Location = new System.Drawing.Point(422, 60);
			this.m_blowerFaultLabel.Name = "m_blowerFaultLabel";
			this.m_blowerFaultLabel.Size = new System.Drawing.Size(39, 26);
			this.m_blowerFaultLabel.TabIndex = 7;
			this.m_blowerFaultLabel.Text = "Blower\r\nFault";
			this.m_blowerFaultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_highLimitLabel
			// 
			this.m_highLimitLabel.AutoSize = true;
			this.m_highLimitLabel.Location = new System.Drawing.Point(34, 55);
			this.m_highLimitLabel.Name = "m_highLimitLabel";
			this.m_highLimitLabel.Size = new System.Drawing.Size(29, 26);
			this.m_highLimitLabel.TabIndex = 1;
			this.m_highLimitLabel.Text = "High\r\nLimit";
			this.m_highLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_highLimitLed
			// 
			this.m_highLimitLed.Location = new System.Drawing.Point(37, 29);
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
			this.m_interlocksGroupPanel.BackGradientType = LORRIRIA.Controls.GradientType.HorizontalCenter;
			this.m_interlocksGroupPanel.BorderColor = System.Drawing.Color.DimGray;
			this.m_interlocksGroupPanel.Controls.Add(this.m_blockedInletLabel);
			this.m_interlocksGroupPanel.Controls.Add(this.m_blockedInletLed);
			this.m_interlocksGroupPanel.Controls.Add(this.m_blockedFlueLabel);
			this.m_interlocksGroupPanel.Controls.Add(this.m_blockedFlueLed);
			this.m_interlocksGroupPanel.Controls.Add(this.m_highLimitLabel);
			this.m_interlocksGroupPanel.Controls.Add(this.m_userInterlockLabel);
			this.m_interlocksGroupPanel.Controls.Add(this.m_highLimitLed);
			this.m_interlocksGroupPanel.Controls.Add(this.m_userInterlockLed);
			this.m_interlocksGroupPanel.Controls.Add(this.m_waterFlowLabel);
			this.m_interlocksGroupPanel.Controls.Add(this.m_waterFlowLed);
			this.m_interlocksGroupPanel.CornerRadius = 10F;
			this.m_interlocksGroupPanel.ForeColor = System.Drawing.Color.Black;
			this.m_interlocksGroupPanel.Location = new System.Drawing.Point(21, 12);
			this.m_interlocksGroupPanel.Name = "m_interlocksGroupPanel";
			this.m_interlocksGroupPanel.ShadowColor = System.Drawing.SystemColors.ControlDark;
			this.m_interlocksGroupPanel.Size = new System.Drawing.Size(637, 116);
			this.m_interlocksGroupPanel.TabIndex = 0;
			this.m_interlocksGroupPanel.TabStop = false;
			this.m_interlocksGroupPanel.Text = "Interlocks";
			this.m_interlocksGroupPanel.TextBackColor = System.Drawing.Color.WhiteSmoke;
			// 
			// m_blockedInletLabel
			// 
			this.m_blockedInletLabel.AutoSize = true;
			this.m_blockedInletLabel.Location = new System.Drawing.Point(156, 57);
			this.m_blockedInletLabel.Name = "m_blockedInletLabel";
			this.m_blockedInletLabel.Size = new System.Drawing.Size(46, 26);
			this.m_blockedInletLabel.TabIndex = 3;
			this.m_blockedInletLabel.Text = "Blocked\r\nInlet";
			this.m_blockedInletLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_blockedInletLed
			// 
			this.m_blockedInletLed.Color0 = System.Drawing.Color.Red;
			this.m_blockedInletLed.Color1 = System.Drawing.Color.Lime;
			this.m_blockedInletLed.Color2 = System.Drawing.Color.Silver;
			this.m_blockedInletLed.Location = new System.Drawing.Point(168, 29);
			this.m_blockedInletLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_blockedInletLed.Name = "m_blockedInletLed";
			this.m_blockedInletLed.On = true;
			this.m_blockedInletLed.Size = new System.Drawing.Size(22, 22);
			this.m_blockedInletLed.TabIndex = 2;
			this.m_blockedInletLed.TabStop = false;
			this.m_blockedInletLed.Text = "lorririaLed1";
			this.m_blockedInletLed.Value = 1;
			// 
			// m_blockedFlueLabel
			// 
			this.m_blockedFlueLabel.AutoSize = true;
			this.m_blockedFlueLabel.Location = new System.Drawing.Point(287, 57);
			this.m_blockedFlueLabel.Name = "m_blockedFlueLabel";
			this.m_blockedFlueLabel.Size = new System.Drawing.Size(46, 26);
			this.m_blockedFlueLabel.TabIndex = 5;
			this.m_blockedFlueLabel.Text = "Blocked\r\nFlue";
			this.m_blockedFlueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_blockedFlueLed
			// 
			this.m_blockedFlueLed.Color0 = System.Drawing.Color.Red;
			this.m_blockedFlueLed.Color1 = System.Drawing.Color.Lime;
			this.m_blockedFlueLed.Color2 = System.Drawing.Color.Silver;
			this.m_blockedFlueLed.Location = new System.Drawing.Point(299, 29);
			this.m_blockedFlueLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_blockedFlueLed.Name = "m_blockedFlueLed";
			this.m_blockedFlueLed.On = true;
			this.m_blockedFlueLed.Size = new System.Drawing.Size(22, 22);
			this.m_blockedFlueLed.TabIndex = 4;
			this.m_blockedFlueLed.TabStop = false;
			this.m_blockedFlueLed.Text = "lorririaLed1";
			this.m_blockedFlueLed.Value = 1;
			// 
			// m_userInterlockLabel
			// 
			this.m_userInterlockLabel.AutoSize = true;
			this.m_userInterlockLabel.Location = new System.Drawing.Point(548, 57);
			this.m_userInterlockLabel.Name = "m_userInterlockLabel";
			this.m_userInterlockLabel.Size = new System.Drawing.Size(48, 26);
			this.m_userInterlockLabel.TabIndex = 9;
			this.m_userInterlockLabel.Text = "User\r\nInterlock";
			this.m_userInterlockLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_userInterlockLed
			// 
			this.m_userInterlockLed.Color0 = System.Drawing.Color.Red;
			this.m_userInterlockLed.Color1 = System.Drawing.Color.Lime;
			this.m_userInterlockLed.Color2 = System.Drawing.Color.Silver;
			this.m_userInterlockLed.Location = new System.Drawing.Point(561, 29);
			this.m_userInterlockLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_userInterlockLed.Name = "m_userInterlockLed";
			this.m_userInterlockLed.On = true;
			this.m_userInterlockLed.Size = new System.Drawing.Size(22, 22);
			this.m_userInterlockLed.TabIndex = 8;
			this.m_userInterlockLed.TabStop = false;
			this.m_userInterlockLed.Text = "lorririaLed1";
			this.m_userInterlockLed.Value = 1;
			// 
			// m_waterFlowLabel
			// 
			this.m_waterFlowLabel.AutoSize = true;
			this.m_waterFlowLabel.Location = new System.Drawing.Point(423, 57);
			this.m_waterFlowLabel.Name = "m_waterFlowLabel";
			this.m_waterFlowLabel.Size = new System.Drawing.Size(36, 26);
			this.m_waterFlowLabel.TabIndex = 7;
			this.m_waterFlowLabel.Text = "Water\r\nFlow";
			this.m_waterFlowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_waterFlowLed
			// 
			this.m_waterFlowLed.Color0 = System.Drawing.Color.Red;
			this.m_waterFlowLed.Color1 = System.Drawing.Color.Lime;
			this.m_waterFlowLed.Color2 = System.Drawing.Color.Silver;
			this.m_waterFlowLed.Location = new System.Drawing.Point(430, 29);
			this.m_waterFlowLed.MinimumSize = new System.Drawing.Size(16, 16);
			this.m_waterFlowLed.Name = "m_waterFlowLed";
			this.m_waterFlowLed.On = true;
			this.m_waterFlowLed.Size = new System.Drawing.Size(22, 22);
			this.m_waterFlowLed.TabIndex = 6;
			this.m_waterFlowLed.TabStop = false;
			this.m_waterFlowLed.Text = "lorririaLed1";
			this.m_waterFlowLed.Value = 1;
			// 
			// BoilerForm_Status
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.m_stageGroupPanel);
			this.Controls.Add(this.m_ignitionGroupPanel);
			this.Controls.Add(this.m_interlocksGroupPanel);
			this.Name = "BoilerForm_Status";
			this.m_stageGroupPanel.ResumeLayout(false);
			this.m_stageGroupPanel.PerformLayout();
			this.m_ignitionGroupPanel.ResumeLayout(false);
			this.m_ignitionGroupPanel.PerformLayout();
			this.m_interlocksGroupPanel.ResumeLayout(false);
			this.m_interlocksGroupPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public BoilerForm_Status()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// m_initialized is set only after InitializeComponent, which allows OnResize to run
			// its centring code.
			m_initialized=true;
			m_bits=new Bits();
		}

		protected override void OnResize(EventArgs e)
		{
			// The base call raises the Resize event before the panels are moved.
			base.OnResize (e);
			// OnResize can fire while InitializeComponent is still laying out controls, before the
			// constructor sets m_initialized. This guard skips centring until then.
			if(!m_initialized) return;

			// Each panel is centred horizontally. For example, a width of 700 with a panel of 637
			// gives Left = (700-637)/2 = 31. If the control is narrower than the panel, Left goes
			// negative.
			m_interlocksGroupPanel.Left = (this.Width-m_interlocksGroupPanel.Width)/2;
			// Each panel is centred on its own width, so panels of different widths would still
			// each be centred.
			m_ignitionGroupPanel.Left = (this.Width-m_ignitionGroupPanel.Width)/2;
			m_stageGroupPanel.Left = (this.Width-m_stageGroupPanel.Width)/2;
		}


		/// <summary>
		/// updates the status leds for the given boiler
		/// </summary>
		public void UpdateDisplay(byte boiler)
		{
			// If DataChannel holds some other type, this explicit cast throws instead of giving
			// null.
			MelveNixDataChannel datachannel=(MelveNixDataChannel)this.DataChannel;
			// With no data channel the LEDs keep whatever they last showed.
			if(datachannel==null)
				return;

			//
			// verify the index
			//
			if(boiler!=Boilers.Master)
			{
				// The master skips the range check. Member boilers must fall between MinMember and
				// 15, or nothing is updated.
				if((boiler<Boilers.MinMember)
					||(boiler>Boilers.MaxMember))
					return;
			}


			// The Bits are built fresh on every call, so no bits carry over from an earlier boiler
			// or poll.
			Bits status1Bits=new Bits(0x0);
			Bits status2Bits=new Bits(0x0);
			Bits status3Bits=new Bits(0x0);
			Bits status4Bits=new Bits(0x0);


			// get the current value
			status1Bits.Value=datachannel[MelveNixDataPointInfoList.BoilerNStatus1(boiler)].AsUInt16;
			// The four registers are read one by one, so a value may change between reads.
			status2Bits.Value=datachannel[MelveNixDataPointInfoList.BoilerNStatus2(boiler)].AsUInt16;
			// Register 3 feeds only the stage LEDs (high fire, heat demand, remote). Register 4
			// feeds blocked inlet and flue, blower prove, DHW fault, DHW demand and low fire.
			status3Bits.Value=datachannel[MelveNixDataPointInfoList.BoilerNStatus3(boiler)].AsUInt16;
			status4Bits.Value=datachannel[MelveNixDataPointInfoList.BoilerNStatus4(boiler)].AsUInt16;


			//
			// break apart all of the status bits
			//
			bool somethingFaulted=false;

			// high limit
			m_highLimitLed.Value=somethingFaulted ? 2 : status1Bits.GetInteger(BoilerStatus1Bit.HighLimit);
			// High limit is checked first, so it is never greyed. Here a nonzero value means the
			// limit has tripped, the reverse of the interlocks below.
			if(m_highLimitLed.Value!=0)
				somethingFaulted=true;

			// blocked inlet
			m_blockedInletLed.Value=somethingFaulted ? 2 : status4Bits.GetInteger(BoilerStatus4Bit.BlockedInlet);
			// For the remaining interlocks, 1 means proven (lime) and 0 means tripped (red). Value
			// 2 shows Color2 (silver). Anything other than 1, including a greyed 2, sets
			// somethingFaulted, so every later interlock greys out. For example, if the inlet
			// reads 0, flue, water flow and user interlock all show 2.
			if(m_blockedInletLed.Value!=1)
				somethingFaulted=true;

			// blocked flue
			m_blockedFlueLed.Value=somethingFaulted ? 2 : status4Bits.GetInteger(BoilerStatus4Bit.BlockedFlue);
			// A flue reading of 0 greys water flow and user interlock, but the inlet LED keeps the
			// value it read.
			if(m_blockedFlueLed.Value!=1)
				somethingFaulted=true;

			// water flow
			m_waterFlowLed.Value=somethingFaulted ? 2 : status2Bits.GetInteger(BoilerStatus2Bit.WaterProve);
			// Nothing below reads somethingFaulted, so the ignition and stage LEDs never grey.
			// They show their bits even when an interlock has tripped.
			if(m_waterFlowLed.Value!=1)
				somethingFaulted=true;

			// user interlock
			m_userInterlockLed.Value=somethingFaulted ? 2 : status2Bits.GetInteger(BoilerStatus2Bit.Spare4);
			// The user interlock is read from the Spare4 bit of status register 2.
			if(m_userInterlockLed.Value!=1)
				somethingFaulted=true;

			// blower
			m_blowerLed.Value=status1Bits.GetInteger(BoilerStatus1Bit.Blower);

			// main valve
			m_mainValveLed.Value=status2Bits.GetInteger(BoilerStatus2Bit.MainValve);
			
			// ignition alarm
			m_ignitionAlarmLed.Value=status1Bits.GetInteger(BoilerStatus1Bit.IgnitionAlarm);

			// blower prove
			m_blowerProveLed.Value=status4Bits.GetInteger(BoilerStatus4Bit.BlowerProve);

			// dhw fault
			m_dhwFaultLed.Value=status4Bits.GetInteger(BoilerStatus4Bit.DhwFault);

			// high fire
			m_highFireLed.Value=status3Bits.GetInteger(BoilerStatus3Bit.AA);

			// heat demand
			m_heatDemandLed.Value=status3Bits.GetInteger(BoilerStatus3Bit.HeatDemand);

			// 4-20 Remote
			m_4to20RemoteLed.Value=status3Bits.GetInteger(BoilerStatus3Bit.RemoteEnable);

			// dhw demand
			m_dhwDemandLed.Value=status4Bits.GetInteger(BoilerStatus4Bit.DhwDemand);

			// low fire
			m_lowFireLed.Value=status4Bits.GetInteger(BoilerStatus4Bit.LowFire);
		}
	}
}
