/*
 * Defines the "Communications" page of the "Advanced Setup" group: a password section with an
 * enable check box and two masked six-character text boxes, plus a modem combo box. The
 * constructor only builds the controls. Nothing here fills the combo or adds data bindings, so the
 * base ReadValues finds no bindings on this page.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using LORRIRIA;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	class SettingsDialogPage24 : SettingsDialogPage
	{
		const string DIALOG_GROUP = "Advanced Setup";
		const string DIALOG_PAGES = "Communications";
		
		public SettingsDialogPage24(Settings settingsList) : base(settingsList)
		{
			InitializeComponent();
		}

		#region Properties
		public override string Group
		{
			get { return DIALOG_GROUP; }
		}

		public override string[] Pages
		{
			// The constant holds no comma, so this returns a single page name.
			get { return StringConvert.ToArray(DIALOG_PAGES, ','); }
		}
		#endregion

		#region Variables
			
		private System.Windows.Forms.GroupBox m_communicationsGBX;
		private System.Windows.Forms.ComboBox m_modemCBX;
		private System.Windows.Forms.Label m_modemLabel;
		private System.Windows.Forms.Panel m_spacerPNL;
		private System.Windows.Forms.GroupBox m_passwordGBX;
		private System.Windows.Forms.CheckBox m_pwdEnableCHK;
		private System.Windows.Forms.TextBox m_pwdConfirmTXT;
		private System.Windows.Forms.Label m_pwdConfirmLBL;
		private System.Windows.Forms.TextBox m_passwordTXT;
		private System.Windows.Forms.Label m_passwordLBL;
        #endregion

        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The Location values put the password box at the top, then the 15-pixel spacer, then the
        /// communications box.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_communicationsGBX = new System.Windows.Forms.GroupBox();
            this.m_modemCBX = new System.Windows.Forms.ComboBox();
            this.m_modemLabel = new System.Windows.Forms.Label();
            this.m_spacerPNL = new System.Windows.Forms.Panel();
            this.m_passwordGBX = new System.Windows.Forms.GroupBox();
            this.m_pwdEnableCHK = new System.Windows.Forms.CheckBox();
            this.m_pwdConfirmTXT = new System.Windows.Forms.TextBox();
            this.m_pwdConfirmLBL = new System.Windows.Forms.Label();
            this.m_passwordTXT = new System.Windows.Forms.TextBox();
            this.m_passwordLBL = new System.Windows.Forms.Label();
            this.m_communicationsGBX.SuspendLayout();
            this.m_passwordGBX.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_communicationsGBX
            // 
            this.m_communicationsGBX.Controls.Add(this.m_modemCBX);
            this.m_communicationsGBX.Controls.Add(this.m_modemLabel);
            this.m_communicationsGBX.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_communicationsGBX.Location = new System.Drawing.Point(0, 98);
            this.m_communicationsGBX.Name = "m_communicationsGBX";
            this.m_communicationsGBX.Size = new System.Drawing.Size(350, 60);
            this.m_communicationsGBX.TabIndex = 4;
            this.m_communicationsGBX.TabStop = false;
            this.m_communicationsGBX.Text = "Communications:";
            // 
            // m_modemCBX
            // 
            this.m_modemCBX.FormattingEnabled = true;
            this.m_modemCBX.Location = new System.Drawing.Point(113, 22);
            this.m_modemCBX.Name = "m_modemCBX";
            this.m_modemCBX.Size = new System.Drawing.Size(75, 21);
            this.m_modemCBX.TabIndex = 1;
            // 
            // m_modemLabel
            // 
            this.m_modemLabel.AutoSize = true;
            this.m_modemLabel.Location = new System.Drawing.Point(17, 26);
            this.m_modemLabel.Name = "m_modemLabel";
            this.m_modemLabel.Size = new System.Drawing.Size(87, 13);
            this.m_modemLabel.TabIndex = 0;
            this.m_modemLabel.Text = "Modem Installed:";
            // 
            // m_spacerPNL
            // 
            this.m_spacerPNL.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_spacerPNL.Location = new System.Drawing.Point(0, 83);
            this.m_spacerPNL.Name = "m_spacerPNL";
            this.m_spacerPNL.Size = new System.Drawing.Size(350, 15);
            this.m_spacerPNL.TabIndex = 5;
            // 
            // m_passwordGBX
            // 
            this.m_passwordGBX.Controls.Add(this.m_pwdEnableCHK);
            this.m_passwordGBX.Controls.Add(this.m_pwdConfirmTXT);
            this.m_passwordGBX.Controls.Add(this.m_pwdConfirmLBL);
            this.m_passwordGBX.Controls.Add(this.m_passwordTXT);
            this.m_passwordGBX.Controls.Add(this.m_passwordLBL);
            this.m_passwordGBX.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_passwordGBX.Location = new System.Drawing.Point(0, 0);
            this.m_passwordGBX.Name = "m_passwordGBX";
            this.m_passwordGBX.Size = new System.Drawing.Size(350, 83);
            this.m_passwordGBX.TabIndex = 3;
            this.m_passwordGBX.TabStop = false;
            this.m_passwordGBX.Text = "Password:";
            // 
            // m_pwdEnableCHK
            // 
            this.m_pwdEnableCHK.AutoSize = true;
            this.m_pwdEnableCHK.Location = new System.Drawing.Point(17, 26);
            this.m_pwdEnableCHK.Name = "m_pwdEnableCHK";
            this.m_pwdEnableCHK.Size = new System.Drawing.Size(94, 17);
            this.m_pwdEnableCHK.TabIndex = 4;
            this.m_pwdEnableCHK.Text = "Use Password";
            this.m_pwdEnableCHK.UseVisualStyleBackColor = true;
            // 
            // m_pwdConfirmTXT
            // 
            this.m_pwdConfirmTXT.Location = new System.Drawing.Point(217, 48);
            this.m_pwdConfirmTXT.MaxLength = 6;
            this.m_pwdConfirmTXT.Name = "m_pwdConfirmTXT";
            this.m_pwdConfirmTXT.Size = new System.Drawing.Size(57, 20);
            this.m_pwdConfirmTXT.TabIndex = 3;
            this.m_pwdConfirmTXT.UseSystemPasswordChar = true;
            // 
            // m_pwdConfirmLBL
            // 
            this.m_pwdConfirmLBL.AutoSize = true;
            this.m_pwdConfirmLBL.Location = new System.Drawing.Point(167, 52);
            this.m_pwdConfirmLBL.Name = "m_pwdConfirmLBL";
            this.m_pwdConfirmLBL.Size = new System.Drawing.Size(45, 13);
            this.m_pwdConfirmLBL.TabIndex = 2;
            this.m_pwdConfirmLBL.Text = "Confirm:";
            // 
            // m_passwordTXT
            // 
            this.m_passwordTXT.Location = new System.Drawing.Point(92, 48);
            this.m_passwordTXT.MaxLength = 6;
            this.m_passwordTXT.Name = "m_passwordTXT";
            this.m_passwordTXT.Size = new System.Drawing.Size(57, 20);
            this.m_passwordTXT.TabIndex = 1;
            this.m_passwordTXT.UseSystemPasswordChar = true;
            // 
            // m_passwordLBL
            // 
            this.m_passwordLBL.AutoSize = true;
            this.m_passwordLBL.Location = new System.Drawing.Point(33, 52);
            this.m_passwordLBL.Name = "m_passwordLBL";
            this.m_passwordLBL.Size = new System.Drawing.Size(56, 13);
            this.m_passwordLBL.TabIndex = 0;
            this.m_passwordLBL.Text = "Password:";
            // 
            // SettingsDialogPage23
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_communicationsGBX);
            this.Controls.Add(this.m_spacerPNL);
            this.Controls.Add(this.m_passwordGBX);
            this.Name = "SettingsDialogPage23";
            this.Size = new System.Drawing.Size(350, 300);
            this.m_communicationsGBX.ResumeLayout(false);
            this.m_communicationsGBX.PerformLayout();
            this.m_passwordGBX.ResumeLayout(false);
            this.m_passwordGBX.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        
        #region non-generated Components
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
