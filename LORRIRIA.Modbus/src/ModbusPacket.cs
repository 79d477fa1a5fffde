namespace LORRIRIA.Modbus
{
	/// <summary>
	/// Field lengths of a Modbus RTU frame, for packets that size their buffers from them (014 MelveNix
	/// packets): one slave address byte, one function code byte, two CRC bytes.
	/// </summary>
	public static class ModbusPacket
	{
		public const byte LENGTH_SLAVEADDRESS = 1;
		public const byte LENGTH_FUNCTIONCODE = 1;
		public const byte LENGTH_CRC = 2;
	}
}
