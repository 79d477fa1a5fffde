/*
 * A library builds a data channel, a data-point list, a device explorer and master or member
 * forms, each from a product ID and a firmware version string, and keeps a reference to a library
 * manager.
 */
namespace LORRIRIA.MelveNix
{
	public interface IMelveNixLibrary
	{


		void Close();
		MelveNixProductFamily GetProductFamily();
		MelveNixDataChannel CreateDataChannel(MelveNixProductID productID, string firmwareVersion);
		MelveNixDataPointInfoList CreateDataPointList(MelveNixProductID productID, string firmwareVersion);
		IMelveNixDeviceExplorer CreateDeviceExplorer(MelveNixProductID productID, string firmwareVersion);
		IMelveNixForm CreateMasterForm(MelveNixProductID productID, string firmwareVersion);
		IMelveNixForm CreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion);
		IMelveNixLibraryManager GetLibraryManager();
		void SetLibraryManager(IMelveNixLibraryManager imanager);


	}


}
