using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.PELTARIA
{
	partial class DeviceExplorerItem
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel m_panel;
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.PictureBox m_pictureBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_panel = new System.Windows.Forms.Panel();
			this.m_label = new System.Windows.Forms.Label();
			this.m_pictureBox = new System.Windows.Forms.PictureBox();
			this.m_panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
			this.SuspendLayout();

			this.m_panel.Controls.Add( this.m_label );
			this.m_panel.Controls.Add( this.m_pictureBox );
			this.m_panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_panel.Location = new System.Drawing.Point( 0, 0 );
			this.m_panel.Name = "m_panel";
			this.m_panel.Size = new System.Drawing.Size( 228, 75 );
			this.m_panel.TabIndex = 0;
			this.m_panel.MouseLeave += new System.EventHandler( this.OnUserControl_MouseLeave );
			this.m_panel.Paint += new System.Windows.Forms.PaintEventHandler( this.OnPanel_Paint );
			this.m_panel.MouseClick += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseClick );
			this.m_panel.MouseDown += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseDown );
			this.m_panel.MouseUp += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseUp );
			this.m_panel.MouseEnter += new System.EventHandler( this.OnUserControl_MouseEnter );

			this.m_label.BackColor = System.Drawing.Color.Transparent;
			this.m_label.Location = new System.Drawing.Point( 85, 12 );
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size( 131, 50 );
			this.m_label.TabIndex = 3;
			this.m_label.MouseLeave += new System.EventHandler( this.OnUserControl_MouseLeave );
			this.m_label.MouseClick += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseClick );
			this.m_label.MouseDown += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseDown );
			this.m_label.MouseUp += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseUp );
			this.m_label.MouseEnter += new System.EventHandler( this.OnUserControl_MouseEnter );

			this.m_pictureBox.BackColor = System.Drawing.Color.Transparent;
			this.m_pictureBox.Location = new System.Drawing.Point( 13, 12 );
			this.m_pictureBox.Name = "m_pictureBox";
			this.m_pictureBox.Size = new System.Drawing.Size( 55, 50 );
			this.m_pictureBox.TabIndex = 2;
			this.m_pictureBox.TabStop = false;
			this.m_pictureBox.MouseLeave += new System.EventHandler( this.OnUserControl_MouseLeave );
			this.m_pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseClick );
			this.m_pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseDown );
			this.m_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler( this.OnUserControl_MouseUp );
			this.m_pictureBox.MouseEnter += new System.EventHandler( this.OnUserControl_MouseEnter );

			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			
			this.Controls.Add( this.m_panel );
			this.Name = "DeviceExplorerItem";
			this.Size = new System.Drawing.Size( 228, 75 );
			
			this.m_panel.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
			this.ResumeLayout( false );
		}

		#endregion
	}
}
