namespace LORRIRIA {
	/// <summary>
	/// Defines a license key object.
	/// </summary>
	public interface ILicenseKey
	{
		/// <summary>
		/// Gets the byte[] license key if it exists.
		/// </summary>
		byte[] GetKey();
	}
}
