using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lon.Tester
{
	/// <summary>
	/// The prompt LonTester shows over its grid while the port is open and no device has
	/// announced itself: it asks for the device's service pin to be pressed.
	/// </summary>
	public sealed class ServicePinPanel : Panel
	{
		private Label m_label;

		public ServicePinPanel()
		{
			m_label = new Label();
			m_label.Dock = DockStyle.Fill;
			m_label.Text = "Press the service pin on the device to connect to it.";
			m_label.TextAlign = ContentAlignment.MiddleCenter;

			this.BorderStyle = BorderStyle.FixedSingle;
			this.Size = new Size(300, 80);
			this.Controls.Add(m_label);
		}
	}
}
