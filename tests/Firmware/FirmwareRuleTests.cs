using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using FirmwareUpdate;
using Xunit;

namespace Tests.Firmware
{
	/// <summary>The rules the update rests on: reading Intel HEX records, and FirmwarePort's handshakes with the
	/// bootloader stand-in.</summary>
	public class FirmwareRuleTests : IDisposable
	{
		readonly string m_received = Path.GetTempFileName();

		public void Dispose() { File.Delete(m_received); }

		static IntelHexFile32 Hex(params string[] lines)
		{
			// Joins the lines with CRLF and ends with one, as a hex file on disk would.
			return new IntelHexFile32(new MemoryStream(Encoding.ASCII.GetBytes(string.Join("\r\n", lines) + "\r\n")));
		}

		[Fact]
		public void HexFile_MergesContiguousLinesAndSplitsThemByRecordDataLength()
		{
			IntelHexFile32 file = Hex(FirmwareUpdateTests.Record(0, 4, 0, 8),
				FirmwareUpdateTests.Record(0x100, 0, Enumerable.Range(0, 16).Select(b => (byte)b).ToArray()),
				FirmwareUpdateTests.Record(0x110, 0, Enumerable.Range(16, 4).Select(b => (byte)b).ToArray()),
				FirmwareUpdateTests.Record(0, 1));
			// The 16- and 4-byte records at 0x100 and 0x110 are contiguous. They are expected to
			// come back split into 8, 8 and 4 bytes at 0x100, 0x108 and 0x110.
			file.RecordDataLength = 8;
			IntelHexRecord address = (IntelHexRecord)file.Read();
			// The type 4 record with data 00 08 sets the upper linear base address to 0x0008.
			Assert.Equal(0x0008, address.Fields.UpperLinearBaseAddress);
			string[] rest = Enumerable.Range(0, 4).Select(i => ((IntelHexRecord)file.Read()).RecordString).ToArray();
			Assert.Equal(new[] { FirmwareUpdateTests.Record(0x100, 0, 0, 1, 2, 3, 4, 5, 6, 7), FirmwareUpdateTests.Record(0x108, 0, 8, 9, 10, 11, 12, 13, 14, 15),
				FirmwareUpdateTests.Record(0x110, 0, 16, 17, 18, 19), ":00000001FF" }, rest);
			Assert.True(file.EOF);
			// Once the end-of-file record has been read, EOF is set and Read returns null.
			Assert.Null(file.Read());
		}

		[Fact]
		public void HexFile_MalformedLinesAreRefused()
		{
			// Each line is refused: one is too short, one lacks the colon, one has a non-hex
			// digit, and one claims 8 data bytes but holds 4.
			foreach (string line in new[] { ":0000", "0400000001020304F2", ":04000000010203G4F2", ":0800000001020304F2" })
			{
				FirmwareFileException e = Assert.Throws<FirmwareFileFormatException>(() => Hex(line).Read());
				Assert.StartsWith("File Format Error", e.Message);
			}
		}

		static ConfigurationFile.ExtendedAddressSettings Settings(string xml)
		{
			XmlDocument document = new XmlDocument();
			// transactChar and handshakeTimeout are the same for every settings element built
			// here; callers add block and handshake elements.
			document.LoadXml("<settings><transactChar>?</transactChar><handshakeTimeout>300</handshakeTimeout>" + xml + "</settings>");
			return new ConfigurationFile.ExtendedAddressSettings(document.DocumentElement);
		}

		static FirmwarePort Open(StandIn standIn, byte version)
		{
			MSCOMPort port = new MSCOMPort();
			port.PortName = standIn.PortName;
			FirmwarePort firmwarePort = new FirmwarePort(port);
			firmwarePort.Open();
			firmwarePort.BootloaderVersion = version;
			return firmwarePort;
		}

		static IntelHexRecord Data() { return (IntelHexRecord)Hex(FirmwareUpdateTests.Record(0x20, 0, 1, 2, 3, 4, 5, 6, 7, 8), ":00000001FF").Read(); }

		[Fact]
		public void Bootloader_VersionSyncAndHandshakesPerBlockOrRecord()
		{
			using (StandIn standIn = new StandIn("bootloader", FirmwareUpdateTests.Port, "version=5", "block=4", "terminator=1", "out=" + m_received))
			using (FirmwarePort port = Open(standIn, 5))
			{
				Assert.Equal(5, port.GetBootloaderVersion(3, 500));
				Assert.True(port.Sync());
				// Version 5 takes header, data and checksum as separate parts, each in blocks answered one by one.
				port.UploadRecord(Data(), Settings("<blockSize>4</blockSize><blockHandshake>true</blockHandshake><recordTerminator>true</recordTerminator>"));
			}
			using (StandIn standIn = new StandIn("bootloader", FirmwareUpdateTests.Port, "out=" + m_received))
			using (FirmwarePort port = Open(standIn, 7))
				port.UploadRecord(Data(), Settings("<blockSize>64</blockSize><recordHandshake>true</recordHandshake>"));
			// Both runs use the same out= file, so it is expected to end with the record once per
			// run.
			Assert.Equal(new[] { Data().RecordString, Data().RecordString }, File.ReadAllLines(m_received));
		}

		[Fact]
		public void Bootloader_BadRecordAndNoResponse()
		{
			ConfigurationFile.ExtendedAddressSettings settings = Settings("<blockSize>64</blockSize><recordHandshake>true</recordHandshake>");
			// From version 7 on, a record answered '!' is sent again after a sync.
			using (StandIn standIn = new StandIn("bootloader", FirmwareUpdateTests.Port, "noise=1", "out=" + m_received))
			using (FirmwarePort port = Open(standIn, 7))
				port.UploadRecord(Data(), settings);
			// The record is answered '!' once, is re-sent after a sync, and is written only once.
			Assert.Equal(new[] { Data().RecordString }, File.ReadAllLines(m_received));
			// No answer fails a record, but not the end-of-file record of version 7.
			using (StandIn standIn = new StandIn("bootloader", FirmwareUpdateTests.Port, "silent=1"))
			using (FirmwarePort port = Open(standIn, 7))
			{
				Assert.Equal("No Response from Control.", Assert.Throws<FirmwarePortException>(() => port.UploadRecord(Data(), settings)).Message);
				port.UploadRecord((IntelHexRecord)Hex(":00000001FF").Read(), settings);
			}
		}
	}
}
