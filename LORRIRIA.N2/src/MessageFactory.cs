/*
 * Parses a raw request frame into the matching RequestMessage subtype by reading the leading
 * command nibbles and branching on them. The N2FrameReader built here only chooses a branch; the
 * chosen class then parses the whole frame again through its own TryParse or its frame
 * constructor. The result is an N2Error code plus an out request, and a request is returned only
 * with N2Error.None. A null frame throws. Exceptions raised during dispatch or parsing become
 * InvalidData, and frames that match no branch become UndefinedCommand.
 */
using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Message and message buffer factory utility class.
    /// </summary>
    public static class MessageFactory
    {
        /// <summary>
        /// Tries to parse a request message.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array containing a request message.
        /// </param>
        /// <param name="request">
        /// A <see cref="RequestMessage"/> variable that receives the resulting request message.
        /// </param>
        /// <returns>
        /// An <see cref="N2Error"/> value indicating the error status of the result.  The resulting request message is
        /// passed in <paramref name="request"/>.
        /// </returns>
        /// <remarks>
        /// <para>
        /// This method reads the first byte of <paramref name="frame"/> to determine the type of message that should be
        /// created.  If the corresponding message's class contains a <c>TryParse</c> method, this method is called to
        /// parse <paramref name="frame"/>; otherwise, the appropriate instance constructor is called.
        /// </para>
        /// <para>
        /// If this method returns any value other than <see cref="N2Error.None"/>, then <paramref name="request"/> is
        /// set to <see langword="null"/>.
        /// </para>
        /// </remarks>
        public static N2Error TryParseRequest(byte[] frame, out RequestMessage request)
        {
            // Stays None unless a TryParse reports a problem or an exception is caught; the check
            // after the switch turns a None with no request into UndefinedCommand.
            N2Error error = N2Error.None;

            // Assigned before the null check so the out parameter already holds null on every
            // path, including the ones that leave through the exception handler.
            request = null;

            // A null frame is thrown rather than reported. Because this check sits outside the try
            // block, the ArgumentNullException reaches the caller instead of being turned into
            // InvalidData.
            if (frame == null)
            {
                throw new ArgumentNullException();
            }

            // The reader starts at offset 3 and covers the rest of the frame, so the first three
            // bytes are skipped and the first nibble read is the command. This construction is
            // also outside the try block, so anything it throws reaches the caller directly.
            N2FrameReader reader = new N2FrameReader(frame, 3, frame.Length - 3);

            try
            {
                // Commands and read/write regions are packed as 4-bit values, so each ReadUInt4
                // consumes one nibble and the nested switches walk the nibbles in order: command,
                // then sub-command, region or override type; General requests follow with a region
                // byte.
                byte command = reader.ReadUInt4();

                // Each case fills request only when parsing succeeds. Any command value without a
                // case, or a case that only breaks, leaves request null.
                switch (command)
                {
                    case (byte)N2Command.System:
                        // For System commands the next nibble picks the sub-command; it is read
                        // from the dispatch reader only.
                        byte generalCommand = reader.ReadUInt4();

                        switch (generalCommand)
                        {
                            case (byte)N2SystemSubCommand.TimeUpdate:
                                SynchTimeRequest synchTimeRequest;

                                // The whole frame is passed rather than the reader, so the
                                // position reached here does not carry over. The result is copied
                                // to request only on None, so a failed parse leaves request null
                                // while its error code is kept.
                                error = SynchTimeRequest.TryParse(frame, out synchTimeRequest);

                                if (error == N2Error.None)
                                {
                                    request = synchTimeRequest;
                                }

                                break;
                            // Two sub-command values that differ only in bit 0 both select
                            // PollRequest, so that bit does not affect which class parses the
                            // frame.
                            case (byte)N2SystemSubCommand.PollNoAcknowledge:
                            case (byte)N2SystemSubCommand.PollNoAcknowledge | 0x01:
                                PollRequest pollRequest;

                                error = PollRequest.TryParse(frame, out pollRequest);

                                if (error == N2Error.None)
                                {
                                    request = pollRequest;
                                }
                                
                                break;
                            // WarmStart follows the same pattern: parse the full frame, keep the
                            // result only on None.
                            case (byte)N2SystemSubCommand.WarmStart:
                                WarmStartRequest warmStartRequest;

                                error = WarmStartRequest.TryParse(frame, out warmStartRequest);

                                if (error == N2Error.None)
                                {
                                    request = warmStartRequest;
                                }
                                
                                break;
                            case (byte)N2SystemSubCommand.StatusUpdate:
                                StatusUpdateRequest statusUpdateRequest;

                                error = StatusUpdateRequest.TryParse(frame, out statusUpdateRequest);

                                if (error == N2Error.None)
                                {
                                    request = statusUpdateRequest;
                                }

                                break;
                        }

                        // A sub-command nibble with no case falls out of the inner switch with
                        // request still null and error None, which becomes UndefinedCommand below.
                        break;
                    // For reads, the second nibble is the region; the three internal regions
                    // all map to the internal parameter request.
                    case (byte)N2Command.Read:
                        byte region = reader.ReadUInt4();

                        switch (region)
                        {
                            case (byte)N2Region.AnalogInput:
                                ReadAnalogInputRequest readAnalogInputRequest;

                                error = ReadAnalogInputRequest.TryParse(frame, out readAnalogInputRequest);

                                if (error == N2Error.None)
                                {
                                    request = readAnalogInputRequest;
                                }

                                break;
                            case (byte)N2Region.BinaryInput:
                                ReadBinaryInputRequest readBinaryInputRequest;

                                error = ReadBinaryInputRequest.TryParse(frame, out readBinaryInputRequest);

                                if (error == N2Error.None)
                                {
                                    request = readBinaryInputRequest;
                                }

                                break;
                            case (byte)N2Region.AnalogOutput:
                                ReadAnalogOutputRequest readAnalogOutputRequest;

                                error = ReadAnalogOutputRequest.TryParse(frame, out readAnalogOutputRequest);

                                if (error == N2Error.None)
                                {
                                    request = readAnalogOutputRequest;
                                }

                                break;
                            case (byte)N2Region.BinaryOutput:
                                ReadBinaryOutputRequest readBinaryOutputRequest;

                                // ReadBinaryOutputRequest.TryParse re-checks the Read command, the
                                // length against MessageLength, the region nibble and that the
                                // attribute is defined. It returns InvalidData or DataField
                                // itself, and that code is passed through unchanged.
                                error = ReadBinaryOutputRequest.TryParse(frame, out readBinaryOutputRequest);

                                if (error == N2Error.None)
                                {
                                    request = readBinaryOutputRequest;
                                }

                                break;
                            // The three internal regions are not told apart here; the single
                            // internal parameter class receives the whole frame for all of them.
                            case (byte)N2Region.InternalFloat:
                            case (byte)N2Region.InternalInteger:
                            case (byte)N2Region.InternalByte:
                                ReadInternalParameterRequest readInternalParameterRequest;

                                error = ReadInternalParameterRequest.TryParse(frame, out readInternalParameterRequest);

                                if (error == N2Error.None)
                                {
                                    request = readInternalParameterRequest;
                                }

                                break;
                        }

                        break;
                    // Writes use the frame constructors instead of TryParse, so no error code
                    // comes back from them. A constructor that returns leaves error at None and
                    // its request is returned; any exception it throws is caught below as
                    // InvalidData.
                    case (byte)N2Command.Write:
                        // The region nibble is switched on directly. An unmatched region again
                        // leaves request null and ends as UndefinedCommand.
                        switch (reader.ReadUInt4())
                        {
                            case (byte)N2Region.AnalogInput:
                                request = new WriteAnalogInputRequest(frame);
                                break;
                            case (byte)N2Region.BinaryInput:
                                request = new WriteBinaryInputRequest(frame);
                                break;
                            case (byte)N2Region.AnalogOutput:
                                request = new WriteAnalogOutputRequest(frame);
                                break;
                            case (byte)N2Region.BinaryOutput:
                                // Unlike the binary output read, this branch calls the frame
                                // constructor rather than WriteBinaryOutputRequest.TryParse, so no
                                // N2Error from that class reaches the caller.
                                request = new WriteBinaryOutputRequest(frame);
                                break;
                            case (byte)N2Region.InternalFloat:
                            case (byte)N2Region.InternalInteger:
                            case (byte)N2Region.InternalByte:
                                request = new WriteInternalParameterRequest(frame);
                                break;
                        }

                        break;
                    // Override commands have a type nibble first; Override, SetAttributes and
                    // GetAttributes then read a further region byte, while OverrideRelease does
                    // not.
                    case (byte)N2Command.General:
                        // After the General command nibble, the type nibble is compared with
                        // SubCommand constants declared on the request classes.
                        byte type = reader.ReadUInt4();

                        switch (type)
                        {
                            case OverrideAnalogInputRequest.SubCommand:
                                // ReadUInt8 takes a whole byte, so after the command and type
                                // nibbles the region occupies the next full byte rather than a
                                // nibble.
                                switch (reader.ReadUInt8())
                                {
                                    case (byte)N2Region.AnalogInput:
                                        OverrideAnalogInputRequest overrideAnalogInputRequest;

                                        // Only the region has been checked at this point;
                                        // OverrideAnalogInputRequest.TryParse decides the rest,
                                        // and its error code is passed through.
                                        error = OverrideAnalogInputRequest.TryParse(frame, out overrideAnalogInputRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = overrideAnalogInputRequest;
                                        }

                                        break;
                                    case (byte)N2Region.BinaryInput:
                                        OverrideBinaryInputRequest overrideBinaryInputRequest;

                                        error = OverrideBinaryInputRequest.TryParse(frame, out overrideBinaryInputRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = overrideBinaryInputRequest;
                                        }

                                        break;
                                    case (byte)N2Region.AnalogOutput:
                                        OverrideAnalogOutputRequest overrideAnalogOutputRequest;

                                        error = OverrideAnalogOutputRequest.TryParse(frame, out overrideAnalogOutputRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = overrideAnalogOutputRequest;
                                        }

                                        break;
                                    case (byte)N2Region.BinaryOutput:
                                        OverrideBinaryOutputRequest overrideBinaryOutputRequest;

                                        error = OverrideBinaryOutputRequest.TryParse(frame, out overrideBinaryOutputRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = overrideBinaryOutputRequest;
                                        }

                                        break;
                                    // All internal regions map to one override class, as in the
                                    // read branch.
                                    case (byte)N2Region.InternalFloat:
                                    case (byte)N2Region.InternalInteger:
                                    case (byte)N2Region.InternalByte:
                                        OverrideInternalParameterRequest overrideInternalParameterRequest;

                                        error = OverrideInternalParameterRequest.TryParse(frame, out overrideInternalParameterRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = overrideInternalParameterRequest;
                                        }

                                        break;
                                }

                                break;
                            // Release is dispatched on the type nibble alone, with no region byte
                            // read first.
                            case OverrideReleaseRequest.SubCommand:
                                OverrideReleaseRequest overrideReleaseRequest;

                                error = OverrideReleaseRequest.TryParse(frame, out overrideReleaseRequest);

                                if (error == N2Error.None)
                                {
                                    request = overrideReleaseRequest;
                                }

                                break;
                            // The analog input class's SubCommand constant opens this branch for
                            // every region, and the region byte that follows picks among the four
                            // attribute-write classes. Internal regions have no case here, so they
                            // end as UndefinedCommand.
                            case WriteAnalogInputAttribsRequest.SubCommand:
                                switch (reader.ReadUInt8())
                                {
                                    case (byte)N2Region.AnalogInput:
                                        WriteAnalogInputAttribsRequest writeAnalogInputAttribsRequest;

                                        error = WriteAnalogInputAttribsRequest.TryParse(frame, out writeAnalogInputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = writeAnalogInputAttribsRequest;
                                        }

                                        break;
                                    case (byte)N2Region.BinaryInput:
                                        WriteBinaryInputAttribsRequest writeBinaryInputAttribsRequest;

                                        error = WriteBinaryInputAttribsRequest.TryParse(frame, out writeBinaryInputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = writeBinaryInputAttribsRequest;
                                        }

                                        break;
                                    case (byte)N2Region.AnalogOutput:
                                        WriteAnalogOutputAttribsRequest writeAnalogOutputAttribsRequest;

                                        error = WriteAnalogOutputAttribsRequest.TryParse(frame, out writeAnalogOutputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = writeAnalogOutputAttribsRequest;
                                        }

                                        break;
                                    case (byte)N2Region.BinaryOutput:
                                        WriteBinaryOutputAttribsRequest writeBinaryOutputAttribsRequest;

                                        error = WriteBinaryOutputAttribsRequest.TryParse(frame, out writeBinaryOutputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = writeBinaryOutputAttribsRequest;
                                        }

                                        break;
                                }

                                break;
                            // Attribute reads use the same layout: one SubCommand constant gates
                            // the branch and the region byte picks the class. Internal regions
                            // again fall through to UndefinedCommand.
                            case ReadAnalogInputAttribsRequest.SubCommand:
                                switch (reader.ReadUInt8())
                                {
                                    case (byte)N2Region.AnalogInput:
                                        ReadAnalogInputAttribsRequest readAnalogInputAttribsRequest;

                                        error = ReadAnalogInputAttribsRequest.TryParse(frame, out readAnalogInputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = readAnalogInputAttribsRequest;
                                        }

                                        break;
                                    case (byte)N2Region.BinaryInput:
                                        ReadBinaryInputAttribsRequest readBinaryInputAttribsRequest;

                                        error = ReadBinaryInputAttribsRequest.TryParse(frame, out readBinaryInputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = readBinaryInputAttribsRequest;
                                        }

                                        break;
                                    case (byte)N2Region.AnalogOutput:
                                        ReadAnalogOutputAttribsRequest readAnalogOutputAttribsRequest;

                                        error = ReadAnalogOutputAttribsRequest.TryParse(frame, out readAnalogOutputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = readAnalogOutputAttribsRequest;
                                        }

                                        break;
                                    case (byte)N2Region.BinaryOutput:
                                        ReadBinaryOutputAttribsRequest readBinaryOutputAttribsRequest;

                                        error = ReadBinaryOutputAttribsRequest.TryParse(frame, out readBinaryOutputAttribsRequest);

                                        if (error == N2Error.None)
                                        {
                                            request = readBinaryOutputAttribsRequest;
                                        }

                                        break;
                                }

                                break;
                        }

                        // A type nibble matching none of the three constants leaves request null
                        // and is reported as UndefinedCommand.
                        break;
                    // Command values 8 and 9, like 3 through 6 further down, are matched but only
                    // break. Request stays null, so they are reported as UndefinedCommand, the
                    // same as values with no case.
                    case 8:
                        break;
                    case 9:
                        break;
                    // Identify has no sub-command; IdentifyRequest.TryParse receives the frame
                    // after only the command nibble has been matched.
                    case (byte)N2Command.Identify:
                        IdentifyRequest identifyRequest;

                        error = IdentifyRequest.TryParse(frame, out identifyRequest);

                        if (error == N2Error.None)
                        {
                            request = identifyRequest;
                        }

                        break;
                    // These cases end the same way as a value with no case at all.
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                }

                // Any path that built no request without a parse error, including an unmatched
                // nibble in any nested switch, is reported as UndefinedCommand.
                if (request == null && error == N2Error.None)
                {
                    // Example: a System frame whose sub-command nibble matches none of the four
                    // cases leaves request null and error None, so this sets UndefinedCommand. A
                    // TryParse failure keeps its own code, because error is then no longer None.
                    error = N2Error.UndefinedCommand;
                }
            }
            catch 
            {
                // The handler catches every exception type raised in the try block, whether from
                // the dispatch reader, a TryParse call or a frame constructor, and discards it.
                // The caller sees only InvalidData.
                error = N2Error.InvalidData;
            }

            // Clears request whenever an error is returned, whichever path set it, so callers can
            // rely on the return value alone.
            if (error != N2Error.None)
            {
                request = null;
            }

            // The result is None with a request, UndefinedCommand, InvalidData, or whatever code a
            // TryParse returned, always with request null in the error cases.
            return error;
        }
    }
}
