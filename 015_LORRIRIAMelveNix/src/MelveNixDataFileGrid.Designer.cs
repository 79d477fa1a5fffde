using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix.Properties;
using System.Drawing.Printing;

namespace LORRIRIA.MelveNix
{
    public partial class MelveNixDataFileGrid : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView m_grid;
        private ContextMenuStrip m_contextMenu;
        private PrintDocument m_printDocument;
        private ToolStripMenuItem m_columnsMenuItem;
        private ToolStripMenuItem m_printMenuItem;
        private ToolStripMenuItem m_exportMenuItem;
        private Button m_exportButton;
        private Button m_printButton;
        private Panel m_panel;
        private ToolStripMenuItem m_autoFitMenuItem;
        private ToolStripMenuItem m_autoFitAllMenuItem;
        private ToolStripMenuItem m_autoFitHeaderMenuItem;
        private ToolStripSeparator m_breakMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_grid = new DataGridView();
            this.m_contextMenu = new ContextMenuStrip(this.components);
            this.m_columnsMenuItem = new ToolStripMenuItem();
            this.m_autoFitMenuItem = new ToolStripMenuItem();
            this.m_autoFitAllMenuItem = new ToolStripMenuItem();
            this.m_autoFitHeaderMenuItem = new ToolStripMenuItem();
            this.m_breakMenuItem = new ToolStripSeparator();
            this.m_exportMenuItem = new ToolStripMenuItem();
            this.m_printMenuItem = new ToolStripMenuItem();
            this.m_printDocument = new PrintDocument();
            this.m_panel = new Panel();
            this.m_printButton = new Button();
            this.m_exportButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.m_contextMenu.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            this.m_grid.AllowUserToAddRows = false;
            this.m_grid.AllowUserToDeleteRows = false;
            this.m_grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_grid.ContextMenuStrip = this.m_contextMenu;
            this.m_grid.Dock = DockStyle.Fill;
            this.m_grid.Location = new System.Drawing.Point(0, 38);
            this.m_grid.MultiSelect = false;
            this.m_grid.Name = "m_grid";
            this.m_grid.ReadOnly = true;
            this.m_grid.RowHeadersVisible = false;
            this.m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_grid.Size = new System.Drawing.Size(439, 291);
            this.m_grid.TabIndex = 0;
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.Items.AddRange(new ToolStripItem[] {
            this.m_columnsMenuItem,
            this.m_autoFitMenuItem,
            this.m_breakMenuItem,
            this.m_exportMenuItem,
            this.m_printMenuItem});
            this.m_contextMenu.Name = "m_contextMenu";
            this.m_contextMenu.RenderMode = ToolStripRenderMode.System;
            this.m_contextMenu.Size = new System.Drawing.Size(168, 120);
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenu_Opening);
            // 
            // m_columnsMenuItem
            // 
            this.m_columnsMenuItem.Image = global::LORRIRIA.MelveNix.Properties.Resources.pick_columns;
            this.m_columnsMenuItem.Name = "m_columnsMenuItem";
            this.m_columnsMenuItem.Size = new System.Drawing.Size(167, 22);
            this.m_columnsMenuItem.Text = "&Columns";
            // 
            // m_autoFitMenuItem
            // 
            this.m_autoFitMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.m_autoFitAllMenuItem,
            this.m_autoFitHeaderMenuItem});
            this.m_autoFitMenuItem.Image = global::LORRIRIA.MelveNix.Properties.Resources.autofit_column;
            this.m_autoFitMenuItem.Name = "m_autoFitMenuItem";
            this.m_autoFitMenuItem.Size = new System.Drawing.Size(167, 22);
            this.m_autoFitMenuItem.Text = "Auto Fit Columns";
            // 
            // m_autoFitAllMenuItem
            // 
            this.m_autoFitAllMenuItem.Name = "m_autoFitAllMenuItem";
            this.m_autoFitAllMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_autoFitAllMenuItem.Text = "&All Cells";
            this.m_autoFitAllMenuItem.Click += new System.EventHandler(this.OnAutoFitAllMenuItem_Click);
            // 
            // m_autoFitHeaderMenuItem
            // 
            this.m_autoFitHeaderMenuItem.Name = "m_autoFitHeaderMenuItem";
            this.m_autoFitHeaderMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_autoFitHeaderMenuItem.Text = "&Header";
            this.m_autoFitHeaderMenuItem.Click += new System.EventHandler(this.OnAutoFitHeaderMenuItem_Click);
            // 
            // m_breakMenuItem
            // 
            this.m_breakMenuItem.Name = "m_breakMenuItem";
            this.m_breakMenuItem.Size = new System.Drawing.Size(164, 6);
            // 
            // m_exportMenuItem
            // 
            this.m_exportMenuItem.Image = global::LORRIRIA.MelveNix.Properties.Resources.export;
            this.m_exportMenuItem.Name = "m_exportMenuItem";
            this.m_exportMenuItem.Size = new System.Drawing.Size(167, 22);
            this.m_exportMenuItem.Text = "Exp&ort";
            this.m_exportMenuItem.Click += new System.EventHandler(this.OnExport_Click);
            // 
            // m_printMenuItem
            // 
            this.m_printMenuItem.Enabled = false;
            this.m_printMenuItem.Image = global::LORRIRIA.MelveNix.Properties.Resources.print;
            this.m_printMenuItem.Name = "m_printMenuItem";
            this.m_printMenuItem.Size = new System.Drawing.Size(167, 22);
            this.m_printMenuItem.Text = "&Print";
            this.m_printMenuItem.Click += new System.EventHandler(this.OnPrint_Click);
            // 
            // m_printDocument
            // 
            this.m_printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnPrintDocument_BeginPrint);
            this.m_printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.OnPrintDocument_EndPrint);
            this.m_printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintDocument_PrintPage);
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_printButton);
            this.m_panel.Controls.Add(this.m_exportButton);
            this.m_panel.Dock = DockStyle.Top;
            this.m_panel.Location = new System.Drawing.Point(0, 0);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(439, 38);
            this.m_panel.TabIndex = 1;
            // 
            // m_printButton
            // 
            this.m_printButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.print;
            this.m_printButton.Location = new System.Drawing.Point(85, 8);
            this.m_printButton.Name = "m_printButton";
            this.m_printButton.Size = new System.Drawing.Size(75, 23);
            this.m_printButton.TabIndex = 1;
            this.m_printButton.Text = "&Print";
            this.m_printButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.m_printButton.UseVisualStyleBackColor = true;
            this.m_printButton.Click += new System.EventHandler(this.OnPrint_Click);
            // 
            // m_exportButton
            // 
            this.m_exportButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.export;
            this.m_exportButton.Location = new System.Drawing.Point(6, 8);
            this.m_exportButton.Name = "m_exportButton";
            this.m_exportButton.Size = new System.Drawing.Size(75, 23);
            this.m_exportButton.TabIndex = 0;
            this.m_exportButton.Text = "Exp&ort";
            this.m_exportButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.m_exportButton.UseVisualStyleBackColor = true;
            this.m_exportButton.Click += new System.EventHandler(this.OnExport_Click);
            // 
            // MelveNixDataFileGrid
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.m_grid);
            this.Controls.Add(this.m_panel);
            this.Name = "MelveNixDataFileGrid";
            this.Size = new System.Drawing.Size(439, 329);
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.m_contextMenu.ResumeLayout(false);
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
