/*
 * Byte codes for the packet function field and for read and write sub-functions; members without a
 * value count up from the one before, so ReadData is 0x65 and HeartBeat is 0x68.
 */
namespace LORRIRIA.MelveNix.Packets
{
	public enum MelveNixFunctionCode: byte
	{
		Command = 0x64,
		ReadData,
		WriteData,
		PollBoiler,
		HeartBeat,
	}


	public enum ReadDataSubFunctionCode: byte
	{
		Ping = 0x01,
		MelveNixID,
		Log,
		Setting,
	}


	public enum WriteDataSubFunctionCode: byte
	{
		Setting = 0x01,
	}


}
