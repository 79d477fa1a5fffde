 
namespace LORRIRIA
{
	/// <summary>
	/// To create a custom License key, implement this interface and pass it to the License class.
	/// </summary>
	public interface ILicenseKey
	{
		/// <summary>
		/// Returns the raw key bytes. No length or format is fixed here.
		/// </summary>
		byte[] GetKey();
	}
}
