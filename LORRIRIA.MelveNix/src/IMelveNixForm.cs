/*
 * Describes a form that a library supplies: the WinForms form, a numeric form ID and a product ID,
 * plus get/set pairs for the container, data channel, display units and settings.
 */
using System.Windows.Forms;


namespace LORRIRIA.MelveNix
{
	public interface IMelveNixForm
	{


		IMelveNixLibrary GetLibrary();
		Form GetForm();
		int GetFormID();
		MelveNixProductID GetProductID();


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
