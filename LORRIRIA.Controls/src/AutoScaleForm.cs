using System.Windows.Forms;

namespace LORRIRIA
{
	/// <summary>
	/// Base of dialogs that scale with the screen's DPI: the designer of a derived form sets
	/// AutoScaleDimensions to 96 DPI and AutoScaleMode to Dpi, and Form does the scaling.
	/// </summary>
	public class AutoScaleForm : Form
	{
	}
}
