/*
 * Contract for a sink that takes debug messages through a single Add method.
 */
namespace LORRIRIA
{
	public interface IDebugMessageHandler
	{
		void Add(string message);
	}
}
