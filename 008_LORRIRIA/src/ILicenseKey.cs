/*
 * Contract for any source that supplies license key material as a byte array.
 */
namespace LORRIRIA
{
	public interface ILicenseKey
	{
		byte[] GetKey();
	}
}
