using System;
using System.Text;
using System.Threading;
using CommTest;
using LORRIRIA.SerialPort;
using Xunit;

namespace Tests.Core
{
	public class SerialPortTests
	{
		[Fact]
		public void SerialPortListFindsTheStandInPort()
		{
			using (StandIn standIn = new StandIn("echo", 0))
			{
				SerialPortList list = new SerialPortList();
				Assert.True(list.Contains(standIn.PortName));
				SerialPortList.Info info = list[standIn.PortName];
				Assert.Equal("standin", info.Service);
				Assert.Equal("Ports", info.Class);
				Assert.Equal(@"STANDIN\echo", info.HardwareID);
				Assert.Contains(standIn.PortName, info.FriendlyName);
				Assert.False(info.IsModem);
				Assert.False(info.IsFtdiUsbPort);
			}
			Assert.False(new SerialPortList().Contains("/dev/ttyUSB0"));
		}

		[Fact]
		public void MSSerialPortExchangesBytesWithTheStandIn()
		{
			using (StandIn standIn = new StandIn("echo", 1))
			using (MSSerialPort port = new MSSerialPort())
			{
				port.PortName = standIn.PortName;
				port.BaudRate = BaudRate.Baud_9600;
				port.ReceivedBytesThreshold = 1;
				port.Open();
				Assert.True(port.IsOpen);
				// Changing the baud rate on an open port must throw InvalidOperationException.
				Assert.Throws<InvalidOperationException>(() => port.BaudRate = BaudRate.Baud_19200);

				byte[] sent = Encoding.ASCII.GetBytes("hello\r");
				port.Write(sent, sent.Length);
				port.WriteByte(0x7f);
				// Polls for up to 50 × 20 ms = 1 s until all 7 echoed bytes (six of "hello\r" plus
				// 0x7f) are queued, so the reads below do not race the echo.
				for (int i = 0; i < 50 && port.BytesToRead < 7; i++) Thread.Sleep(20);
				byte[] buffer = new byte[16];
				// Only 6 of the 7 bytes are asked for; the seventh stays queued for ReadByte.
				int count = port.Read(buffer, 6);
				Assert.Equal(6, count);
				Assert.Equal("hello\r", Encoding.ASCII.GetString(buffer, 0, count));
				Assert.Equal(0x7f, port.ReadByte());

				// Nothing more comes: a read times out.
				port.ReadTimeout = 200;
				// With the queue empty and a 200 ms timeout, ReadByte must throw TimeoutException
				// rather than block.
				Assert.Throws<TimeoutException>(() => port.ReadByte());
				port.Close();
				Assert.False(port.IsOpen);
			}
		}

		[Fact]
		public void HandshakeRtsIsSetAndReadBack()
		{
			// Neither port is opened, so Handshake must round-trip on a closed port of both
			// classes.
			using (MSSerialPort port = new MSSerialPort())
			using (FtdiUsbSerialPort ftdi = new FtdiUsbSerialPort())
			{
				port.Handshake = Handshake.RTS;
				Assert.Equal(Handshake.RTS, port.Handshake);
				ftdi.Handshake = Handshake.RTS;
				Assert.Equal(Handshake.RTS, ftdi.Handshake);
			}
		}

		[Fact]
		public void PortNameNumberParsesComAndDeviceNames()
		{
			string name; ushort number;
			// The name is split from its trailing digits: "COM12" gives "COM" and 12, and
			// "/dev/ttyUSB0" gives "/dev/ttyUSB" and 0.
			Assert.True(PortNameNumber.TryParse("COM12", out name, out number));
			Assert.Equal("COM", name); Assert.Equal(12, number);
			Assert.True(PortNameNumber.TryParse("/dev/ttyUSB0", out name, out number));
			Assert.Equal("/dev/ttyUSB", name); Assert.Equal(0, number);
			PortNameNumber s1 = new PortNameNumber("/dev/ttyS1");
			Assert.Equal("/dev/ttyS", s1.Name); Assert.Equal(1, s1.Number);
			Assert.Equal("/dev/ttyS1", s1.ToString());
			// These three inputs must be rejected; 70000 is past the ushort maximum of 65535. The
			// constructor throws FormatException for input TryParse rejects.
			Assert.False(PortNameNumber.TryParse("COM", out name, out number));
			Assert.False(PortNameNumber.TryParse("/dev/0", out name, out number));
			Assert.False(PortNameNumber.TryParse("COM70000", out name, out number));
			Assert.Throws<FormatException>(() => new PortNameNumber("/dev/tty"));

			System.Collections.ArrayList list = new System.Collections.ArrayList { new PortNameNumber("COM10"), new PortNameNumber("/dev/ttyUSB2"), new PortNameNumber("COM3") };
			// ArrayList.Sort goes through IComparable. COM10 must land after COM3, which holds
			// only if the numbers compare as numbers, since as text "COM10" sorts before "COM3".
			list.Sort();
			Assert.Equal("/dev/ttyUSB2 COM3 COM10", string.Join(" ", list.ToArray()));
		}
	}
}
