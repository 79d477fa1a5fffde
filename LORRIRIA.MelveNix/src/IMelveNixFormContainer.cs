/*
 * Holds forms keyed by product ID plus form ID, and can clear all forms or only one product's.
 */
namespace LORRIRIA.MelveNix
{
	public interface IMelveNixFormContainer
	{


		void AddForm(IMelveNixForm iform);
		void RemoveForm(MelveNixProductID productID, int formID);
		IMelveNixForm FindForm(MelveNixProductID productID, int formID);
		void Clear();
		void Clear(MelveNixProductID productID);


	}


}
