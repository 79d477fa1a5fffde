/*
 * Fills an information dialog at construction from the executing assembly's attributes, the
 * program's formatted version string and a text resource. The constructor runs the designer layout
 * first, then replaces the placeholder label texts. The picture spans the first five rows of the
 * left column, while the labels, read-only text box and button stack in the right column.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CalvoTra
{
    internal class AboutDialog : Form
    {
        public AboutDialog()
        {
            // This must run before the assignments below, because the label and text box fields
            // are created here and are null until then.
            InitializeComponent();
            this.Text = String.Format("About {0}", AssemblyTitle);
            m_productLabel.Text = AssemblyTitle;
            // Uses Program.Version rather than AssemblyVersion, so the label shows the
            // major.minor-letter-revision form instead of the raw product version.
            m_versionLabel.Text = String.Format("Version {0}", CalvoTra.Program.Version());
            m_copyrightLabel.Text = AssemblyCopyright;
            m_companyLabel.Text = AssemblyCompany;
            m_textbox.Text = CalvoTra.Properties.Resources.EchelonTrademarks;
        }

        #region Assembly Attribute Accessors

        public string AssemblyTitle
        {
            get 
            {
                return LORRIRIA.AssemblyTool.GetTitle(Assembly.GetExecutingAssembly()); 
            }
        }

        /// <summary>
        /// Returns the raw product version, which the constructor does not use.
        /// </summary>
        public string AssemblyVersion
        {
            // from Application class... 
            get { return Application.ProductVersion; }
        }

        public string AssemblyDescription
        {
            get 
            {
                return LORRIRIA.AssemblyTool.GetDescription(Assembly.GetExecutingAssembly()); 
            }
        }

        public string AssemblyProduct
        {
            get 
            {
                return LORRIRIA.AssemblyTool.GetProduct(Assembly.GetExecutingAssembly()); 
            }
        }

        public string AssemblyCopyright
        {
            get 
            {
                return LORRIRIA.AssemblyTool.GetCopyright(Assembly.GetExecutingAssembly()); 
            }
        }

        public string AssemblyCompany
        {
            get 
            {
                return LORRIRIA.AssemblyTool.GetCompany(Assembly.GetExecutingAssembly()); 
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Stuff

        /// <summary>
        /// The rows are laid out as four 10% rows for the labels, a fixed 121-pixel row for the
        /// text box, and an auto-sized last row for the button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_productLabel = new System.Windows.Forms.Label();
            this.m_versionLabel = new System.Windows.Forms.Label();
            this.m_copyrightLabel = new System.Windows.Forms.Label();
            this.m_companyLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.m_textbox = new System.Windows.Forms.TextBox();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();

            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
            this.m_tableLayoutPanel.Controls.Add(this.m_productLabel, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_versionLabel, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_copyrightLabel, 1, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_companyLabel, 1, 3);
            this.m_tableLayoutPanel.Controls.Add(this.okButton, 1, 5);
            this.m_tableLayoutPanel.Controls.Add(this.m_textbox, 1, 4);
            this.m_tableLayoutPanel.Controls.Add(this.m_pictureBox, 0, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 6;
            
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));

            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(414, 237);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_productLabel
            // 
            this.m_productLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_productLabel.Location = new System.Drawing.Point(117, 0);
            this.m_productLabel.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.m_productLabel.MaximumSize = new System.Drawing.Size(0, 17);
            this.m_productLabel.Name = "m_productLabel";
            this.m_productLabel.Size = new System.Drawing.Size(294, 17);
            this.m_productLabel.TabIndex = 19;
            this.m_productLabel.Text = "Product Name";
            this.m_productLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_versionLabel
            // 
            this.m_versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_versionLabel.Location = new System.Drawing.Point(117, 21);
            this.m_versionLabel.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.m_versionLabel.MaximumSize = new System.Drawing.Size(0, 17);
            this.m_versionLabel.Name = "m_versionLabel";
            this.m_versionLabel.Size = new System.Drawing.Size(294, 17);
            this.m_versionLabel.TabIndex = 0;
            this.m_versionLabel.Text = "Version";
            this.m_versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_copyrightLabel
            // 
            this.m_copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_copyrightLabel.Location = new System.Drawing.Point(117, 42);
            this.m_copyrightLabel.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.m_copyrightLabel.MaximumSize = new System.Drawing.Size(0, 17);
            this.m_copyrightLabel.Name = "m_copyrightLabel";
            this.m_copyrightLabel.Size = new System.Drawing.Size(294, 17);
            this.m_copyrightLabel.TabIndex = 21;
            this.m_copyrightLabel.Text = "Copyright";
            this.m_copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_companyLabel
            // 
            this.m_companyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_companyLabel.Location = new System.Drawing.Point(117, 63);
            this.m_companyLabel.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.m_companyLabel.MaximumSize = new System.Drawing.Size(0, 17);
            this.m_companyLabel.Name = "m_companyLabel";
            this.m_companyLabel.Size = new System.Drawing.Size(294, 17);
            this.m_companyLabel.TabIndex = 22;
            this.m_companyLabel.Text = "Company Name";
            this.m_companyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(336, 211);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 24;
            this.okButton.Text = "&OK";

            // 
            // m_textbox
            // 
            this.m_textbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textbox.Location = new System.Drawing.Point(114, 87);
            this.m_textbox.Multiline = true;
            this.m_textbox.Name = "m_textbox";
            this.m_textbox.ReadOnly = true;
            this.m_textbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_textbox.Size = new System.Drawing.Size(297, 115);
            this.m_textbox.TabIndex = 25;

            // m_pictureBox
            // 
            this.m_pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureBox.Image")));
            this.m_pictureBox.Location = new System.Drawing.Point(3, 3);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_tableLayoutPanel.SetRowSpan(this.m_pictureBox, 5);
            this.m_pictureBox.Size = new System.Drawing.Size(105, 199);
            this.m_pictureBox.TabIndex = 26;
            this.m_pictureBox.TabStop = false;

            // 
            // AboutDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 247);
            this.Controls.Add(this.m_tableLayoutPanel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 285);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(440, 285);
            this.Name = "AboutDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.Label m_productLabel;
        private System.Windows.Forms.Label m_versionLabel;
        private System.Windows.Forms.Label m_copyrightLabel;
        private System.Windows.Forms.Label m_companyLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox m_textbox;
        private System.Windows.Forms.PictureBox m_pictureBox;


        #endregion
    }
}
