 
namespace LORRIRIA
{
	/// <summary>
	/// To create a custom License store, implement this interface and pass it to the License class.
	/// </summary>
	public interface ILicenseStore
	{
		/// <summary>
		/// Open and SetValue return bool, so implementations can report failure through the result.
		/// </summary>
		bool Open();
		void Close();
		string GetValue(string name, string defaultValue);
		bool SetValue(string name, string value);
	}
}
