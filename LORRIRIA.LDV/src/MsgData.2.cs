using System;
using System.IO;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Describes the low level format of the MsgData section of a message.
    /// </summary>
    public enum MsgDataFormat : byte
    {
        /// <summary>
        /// MsgData is in the format of a <see cref="LORRIRIA.LDV.Messages.ExplicitMsg"/>.
        /// </summary>
        Explicit = 0,
        /// <summary>
        /// MsgData is in the format of a <see cref="LORRIRIA.LDV.Messages.UnprocessedNvMsg"/>.
        /// </summary>
        UnprocessedNV,
    }

    /// <summary>
    /// Describes the command codes that can be used in sections of the MsgData class.
    /// </summary>
    public enum Command : byte
    {
        /// <summary>
        /// Issues command to query status of a VNI object.
        /// </summary>
        QueryStatus = 0x51,
        /// <summary>
        /// Used to query the status of a Proxy VNI.
        /// </summary>
        /// <remarks>We are currently unable to specify protocols on how a proxy should react to this command.</remarks>
        QueryProxyStatus = 0x52,
        /// <summary>
        /// Clears current LDV statistics.
        /// </summary>
        ClearStatus = 0x53,
        /// <summary>
        /// Issues command to query specific data from a tranceiver.
        /// </summary>
        QueryXcvrStatus = 0x54,
        /// <summary>
        /// Queries the ID of a Neuron.
        /// </summary>
        QueryID = 0x61,
        /// <summary>
        /// Responds to a query.
        /// </summary>
        ResponseToQuery = 0x62,
        /// <summary>
        /// Updates the domain properties.
        /// </summary>
        UpdateDomain = 0x63,
        /// <summary>
        /// Causes the node to leave a domain.
        /// </summary>
        LeaveDomain = 0x64,
        /// <summary>
        /// Updates the authentication key for the domain
        /// </summary>
        UpdateKey = 0x65,
        /// <summary>
        /// Sets the address of the Neuron connected to the host issuing the command.
        /// </summary>
        UpdateAddress = 0x66,
        /// <summary>
        /// Request's an address from the node connected directly to the VNI.
        /// </summary>
        QueryAddress = 0x67,
        /// <summary>
        /// Get a properties associated with a Network Variable.
        /// </summary>
        QueryNvConfig = 0x68,
        /// <summary>
        /// Used to define the network address of the a group for when the neuron will use when transmitting on the device. 
        /// </summary>
        UpdateGroupAddress = 0x69,
        /// <summary>
        /// Querys the domains that a node is a member of.
        /// </summary>
        QueryDomain = 0x6A,
        /// <summary>
        /// Used to set up Neuron properties such as the location and priority of a Network Variable. 
        /// </summary>
        UpdateNvConfig = 0x6B,
        /// <summary>
        /// Sets the node to start executing application in either online ore off line mode. 
        /// </summary>
        SetNodeMode = 0x6C,
        /// <summary>
        /// Reads a specified number of bytes of data from an absolute address in EEPROM or that does not require
        /// the neuron to be changed to unconfigured mode.  When the Neuron is running this is a way to get acesse
        /// to a region of memory which the definition files for the device define as healthy to alter.
        /// </summary>
        ReadMemory = 0x6D,
        /// <summary>
        /// Change the values of bytes in EEPROM memory that is not the Neuron chips special memory.  This means you
        /// can alter the .DEF file data and this does include the application-layer program.  When you want to alter
        /// memory in which Neuron code/data resides, use the <see cref="Command.Install"/> command.
        /// </summary>
        WriteMemory = 0x6E,
        /// <summary>
        /// This checksum occurs automaticly when options have been changed in Neuron memory, but if you have modified the
        /// memory via the <see cref="Command.WriteMemory"/> command you can manually recalculate.
        /// </summary>
        ChecksumRecalc = 0x6F,
        /// <summary>
        /// You use this command to update the running application-level image or any other changes to the nonvolatile memory on the Neuron.
        /// </summary>
        /// <remarks>
        /// On a non MIP based chip you need to reset the device after you install an image.  Also if you are using FlashRam, you will also
        /// need to make this command only to write 16 bytes, since an erase needs to occur before more bytes are written.
        /// </remarks>
        Install = 0x70,
        /// <summary>
        /// Refreshes all network variable inputs from respected network variable outputs on the network.  All network variables with the
        /// refresh bit set in their config will request an update from the network.
        /// </summary>
        MemoryRefresh = 0x71,
        /// <summary>
        /// Command to query/retrieve the SIData from a device.
        /// </summary>
        QuerySI = 0x72,
        /// <summary>
        /// Allows the device to fetch a network variable like section of memory from the device.
        /// </summary>
        NvFetch = 0x73, 
        /// <summary>
        /// Used to send a network management escape code.
        /// </summary>
        NMEscapeCode = 0x7D,
        /// <summary>
        /// Used to send a router escape code.
        /// </summary>
        RouterEscapeCode = 0x7E,
        /// <summary>
        /// Attached to confirmation messages to tell when a service pin is pressed. 
        /// </summary>
        ServicePin = 0x7F,
    }

    /// <summary>
    /// This is a simple cast class used to parse LDV messages.
    /// </summary>
    internal static class MsgDataFactory
    {
        /// <summary>
        /// Parse will look at the first byte of the MsgData within a message and determine the specific type
        /// of MsgData the message is.  If all things go well we return a more specific type of MsgData object.
        /// </summary>
        /// <param name="length">The length of the MsgData message that can be parsed from the binary reader.</param>
        /// <param name="reader">BinaryReader object from which to read message.</param>
        /// <returns>A new instance of a MsgData or derived class instance.</returns>
        public static MsgData Parse(byte length, BinaryReader reader)
        {
            // A zero length produces a NoMsgData without reading from the stream, so the reader's
            // position is left unchanged.
            if (length == 0) return new NoMsgData();

            // Buffer data do find out MsgDataFormat
            byte[] ascii = reader.ReadBytes((int)length);
            // The bytes are wrapped so a single bit can be read: bit 7 of the first byte selects
            // the explicit or unprocessed-NV layout.
            Buffer buffer = new Buffer(ascii);
            BitField _format = new BitField(buffer, 0, 7, 1);
            MsgDataFormat format = (MsgDataFormat)_format.Value;

            // Cast into the specific needed MsgData format
            MemoryStream mstream = new MemoryStream(ascii);
            reader = new BinaryReader(mstream);
            MsgData msg = null;
            switch (format)
            {
                case MsgDataFormat.Explicit:
                    msg = new Messages.ExplicitMsg(length);
                    break;
                case MsgDataFormat.UnprocessedNV:
                    msg = new Messages.UnprocessedNvMsg(length);
                    break;
                default:
                    break;
            }
            // The concrete message reads exactly the length bytes held in the replay stream.
            msg.Read(reader);
            return msg;
        }
    }
}
