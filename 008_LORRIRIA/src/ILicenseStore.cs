/*
 * Contract for license data kept as named strings, with separate Open and Close calls and boolean
 * results for Open and SetValue.
 */
namespace LORRIRIA
{
	public interface ILicenseStore
	{
		bool Open();

		void Close();

		string GetValue( string name, string defaultValue );

		bool SetValue( string name, string value );
	}
}
