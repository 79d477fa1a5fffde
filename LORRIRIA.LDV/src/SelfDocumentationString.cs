/*
 * Keeps the given self-documentation string and runs a private Parse step on it.
 */
namespace LORRIRIA.LDV
{
	public class SelfDocumentationString
	{
		private string m_string;
		
		public SelfDocumentationString( string selfDocumentationString )
		{
		  m_string = selfDocumentationString;
			Parse();
		}

		private void Parse()
		{

		}
	}
}
