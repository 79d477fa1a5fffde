/*
 * Callback contract for the outcome of a request: a parsed response, an error reply, a timeout or
 * a cancellation. Each callback receives the original request and the caller's extra data object.
 */
namespace LORRIRIA.N2
{
    public interface IN2ResponseHandler
    {
        void OnResponse(RequestMessage requestMessage,
            object requestData, ResponseMessage responseMessage);
        void OnError(RequestMessage requestMessage,
            object requestData, ErrorMessage errorMessage);
        void OnTimeout(RequestMessage requestMessage, object requestData);
        void OnRequestCancelled(RequestMessage requestMessage,
            object requestData);
    }
}
