/*
 * Edits one program setting, the mixed-systems warning flag, through a single checkbox. The
 * constructor loads with no settings, so the caller must assign ProgramSettings afterwards, and
 * the setter reloads the checkbox and enables its group. OK writes the checkbox back under the
 * same key and saves, while Cancel closes the dialog without writing anything.
 */
using System;
using System.Xml.Serialization;

using LORRIRIA.Controls;
using LORRIRIA;

namespace LORRIRIA.MelveNix.PELTARIA
{
	/// <summary>
	/// The PELTARIA OptionsDialog...
	/// </summary>
	internal class OptionsDialog : System.Windows.Forms.Form
	{
		#region Member Variables
		/// <summary>
		/// Stays null until the ProgramSettings setter runs; every load and save checks it first.
		/// </summary>
		private LORRIRIA.ProgramSettings m_programSettings = null;

		#endregion

		#region Components
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_generalTabPage;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Panel m_buttonPanel;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.ToolTip m_toolTip;
		#endregion
		/// <summary>
		/// Its Enabled flag is what locks or unlocks the checkbox, depending on whether settings
		/// are assigned.
		/// </summary>
		private System.Windows.Forms.GroupBox m_messagesGroupBox;
		private System.Windows.Forms.CheckBox m_mixedSystemsCheckbox;

		#region Constructors, Destructors
		/// <summary>
		/// Constructs a PELTARIA OptionsDialog...
		/// </summary>
		public OptionsDialog()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			this.InitializeComponent();

			// Load program settings...
			this.LoadProgramSettings();
		}
		#endregion

		private void LoadProgramSettings()
		{
			// No? Then...
			if ( m_programSettings == null )
			{
				// Without settings the group box stays disabled so the checkbox can't be edited.
				// The constructor always takes this path because the field is still null at that
				// point.
				m_messagesGroupBox.Enabled = false;

				return;
			}

			m_messagesGroupBox.Enabled = true;

			m_mixedSystemsCheckbox.Checked = ( m_programSettings[ WarningMessages.MixedSystems ].GetAsBool(true) );
		}

		private void SaveProgramSettings()
		{
			// No? Then...
			if ( m_programSettings == null )
			{
				// Nothing is saved when no settings are assigned. The OK button still closes the
				// dialog through its DialogResult.
				return;
			}

			// The same WarningMessages.MixedSystems key is read in LoadProgramSettings, so the
			// saved value appears when settings are next assigned to a dialog.
			m_programSettings[ WarningMessages.MixedSystems ].AsBool = m_mixedSystemsCheckbox.Checked;

			// This persists only on OK. Cancel has no handler, so a changed checkbox is discarded.
			m_programSettings.Save();
		}

		#region Public Properties

		/// <summary>
		/// The getter returns whatever instance was assigned, or null if none was.
		/// </summary>
		public LORRIRIA.ProgramSettings ProgramSettings
		{
			get
			{
				return ( m_programSettings );
			}
			
			set
			{
				// Reloading makes the checkbox reflect the newly assigned settings. Assigning null
				// disables the group again.
				m_programSettings = value;

				// Load program settings...
				this.LoadProgramSettings();
			}
		}

		#endregion

		/// <summary>
		/// This runs before the form closes with DialogResult.OK.
		/// </summary>
		private void OnOkButton_Click( object sender, EventArgs e )
		{
			this.SaveProgramSettings();
		}

		#region Protected Methods, Functions
		/// <summary>
		/// Clean up any resources being used...
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the tooltip, so it is disposed only on explicit
			// disposal and left alone when a finalizer calls with disposing false.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
				
			// Call the base class...
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_generalTabPage = new System.Windows.Forms.TabPage();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_buttonPanel = new System.Windows.Forms.Panel();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_messagesGroupBox = new System.Windows.Forms.GroupBox();
			this.m_mixedSystemsCheckbox = new System.Windows.Forms.CheckBox();
			this.m_tabControl.SuspendLayout();
			this.m_generalTabPage.SuspendLayout();
			this.m_buttonPanel.SuspendLayout();
			this.m_messagesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Controls.Add(this.m_generalTabPage);
			this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tabControl.Location = new System.Drawing.Point(0, 0);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndex = 0;
			this.m_tabControl.Size = new System.Drawing.Size(352, 208);
			this.m_tabControl.TabIndex = 0;
			// 
			// m_generalTabPage
			// 
			this.m_generalTabPage.Controls.Add(this.m_messagesGroupBox);
			this.m_generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.m_generalTabPage.Name = "m_generalTabPage";
			this.m_generalTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.m_generalTabPage.Size = new System.Drawing.Size(344, 182);
			this.m_generalTabPage.TabIndex = 0;
			this.m_generalTabPage.Text = "General";
			this.m_generalTabPage.UseVisualStyleBackColor = true;
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.ok;
			this.m_okButton.Location = new System.Drawing.Point(212, 4);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(65, 24);
			this.m_okButton.TabIndex = 0;
			this.m_okButton.Text = "OK";
			this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;			
			this.m_okButton.Click += new System.EventHandler( this.OnOkButton_Click );
			// 
			// m_buttonPanel
			// 
			this.m_buttonPanel.Controls.Add(this.m_okButton);
			this.m_buttonPanel.Controls.Add(this.m_cancelButton);
			this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_buttonPanel.Location = new System.Drawing.Point(0, 208);
			this.m_buttonPanel.Name = "m_buttonPanel";
			this.m_buttonPanel.Size = new System.Drawing.Size(352, 33);
			this.m_buttonPanel.TabIndex = 1;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(282, 4);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(65, 24);
			this.m_cancelButton.TabIndex = 1;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// m_messagesGroupBox
			// 
			this.m_messagesGroupBox.Controls.Add( this.m_mixedSystemsCheckbox );
			this.m_messagesGroupBox.Location = new System.Drawing.Point( 15, 14 );
			this.m_messagesGroupBox.Name = "m_messagesGroupBox";
			this.m_messagesGroupBox.Size = new System.Drawing.Size( 313, 67 );
			this.m_messagesGroupBox.TabIndex = 0;
			this.m_messagesGroupBox.TabStop = false;
			this.m_messagesGroupBox.Text = "Messages";
			// 
			// m_mixedSystemsCheckbox
			// 
			this.m_mixedSystemsCheckbox.AutoSize = true;
			this.m_mixedSystemsCheckbox.Location = new System.Drawing.Point( 17, 28 );
			this.m_mixedSystemsCheckbox.Name = "m_mixedSystemsCheckbox";
			this.m_mixedSystemsCheckbox.Size = new System.Drawing.Size( 139, 17 );
			this.m_mixedSystemsCheckbox.TabIndex = 0;
			this.m_mixedSystemsCheckbox.Text = "Mixed Systems Warning";
			this.m_mixedSystemsCheckbox.UseVisualStyleBackColor = true;
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(352, 241);
			this.Controls.Add(this.m_tabControl);
			this.Controls.Add(this.m_buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "OptionsDialog";
			this.Text = "Options";
			this.m_tabControl.ResumeLayout(false);
			this.m_generalTabPage.ResumeLayout(false);
			this.m_buttonPanel.ResumeLayout(false);
			this.m_messagesGroupBox.ResumeLayout( false );
			this.m_messagesGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
