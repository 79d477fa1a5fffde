namespace LORRIRIA.MelveNix {
    partial class MelveNixDataFileGridView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelveNixDataFileGridView));
            this.m_melveNixDataFileGrid = new LORRIRIA.MelveNix.MelveNixDataFileGrid();
            this.SuspendLayout();
            // 
            // m_melveNixDataFileGrid
            // 
            this.m_melveNixDataFileGrid.DataFile = null;
            this.m_melveNixDataFileGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_melveNixDataFileGrid.Location = new System.Drawing.Point(0, 0);
            this.m_melveNixDataFileGrid.Name = "m_melveNixDataFileGrid";
            this.m_melveNixDataFileGrid.Size = new System.Drawing.Size(642, 421);
            this.m_melveNixDataFileGrid.TabIndex = 0;
            // 
            // MelveNixDataFileGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 421);
            this.Controls.Add(this.m_melveNixDataFileGrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(650, 450);
            this.Name = "MelveNixDataFileGridView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MelveNix Data File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnForm_FormClosing);
            this.ResumeLayout(false);

        }
       
        private MelveNixDataFileGrid m_melveNixDataFileGrid;
       #endregion
    }
}
