/*
 * Checksum-failure exception whose only constructor gives its base class a fixed message.
 */
namespace FirmwareUpdate
{
	public class IntelHexRecordChecksumException : FirmwareFileException
	{
		public IntelHexRecordChecksumException() : base("Checksum Error") {}
	}
}
