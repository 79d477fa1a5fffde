/*
 * Checks LORRIRIA.N2's ASCII frames against known byte strings. Requests are written to text
 * through the Text helper, and replies are parsed from bytes through Bytes. Several cases write a
 * frame and then parse it back, or parse one and write it again, so that writing and parsing are
 * shown to agree. Each frame ends in two hex digits that give the low byte of the sum of the
 * characters between its start character and that checksum.
 */
using System.Text;
using LORRIRIA.N2;
using Xunit;

namespace Tests.N2
{
	/// <summary>Rules of LORRIRIA.N2's frames: checksum, parsing, replies matched to requests, error replies.</summary>
	public class N2MessageTests
	{
		/// <summary>
		/// Sizes the buffer from message.Length and writes through N2FrameWriter, so a Length that
		/// disagrees with what Write produces shows up in the text.
		/// </summary>
		static string Text(N2Message message)
		{
			byte[] frame = new byte[message.Length];
			message.Write(new N2FrameWriter(frame));
			return Encoding.ASCII.GetString(frame);
		}

		static byte[] Bytes(string text)
		{
			return Encoding.ASCII.GetBytes(text);
		}

		[Fact]
		public void RequestChecksumIsLowByteOfTheCharactersAfterTheStart()
		{
			// '6' 0x36 + '4' 0x34 + 'F' 0x46 = 0xB0
			Assert.Equal(">64FB0\r", Text(new IdentifyRequest { Address = 100 }));
			// The sum of "64110103" is 0x190, so its low byte 0x90 becomes the checksum.
			Assert.Equal(">6411010390\r", Text(new ReadAnalogInputRequest(AnalogInputAttribute.AnalogValue) { Address = 100, ObjectNumber = 1 }));
			Assert.Equal(">6473030198\r", Text(new OverrideReleaseRequest(N2Region.AnalogOutput) { Address = 100, ObjectNumber = 1 }));
		}

		[Fact]
		public void ResponseParsesByLengthAndChecksOurChecksum()
		{
			ReadAnalogInputResponse response;
			// The sum of "0242F00000" is 0x1FE, giving FE; the eight hex digits 42F00000 are the
			// IEEE single-precision value 120.
			Assert.Equal(N2Error.None, ReadAnalogInputResponse.TryParse(Bytes("A0242F00000FE\r"), out response));
			Assert.Equal(ReadAnalogInputResponse.MessageFormat.StatusAndValue, response.Format);
			Assert.Equal(120f, response.AnalogValue);
			Assert.True(response.Status.OverrideActive);

			// Changing only the checksum to FD fails with Checksum and leaves the out value null.
			Assert.Equal(N2Error.Checksum, ReadAnalogInputResponse.TryParse(Bytes("A0242F00000FD\r"), out response));
			Assert.Null(response);
			// The checksum alone is not enough: a data field that is too short for the layout
			// gives DataField.
			Assert.Equal(N2Error.DataField, ReadAnalogInputResponse.TryParse(Bytes("A0242F0FD\r"), out response));
			// The constructor throws on the same frame that TryParse reports as a checksum error.
			Assert.Throws<N2ErrorException>(() => new ReadAnalogInputResponse(Bytes("A0242F00000FD\r")));
			Assert.Equal(120f, new ReadAnalogInputResponse(Bytes("A0242F00000FE\r")).AnalogValue);
			StatusUpdateResponse statusUpdate;
			Assert.Equal(N2Error.None, StatusUpdateResponse.TryParse(Bytes("AMelveNix Boiler 0010000349\r"), out statusUpdate));
		}

		[Fact]
		public void ResponsesWriteTheFramesTheyParse()
		{
			StatusUpdateResponse statusUpdate;
			StatusUpdateResponse.TryParse(Bytes("AMelveNix Boiler 0010000349\r"), out statusUpdate);
			Assert.Equal("AMelveNix Boiler 0010000349\r", Text(statusUpdate));
			// Parsing through TryParse and parsing through the constructor must both give back the
			// exact input frame.
			Assert.Equal("AMelveNix Boiler 0010000349\r", Text(new StatusUpdateResponse(Bytes("AMelveNix Boiler 0010000349\r"))));
			// '0' 0x30 + '4' 0x34 + '0' 0x30 + '3' 0x33 + '4' 0x34 + '2' 0x32 = 0x12D
			Assert.Equal("A0403422D\r", Text(new PollResponse(PollResponse.MessageFormat.BinaryCos) { Region = N2Region.BinaryOutput, ObjectNumber = 3, Status = 0x42 }));
		}

