/*
 * Converts between zero-based Modbus register numbers and PLC-style addresses, validates slave and
 * PLC addresses, computes the Modbus RTU CRC-16 and maps error codes to text. A PLC address is a
 * per-table base (1, 10001, 30001, 40001) plus a register number from 0 to 9998, and the range
 * checks, type detection and both conversions all derive from these bases. Failed conversions
 * throw ModbusException. All members are static and keep no state.
 */
namespace LORRIRIA.Modbus
{
    using System;

    public static class ModbusTool
    {
        private const ushort PLCADDRESS_COILS = 1;
        private const ushort PLCADDRESS_DISCRETEINPUTS = 10001;
        private const ushort PLCADDRESS_INPUTREGISTERS = 30001;
        private const ushort PLCADDRESS_HOLDINGREGISTERS = 40001;
        private const ushort PLCADDRESS_MINREGISTER = 0;
        private const ushort PLCADDRESS_MAXREGISTER = 9998;
        public const byte MODBUSADDRESS_MIN = 1;
        public const byte MODBUSADDRESS_MAX = 247;
        public const byte MODBUSADDRESS_BROADCAST = 0;

        /// <summary>
        /// Adds a zero-based register number to a table's base, so register 5 with base 40001 gives
        /// 40006. Numbers above 9998 throw AddressOutOfRange, which keeps the sum inside that
        /// table's range and inside ushort.
        /// </summary>
        private static ushort GetPlcAddress(ushort baseAddress, ushort register)
        {
            if (!InRange(PLCADDRESS_MINREGISTER, PLCADDRESS_MAXREGISTER, register))
            {
                throw new ModbusException(ModbusError.AddressOutOfRange);
            }
            return (ushort) (baseAddress + register);
        }

        public static byte LoByte(ushort u)
        {
            return (byte) (u & 0xff);
        }

        public static byte HiByte(ushort u)
        {
            return (byte) ((u >> 8) & 0xff);
        }

        /// <summary>
        /// Exchanges the two bytes: 0x1234 shifted left gives 0x123400, ORing in the high byte 0x12
        /// gives 0x123412, and the ushort cast drops the top byte to leave 0x3412.
        /// </summary>
        public static ushort SwapBytes(ushort u)
        {
            return (ushort) ((u << 8) | HiByte(u));
        }

        /// <summary>
        /// Classifies the address with GetPlcRegisterType, then subtracts that table's base: 40006
        /// gives register 5 and 1 gives coil 0. Addresses outside all four ranges classify as
        /// Unknown and throw InvalidRegisterType.
        /// </summary>
        public static ushort PlcToRegisterAddress(ushort plcAddress)
        {
            ushort baseAddress;
            switch (GetPlcRegisterType(plcAddress))
            {
                case ModbusRegisterType.Coil:
                    baseAddress = PLCADDRESS_COILS;
                    break;

                case ModbusRegisterType.DiscreteInput:
                    baseAddress = PLCADDRESS_DISCRETEINPUTS;
                    break;

                case ModbusRegisterType.HoldingRegister:
                    baseAddress = PLCADDRESS_HOLDINGREGISTERS;
                    break;

                case ModbusRegisterType.InputRegister:
                    baseAddress = PLCADDRESS_INPUTREGISTERS;
                    break;

                default:
                    throw new ModbusException(ModbusError.InvalidRegisterType);
            }
            return (ushort) (plcAddress - baseAddress);
        }

        /// <summary>
        /// Inverse of PlcToRegisterAddress; Unknown or any other unlisted type falls out of the
        /// switch and throws InvalidRegisterType.
        /// </summary>
        public static ushort RegisterToPlcAddress(ModbusRegisterType type, ushort register)
        {
            switch (type)
            {
                case ModbusRegisterType.Coil:
                    return GetPlcAddress(PLCADDRESS_COILS, register);

                case ModbusRegisterType.DiscreteInput:
                    return GetPlcAddress(PLCADDRESS_DISCRETEINPUTS, register);

                case ModbusRegisterType.HoldingRegister:
                    return GetPlcAddress(PLCADDRESS_HOLDINGREGISTERS, register);

                case ModbusRegisterType.InputRegister:
                    return GetPlcAddress(PLCADDRESS_INPUTREGISTERS, register);
            }
            throw new ModbusException(ModbusError.InvalidRegisterType);
        }

        /// <summary>
        /// Inclusive at both ends.
        /// </summary>
        public static bool InRange(ushort low, ushort high, ushort u)
        {
            return ((low <= u) && (u <= high));
        }

        /// <summary>
        /// Accepts slave addresses 1 to 247; the broadcast address 0 is rejected.
        /// </summary>
        public static bool IsValidModbusAddress(ushort address)
        {
            return InRange(MODBUSADDRESS_MIN, MODBUSADDRESS_MAX, address);
        }

