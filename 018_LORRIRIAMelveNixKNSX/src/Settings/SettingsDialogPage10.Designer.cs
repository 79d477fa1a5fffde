using System.Windows.Forms;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	internal class SettingsDialogPage10 : SettingsDialogPage
	{
        //
        // Member Variables
        //
        #region Member Variables
        private System.ComponentModel.IContainer components = null;
        #endregion
        //---------------------------------------------------------------------
        //
        // Construction
        //
        #region Construction
        //
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settingsList">Settings for the application</param>
        public SettingsDialogPage10( Settings settingsList ) :
            base( settingsList )
        {
            InitializeComponent();

            Initialize( m_leadBoilerNumericUpDown, 1, 16, 16 );
            BindCurrent( m_leadBoilerNumericUpDown, "LeadBoiler" );

            Initialize( m_heatBandNumericUpDown, 2, 50, 30 );
            BindCurrent( m_heatBandNumericUpDown, "HeatBand" );

            Initialize( m_setpointNumericUpDown, 40, 200, 160 );
            BindCurrent( m_setpointNumericUpDown, "WaterSetpoint" );

            Initialize( m_opLimitNumericUpDown, 45, 220, 200 );
            BindCurrent( m_opLimitNumericUpDown, "OperateLimit" );

            Initialize( m_opLimitBandNumericUpDown, 1, 50, 20 );
            BindCurrent( m_opLimitBandNumericUpDown, "OperateLimitBand" );

            Initialize( m_setpointSourceComboBox, typeof( SetpointSourceItems ) );
            BindCurrent( m_setpointSourceComboBox, "SetpointSource" );

            Initialize( m_4maMappingNumericUpDown, 50, 200, 50 );
            BindCurrent( m_4maMappingNumericUpDown, "Setpoint4maMapping" );

            Initialize( m_20maMappingNumericUpDown, 50, 200, 200 );
            BindCurrent( m_20maMappingNumericUpDown, "Setpoint20maMapping" );

            Initialize( m_4to20StartMaNumericUpDown, 3.70799994468689m, 5, 4.1100001335144m );
            BindCurrent( m_4to20StartMaNumericUpDown, "Setpoint4to20StartMa" );

            Initialize( m_4to20PriorityComboBox, typeof( Setpoint4to20PriorityItems ) );
            BindCurrent( m_4to20PriorityComboBox, "Setpoint4to20Priority" );
        }
        #endregion
        //---------------------------------------------------------------------
        //
        // Properties
        //
        #region
        /// <summary>
        /// Settings Dialog group
        /// </summary>
        public override string Group
        {
            get { return DIALOG_GROUP; }
        }
        //
        /// <summary>
        /// Pages in the group handled by this dialog
        /// </summary>
        public override string[] Pages
        {
			get { return StringConvert.ToArray( DIALOG_PAGES, ',' ); }
        }
        #endregion
        //---------------------------------------------------------------------
        //
        // Event Handlers
        //
        #region Event Handlers
        //
        /// <summary>
        /// Handler for when the selected source is changed
        /// </summary>
        /// <param name="sender">object invoking this method</param>
        /// <param name="e">method args</param>
        private void OnSetpointSource_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            try
            {
				SetpointSourceItems val = (SetpointSourceItems)m_setpointSourceComboBox.SelectedValue;

                m_4to20maSourcePanel.Enabled = (val == SetpointSourceItems.FourToTwenty);
            }
            catch
            {
                m_4to20maSourcePanel.Enabled = false;
            }
        }
        #endregion
        //---------------------------------------------------------------------
        //
        // Method
        //
        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        //
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_setpointsGroupBox = new System.Windows.Forms.GroupBox();
            this.m_4to20maSourcePanel = new System.Windows.Forms.Panel();
            this.m_4to20StartMaUnitsLabel = new System.Windows.Forms.Label();
            this.m_20maMappingUnitsLabel = new System.Windows.Forms.Label();
            this.m_4maMappingUnitsLabel = new System.Windows.Forms.Label();
            this.m_4to20PriorityLabel = new System.Windows.Forms.Label();
            this.m_4to20StartMaLabel = new System.Windows.Forms.Label();
            this.m_20maMappingLabel = new System.Windows.Forms.Label();
            this.m_4maMappingLabel = new System.Windows.Forms.Label();
            this.m_4to20PriorityComboBox = new System.Windows.Forms.ComboBox();
            this.m_4to20StartMaNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_20maMappingNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_4maMappingNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_setpointSourceComboBox = new System.Windows.Forms.ComboBox();
            this.m_setpointSourceLabel = new System.Windows.Forms.Label();
            this.m_opLimitBandUnitsLabel = new System.Windows.Forms.Label();
            this.m_opLimitUnitsLabel = new System.Windows.Forms.Label();
            this.m_setpointUnitsLabel = new System.Windows.Forms.Label();
            this.m_opLimitBandNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_opLimitBandLabel = new System.Windows.Forms.Label();
            this.m_opLimitNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_opLimitLabel = new System.Windows.Forms.Label();
            this.m_setpointNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_setpointLabel = new System.Windows.Forms.Label();
            this.m_boilersGroupBox = new System.Windows.Forms.GroupBox();
            this.m_heatBandUnitsLabel = new System.Windows.Forms.Label();
            this.m_heatBandNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_leadBoilerNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_heatBandLabel = new System.Windows.Forms.Label();
            this.m_leadBoilerLabel = new System.Windows.Forms.Label();
            this.m_setpointsGroupBox.SuspendLayout();
            this.m_4to20maSourcePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_4to20StartMaNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_20maMappingNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_4maMappingNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_opLimitBandNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_opLimitNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_setpointNumericUpDown)).BeginInit();
            this.m_boilersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_heatBandNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_leadBoilerNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_setpointsGroupBox
            // 
            this.m_setpointsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_setpointsGroupBox.Controls.Add(this.m_4to20maSourcePanel);
            this.m_setpointsGroupBox.Controls.Add(this.m_setpointSourceComboBox);
            this.m_setpointsGroupBox.Controls.Add(this.m_setpointSourceLabel);
            this.m_setpointsGroupBox.Controls.Add(this.m_opLimitBandUnitsLabel);
            this.m_setpointsGroupBox.Controls.Add(this.m_opLimitUnitsLabel);
            this.m_setpointsGroupBox.Controls.Add(this.m_setpointUnitsLabel);
            this.m_setpointsGroupBox.Controls.Add(this.m_opLimitBandNumericUpDown);
            this.m_setpointsGroupBox.Controls.Add(this.m_opLimitBandLabel);
            this.m_setpointsGroupBox.Controls.Add(this.m_opLimitNumericUpDown);
            this.m_setpointsGroupBox.Controls.Add(this.m_opLimitLabel);
            this.m_setpointsGroupBox.Controls.Add(this.m_setpointNumericUpDown);
            this.m_setpointsGroupBox.Controls.Add(this.m_setpointLabel);
            this.m_setpointsGroupBox.Location = new System.Drawing.Point( 0, 92 );
            this.m_setpointsGroupBox.Name = "m_setpointsGroupBox";
            this.m_setpointsGroupBox.Size = new System.Drawing.Size( 350, 184 );
            this.m_setpointsGroupBox.TabIndex = 1;
            this.m_setpointsGroupBox.TabStop = false;
            this.m_setpointsGroupBox.Text = "Setpoints";
            // 
            // m_4to20maSourcePanel
            // 
            this.m_4to20maSourcePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_4to20maSourcePanel.Controls.Add(this.m_4to20StartMaUnitsLabel);
            this.m_4to20maSourcePanel.Controls.Add(this.m_20maMappingUnitsLabel);
            this.m_4to20maSourcePanel.Controls.Add(this.m_4maMappingUnitsLabel);
            this.m_4to20maSourcePanel.Controls.Add(this.m_4to20PriorityLabel);
            this.m_4to20maSourcePanel.Controls.Add(this.m_4to20StartMaLabel);
            this.m_4to20maSourcePanel.Controls.Add(this.m_20maMappingLabel);
            this.m_4to20maSourcePanel.Controls.Add(this.m_4maMappingLabel);
            this.m_4to20maSourcePanel.Controls.Add(this.m_4to20PriorityComboBox);
            this.m_4to20maSourcePanel.Controls.Add(this.m_4to20StartMaNumericUpDown);
            this.m_4to20maSourcePanel.Controls.Add(this.m_20maMappingNumericUpDown);
            this.m_4to20maSourcePanel.Controls.Add(this.m_4maMappingNumericUpDown);
            this.m_4to20maSourcePanel.Location = new System.Drawing.Point( 3, 100 );
            this.m_4to20maSourcePanel.Name = "m_4to20maSourcePanel";
            this.m_4to20maSourcePanel.Size = new System.Drawing.Size( 344, 78 );
            this.m_4to20maSourcePanel.TabIndex = 11;
            // 
            // m_4to20StartMaUnitsLabel
            // 
            this.m_4to20StartMaUnitsLabel.AutoSize = true;
            this.m_4to20StartMaUnitsLabel.Location = new System.Drawing.Point( 162, 30 );
            this.m_4to20StartMaUnitsLabel.Name = "m_4to20StartMaUnitsLabel";
            this.m_4to20StartMaUnitsLabel.Size = new System.Drawing.Size( 22, 13 );
            this.m_4to20StartMaUnitsLabel.TabIndex = 8;
            this.m_4to20StartMaUnitsLabel.Text = "mA";
            // 
            // m_20maMappingUnitsLabel
            // 
            this.m_20maMappingUnitsLabel.AutoSize = true;
            this.m_20maMappingUnitsLabel.Location = new System.Drawing.Point( 313, 4 );
            this.m_20maMappingUnitsLabel.Name = "m_20maMappingUnitsLabel";
            this.m_20maMappingUnitsLabel.Size = new System.Drawing.Size( 17, 13 );
            this.m_20maMappingUnitsLabel.TabIndex = 5;
            this.m_20maMappingUnitsLabel.Text = "°F";
            // 
            // m_4maMappingUnitsLabel
            // 
            this.m_4maMappingUnitsLabel.AutoSize = true;
            this.m_4maMappingUnitsLabel.Location = new System.Drawing.Point( 162, 4 );
            this.m_4maMappingUnitsLabel.Name = "m_4maMappingUnitsLabel";
            this.m_4maMappingUnitsLabel.Size = new System.Drawing.Size( 17, 13 );
            this.m_4maMappingUnitsLabel.TabIndex = 2;
            this.m_4maMappingUnitsLabel.Text = "°F";
            // 
            // m_4to20PriorityLabel
            // 
            this.m_4to20PriorityLabel.AutoSize = true;
            this.m_4to20PriorityLabel.Location = new System.Drawing.Point( 32, 56 );
            this.m_4to20PriorityLabel.Name = "m_4to20PriorityLabel";
            this.m_4to20PriorityLabel.Size = new System.Drawing.Size( 41, 13 );
            this.m_4to20PriorityLabel.TabIndex = 9;
            this.m_4to20PriorityLabel.Text = "Priority:";
            // 
            // m_4to20StartMaLabel
            // 
            this.m_4to20StartMaLabel.AutoSize = true;
            this.m_4to20StartMaLabel.Location = new System.Drawing.Point( 32, 30 );
            this.m_4to20StartMaLabel.Name = "m_4to20StartMaLabel";
            this.m_4to20StartMaLabel.Size = new System.Drawing.Size( 61, 13 );
            this.m_4to20StartMaLabel.TabIndex = 6;
            this.m_4to20StartMaLabel.Text = "Boiler Start:";
            // 
            // m_20maMappingLabel
            // 
            this.m_20maMappingLabel.AutoSize = true;
            this.m_20maMappingLabel.Location = new System.Drawing.Point( 206, 4 );
            this.m_20maMappingLabel.Name = "m_20maMappingLabel";
            this.m_20maMappingLabel.Size = new System.Drawing.Size( 46, 13 );
            this.m_20maMappingLabel.TabIndex = 3;
            this.m_20maMappingLabel.Text = "20 mA =";
            // 
            // m_4maMappingLabel
            // 
            this.m_4maMappingLabel.AutoSize = true;
            this.m_4maMappingLabel.Location = new System.Drawing.Point( 32, 4 );
            this.m_4maMappingLabel.Name = "m_4maMappingLabel";
            this.m_4maMappingLabel.Size = new System.Drawing.Size( 40, 13 );
            this.m_4maMappingLabel.TabIndex = 0;
            this.m_4maMappingLabel.Text = "4 mA =";
            // 
            // m_4to20PriorityComboBox
            // 
            this.m_4to20PriorityComboBox.FormattingEnabled = true;
            this.m_4to20PriorityComboBox.Location = new System.Drawing.Point( 104, 52 );
            this.m_4to20PriorityComboBox.Name = "m_4to20PriorityComboBox";
            this.m_4to20PriorityComboBox.Size = new System.Drawing.Size( 90, 21 );
            this.m_4to20PriorityComboBox.TabIndex = 10;
            // 
            // m_4to20StartMaNumericUpDown
            // 
            this.m_4to20StartMaNumericUpDown.DecimalPlaces = 2;
            this.m_4to20StartMaNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.m_4to20StartMaNumericUpDown.Location = new System.Drawing.Point( 104, 26 );
            this.m_4to20StartMaNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            196608});
            this.m_4to20StartMaNumericUpDown.Minimum = new decimal(new int[] {
            3708,
            0,
            0,
            196608});
            this.m_4to20StartMaNumericUpDown.Name = "m4to20StartMaNumericUpDown";
            this.m_4to20StartMaNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_4to20StartMaNumericUpDown.TabIndex = 7;
            this.m_4to20StartMaNumericUpDown.Value = new decimal(new int[] {
            411,
            0,
            0,
            131072});
            // 
            // m_20maMappingNumericUpDown
            // 
            this.m_20maMappingNumericUpDown.Location = new System.Drawing.Point( 255, 0 );
            this.m_20maMappingNumericUpDown.Maximum = new decimal(new int[] {
            230,
            0,
            0,
            0});
            this.m_20maMappingNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.m_20maMappingNumericUpDown.Name = "m_20maMappingNumericUpDown";
            this.m_20maMappingNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_20maMappingNumericUpDown.TabIndex = 4;
            this.m_20maMappingNumericUpDown.Value = new decimal(new int[] {
            215,
            0,
            0,
            0});
            // 
            // m_4maMappingNumericUpDown
            // 
            this.m_4maMappingNumericUpDown.Location = new System.Drawing.Point( 104, 0 );
            this.m_4maMappingNumericUpDown.Maximum = new decimal(new int[] {
            230,
            0,
            0,
            0});
            this.m_4maMappingNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.m_4maMappingNumericUpDown.Name = "m_4maMappingNumericUpDown";
            this.m_4maMappingNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_4maMappingNumericUpDown.TabIndex = 1;
            this.m_4maMappingNumericUpDown.Value = new decimal(new int[] {
            215,
            0,
            0,
            0});
            // 
            // m_setpointSourceComboBox
            // 
            this.m_setpointSourceComboBox.FormattingEnabled = true;
            this.m_setpointSourceComboBox.Location = new System.Drawing.Point( 107, 73 );
            this.m_setpointSourceComboBox.Name = "m_setpointSourceComboBox";
            this.m_setpointSourceComboBox.Size = new System.Drawing.Size( 90, 21 );
            this.m_setpointSourceComboBox.TabIndex = 10;
            this.m_setpointSourceComboBox.SelectedIndexChanged += new System.EventHandler( this.OnSetpointSource_SelectedIndexChanged );
            // 
            // m_setpointSourceLabel
            // 
            this.m_setpointSourceLabel.AutoSize = true;
            this.m_setpointSourceLabel.Location = new System.Drawing.Point( 16, 77 );
            this.m_setpointSourceLabel.Name = "m_setpointSourceLabel";
            this.m_setpointSourceLabel.Size = new System.Drawing.Size( 86, 13 );
            this.m_setpointSourceLabel.TabIndex = 9;
            this.m_setpointSourceLabel.Text = "Setpoint Source:";
            // 
            // m_opLimitBandUnitsLabel
            // 
            this.m_opLimitBandUnitsLabel.AutoSize = true;
            this.m_opLimitBandUnitsLabel.Location = new System.Drawing.Point( 316, 52 );
            this.m_opLimitBandUnitsLabel.Name = "m_opLimitBandUnitsLabel";
            this.m_opLimitBandUnitsLabel.Size = new System.Drawing.Size( 17, 13 );
            this.m_opLimitBandUnitsLabel.TabIndex = 8;
            this.m_opLimitBandUnitsLabel.Text = "°F";
            // 
            // m_opLimitUnitsLabel
            // 
            this.m_opLimitUnitsLabel.AutoSize = true;
            this.m_opLimitUnitsLabel.Location = new System.Drawing.Point( 165, 52 );
            this.m_opLimitUnitsLabel.Name = "m_opLimitUnitsLabel";
            this.m_opLimitUnitsLabel.Size = new System.Drawing.Size( 17, 13 );
            this.m_opLimitUnitsLabel.TabIndex = 5;
            this.m_opLimitUnitsLabel.Text = "°F";
            // 
            // m_setpointUnitsLabel
            // 
            this.m_setpointUnitsLabel.AutoSize = true;
            this.m_setpointUnitsLabel.Location = new System.Drawing.Point( 165, 26 );
            this.m_setpointUnitsLabel.Name = "m_setpointUnitsLabel";
            this.m_setpointUnitsLabel.Size = new System.Drawing.Size( 17, 13 );
            this.m_setpointUnitsLabel.TabIndex = 2;
            this.m_setpointUnitsLabel.Text = "°F";
            // 
            // m_opLimitBandNumericUpDown
            // 
            this.m_opLimitBandNumericUpDown.Location = new System.Drawing.Point( 258, 48 );
            this.m_opLimitBandNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.m_opLimitBandNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_opLimitBandNumericUpDown.Name = "m_opLimitBandNumericUpDown";
            this.m_opLimitBandNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_opLimitBandNumericUpDown.TabIndex = 7;
            this.m_opLimitBandNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // m_opLimitBandLabel
            // 
            this.m_opLimitBandLabel.AutoSize = true;
            this.m_opLimitBandLabel.Location = new System.Drawing.Point( 206, 52 );
            this.m_opLimitBandLabel.Name = "m_opLimitBandLabel";
            this.m_opLimitBandLabel.Size = new System.Drawing.Size( 35, 13 );
            this.m_opLimitBandLabel.TabIndex = 6;
            this.m_opLimitBandLabel.Text = "Band:";
            // 
            // m_opLimitNumericUpDown
            // 
            this.m_opLimitNumericUpDown.Location = new System.Drawing.Point( 107, 48 );
            this.m_opLimitNumericUpDown.Maximum = new decimal(new int[] {
            230,
            0,
            0,
            0});
            this.m_opLimitNumericUpDown.Minimum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.m_opLimitNumericUpDown.Name = "m_opLimitNumericUpDown";
            this.m_opLimitNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_opLimitNumericUpDown.TabIndex = 4;
            this.m_opLimitNumericUpDown.Value = new decimal(new int[] {
            215,
            0,
            0,
            0});
            // 
            // m_opLimitLabel
            // 
            this.m_opLimitLabel.AutoSize = true;
            this.m_opLimitLabel.Location = new System.Drawing.Point( 16, 52 );
            this.m_opLimitLabel.Name = "m_opLimitLabel";
            this.m_opLimitLabel.Size = new System.Drawing.Size( 72, 13 );
            this.m_opLimitLabel.TabIndex = 3;
            this.m_opLimitLabel.Text = "Operate Limit:";
            // 
            // m_setpointNumericUpDown
            // 
            this.m_setpointNumericUpDown.Location = new System.Drawing.Point( 107, 22 );
            this.m_setpointNumericUpDown.Maximum = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.m_setpointNumericUpDown.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.m_setpointNumericUpDown.Name = "m_setpointNumericUpDown";
            this.m_setpointNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_setpointNumericUpDown.TabIndex = 1;
            this.m_setpointNumericUpDown.Value = new decimal(new int[] {
            160,
            0,
            0,
            0});
            // 
            // m_setpointLabel
            // 
            this.m_setpointLabel.AutoSize = true;
            this.m_setpointLabel.Location = new System.Drawing.Point( 16, 26 );
            this.m_setpointLabel.Name = "m_setpointLabel";
            this.m_setpointLabel.Size = new System.Drawing.Size( 78, 13 );
            this.m_setpointLabel.TabIndex = 0;
            this.m_setpointLabel.Text = "Local Setpoint:";
            // 
            // m_boilersGroupBox
            // 
            this.m_boilersGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_boilersGroupBox.Controls.Add(this.m_heatBandUnitsLabel);
            this.m_boilersGroupBox.Controls.Add(this.m_heatBandNumericUpDown);
            this.m_boilersGroupBox.Controls.Add(this.m_leadBoilerNumericUpDown);
            this.m_boilersGroupBox.Controls.Add(this.m_heatBandLabel);
            this.m_boilersGroupBox.Controls.Add(this.m_leadBoilerLabel);
            this.m_boilersGroupBox.Location = new System.Drawing.Point( 0, 0 );
            this.m_boilersGroupBox.Name = "m_boilersGroupBox";
            this.m_boilersGroupBox.Size = new System.Drawing.Size( 350, 82 );
            this.m_boilersGroupBox.TabIndex = 0;
            this.m_boilersGroupBox.TabStop = false;
            this.m_boilersGroupBox.Text = "Boilers";
            // 
            // m_heatBandUnitsLabel
            // 
            this.m_heatBandUnitsLabel.AutoSize = true;
            this.m_heatBandUnitsLabel.Location = new System.Drawing.Point( 152, 52 );
            this.m_heatBandUnitsLabel.Name = "m_heatBandUnitsLabel";
            this.m_heatBandUnitsLabel.Size = new System.Drawing.Size( 17, 13 );
            this.m_heatBandUnitsLabel.TabIndex = 4;
            this.m_heatBandUnitsLabel.Text = "°F";
            // 
            // m_heatBandNumericUpDown
            // 
            this.m_heatBandNumericUpDown.Location = new System.Drawing.Point( 93, 48 );
            this.m_heatBandNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.m_heatBandNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_heatBandNumericUpDown.Name = "m_heatBandNumericUpDown";
            this.m_heatBandNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_heatBandNumericUpDown.TabIndex = 3;
            this.m_heatBandNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // m_leadBoilerNumericUpDown
            // 
            this.m_leadBoilerNumericUpDown.Location = new System.Drawing.Point( 93, 22 );
            this.m_leadBoilerNumericUpDown.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.m_leadBoilerNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_leadBoilerNumericUpDown.Name = "m_leadBoilerNumericUpDown";
            this.m_leadBoilerNumericUpDown.Size = new System.Drawing.Size( 55, 20 );
            this.m_leadBoilerNumericUpDown.TabIndex = 1;
            this.m_leadBoilerNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_heatBandLabel
            // 
            this.m_heatBandLabel.AutoSize = true;
            this.m_heatBandLabel.Location = new System.Drawing.Point( 16, 52 );
            this.m_heatBandLabel.Name = "m_heatBandLabel";
            this.m_heatBandLabel.Size = new System.Drawing.Size( 61, 13 );
            this.m_heatBandLabel.TabIndex = 2;
            this.m_heatBandLabel.Text = "Heat Band:";
            // 
            // m_leadBoilerLabel
            // 
            this.m_leadBoilerLabel.AutoSize = true;
            this.m_leadBoilerLabel.Location = new System.Drawing.Point( 16, 26 );
            this.m_leadBoilerLabel.Name = "m_leadBoilerLabel";
            this.m_leadBoilerLabel.Size = new System.Drawing.Size( 63, 13 );
            this.m_leadBoilerLabel.TabIndex = 0;
            this.m_leadBoilerLabel.Text = "Lead Boiler:";
            // 
            // SettingsDialogPage10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_setpointsGroupBox);
            this.Controls.Add(this.m_boilersGroupBox);
            this.Name = "SettingsDialogPage10";
            this.m_setpointsGroupBox.ResumeLayout( false );
            this.m_setpointsGroupBox.PerformLayout();
            this.m_4to20maSourcePanel.ResumeLayout( false );
            this.m_4to20maSourcePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_4to20StartMaNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_20maMappingNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_4maMappingNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_opLimitBandNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_opLimitNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_setpointNumericUpDown)).EndInit();
            this.m_boilersGroupBox.ResumeLayout( false );
            this.m_boilersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_heatBandNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_leadBoilerNumericUpDown)).EndInit();
            this.ResumeLayout( false );

		}
        //
        #endregion
        //---------------------------------------------------------------------
        //
        // Controls
        //
        #region Controls
		private System.Windows.Forms.GroupBox m_setpointsGroupBox;
		private System.Windows.Forms.Label m_opLimitBandUnitsLabel;
		private System.Windows.Forms.Label m_opLimitUnitsLabel;
		private System.Windows.Forms.Label m_setpointUnitsLabel;
		private System.Windows.Forms.NumericUpDown m_opLimitBandNumericUpDown;
		private System.Windows.Forms.Label m_opLimitBandLabel;
		private System.Windows.Forms.NumericUpDown m_opLimitNumericUpDown;
		private System.Windows.Forms.Label m_opLimitLabel;
		private System.Windows.Forms.NumericUpDown m_setpointNumericUpDown;
		private System.Windows.Forms.Label m_setpointLabel;
		private System.Windows.Forms.GroupBox m_boilersGroupBox;
		private System.Windows.Forms.Label m_heatBandUnitsLabel;
		private System.Windows.Forms.NumericUpDown m_heatBandNumericUpDown;
		private System.Windows.Forms.NumericUpDown m_leadBoilerNumericUpDown;
		private System.Windows.Forms.Label m_heatBandLabel;
		private System.Windows.Forms.Label m_leadBoilerLabel;
		private System.Windows.Forms.ComboBox m_setpointSourceComboBox;
		private System.Windows.Forms.Label m_setpointSourceLabel;
		private System.Windows.Forms.Panel m_4to20maSourcePanel;
		private System.Windows.Forms.Label m_4to20StartMaUnitsLabel;
		private System.Windows.Forms.Label m_20maMappingUnitsLabel;
		private System.Windows.Forms.Label m_4maMappingUnitsLabel;
		private System.Windows.Forms.Label m_4to20PriorityLabel;
		private System.Windows.Forms.Label m_4to20StartMaLabel;
		private System.Windows.Forms.Label m_20maMappingLabel;
		private System.Windows.Forms.Label m_4maMappingLabel;
		private System.Windows.Forms.ComboBox m_4to20PriorityComboBox;
		private System.Windows.Forms.NumericUpDown m_4to20StartMaNumericUpDown;
		private System.Windows.Forms.NumericUpDown m_20maMappingNumericUpDown;
		private System.Windows.Forms.NumericUpDown m_4maMappingNumericUpDown;
        //
        #endregion
        //---------------------------------------------------------------------
        //
        // Definitions
        //
        #region Definitions
        const string DIALOG_GROUP = "Setup";
        const string DIALOG_PAGES = "Boilers,Setpoints";
        #endregion
	}
}
