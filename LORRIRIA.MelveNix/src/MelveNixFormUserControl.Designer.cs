namespace LORRIRIA.MelveNix {
    partial class MelveNixFormUserControl {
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
            if (disposing && m_displayUnitsList != null) m_displayUnitsList.Changed -= OnDisplayUnitsList_Changed;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // MasterMonitorForm_Page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximumSize = new System.Drawing.Size(WIDTH-2, HEIGHT-4);
            this.MinimumSize = new System.Drawing.Size(WIDTH-2, HEIGHT-4);
            this.Name = "MasterMonitorForm_Page";
            this.Size = new System.Drawing.Size(WIDTH-2, HEIGHT-4);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
