/*
 * Builds the Modbus data channel and the user-interface objects for the KNSX product family.
 * CreateDataChannel first registers the register address ranges, then adds one typed entry per
 * item of a DataPointInfoList built from the product ID and firmware version, and finally locks
 * the channel. CreateDataPointList builds that same kind of list separately. The explorer and form
 * factories pass this library instance on to the objects they create. Member forms are built only
 * for member numbers that Boilers.IsMember accepts.
 */
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.KNSX
{

    class Library : MelveNixLibrary
    {
        /// <summary>
        /// The public constructor fixes the family to KNSX, while the protected overload lets a
        /// derived family reuse this library.
        /// </summary>
        public Library() : base(MelveNixProductFamily.KNSX) { }

        /// <summary>For a family that runs on this library with forms of its own (FIII).</summary>
        protected Library(MelveNixProductFamily family) : base(family) { }

        /// <summary> 
        /// Creates the MelveNix data channel.
        /// </summary>
        /// <param name="productID">MelveNixProductID.</param>
        /// <param name="firmwareVersion">The firmware version.</param> 
        public override MelveNixDataChannel CreateDataChannel(MelveNixProductID productID, string firmwareVersion)
        {
            DataPointInfoList deviceDataPointList = new DataPointInfoList(productID, firmwareVersion);
            MelveNixDataChannel dc = new MelveNixDataChannel(productID, firmwareVersion, deviceDataPointList);
            // The widest ranges below span exactly this many addresses; for example, 30016 to
            // 30047 inclusive is 32 registers.
            dc.MaxRegistersPerRange = 32;

            //HoldingStatus
            dc.AddAddressRange(40001, 40017, 2, 3);

            //DeviceInfo
            dc.AddAddressRange(30001, 30015, 2, 4);

            //Commands
            dc.AddAddressRange(30016, 30047, 2, 2);

            //Configuration
            dc.AddAddressRange(30048, 30079, 30, 16); 

            //Sensors (Status)
            dc.AddAddressRange(30080, 30095, 5, 8);

            //Sensors (Values)
            dc.AddAddressRange(30096, 30111, 5, 16);
            
            //Sensors (Calibration)
            dc.AddAddressRange(30112, 30127, 5, 16);

            //Faults
            dc.AddAddressRange(30128, 30159, 30, 16);

            //LastStatus
            dc.AddAddressRange(30176, 30191, 60, 1);

            //ActiveStatus
            dc.AddAddressRange(30192, 30207, 60, 1);

            // Each data point is added according to its Modbus type. Bit entries also carry a bit
            // index, and the 32-bit types take both a low and a high address. The 16-bit float
            // types take a multiplier.
            foreach (MelveNixDataPointInfo item in deviceDataPointList)
            {
                switch (item.ModbusDataType)
                {
                    case ModbusDataType.Bit:
                        dc.AddBit(item.Name, item.LowAddress, item.Bit, item.Units);
                        break;
                    case ModbusDataType.Int16:
                        dc.AddInt16(item.Name, item.LowAddress, item.Units);
                        break;
                    case ModbusDataType.Int32:
                        dc.AddInt32(item.Name, item.LowAddress, item.HighAddress, item.Units);
                        break;
                    case ModbusDataType.UInt16:
                        dc.AddUInt16(item.Name, item.LowAddress, item.Units);
                        break;
                    case ModbusDataType.UInt32:
                        dc.AddUInt32(item.Name, item.LowAddress, item.HighAddress, item.Units);
                        break;
                    case ModbusDataType.Float16:
                        dc.AddFloat16(item.Name, item.LowAddress, item.Multiplier, item.Units);
                        break;
                    case ModbusDataType.UFloat16:
                        dc.AddUFloat16(item.Name, item.LowAddress, item.Multiplier, item.Units);
                        break;
                    // Any type not listed here throws. One unsupported item stops the whole build
                    // before Lock runs, so no channel is returned.
                    default:
                        throw new System.Exception(string.Format("Unsupported DataChannel Type: {0}", item.ModbusDataType.ToString()));
                }
            };

            //This MelveNix DataChannel is now locked out for changes
            dc.Lock(GetType().FullName);

            // The channel is returned already locked, so callers can't add ranges or points to it
            // afterwards.
            return dc;
        }

        /// <summary> 
        /// Creates a list of the objects that make up the MelveNix data channel.
        /// </summary>
        /// <param name="productID">MelveNixProductID.</param>
        /// <param name="firmwareVersion">The firmware version.</param>
        public override MelveNixDataPointInfoList CreateDataPointList(MelveNixProductID productID, string firmwareVersion)
        {
            // Each call builds a new list from the same inputs that CreateDataChannel uses. The
            // result is a separate object from the list held by any channel.
            return new DataPointInfoList(productID, firmwareVersion);
        }

        public override void Close()
        {
            base.Close();
        }

        public override IMelveNixDeviceExplorer CreateDeviceExplorer(MelveNixProductID productID, string firmwareVersion)
        { 
            // The explorer receives this library instance, so it can reach the library's other
            // factory methods.
            return new DeviceExplorer(this, productID, firmwareVersion);
        }

        public override IMelveNixForm CreateMasterForm(MelveNixProductID productID, string firmwareVersion)
        {
            return new MasterForm(this, productID, firmwareVersion);
        }

        public override IMelveNixForm CreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion)
        {
            // When Boilers.IsMember rejects the member byte, the method returns null rather than
            // throwing, so callers must check for null before using the result.
            if (Boilers.IsMember(member))
                return new MemberForm(this, member, productID, firmwareVersion);
            else
                return null;
        }

    }
}
