/*
 * Declares what a device explorer gives its host: a WinForms control and menu, a product ID, title
 * and web address, and get/set pairs for the form container, data channel, display units and
 * program settings.
 */
using System.Windows.Forms;


namespace LORRIRIA.MelveNix
{
	public interface IMelveNixDeviceExplorer
	{


		Control GetControl();
		IMelveNixLibrary GetLibrary();
		ToolStripMenuItem GetMenu();
		MelveNixProductID GetProductID();
		string GetTitle();
		string GetWebSiteURL();


		IMelveNixFormContainer GetFormContainer();
		void SetFormContainer(IMelveNixFormContainer icontainer);
		MelveNixDataChannel GetDataChannel();
		void SetDataChannel(MelveNixDataChannel channel);
		MelveNixUnitsList GetDisplayUnitsList();
		void SetDisplayUnitsList(MelveNixUnitsList list);
		ProgramSettings GetProgramSettings();
		void SetProgramSettings(ProgramSettings settings);


	}


}