        /// <summary>
        /// True when the address lies in any of the four tables' ranges; gaps such as 0 or 20000 to
        /// 29999 return false.
        /// </summary>
        public static bool IsValidPlcAddress(ushort address)
        {
            return (IsValidPlcAddress(ModbusRegisterType.Coil, address) || (IsValidPlcAddress(ModbusRegisterType.DiscreteInput, address) || (IsValidPlcAddress(ModbusRegisterType.HoldingRegister, address) || IsValidPlcAddress(ModbusRegisterType.InputRegister, address))));
        }

        /// <summary>
        /// Upper bounds are base plus 9998 (0x270f is 9999, 0x4e1f is 19999, 0x9c3f is 39999,
        /// 0xc34f is 49999), matching the limit in GetPlcAddress. Unknown throws instead of
        /// returning false.
        /// </summary>
        public static bool IsValidPlcAddress(ModbusRegisterType type, ushort address)
        {
            switch (type)
            {
                case ModbusRegisterType.Coil:
                    return InRange(PLCADDRESS_COILS, 0x270f, address);

                case ModbusRegisterType.DiscreteInput:
                    return InRange(PLCADDRESS_DISCRETEINPUTS, 0x4e1f, address);

                case ModbusRegisterType.HoldingRegister:
                    return InRange(PLCADDRESS_HOLDINGREGISTERS, 0xc34f, address);

                case ModbusRegisterType.InputRegister:
                    return InRange(PLCADDRESS_INPUTREGISTERS, 0x9c3f, address);
            }
            throw new ModbusException(ModbusError.InvalidRegisterType);
        }

        /// <summary>
        /// The four ranges do not overlap, so the order of checks does not change the result;
        /// anything outside them, e.g. 50000, returns Unknown instead of throwing.
        /// </summary>
        public static ModbusRegisterType GetPlcRegisterType(ushort plcAddress)
        {
            if (IsValidPlcAddress(ModbusRegisterType.Coil, plcAddress))
            {
                return ModbusRegisterType.Coil;
            }
            if (IsValidPlcAddress(ModbusRegisterType.DiscreteInput, plcAddress))
            {
                return ModbusRegisterType.DiscreteInput;
            }
            if (IsValidPlcAddress(ModbusRegisterType.InputRegister, plcAddress))
            {
                return ModbusRegisterType.InputRegister;
            }
            if (IsValidPlcAddress(ModbusRegisterType.HoldingRegister, plcAddress))
            {
                return ModbusRegisterType.HoldingRegister;
            }
            return ModbusRegisterType.Unknown;
        }

        /// <summary>
        /// Modbus RTU CRC-16 over the first length bytes: starts at 0xFFFF, XORs each byte into the
        /// low byte, then shifts right eight times, XORing in the reflected polynomial 0xA001
        /// whenever a 1 bit drops out. Length 0 returns 0xFFFF; a length beyond the buffer throws
        /// IndexOutOfRangeException. Modbus frames carry the result low byte first.
        /// </summary>
        public static ushort CRC16(byte[] buffer, int length)
        {
            ushort crc = 0xffff;
            for (int i = 0; i < length; i++)
            {
                ushort value = (ushort) (crc ^ buffer[i]);
                for (int j = 0; j <= 7; j++)
                {
                    ushort lowBit = (ushort) (value & 1);
                    value = (ushort) (value >> 1);
                    if (lowBit == 1)
                    {
                        value = (ushort) (value ^ 0xa001);
                    }
                }
                crc = value;
            }
            return crc;
        }

        /// <summary>
        /// ResponseDataError, Unknown and any value without a case fall through to the generic
        /// message.
        /// </summary>
        public static string GetErrorMessage(ModbusError error)
        {
            switch (error)
            {
                case ModbusError.NoError:
                    return "No error.";

                case ModbusError.ResponseTimeout:
                    return "No Response.";

                case ModbusError.UnexpectedSlave:
                    return "Unexpected Slave Address in response.";

                case ModbusError.UnexpectedFunction:
                    return "Unexpected Function Code in response.";

                case ModbusError.RequestException:
                    return "A request Exception has occured.";

                case ModbusError.InvalidCRC:
                    return "Invalid CRC in Response.";

                case ModbusError.NoResponseFromBroadcast:
                    return "There is no response from a Broadcast Request.";

                case ModbusError.AddressOutOfRange:
                    return "Address is out of range.";

                case ModbusError.InvalidRegisterType:
                    return "Invalid register type.";
            }
            return "An unknown error has occurred";
        }

        /// <summary>
        /// Clamps into 1 to 247: 0, the broadcast address, becomes 1 and 250 becomes 247.
        /// </summary>
        public static byte MakeValidModbusAddress(byte address)
        {
            address = Math.Max(address, MODBUSADDRESS_MIN);
            return Math.Min(address, MODBUSADDRESS_MAX);
        }
    }
}