		[Fact]
		public void InternalIntegerReplyIsStatusAndFourHexDigits()
		{
			ReadInternalParameterResponse response;
			// FFFE is read as a signed 16-bit value, which is -2; the sum of "00FFFE" is 0x177,
			// giving 77.
			Assert.Equal(N2Error.None, ReadInternalParameterResponse.TryParse(Bytes("A00FFFE77\r"), out response));
			Assert.Equal(ReadInternalParameterResponse.MessageFormat.IntegerValue, response.Format);
			Assert.Equal(-2, response.IntegerValue);
		}

		[Fact]
		public void ReplyOfTheWrongLayoutDoesNotAnswerTheRequest()
		{
			ResponseMessage response;
			var configuration = new ReadAnalogInputRequest(AnalogInputAttribute.Configuration);
			// A request for the configuration attribute turns down a status-and-value reply, even
			// though that reply has a valid checksum.
			Assert.False(configuration.TryParseResponse(Bytes("A0242F00000FE\r"), out response));
			// The sum of "01" is 0x61, so this short reply carries a valid checksum.
			Assert.True(configuration.TryParseResponse(Bytes("A0161\r"), out response));
			Assert.True(new OverrideBinaryOutputRequest().TryParseResponse(Bytes("A\r"), out response));
			Assert.IsType<OverrideBinaryOutputResponse>(response);
		}

		[Fact]
		public void ErrorRepliesCarryTheirCode()
		{
			ErrorMessage error;
			Assert.Equal(N2Error.None, ErrorMessage.TryParse(Bytes("N10\r"), out error));
			Assert.Equal(N2Error.InvalidData, error.Error);
			Assert.Equal(N2Error.None, ErrorMessage.TryParse(Bytes("N00\r"), out error));
			Assert.Equal(N2Error.Reset, error.Error);
			// The return value reports the parse result, and error.Error holds the code the reply
			// carries; an unknown code fails the parse with InvalidData.
			Assert.Equal(N2Error.InvalidData, ErrorMessage.TryParse(Bytes("N77\r"), out error));
		}

		[Fact]
		public void FactoryParsesRequestsOfOtherMasters()
		{
			RequestMessage request;
			Assert.Equal(N2Error.None, MessageFactory.TryParseRequest(Bytes(Text(new PollRequest(true) { Address = 7 })), out request));
			Assert.IsType<PollRequest>(request);
			Assert.True(((PollRequest)request).Acknowledge);
			Assert.Equal(N2Error.None, MessageFactory.TryParseRequest(Bytes(Text(new SynchTimeRequest { Address = 7 })), out request));
			Assert.IsType<SynchTimeRequest>(request);
			Assert.Equal(N2Error.None, MessageFactory.TryParseRequest(Bytes(Text(new OverrideReleaseRequest(N2Region.InternalFloat) { Address = 7, ObjectNumber = 2 })), out request));
			Assert.Equal(N2Region.InternalFloat, ((OverrideReleaseRequest)request).Region);
			Assert.Equal(N2Error.None, MessageFactory.TryParseRequest(Bytes(Text(new OverrideAnalogOutputRequest { Address = 7, ObjectNumber = 1, Value = 5f })), out request));
			Assert.IsType<OverrideAnalogOutputRequest>(request);
			// The checksum 9A matches "073", so the rejection comes from the command and not from
			// the checksum.
			Assert.Equal(N2Error.UndefinedCommand, MessageFactory.TryParseRequest(Bytes(">0739A\r"), out request));
			Assert.Null(request);
			// A frame too short to hold an address and checksum is InvalidData rather than
			// UndefinedCommand.
			Assert.Equal(N2Error.InvalidData, MessageFactory.TryParseRequest(Bytes(">0\r"), out request));
		}

		[Fact]
		public void StatusBitsReadAndWrite()
		{
			// Turns on bit 2 of 1001, giving 1101.
			Assert.Equal(0x0D, N2DataBits.SetBits(0x09, 1, 2, 1));
			// 0x50 is 0101 0000; its three bits starting at bit 4 read 101, which is 5.
			Assert.Equal(5, N2DataBits.GetBits(0x50, 4, 3));
			// Bits are written most significant first.
			Assert.Equal("01000010", N2DataBits.ToString(0x42));
			var status = new BinaryOutputStatus(0x42);
			Assert.True(status.CurrentState && status.OverrideActive && status.Reliable);
			var configuration = new AnalogOutputConfiguration(0xFF);
			Assert.Equal(1, configuration.Value);
			// Clearing CosEnabled drops Value from 1 to 0, which ties that flag to bit 0.
			configuration.CosEnabled = false;
			Assert.Equal(0, configuration.Value);
		}
	}
}
