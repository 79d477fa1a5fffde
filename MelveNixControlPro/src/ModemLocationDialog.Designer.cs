namespace MelveNixControlPro
{
	partial class ModemLocationDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Label m_nameLabel;
		private System.Windows.Forms.Label m_dialModeLabel;
		private System.Windows.Forms.Label m_phoneLabel;
		private System.Windows.Forms.Label m_modemLabel;
		private System.Windows.Forms.TextBox m_nameTextBox;
		private System.Windows.Forms.ComboBox m_dialModeComboBox;
		private System.Windows.Forms.TextBox m_phoneTextBox;
		private System.Windows.Forms.TextBox m_modemTextBox;
		private System.Windows.Forms.Label m_buttonDividerLabel;
		private System.Windows.Forms.Button m_phoneButton;
		private System.Windows.Forms.ToolTip m_tooltip;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ModemLocationDialog ) );
			this.m_nameLabel = new System.Windows.Forms.Label();
			this.m_dialModeLabel = new System.Windows.Forms.Label();
			this.m_phoneLabel = new System.Windows.Forms.Label();
			this.m_modemLabel = new System.Windows.Forms.Label();
			this.m_nameTextBox = new System.Windows.Forms.TextBox();
			this.m_dialModeComboBox = new System.Windows.Forms.ComboBox();
			this.m_phoneTextBox = new System.Windows.Forms.TextBox();
			this.m_modemTextBox = new System.Windows.Forms.TextBox();
			this.m_buttonDividerLabel = new System.Windows.Forms.Label();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_phoneButton = new System.Windows.Forms.Button();
			this.m_tooltip = new System.Windows.Forms.ToolTip( this.components );
			this.SuspendLayout();
			// 
			// m_nameLabel
			// 
			this.m_nameLabel.AutoSize = true;
			this.m_nameLabel.Location = new System.Drawing.Point( 12, 15 );
			this.m_nameLabel.Name = "m_nameLabel";
			this.m_nameLabel.Size = new System.Drawing.Size( 38, 13 );
			this.m_nameLabel.TabIndex = 0;
			this.m_nameLabel.Text = "Name:";
			// 
			// m_dialModeLabel
			// 
			this.m_dialModeLabel.AutoSize = true;
			this.m_dialModeLabel.Location = new System.Drawing.Point( 12, 39 );
			this.m_dialModeLabel.Name = "m_dialModeLabel";
			this.m_dialModeLabel.Size = new System.Drawing.Size( 58, 13 );
			this.m_dialModeLabel.TabIndex = 2;
			this.m_dialModeLabel.Text = "Dial Mode:";
			// 
			// m_phoneLabel
			// 
			this.m_phoneLabel.AutoSize = true;
			this.m_phoneLabel.Location = new System.Drawing.Point( 12, 64 );
			this.m_phoneLabel.Name = "m_phoneLabel";
			this.m_phoneLabel.Size = new System.Drawing.Size( 81, 13 );
			this.m_phoneLabel.TabIndex = 4;
			this.m_phoneLabel.Text = "Phone Number:";
			// 
			// m_modemLabel
			// 
			this.m_modemLabel.AutoSize = true;
			this.m_modemLabel.Location = new System.Drawing.Point( 12, 89 );
			this.m_modemLabel.Name = "m_modemLabel";
			this.m_modemLabel.Size = new System.Drawing.Size( 85, 13 );
			this.m_modemLabel.TabIndex = 7;
			this.m_modemLabel.Text = "Modem Initialize:";
			// 
			// m_nameTextBox
			// 
			this.m_nameTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_nameTextBox.Location = new System.Drawing.Point( 102, 11 );
			this.m_nameTextBox.MaxLength = 50;
			this.m_nameTextBox.Name = "m_nameTextBox";
			this.m_nameTextBox.Size = new System.Drawing.Size( 178, 20 );
			this.m_nameTextBox.TabIndex = 1;
			this.m_nameTextBox.TextChanged += new System.EventHandler( this.OnTextBox_TextChanged );
			// 
			// m_dialModeComboBox
			// 
			this.m_dialModeComboBox.FormattingEnabled = true;
			this.m_dialModeComboBox.Location = new System.Drawing.Point( 102, 35 );
			this.m_dialModeComboBox.Name = "m_dialModeComboBox";
			this.m_dialModeComboBox.Size = new System.Drawing.Size( 100, 21 );
			this.m_dialModeComboBox.TabIndex = 3;
			// 
			// m_phoneTextBox
			// 
			this.m_phoneTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_phoneTextBox.Location = new System.Drawing.Point( 102, 60 );
			this.m_phoneTextBox.MaxLength = 50;
			this.m_phoneTextBox.Name = "m_phoneTextBox";
			this.m_phoneTextBox.Size = new System.Drawing.Size( 155, 20 );
			this.m_phoneTextBox.TabIndex = 5;
			this.m_phoneTextBox.TextChanged += new System.EventHandler( this.OnTextBox_TextChanged );
			// 
			// m_modemTextBox
			// 
			this.m_modemTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_modemTextBox.Location = new System.Drawing.Point( 102, 85 );
			this.m_modemTextBox.MaxLength = 50;
			this.m_modemTextBox.Name = "m_modemTextBox";
			this.m_modemTextBox.Size = new System.Drawing.Size( 177, 20 );
			this.m_modemTextBox.TabIndex = 8;
			this.m_modemTextBox.TextChanged += new System.EventHandler( this.OnTextBox_TextChanged );
			// 
			// m_buttonDividerLabel
			// 
			this.m_buttonDividerLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_buttonDividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_buttonDividerLabel.Location = new System.Drawing.Point( 12, 120 );
			this.m_buttonDividerLabel.Name = "m_buttonDividerLabel";
			this.m_buttonDividerLabel.Size = new System.Drawing.Size( 268, 2 );
			this.m_buttonDividerLabel.TabIndex = 10;
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Image = global::MelveNixControlPro.Properties.Resources.ok;
			this.m_okButton.Location = new System.Drawing.Point( 124, 133 );
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size( 75, 23 );
			this.m_okButton.TabIndex = 11;
			this.m_okButton.Text = "OK";
			this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_okButton.UseVisualStyleBackColor = true;
			this.m_okButton.Click += new System.EventHandler( this.OnOkButton_Click );
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Image = global::MelveNixControlPro.Properties.Resources.cancel;
			this.m_cancelButton.Location = new System.Drawing.Point( 205, 133 );
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size( 75, 23 );
			this.m_cancelButton.TabIndex = 12;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_cancelButton.UseVisualStyleBackColor = true;
			// 
			// m_phoneButton
			// 
			this.m_phoneButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_phoneButton.Image = global::MelveNixControlPro.Properties.Resources.elipses_9x8;
			this.m_phoneButton.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_phoneButton.Location = new System.Drawing.Point( 259, 59 );
			this.m_phoneButton.Name = "m_phoneButton";
			this.m_phoneButton.Size = new System.Drawing.Size( 22, 22 );
			this.m_phoneButton.TabIndex = 6;
			this.m_tooltip.SetToolTip( this.m_phoneButton, "Edit Phone Number" );
			this.m_phoneButton.UseVisualStyleBackColor = true;
			this.m_phoneButton.Click += new System.EventHandler( this.OnPhoneButton_Click );
			// 
			// m_tooltip
			// 
			this.m_tooltip.IsBalloon = true;
			// 
			// ModemLocationDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size( 292, 162 );
			this.Controls.Add( this.m_phoneButton );
			this.Controls.Add( this.m_buttonDividerLabel );
			this.Controls.Add( this.m_modemTextBox );
			this.Controls.Add( this.m_phoneTextBox );
			this.Controls.Add( this.m_dialModeComboBox );
			this.Controls.Add( this.m_nameTextBox );
			this.Controls.Add( this.m_modemLabel );
			this.Controls.Add( this.m_phoneLabel );
			this.Controls.Add( this.m_dialModeLabel );
			this.Controls.Add( this.m_nameLabel );
			this.Controls.Add( this.m_cancelButton );
			this.Controls.Add( this.m_okButton );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size( 600, 200 );
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 300, 200 );
			this.Name = "ModemLocationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Location";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion
	}
}
