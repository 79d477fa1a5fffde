namespace LORRIRIA.MelveNix
{
    partial class MelveNixDataFileGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_grid = new System.Windows.Forms.DataGridView();
            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_columnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_printDocument = new System.Drawing.Printing.PrintDocument();
            this.m_exportButton = new System.Windows.Forms.Button();
            this.m_printButton = new System.Windows.Forms.Button();
            this.m_panel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.m_contextMenu.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            //
            // m_grid
            //
            this.m_grid.AllowUserToAddRows = false;
            this.m_grid.AllowUserToDeleteRows = false;
            this.m_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_grid.ContextMenuStrip = this.m_contextMenu;
            this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grid.Location = new System.Drawing.Point(0, 38);
            this.m_grid.MultiSelect = false;
            this.m_grid.Name = "m_grid";
            this.m_grid.ReadOnly = true;
            this.m_grid.RowHeadersVisible = false;
            this.m_grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_grid.Size = new System.Drawing.Size(439, 291);
            this.m_grid.TabIndex = 0;
            //
            // m_contextMenu
            //
            this.m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_columnsMenuItem,
            this.m_exportMenuItem,
            this.m_printMenuItem});
            this.m_contextMenu.Name = "m_contextMenu";
            this.m_contextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_contextMenu.Size = new System.Drawing.Size(126, 70);
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenu_Opening);
            //
            // m_columnsMenuItem
            //
            this.m_columnsMenuItem.Image = global::LORRIRIA.MelveNix.Properties.Resources.pick_columns;
            this.m_columnsMenuItem.Name = "m_columnsMenuItem";
            this.m_columnsMenuItem.Size = new System.Drawing.Size(125, 22);
            this.m_columnsMenuItem.Text = "&Columns";
            //
            // m_exportMenuItem
            //
            this.m_exportMenuItem.Image = global::LORRIRIA.MelveNix.Properties.Resources.export;
            this.m_exportMenuItem.Name = "m_exportMenuItem";
            this.m_exportMenuItem.Size = new System.Drawing.Size(125, 22);
            this.m_exportMenuItem.Text = "Exp&ort";
            this.m_exportMenuItem.Click += new System.EventHandler(this.OnExport_Click);
            //
            // m_printMenuItem
            //
            this.m_printMenuItem.Enabled = false;
            this.m_printMenuItem.Image = global::LORRIRIA.MelveNix.Properties.Resources.print;
            this.m_printMenuItem.Name = "m_printMenuItem";
            this.m_printMenuItem.Size = new System.Drawing.Size(125, 22);
            this.m_printMenuItem.Text = "&Print";
            this.m_printMenuItem.Click += new System.EventHandler(this.OnPrint_Click);
            //
            // m_printDocument
            //
            this.m_printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintDocument_PrintPage);
            this.m_printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.OnPrintDocument_EndPrint);
            this.m_printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnPrintDocument_BeginPrint);
            //
            // m_exportButton
            //
            this.m_exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_exportButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.export;
            this.m_exportButton.Location = new System.Drawing.Point(271, 8);
            this.m_exportButton.Name = "m_exportButton";
            this.m_exportButton.Size = new System.Drawing.Size(75, 23);
            this.m_exportButton.TabIndex = 0;
            this.m_exportButton.Text = "Exp&ort";
            this.m_exportButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_exportButton.UseVisualStyleBackColor = true;
            this.m_exportButton.Click += new System.EventHandler(this.OnExport_Click);
            //
            // m_printButton
            //
            this.m_printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_printButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.print;
            this.m_printButton.Location = new System.Drawing.Point(352, 8);
            this.m_printButton.Name = "m_printButton";
            this.m_printButton.Size = new System.Drawing.Size(75, 23);
            this.m_printButton.TabIndex = 1;
            this.m_printButton.Text = "&Print";
            this.m_printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_printButton.UseVisualStyleBackColor = true;
            this.m_printButton.Click += new System.EventHandler(this.OnPrint_Click);
            //
            // m_panel
            //
            this.m_panel.Controls.Add(this.m_printButton);
            this.m_panel.Controls.Add(this.m_exportButton);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel.Location = new System.Drawing.Point(0, 0);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(439, 38);
            this.m_panel.TabIndex = 1;
            //
            // MelveNixDataFileGrid
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grid);
            this.Controls.Add(this.m_panel);
            this.Name = "MelveNixDataFileGrid";
            this.Size = new System.Drawing.Size(439, 329);
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.m_contextMenu.ResumeLayout(false);
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView m_grid;
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;
        private System.Drawing.Printing.PrintDocument m_printDocument;
        private System.Windows.Forms.ToolStripMenuItem m_columnsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_printMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_exportMenuItem;
        private System.Windows.Forms.Button m_exportButton;
        private System.Windows.Forms.Button m_printButton;
        private System.Windows.Forms.Panel m_panel;
    }
}
