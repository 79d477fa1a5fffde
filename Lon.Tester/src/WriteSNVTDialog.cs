/*
 * Builds a small resizable tool window titled after the variable. The given SNVT is bound to a
 * property grid with no toolbar, above an OK/Cancel strip, and Enter and Escape trigger those
 * buttons.
 */
using System;
using System.Windows.Forms;
using LORRIRIA.LDV;

namespace Lon.Tester
{
	/// <summary>
	/// Edits the value of a network variable before LonTester writes it: the SNVT's browsable
	/// properties are shown in a property grid, which changes the SNVT in place.
	/// </summary>
	public sealed class WriteSNVTDialog : Form
	{
		private PropertyGrid m_propertyGrid;
		private Button m_okButton;
		private Button m_cancelButton;
		private Panel m_buttonPanel;

		public WriteSNVTDialog(string name, SNVT snvt)
		{
			InitializeComponent();

			this.Text = string.Format("Write {0}", name);
			m_propertyGrid.SelectedObject = snvt;
		}

		private void InitializeComponent()
		{
			this.m_propertyGrid = new PropertyGrid();
			this.m_okButton = new Button();
			this.m_cancelButton = new Button();
			this.m_buttonPanel = new Panel();
			this.m_buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_propertyGrid
			// 
			this.m_propertyGrid.Dock = DockStyle.Fill;
			this.m_propertyGrid.Name = "m_propertyGrid";
			this.m_propertyGrid.ToolbarVisible = false;
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = DialogResult.OK;
			this.m_okButton.Location = new System.Drawing.Point(134, 6);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Text = "OK";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(215, 6);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_buttonPanel
			// 
			this.m_buttonPanel.Controls.Add(this.m_okButton);
			this.m_buttonPanel.Controls.Add(this.m_cancelButton);
			this.m_buttonPanel.Dock = DockStyle.Bottom;
			this.m_buttonPanel.Height = 35;
			this.m_buttonPanel.Name = "m_buttonPanel";
			// 
			// WriteSNVTDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(300, 240);
			this.Controls.Add(this.m_propertyGrid);
			this.Controls.Add(this.m_buttonPanel);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "WriteSNVTDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.m_buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
