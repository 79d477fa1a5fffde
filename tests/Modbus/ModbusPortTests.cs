using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LORRIRIA.Modbus;
using Xunit;

namespace Tests.Modbus
{
	/// <summary>
	/// ModbusPort requests against the boiler controller stand-in (stubs/devices/boiler.py) on /dev/ttyUSB10.
	/// </summary>
	public sealed class BoilerPort : IDisposable
	{
		public readonly StandIn StandIn = new StandIn("boiler", 10, "1:KNSX", "3:PELTARIA");
		public readonly ModbusPort Port = new ModbusPort();

		public BoilerPort()
		{
			Port.Settings.PortName = StandIn.PortName;
			Port.Settings.Parity = ModbusParity.None;
			Port.Settings.Address = 1;
			Assert.True(Port.Open());
		}

		public void Dispose()
		{
			Port.Close();
			StandIn.Dispose();
		}
	}

	public class ModbusPortTests : IClassFixture<BoilerPort>
	{
		readonly ModbusPort m_port;

		public ModbusPortTests(BoilerPort boiler)
		{
			m_port = boiler.Port;
		}

		[Fact]
		public void ReadsHoldingAndInputRegisters()
		{
			var holding = m_port.ReadHoldingRegisters(2, 3);		// 40003 setpoint, 40004 OAR enable, 40005 OAR setpoint
			Assert.Equal(ModbusError.NoError, holding.Error);
			Assert.Equal(new ushort[] { 180, 1, 68 }, holding.Values);

			var inputs = m_port.ReadInputRegisters(3, 0, 2);		// slave 3 (PELTARIA): boilers firing, modulation
			Assert.Equal(ModbusError.NoError, inputs.Error);
			Assert.Equal(new ushort[] { 1, 4550 }, inputs.Values);
		}

		[Fact]
		public void WrittenRegistersReadBack()
		{
			var write = m_port.WriteMultipleRegisters(5, new ushort[] { 7000, 6500, 0 }, 2);
			Assert.Equal(ModbusError.NoError, write.Error);
			Assert.Equal(new ushort[] { 7000, 6500 }, m_port.ReadHoldingRegisters(5, 2).Values);
			// The other slave keeps its own registers.
			Assert.Equal(new ushort[] { 140 }, m_port.ReadHoldingRegisters(3, 5, 1).Values);
		}

		[Fact]
		public void ExceptionResponseIsARequestException()
		{
			var coil = m_port.WriteSingleCoil(0, 0xFF00);			// the boiler has no coils: illegal function
			Assert.Equal(ModbusError.RequestException, coil.Error);
			Assert.Equal(1, coil.ExceptionCode);

			var outside = m_port.ReadInputRegisters(200, 10);		// past 30207: illegal data address
			Assert.Equal(ModbusError.RequestException, outside.Error);
			Assert.Equal(2, outside.ExceptionCode);
			Assert.Null(outside.Values);
		}

		[Fact]
		public void SilentSlaveTimesOut()
		{
			var response = m_port.ReadHoldingRegisters(9, 0, 1);
			Assert.Equal(ModbusError.ResponseTimeout, response.Error);
			// The port still answers the next request.
			Assert.Equal(ModbusError.NoError, m_port.ReadHoldingRegisters(0, 1).Error);
		}

		[Fact]
		public void GarbledReplyIsAnInvalidCRC()
		{
			// An echoing device sends the request back: slave and function match, byte count 0, then the
			// request's own address bytes stand where the reply's CRC should be.
			using (var echo = new StandIn("echo", 12))
			{
				var port = new ModbusPort();
				port.Settings.PortName = echo.PortName;
				port.Settings.Parity = ModbusParity.None;
				Assert.True(port.Open());
				try
				{
					Assert.Equal(ModbusError.InvalidCRC, port.ReadHoldingRegisters(1, 0, 1).Error);
				}
				finally
				{
					port.Close();
				}
			}
		}

		sealed class SentFrames : IModbusDebugWindow
		{
			readonly List<string> m_lines = new List<string>();

			public void AddMessage(string message) { lock (m_lines) m_lines.Add(message); }

			public string[] Wait(string prefix, int count)
			{
				string[] frames = new string[0];
				for (int i = 0; i < 50 && frames.Length < count; i++, Thread.Sleep(100))
					lock (m_lines) frames = m_lines.Where(l => l.StartsWith(prefix)).Distinct().ToArray();
				return frames;
			}
		}

		[Fact]
		public void DataPointWritesSendTheSetValue()
		{
			// Data point writes go out as function 06 through a queued port (the boiler refuses them; the frames sent count).
			using (var boiler = new StandIn("boiler", 12))
			{
				var port = new ModbusQueuedPort();
				var sent = new SentFrames();
				port.DebugWindow = sent;
				port.Settings.PortName = boiler.PortName;
				port.Settings.Parity = ModbusParity.None;
				Assert.True(port.Open());
				try
				{
					var channel = new ModbusDataChannel();
					channel.Port = port;
					channel.ModbusAddress = 1;
					channel.AddUInt16("BMS Heat Demand", 40001);
					channel.AddFloat16("OAR High OA Temperature", 40007, 0.01);
					channel["BMS Heat Demand"].Value = 0;						// not read yet: the zero is still sent
					channel["OAR High OA Temperature"].Value = 1.15;			// 115 steps of 0.01, not 114
					string[] frames = sent.Wait("TX: 01,06,", 2);
					Assert.Equal(2, frames.Length);
					Assert.StartsWith("TX: 01,06,00,00,00,00,", frames[0]);
					Assert.StartsWith("TX: 01,06,00,06,00,73,", frames[1]);
				}
				finally
				{
					port.Close();
				}
			}
		}
	}
}
