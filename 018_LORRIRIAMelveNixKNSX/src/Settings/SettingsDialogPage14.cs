/*
 * Shows a settings page with four combo boxes, each passed to Initialize with an item type and
 * then bound by name to a setting. The skip-password choice is guarded. OnBeforeReadValues records
 * the stored value. The change handler lets the selection move away from that value only after the
 * user enters the stored password, and otherwise puts the combo box back.
 */
using System;
using System.Windows.Forms;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	internal class SettingsDialogPage14 : SettingsDialogPage
	{
		private const string DIALOG_GROUP = "Setup";
		private const string DIALOG_PAGES = "Options";

		public SettingsDialogPage14(Settings settingsList) :
			base(settingsList)
		{
			// InitializeComponent must run first, because the Initialize and BindCurrent calls
			// below use the controls it creates.
			InitializeComponent();

			Initialize(
				m_tempScaleComboBox,
				typeof(TemperatureScaleItems));
			BindCurrent(m_tempScaleComboBox, "TemperatureScale");

			Initialize(m_keyClickComboBox,
				typeof(OnOffItems));
			BindCurrent(m_keyClickComboBox, "KeyClickEnabled");

			Initialize(m_skipPasswordComboBox,
				typeof(YesNoItems));
			BindCurrent(m_skipPasswordComboBox, "DisplaySkipPassword");

			Initialize(m_brightnessComboBox,
				typeof(DisplayBrightnessItems));
			BindCurrent(m_brightnessComboBox, "DisplayBrightness");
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

		protected override void OnBeforeReadValues()
		{
			base.OnBeforeReadValues();
			// The stored value is recorded before values are read, so the handler compares later
			// selections against the saved setting.
			m_lastSkipPassword = Settings.Current.DisplaySkipPassword;
		}
		private byte m_lastSkipPassword = 0;

		private void OnSkipPassword_SelectedValueChanged(object sender, EventArgs e)
		{
			byte skipPassword = Convert.ToByte(m_skipPasswordComboBox.SelectedValue);

			// While the page is hidden, a change in selection raises no prompt and leaves
			// m_lastSkipPassword unchanged.
			if (Visible)
			{
				if (skipPassword != m_lastSkipPassword)
				{
					GetPasswordDialog dlg = new GetPasswordDialog();

					dlg.CharacterCasing = CharacterCasing.Upper;
					// MinLength and MaxLength are both 6, so the dialog is set up for exactly six
					// characters, in upper case.
					dlg.MinLength = 6;
					dlg.MaxLength = 6;

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						if (dlg.Password == Settings.Current.Password)
						{
							m_lastSkipPassword = skipPassword;
						}
						else
						{
							MessageBox.Show("Invalid Password");
						}
					}

					// This line runs after OK, Cancel or a wrong password. After a correct
					// password it keeps the new value, and otherwise it reverts. The assignment
					// raises this handler again, but the two values then match, so no second
					// prompt appears.
					m_skipPasswordComboBox.SelectedValue = m_lastSkipPassword;
				}
			}
		}

		#region Designer Generated Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_optionsGBX = new System.Windows.Forms.GroupBox();
			this.m_skipPasswordComboBox = new System.Windows.Forms.ComboBox();
			this.m_skipPasswordLabel = new System.Windows.Forms.Label();
			this.m_brightnessComboBox = new System.Windows.Forms.ComboBox();
			this.m_keyClickComboBox = new System.Windows.Forms.ComboBox();
			this.m_tempScaleComboBox = new System.Windows.Forms.ComboBox();
			this.m_tempScaleLabel = new System.Windows.Forms.Label();
			this.m_brightnessLabel = new System.Windows.Forms.Label();
			this.m_keyClickLabel = new System.Windows.Forms.Label();
			this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);

			this.m_optionsGBX.SuspendLayout();
			this.SuspendLayout();

			this.m_optionsGBX.Controls.Add(this.m_skipPasswordComboBox);
			this.m_optionsGBX.Controls.Add(this.m_skipPasswordLabel);
			this.m_optionsGBX.Controls.Add(this.m_brightnessComboBox);
			this.m_optionsGBX.Controls.Add(this.m_keyClickComboBox);
			this.m_optionsGBX.Controls.Add(this.m_tempScaleComboBox);
			this.m_optionsGBX.Controls.Add(this.m_tempScaleLabel);
			this.m_optionsGBX.Controls.Add(this.m_brightnessLabel);
			this.m_optionsGBX.Controls.Add(this.m_keyClickLabel);
			this.m_optionsGBX.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_optionsGBX.Location = new System.Drawing.Point(0, 0);
			this.m_optionsGBX.Name = "m_optionsGBX";
			this.m_optionsGBX.Size = new System.Drawing.Size(350, 137);
			this.m_optionsGBX.TabIndex = 0;
			this.m_optionsGBX.TabStop = false;
			this.m_optionsGBX.Text = DIALOG_PAGES;

			this.m_skipPasswordComboBox.FormattingEnabled = true;
			this.m_skipPasswordComboBox.Location = new System.Drawing.Point(125, 102);
			this.m_skipPasswordComboBox.Name = "m_skipPasswordComboBox";
			this.m_skipPasswordComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_skipPasswordComboBox.TabIndex = 7;
			this.m_skipPasswordComboBox.SelectedValueChanged += new System.EventHandler(this.OnSkipPassword_SelectedValueChanged);

			this.m_skipPasswordLabel.AutoSize = true;
			this.m_skipPasswordLabel.Location = new System.Drawing.Point(17, 106);
			this.m_skipPasswordLabel.Name = "m_skipPasswordLabel";
			this.m_skipPasswordLabel.Size = new System.Drawing.Size(80, 13);
			this.m_skipPasswordLabel.TabIndex = 6;
			this.m_skipPasswordLabel.Text = "Skip Password:";

			this.m_brightnessComboBox.FormattingEnabled = true;
			this.m_brightnessComboBox.Location = new System.Drawing.Point(125, 75);
			this.m_brightnessComboBox.Name = "m_brightnessComboBox";
			this.m_brightnessComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_brightnessComboBox.TabIndex = 5;

			this.m_keyClickComboBox.FormattingEnabled = true;
			this.m_keyClickComboBox.Location = new System.Drawing.Point(125, 48);
			this.m_keyClickComboBox.Name = "m_keyClickComboBox";
			this.m_keyClickComboBox.Size = new System.Drawing.Size(64, 21);
			this.m_keyClickComboBox.TabIndex = 3;

			this.m_tempScaleComboBox.FormattingEnabled = true;
			this.m_tempScaleComboBox.Location = new System.Drawing.Point(125, 22);
			this.m_tempScaleComboBox.Name = "m_tempScaleComboBox";
			this.m_tempScaleComboBox.Size = new System.Drawing.Size(115, 21);
			this.m_tempScaleComboBox.TabIndex = 1;

			this.m_tempScaleLabel.AutoSize = true;
			this.m_tempScaleLabel.Location = new System.Drawing.Point(17, 26);
			this.m_tempScaleLabel.Name = "m_tempScaleLabel";
			this.m_tempScaleLabel.Size = new System.Drawing.Size(100, 13);
			this.m_tempScaleLabel.TabIndex = 0;
			this.m_tempScaleLabel.Text = "Temperature Scale:";

			this.m_brightnessLabel.AutoSize = true;
			this.m_brightnessLabel.Location = new System.Drawing.Point(17, 79);
			this.m_brightnessLabel.Name = "m_brightnessLabel";
			this.m_brightnessLabel.Size = new System.Drawing.Size(59, 13);
			this.m_brightnessLabel.TabIndex = 4;
			this.m_brightnessLabel.Text = "Brightness:";

			this.m_keyClickLabel.AutoSize = true;
			this.m_keyClickLabel.Location = new System.Drawing.Point(17, 52);
			this.m_keyClickLabel.Name = "m_keyClickLabel";
			this.m_keyClickLabel.Size = new System.Drawing.Size(54, 13);
			this.m_keyClickLabel.TabIndex = 2;
			this.m_keyClickLabel.Text = "Key Click:";

			this.m_tooltip.IsBalloon = true;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_optionsGBX);
			this.Name = "SettingsDialogPage14";

			this.m_optionsGBX.ResumeLayout(false);
			this.m_optionsGBX.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox m_optionsGBX;
		private System.Windows.Forms.ComboBox m_brightnessComboBox;
		private System.Windows.Forms.ComboBox m_keyClickComboBox;
		private System.Windows.Forms.ComboBox m_tempScaleComboBox;
		private System.Windows.Forms.Label m_tempScaleLabel;
		private System.Windows.Forms.Label m_brightnessLabel;
		private System.Windows.Forms.Label m_keyClickLabel;
        private System.Windows.Forms.ComboBox m_skipPasswordComboBox;
        private System.Windows.Forms.Label m_skipPasswordLabel;
        private System.Windows.Forms.ToolTip m_tooltip;




	}
}
