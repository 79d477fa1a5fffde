/*
 * Decodes exactly as NetManagementResponse does, but offers a public constructor.
 */
namespace LORRIRIA.LDV.Messages
{
	public sealed class SetNodeModeResponse : NetManagementResponse
	{
		public SetNodeModeResponse(ExplicitMsg msg)
			: base(msg) 
		{
		}
	}
}
