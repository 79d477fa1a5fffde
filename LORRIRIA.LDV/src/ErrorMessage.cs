/*
 * Lists the error kinds the library reports through LDVException, each paired with readable text
 * in a Description attribute. Members take consecutive integer values from zero, in declaration
 * order.
 */
using System;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Messages used when the LDV library raises an <see cref="LORRIRIA.LDV.LDVException"/>.
    /// </summary>
    internal enum ErrorMessage : int
    {
        /// <summary>
        /// Later members have no explicit values, so adding or reordering a member here changes the
        /// number of every member after it.
        /// </summary>
        [Description("One of the required arguments was null.")]
        ArgumentNull = 0,
        [Description("One of the arguments was out of range.")]
        ArgumentOutOfRange,
        [Description("Buffer is read only.")]
        BufferReadOnly,
        /// <summary>
        /// Raised by QueryNvConfigMsg for a 0xFF index or for a buffer whose length doesn't match
        /// its index sizes. Also raised by QueryNvConfigResponse when its buffer isn't exactly 4
        /// bytes.
        /// </summary>
        [Description("Invalid data.")]
        InvalidData,
        [Description("Invalid format.")]
        InvalidFormat,
        [Description("Object has is not completely loaded.")]
        NotCompletelyLoaded,
        [Description("Not implemented.")]
        NotImplemented,
        [Description("Stream is not readable.")]
        StreamNotReadable,
        [Description("Stream is not writable.")]
        StreamNotWritable,
        [Description("Stream is not long enough.")]
        StreamToSmall,
        [Description("LDV Library is not properly Licensed.")]
        NotLicensed,
        [Description("Invalid ExplicitMsg")]
        InvalidExplicitMsg,
        [Description("Invalid ExplicitMsgHeader")]
        InvalidExplicitMsgHeader,
        [Description("Invalid NetVarHeader")]
        InvalidNetVarHeader,
        [Description("Invalid NIHeader")]
        InvalidNIHeader,
        [Description("Invalid UnprocessedNvMsg")]
        InvalidUnprocessedNvMsg,
        /// <summary>
        /// Each receive address class throws its own member from this group in Validate when the
        /// format bits 0-5 of byte 0 don't match that class.
        /// </summary>
        [Description("Invalid ReceiveBroadcastAddress")]
        InvalidReceiveBroadcastAddress,
        [Description("Invalid ReceiveGroupAddress")]
        InvalidReceiveGroupAddress,
        [Description("Invalid ReceiveNeuronIDAddress")]
        InvalidReceiveNeuronIDAddress,
        [Description("Invalid ReceiveSubnetNodeAddress")]
        InvalidReceiveSubnetNodeAddress,
        [Description("Invalid ResponseGroupAddress")]
        InvalidResponseGroupAddress,
        [Description("Invalid ResponseSubnetNodeAddress")]
        InvalidResponseSubnetNodeAddress,
        /// <summary>
        /// The four send address classes throw their matching member here when the format bits 1-5
        /// of byte 1 don't match.
        /// </summary>
        [Description("Invalid SendBroadcastAddress")]
        InvalidSendBroadcastAddress,
        [Description("Invalid SendGroupAddress")]
        InvalidSendGroupAddress,
        [Description("Invalid SendSubnetNodeAddress")]
        InvalidSendSubnetNodeAddress,
        [Description("Invalid SendNeuronIDAddress")]
        InvalidSendNeuronIDAddress,
        [Description("Invalid SendLocalAddress")]
        InvalidSendLocalAddress,
        [Description("Invalid SendImplicitAddress")]
        InvalidSendImplicitAddress,
        [Description("SIData has errors.")]
        SIDataHasErrors,
        [Description("SIData is already complete.")]
        SIDataAlreadyComplete,
    }
}
