/*
 * Abstract base for network-variable messages that only passes the requested buffer length on to
 * MsgData.
 */
namespace LORRIRIA.LDV.Messages
{
    public abstract class NvMsg : MsgData
    {
        //Constructors
        protected NvMsg(byte bufferLength) : base(bufferLength) {}
    }
}
