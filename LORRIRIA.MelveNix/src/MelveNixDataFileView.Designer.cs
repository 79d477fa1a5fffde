namespace LORRIRIA.MelveNix
{
    partial class MelveNixDataFileView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelveNixDataFileView));
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_dataTabPage = new System.Windows.Forms.TabPage();
            this.m_melveNixDataFileGrid = new LORRIRIA.MelveNix.MelveNixDataFileGrid();
            this.m_graphTabPage = new System.Windows.Forms.TabPage();
            this.m_melveNixDataFileChart = new LORRIRIA.MelveNix.MelveNixDataFileChart();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_tabControl.SuspendLayout();
            this.m_dataTabPage.SuspendLayout();
            this.m_graphTabPage.SuspendLayout();
            this.SuspendLayout();
            //
            // m_tabControl
            //
            this.m_tabControl.Controls.Add(this.m_dataTabPage);
            this.m_tabControl.Controls.Add(this.m_graphTabPage);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.ImageList = this.m_imageList;
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(642, 446);
            this.m_tabControl.TabIndex = 1;
            //
            // m_dataTabPage
            //
            this.m_dataTabPage.Controls.Add(this.m_melveNixDataFileGrid);
            this.m_dataTabPage.ImageKey = "table1.png";
            this.m_dataTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_dataTabPage.Name = "m_dataTabPage";
            this.m_dataTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_dataTabPage.Size = new System.Drawing.Size(634, 419);
            this.m_dataTabPage.TabIndex = 0;
            this.m_dataTabPage.Text = "Data";
            this.m_dataTabPage.UseVisualStyleBackColor = true;
            //
            // m_melveNixDataFileGrid
            //
            this.m_melveNixDataFileGrid.DataFile = null;
            this.m_melveNixDataFileGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_melveNixDataFileGrid.Location = new System.Drawing.Point(3, 3);
            this.m_melveNixDataFileGrid.Name = "m_melveNixDataFileGrid";
            this.m_melveNixDataFileGrid.Size = new System.Drawing.Size(628, 413);
            this.m_melveNixDataFileGrid.TabIndex = 0;
            //
            // m_graphTabPage
            //
            this.m_graphTabPage.Controls.Add(this.m_melveNixDataFileChart);
            this.m_graphTabPage.ImageKey = "graph.gif";
            this.m_graphTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_graphTabPage.Name = "m_graphTabPage";
            this.m_graphTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_graphTabPage.Size = new System.Drawing.Size(634, 419);
            this.m_graphTabPage.TabIndex = 1;
            this.m_graphTabPage.Text = "Graph";
            this.m_graphTabPage.UseVisualStyleBackColor = true;
            //
            // m_melveNixDataFileChart
            //
            this.m_melveNixDataFileChart.DataFile = null;
            this.m_melveNixDataFileChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_melveNixDataFileChart.Location = new System.Drawing.Point(3, 3);
            this.m_melveNixDataFileChart.MinimumSize = new System.Drawing.Size(600, 400);
            this.m_melveNixDataFileChart.Name = "m_melveNixDataFileChart";
            this.m_melveNixDataFileChart.Size = new System.Drawing.Size(628, 413);
            this.m_melveNixDataFileChart.TabIndex = 1;
            //
            // m_imageList
            //
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "table1.png");
            this.m_imageList.Images.SetKeyName(1, "graph.gif");
            //
            // MelveNixDataFileView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 446);
            this.Controls.Add(this.m_tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(650, 475);
            this.Name = "MelveNixDataFileView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MelveNix Data File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnForm_FormClosing);
            this.m_tabControl.ResumeLayout(false);
            this.m_dataTabPage.ResumeLayout(false);
            this.m_graphTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage m_dataTabPage;
        private MelveNixDataFileGrid m_melveNixDataFileGrid;
        private System.Windows.Forms.TabPage m_graphTabPage;
        private MelveNixDataFileChart m_melveNixDataFileChart;
        private System.Windows.Forms.ImageList m_imageList;
    }
}
