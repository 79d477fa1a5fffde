/*
 * Shows a centred, fixed-size welcome window with a picture on the left, a bold heading and
 * read-only rich text on the right, and OK, Cancel and an optional Instructions button along the
 * bottom. Main enables visual styles, runs the window modally and disposes it when it closes. The
 * Dialog and Instructions properties write straight through to child controls. The timer started
 * by Shown keeps raising the window until the instructions click, which hands the stored path to
 * Program.LaunchFile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OEMSetup
{
    /// <summary>
    /// Welcome window kept on top. It starts TopMost and, every 250 ms after it is shown, pulls
    /// itself to the front until the instructions button is clicked.
    /// </summary>
    public class Dialog : Form
    {
        /// <summary>
        /// Read on every tick and set only by the instructions click.
        /// </summary>
        private bool m_instructionsClicked = false;
        /// <summary>
        /// Stored unchanged by the Instructions setter and passed as is, with false, to
        /// Program.LaunchFile.
        /// </summary>
        private string m_instructions;

        public Dialog()
        {
            // Must stay in the constructor, because every property setter reaches controls created
            // here.
            InitializeComponent();
        }

        private void OnForm_Shown(object sender, EventArgs e)
        {
            // The timer starts only here, so the refocusing never runs before the window is
            // visible.
            m_timer.Enabled = true;
        }

        private void OnInstructionsButton_Click(object sender, EventArgs e)
        {
            // The flag is never cleared, so after one click the dialog stops pulling itself
            // forward for good. Dropping TopMost lets the opened document sit above it.
            m_instructionsClicked = true;
            this.TopMost = false;
            Program.LaunchFile(m_instructions, false);
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // Errors from bringing the window forward are swallowed, so a failed tick does not end
            // the program. The next tick tries again.
            try
            {
                if (!m_instructionsClicked)
                {
                    this.BringToFront();
                    this.Activate();
                }
            }
            catch
            {
            }
        } 

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            using (Dialog dialog = new Dialog())
            {
                // Blocks until OK, Cancel or the close box ends the dialog. OK and Cancel close it
                // through their DialogResult values.
                dialog.ShowDialog();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool DialogAllowCancel
        {
            set
            {
                // Turning cancel off also hides the title bar's close box. The getter reads back
                // only the panel state.
                this.ControlBox = value;
                m_cancelPanel.Enabled = value;
            }
            get
            {
                return m_cancelPanel.Enabled;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string DialogHeading
        {
            set
            {
                m_headingLabel.Text = value;
            }
            get
            {
                return m_headingLabel.Text;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Image DialogImage
        {
            set
            {
                // A null image is ignored, so the built-in setup picture stays.
                if (value != null)
                {
                    // Until a non-null image is set, the getter returns the built-in setup
                    // picture.
                    m_pictureBox.Image = value;
                }
            }
            get
            {
                return m_pictureBox.Image;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string DialogText
        {
            set
            {
                m_textBox.Text = value;
            }
            get
            {
                return m_textBox.Text;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string DialogTitle
        {
            set
            {
                this.Text = value;
            }
            get
            {
                return this.Text;
            }
        }        

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Instructions
        {
            set
            {
                m_instructions = value;
                // The instructions button shows only when the path names an existing file. A null
                // or empty path hides it.
                m_instructionsPanel.Visible = File.Exists(m_instructions);
            }
            get
            {
                return m_instructions;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the timer, so disposing it here also stops the ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OEMSetup.Dialog));
            this.m_bottomPanel = new System.Windows.Forms.Panel();
            this.m_instructionsPanel = new System.Windows.Forms.Panel();
            this.m_instructionsButton = new System.Windows.Forms.Button();
            this.m_okPanel = new System.Windows.Forms.Panel();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelPanel = new System.Windows.Forms.Panel();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_lineLabel = new System.Windows.Forms.Label();
            this.m_textPanel = new System.Windows.Forms.Panel();
            this.m_textBox = new System.Windows.Forms.RichTextBox();
            this.m_headingLabel = new System.Windows.Forms.Label();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.m_bottomPanel.SuspendLayout();
            this.m_instructionsPanel.SuspendLayout();
            this.m_okPanel.SuspendLayout();
            this.m_cancelPanel.SuspendLayout();
            this.m_textPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_bottomPanel
            // 
            this.m_bottomPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_bottomPanel.Controls.Add(this.m_instructionsPanel);
            this.m_bottomPanel.Controls.Add(this.m_okPanel);
            this.m_bottomPanel.Controls.Add(this.m_cancelPanel);
            this.m_bottomPanel.Controls.Add(this.m_lineLabel);
            this.m_bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_bottomPanel.Location = new System.Drawing.Point(0, 312);
            this.m_bottomPanel.Name = "m_bottomPanel";
            this.m_bottomPanel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.m_bottomPanel.Size = new System.Drawing.Size(498, 42);
            this.m_bottomPanel.TabIndex = 1;
            // 
            // m_instructionsPanel
            // 
            this.m_instructionsPanel.Controls.Add(this.m_instructionsButton);
            this.m_instructionsPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_instructionsPanel.Location = new System.Drawing.Point(0, 2);
            this.m_instructionsPanel.Name = "m_instructionsPanel";
            this.m_instructionsPanel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.m_instructionsPanel.Size = new System.Drawing.Size(105, 40);
            this.m_instructionsPanel.TabIndex = 3;
            this.m_instructionsPanel.Visible = false;
            // 
            // m_instructionsButton
            // 
            this.m_instructionsButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_instructionsButton.Image = global::OEMSetup.Properties.Resources.book;
            this.m_instructionsButton.Location = new System.Drawing.Point(5, 7);
            this.m_instructionsButton.Name = "m_instructionsButton";
            this.m_instructionsButton.Size = new System.Drawing.Size(100, 26);
            this.m_instructionsButton.TabIndex = 0;
            this.m_instructionsButton.Text = "&Instructions";
            this.m_instructionsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_instructionsButton.UseVisualStyleBackColor = true;
            this.m_instructionsButton.Click += new System.EventHandler(this.OnInstructionsButton_Click);
            // 
            // m_okPanel
            // 
            this.m_okPanel.Controls.Add(this.m_okButton);
            this.m_okPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_okPanel.Location = new System.Drawing.Point(336, 2);
            this.m_okPanel.Name = "m_okPanel";
            this.m_okPanel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.m_okPanel.Size = new System.Drawing.Size(80, 40);
            this.m_okPanel.TabIndex = 0;
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_okButton.Image = global::OEMSetup.Properties.Resources.ok;
            this.m_okButton.Location = new System.Drawing.Point(0, 7);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 26);
            this.m_okButton.TabIndex = 0;
            this.m_okButton.Text = "&OK";
            this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_okButton.UseVisualStyleBackColor = true;
            // 
            // m_cancelPanel
            // 
            this.m_cancelPanel.Controls.Add(this.m_cancelButton);
            this.m_cancelPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_cancelPanel.Location = new System.Drawing.Point(416, 2);
            this.m_cancelPanel.Name = "m_cancelPanel";
            this.m_cancelPanel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.m_cancelPanel.Size = new System.Drawing.Size(80, 40);
            this.m_cancelPanel.TabIndex = 1;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_cancelButton.Image = global::OEMSetup.Properties.Resources.cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(0, 7);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 26);
            this.m_cancelButton.TabIndex = 0;
            this.m_cancelButton.Text = "&Cancel";
            this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_lineLabel
            // 
            this.m_lineLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_lineLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lineLabel.Location = new System.Drawing.Point(0, 0);
            this.m_lineLabel.Name = "m_lineLabel";
            this.m_lineLabel.Size = new System.Drawing.Size(496, 2);
            this.m_lineLabel.TabIndex = 2;
            // 
            // m_textPanel
            // 
            this.m_textPanel.Controls.Add(this.m_textBox);
            this.m_textPanel.Controls.Add(this.m_headingLabel);
            this.m_textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textPanel.Location = new System.Drawing.Point(163, 0);
            this.m_textPanel.Name = "m_textPanel";
            this.m_textPanel.Padding = new System.Windows.Forms.Padding(10);
            this.m_textPanel.Size = new System.Drawing.Size(335, 312);
            this.m_textPanel.TabIndex = 0;
            // 
            // m_textBox
            // 
            this.m_textBox.BackColor = System.Drawing.Color.White;
            this.m_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textBox.Location = new System.Drawing.Point(10, 40);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.ReadOnly = true;
            this.m_textBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.m_textBox.ShortcutsEnabled = false;
            this.m_textBox.Size = new System.Drawing.Size(315, 262);
            this.m_textBox.TabIndex = 1;
            this.m_textBox.TabStop = false;
            this.m_textBox.Text = "";
            // 
            // m_headingLabel
            // 
            this.m_headingLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headingLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_headingLabel.Location = new System.Drawing.Point(10, 10);
            this.m_headingLabel.Name = "m_headingLabel";
            this.m_headingLabel.Size = new System.Drawing.Size(315, 30);
            this.m_headingLabel.TabIndex = 0;
            // 
            // m_timer
            // 
            this.m_timer.Interval = 250;
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_pictureBox.Image = global::OEMSetup.Properties.Resources.setup;
            this.m_pictureBox.Location = new System.Drawing.Point(0, 0);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(163, 312);
            this.m_pictureBox.TabIndex = 1;
            this.m_pictureBox.TabStop = false;
            // 
            // Dialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(498, 354);
            this.Controls.Add(this.m_textPanel);
            this.Controls.Add(this.m_pictureBox);
            this.Controls.Add(this.m_bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.OnForm_Shown);
            this.m_bottomPanel.ResumeLayout(false);
            this.m_instructionsPanel.ResumeLayout(false);
            this.m_okPanel.ResumeLayout(false);
            this.m_cancelPanel.ResumeLayout(false);
            this.m_textPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created first in InitializeComponent and passed to the timer's constructor, so the timer
        /// is freed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel m_bottomPanel;
        private Label m_lineLabel;
        private PictureBox m_pictureBox;
        private Panel m_textPanel;
        private Label m_headingLabel;
        /// <summary>
        /// Enabled only in OnForm_Shown and never turned off, so after the instructions click it
        /// keeps ticking but does nothing.
        /// </summary>
        private Timer m_timer;
        private RichTextBox m_textBox;
        /// <summary>
        /// Its Enabled flag is the only state behind DialogAllowCancel.
        /// </summary>
        private Panel m_cancelPanel;
        private Button m_cancelButton;
        private Panel m_okPanel;
        private Button m_okButton;
        /// <summary>
        /// Hidden at start. Only the Instructions setter can show it.
        /// </summary>
        private Panel m_instructionsPanel;
        private Button m_instructionsButton;
    }
}
