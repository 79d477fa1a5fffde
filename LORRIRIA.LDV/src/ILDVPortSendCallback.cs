namespace LORRIRIA.LDV
{
    /// <summary>
    /// Receives the outcome of a message sent through an LDV port.
    /// </summary>
    public interface ILDVPortSendCallback
    {
        /// <summary>
        /// Called when a message that expects no response was sent successfully.
        /// </summary>
        void OnSucceeded(AppBuffer sent, object data);
        /// <summary>
        /// Called when a message was sent successfully and its response arrived.
        /// </summary>
        void OnSucceeded(AppBuffer sent, AppBuffer response, object data);
        /// <summary>
        /// Called when a message could not be sent.
        /// </summary>
        void OnFailed(AppBuffer sent, object data);
    }
}
