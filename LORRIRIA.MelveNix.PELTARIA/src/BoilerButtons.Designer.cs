using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.PELTARIA
{
	partial class BoilerButtons
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BoilerButtons ) );
			this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.m_imageList = new System.Windows.Forms.ImageList( this.components );
			this.SuspendLayout();

			this.m_flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_flowLayoutPanel.Location = new System.Drawing.Point( 0, 0 );
			this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
			this.m_flowLayoutPanel.Size = new System.Drawing.Size( 256, 255 );
			this.m_flowLayoutPanel.TabIndex = 70;

			this.m_imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "m_imageList.ImageStream" ) ) );
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imageList.Images.SetKeyName( 0, "disabled.gif" );
			this.m_imageList.Images.SetKeyName( 1, "normal.gif" );
			this.m_imageList.Images.SetKeyName( 2, "firing.gif" );
			this.m_imageList.Images.SetKeyName( 3, "firing_melvenix.gif" );
			this.m_imageList.Images.SetKeyName( 4, "firing_override.gif" );
			this.m_imageList.Images.SetKeyName( 5, "firing_stagectrl.gif" );
			this.m_imageList.Images.SetKeyName( 6, "warning.gif" );
			this.m_imageList.Images.SetKeyName( 7, "error.gif" );
			this.m_imageList.Images.SetKeyName( 8, "network_error.gif" );

			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Controls.Add( this.m_flowLayoutPanel );
			this.Name = "BoilerButtons";
			this.Size = new System.Drawing.Size( 256, 255 );
			this.ResumeLayout( false );
		}

		#endregion

		private FlowLayoutPanel m_flowLayoutPanel;
		private ImageList m_imageList;
	}
}
