namespace LORRIRIA
{
	/// <summary>
	/// Defines an object capable of storing and retrieving license key values.
	/// </summary>
	public interface ILicenseStore
	{
		/// <summary>
		/// Opens the storage medium for read operations.
		/// </summary>
		bool Open();

		/// <summary>
		/// Closes the storage medium for read operations.
		/// </summary>
		void Close();

		/// <summary>
		/// Gets the value of the supplied name.
		/// </summary>
		/// <param name="name">The name of the value to be gotten.</param>
		/// <param name="defaultValue">The value to return if the name is not found.</param>
		/// <returns>
		/// The value of the supplied name. If the supplied name cannot be found. The
		/// defaultValue is returned.
		/// </returns>
		string GetValue( string name, string defaultValue );

		/// <summary>
		/// Sets the name with the supplied value.
		/// </summary>
		/// <param name="name">The name to set.</param>
		/// <param name="value">The value to set the name with.</param>
		/// <returns>
		/// Returns true if the name was successfully set to the value.
		/// </returns>
		bool SetValue( string name, string value );
	}
}
