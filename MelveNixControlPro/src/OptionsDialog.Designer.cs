namespace MelveNixControlPro
{
	partial class OptionsDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_unitsTabPage;
		private System.Windows.Forms.ComboBox m_tempUnitsComboxBox;
		private System.Windows.Forms.Label m_tempUnitsLabel;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.TabPage m_modemTabPage;
		private System.Windows.Forms.GroupBox m_locationsGroupBox;
		private System.Windows.Forms.Button m_deleteLocationButton;
		private System.Windows.Forms.Button m_editLocationButton;
		private System.Windows.Forms.Button m_addLocationButton;
		private System.Windows.Forms.ComboBox m_locationsComboBox;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( OptionsDialog ) );
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_unitsTabPage = new System.Windows.Forms.TabPage();
			this.m_tempUnitsComboxBox = new System.Windows.Forms.ComboBox();
			this.m_tempUnitsLabel = new System.Windows.Forms.Label();
			this.m_modemTabPage = new System.Windows.Forms.TabPage();
			this.m_locationsGroupBox = new System.Windows.Forms.GroupBox();
			this.m_deleteLocationButton = new System.Windows.Forms.Button();
			this.m_editLocationButton = new System.Windows.Forms.Button();
			this.m_addLocationButton = new System.Windows.Forms.Button();
			this.m_locationsComboBox = new System.Windows.Forms.ComboBox();
			this.m_toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_tabControl.SuspendLayout();
			this.m_unitsTabPage.SuspendLayout();
			this.m_modemTabPage.SuspendLayout();
			this.m_locationsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_tabControl.Controls.Add( this.m_unitsTabPage );
			this.m_tabControl.Controls.Add( this.m_modemTabPage );
			this.m_tabControl.Location = new System.Drawing.Point( 2, 2 );
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndex = 0;
			this.m_tabControl.Size = new System.Drawing.Size( 340, 207 );
			this.m_tabControl.TabIndex = 0;
			// 
			// m_unitsTabPage
			// 
			this.m_unitsTabPage.Controls.Add( this.m_tempUnitsComboxBox );
			this.m_unitsTabPage.Controls.Add( this.m_tempUnitsLabel );
			this.m_unitsTabPage.Location = new System.Drawing.Point( 4, 22 );
			this.m_unitsTabPage.Name = "m_unitsTabPage";
			this.m_unitsTabPage.Padding = new System.Windows.Forms.Padding( 3 );
			this.m_unitsTabPage.Size = new System.Drawing.Size( 332, 181 );
			this.m_unitsTabPage.TabIndex = 0;
			this.m_unitsTabPage.Text = "Units";
			this.m_unitsTabPage.UseVisualStyleBackColor = true;
			// 
			// m_tempUnitsComboxBox
			// 
			this.m_tempUnitsComboxBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_tempUnitsComboxBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_tempUnitsComboxBox.FormattingEnabled = true;
			this.m_tempUnitsComboxBox.Location = new System.Drawing.Point( 82, 15 );
			this.m_tempUnitsComboxBox.Name = "m_tempUnitsComboxBox";
			this.m_tempUnitsComboxBox.Size = new System.Drawing.Size( 244, 21 );
			this.m_tempUnitsComboxBox.TabIndex = 1;
			// 
			// m_tempUnitsLabel
			// 
			this.m_tempUnitsLabel.AutoSize = true;
			this.m_tempUnitsLabel.Location = new System.Drawing.Point( 6, 18 );
			this.m_tempUnitsLabel.Name = "m_tempUnitsLabel";
			this.m_tempUnitsLabel.Size = new System.Drawing.Size( 70, 13 );
			this.m_tempUnitsLabel.TabIndex = 0;
			this.m_tempUnitsLabel.Text = "Temperature:";
			// 
			// m_modemTabPage
			// 
			this.m_modemTabPage.Controls.Add( this.m_locationsGroupBox );
			this.m_modemTabPage.Location = new System.Drawing.Point( 4, 22 );
			this.m_modemTabPage.Name = "m_modemTabPage";
			this.m_modemTabPage.Padding = new System.Windows.Forms.Padding( 3 );
			this.m_modemTabPage.Size = new System.Drawing.Size( 332, 181 );
			this.m_modemTabPage.TabIndex = 2;
			this.m_modemTabPage.Text = "Modem";
			this.m_modemTabPage.UseVisualStyleBackColor = true;
			// 
			// m_locationsGroupBox
			// 
			this.m_locationsGroupBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_locationsGroupBox.Controls.Add( this.m_deleteLocationButton );
			this.m_locationsGroupBox.Controls.Add( this.m_editLocationButton );
			this.m_locationsGroupBox.Controls.Add( this.m_addLocationButton );
			this.m_locationsGroupBox.Controls.Add( this.m_locationsComboBox );
			this.m_locationsGroupBox.Location = new System.Drawing.Point( 6, 6 );
			this.m_locationsGroupBox.Name = "m_locationsGroupBox";
			this.m_locationsGroupBox.Size = new System.Drawing.Size( 320, 79 );
			this.m_locationsGroupBox.TabIndex = 0;
			this.m_locationsGroupBox.TabStop = false;
			this.m_locationsGroupBox.Text = "Locations";
			// 
			// m_deleteLocationButton
			// 
			this.m_deleteLocationButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_deleteLocationButton.Image = global::MelveNixControlPro.Properties.Resources.delete_black;
			this.m_deleteLocationButton.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_deleteLocationButton.Location = new System.Drawing.Point( 239, 46 );
			this.m_deleteLocationButton.Name = "m_deleteLocationButton";
			this.m_deleteLocationButton.Size = new System.Drawing.Size( 75, 25 );
			this.m_deleteLocationButton.TabIndex = 3;
			this.m_deleteLocationButton.Text = "&Delete";
			this.m_deleteLocationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_deleteLocationButton.UseVisualStyleBackColor = true;
			this.m_deleteLocationButton.Click += new System.EventHandler( this.OnDeleteLocationButton_Click );
			// 
			// m_editLocationButton
			// 
			this.m_editLocationButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_editLocationButton.Image = global::MelveNixControlPro.Properties.Resources.pencil;
			this.m_editLocationButton.Location = new System.Drawing.Point( 158, 46 );
			this.m_editLocationButton.Name = "m_editLocationButton";
			this.m_editLocationButton.Size = new System.Drawing.Size( 75, 25 );
			this.m_editLocationButton.TabIndex = 2;
			this.m_editLocationButton.Text = "&Edit";
			this.m_editLocationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_editLocationButton.UseVisualStyleBackColor = true;
			this.m_editLocationButton.Click += new System.EventHandler( this.OnEditLocationButton_Click );
			// 
			// m_addLocationButton
			// 
			this.m_addLocationButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_addLocationButton.Image = global::MelveNixControlPro.Properties.Resources.add;
			this.m_addLocationButton.Location = new System.Drawing.Point( 77, 46 );
			this.m_addLocationButton.Name = "m_addLocationButton";
			this.m_addLocationButton.Size = new System.Drawing.Size( 75, 25 );
			this.m_addLocationButton.TabIndex = 1;
			this.m_addLocationButton.Text = "&Add";
			this.m_addLocationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_addLocationButton.UseVisualStyleBackColor = true;
			this.m_addLocationButton.Click += new System.EventHandler( this.OnAddLocationButton_Click );
			// 
			// m_locationsComboBox
			// 
			this.m_locationsComboBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_locationsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_locationsComboBox.FormattingEnabled = true;
			this.m_locationsComboBox.Location = new System.Drawing.Point( 6, 19 );
			this.m_locationsComboBox.Name = "m_locationsComboBox";
			this.m_locationsComboBox.Size = new System.Drawing.Size( 308, 21 );
			this.m_locationsComboBox.TabIndex = 0;
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Image = global::MelveNixControlPro.Properties.Resources.ok;
			this.m_okButton.Location = new System.Drawing.Point( 170, 213 );
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size( 75, 23 );
			this.m_okButton.TabIndex = 2;
			this.m_okButton.Text = "&OK";
			this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_okButton.Click += new System.EventHandler( this.OnOkButton_Click );
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Image = global::MelveNixControlPro.Properties.Resources.cancel;
			this.m_cancelButton.Location = new System.Drawing.Point( 251, 213 );
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size( 75, 23 );
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = "&Cancel";
			this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_cancelButton.Click += new System.EventHandler( this.OnCancelButton_Click );
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size( 342, 242 );
			this.Controls.Add( this.m_okButton );
			this.Controls.Add( this.m_cancelButton );
			this.Controls.Add( this.m_tabControl );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 350, 250 );
			this.Name = "OptionsDialog";
			this.Padding = new System.Windows.Forms.Padding( 2, 2, 0, 0 );
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler( this.OnForm_Closing );
			this.Load += new System.EventHandler( this.OnForm_Load );
			this.m_tabControl.ResumeLayout( false );
			this.m_unitsTabPage.ResumeLayout( false );
			this.m_unitsTabPage.PerformLayout();
			this.m_modemTabPage.ResumeLayout( false );
			this.m_locationsGroupBox.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion
	}
}
