/*
 * Declares the same device-explorer, master-form and member-form factory calls that
 * IMelveNixLibrary has, each taking a product ID and a firmware version string.
 */
namespace LORRIRIA.MelveNix
{
	public interface IMelveNixLibraryManager
	{


		IMelveNixDeviceExplorer CreateDeviceExplorer(MelveNixProductID productID, string firmwareVersion);
		IMelveNixForm CreateMasterForm(MelveNixProductID productID, string firmwareVersion);
		IMelveNixForm CreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion);


	}


}
