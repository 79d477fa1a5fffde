/*
 * Declares serial error and pin-change values and the handler signatures for data, error and
 * pin-change events; every enum value is a distinct power of two, so they can be combined bitwise.
 */
namespace FirmwareUpdate
{
    public enum SerialError
    {
        Frame = 8,
        Overrun = 2,
        RxOverflow = 1,
        RxParity = 4,
        TxFull = 256,
    }

    public enum SerialPinChange
    {
        Break = 64,
        CD = 32,
        CTS = 8,
        DSR = 16,
        Ring = 256,
    }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);
    public delegate void SerialErrorReceivedEventHandler(object sender, SerialErrorReceivedEventArgs e);
    public delegate void SerialPinChangedEventHandler(object sender, SerialPinChangedEventArgs e);
}
