/*
 * Public type whose constructor accepts a self-documentation string argument.
 */
namespace LORRIRIA.LDV
{
	public class SelfDocumentationText
	{
		public SelfDocumentationText( string selfDocumentationString )
		{
		  
		}
	}
}
