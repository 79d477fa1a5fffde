namespace LORRIRIA.MelveNix
{
    partial class WarningMessageDialog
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_label = new System.Windows.Forms.Label();
            this.m_checkbox = new System.Windows.Forms.CheckBox();
            this.m_button = new System.Windows.Forms.Button();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            //
            // m_label
            //
            this.m_label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_label.Location = new System.Drawing.Point(10, 10);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(324, 43);
            this.m_label.TabIndex = 0;
            //
            // m_checkbox
            //
            this.m_checkbox.AutoSize = true;
            this.m_checkbox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_checkbox.Location = new System.Drawing.Point(10, 53);
            this.m_checkbox.Name = "m_checkbox";
            this.m_checkbox.Padding = new System.Windows.Forms.Padding(0, 5, 0, 10);
            this.m_checkbox.Size = new System.Drawing.Size(324, 32);
            this.m_checkbox.TabIndex = 1;
            this.m_checkbox.Text = "In the future, do not show this warning.";
            this.m_checkbox.UseVisualStyleBackColor = true;
            //
            // m_button
            //
            this.m_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_button.Location = new System.Drawing.Point(136, 0);
            this.m_button.Name = "m_button";
            this.m_button.Size = new System.Drawing.Size(75, 23);
            this.m_button.TabIndex = 0;
            this.m_button.Text = "&OK";
            this.m_button.UseVisualStyleBackColor = true;
            //
            // m_panel
            //
            this.m_panel.Controls.Add(this.m_button);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panel.Location = new System.Drawing.Point(10, 85);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(324, 23);
            this.m_panel.TabIndex = 2;
            //
            // WarningMessageDialog
            //
            this.AcceptButton = this.m_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 118);
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_checkbox);
            this.Controls.Add(this.m_panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningMessageDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Warning";
            this.TopMost = true;
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_label;
        private System.Windows.Forms.CheckBox m_checkbox;
        private System.Windows.Forms.Button m_button;
        private System.Windows.Forms.Panel m_panel;
    }
}
