/*
 * Classifies a frame as a request, a response or an error reply.
 */
namespace LORRIRIA.N2
{
    public enum N2MessageType
    {
        Request = 0,
        Response = 1,
        Error = 2
    }
}
