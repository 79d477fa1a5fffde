using System;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace LORRIRIA.LDV
{
#if false // repeats LDVCode.cs, the codes LDVPort uses; left out of the build (README.md)
    /// <summary>
    /// Valid codes returned by LDV functions to return status.
    /// </summary>
    public enum LDVCode
    {
        /// <summary>
        /// Function was successfull.
        /// </summary>
        LDV_OK = 0,
        /// <summary>
        /// Bad node ID was passed to driver.
        /// </summary>
        LDV_BAD_NODE_ID,
        /// <summary>
        /// Buffer is too small to hold resulting data.
        /// </summary>
        LDV_BUFFER_TOO_SMALL,
        /// <summary>
        /// Not enough memory to perform the operation attempted
        /// be the driver.
        /// </summary>
        LDV_NOT_ENOUGH_MEMORY,
        /// <summary>
        /// Unable to load a driver that matches the driver
        /// ID provided to ldv_open.
        /// </summary>
        LDV_DRIVER_NOT_FOUND,
        /// <summary>
        /// A parameter that was passed into one of the LDV functions
        /// is invalid.
        /// </summary>
        LDV_INVALID_PARAMETER,
        /// <summary>
        /// The system is out of resources to complete the operation
        /// attempted by the driver.
        /// </summary>
        LDV_OUT_OF_RESOURCES,
        /// <summary>
        /// The operation could not be completed due to time
        /// constraints.
        /// </summary>
        LDV_TIMED_OUT,
        /// <summary>
        /// The version of the driver that is currently loaded is
        /// not supported.
        /// </summary>
        LDV_DRIVER_VERSION_ERROR,
        /// <summary>
        /// There are too many read calls in the queue, no more read
        /// calls can be made until one completes (not applicable to
        /// Windows platforms).
        /// </summary>
        LDV_TOO_MANY_READS,
        /// <summary>
        /// The driver can not lock the memory provided by the user
        /// to the driver.  The memory is for data generated as a
        /// result of driver action.
        /// </summary>
        LDV_NO_LOCK,
        /// <summary>
        /// An error has occured that is not one of the above error
        /// codes and should not occur.
        /// </summary>
        LDV_UNKNOWN_ERROR,
        /// <summary>
        /// One of the required arguments was null.
        /// </summary>
        LDVARGUMENTNULL = 20000,
        /// <summary>
        /// One of the arguments was out of range.
        /// </summary>
        LDVARGUMENTOUTOFRANGE,
        /// <summary>
        /// Buffer is read only.
        /// </summary>
        LDVBUFFERREADONLY,
        /// <summary>
        /// Invalid data.
        /// </summary>
        LDVINVALIDDATA,
        /// <summary>
        /// Invalid format.
        /// </summary>
        LDVINVALIDFORMAT,
        /// <summary>
        /// Object has is not completely loaded.
        /// </summary>
        LDVNOTCOMPLETELYLOADED,
        /// <summary>
        /// Not implemented.
        /// </summary>
        LDVNOTIMPLEMENTED,
        /// <summary>
        /// Stream is not readable.
        /// </summary>
        LDVSTREAMNOTREADABLE,
        /// <summary>
        /// Stream is not writable.
        /// </summary>
        LDVSTREAMNOTWRITABLE,
        /// <summary>
        /// Stream is not long enough.
        /// </summary>
        LDVSTREAMNOTBIGENOUGH,
        /// <summary>
        /// LDV Library is not properly Licensed.
        /// </summary>
        LDVNOTLICENSED,
        /// <summary>
        /// Invalid ExplicitMsg
        /// </summary>
        LDVINVALIDEXPLICITMSG,
        /// <summary>
        /// Invalid ExplicitMsgHeader
        /// </summary>
        LDVINVALIDEXPLICITMSGHEADER,
        /// <summary>
        /// Invalid NetVarHeader
        /// </summary>
        LDVINVALIDNETVARHEADER,
        /// <summary>
        /// Invalid NIHeader
        /// </summary>
        LDVINVALIDNIHEADER,
        /// <summary>
        /// Invalid UnprocessedNvMsg
        /// </summary>
        LDVINVALIDUNPROCESSEDNVMSG,
        /// <summary>
        /// Invalid ReceiveBroadcastAddress
        /// </summary>
        LDVINVALIDRECEIVEBROADCASTADDRESS,
        /// <summary>
        /// Invalid ReceiveGroupAddress
        /// </summary>
        LDVINVALIDRECEIVEGROUPADDRESS,
        /// <summary>
        /// Invalid ReceiveNeuronIDAddress
        /// </summary>
        LDVINVALIDRECEIVENEURONIDADDRESS,
        /// <summary>
        /// Invalid ReceiveSubnetNodeAddress
        /// </summary>
        LDVINVALIDRECEIVESUBNETNODEADDRESS,
        /// <summary>
        /// Invalid ResponseGroupAddress
        /// </summary>
        LDVINVALIDRESPONSEGROUPADDRESS,
        /// <summary>
        /// Invalid ResponseSubnetNodeAddress
        /// </summary>
        LDVINVALIDRESPONSESUBNETNODEADDRESS,
        /// <summary>
        /// Invalid SendBroadcastAddress
        /// </summary>
        LDVINVALIDSENDBROADCASTADDRESS,
        /// <summary>
        /// Invalid SendGroupAddress
        /// </summary>
        LDVINVALIDSENDGROUPADDRESS,
        /// <summary>
        /// Invalid SendSubnetNodeAddress
        /// </summary>
        LDVINVALIDSENDSUBNETNODEADDRESS,
        /// <summary>
        /// Invalid SendNeuronIDAddress
        /// </summary>
        LDVINVALIDSENDNEURONIDADDRESS,
        /// <summary>
        /// Invalid SendLocalAddress
        /// </summary>
        LDVINVALIDSENDLOCALADDRESS,
        /// <summary>
        /// Invalid SendImplicitAddress
        /// </summary>
        LDVINVALIDSENDIMPLICITADDRESS,
        /// <summary>
        /// SIData has errors.
        /// </summary>
        LDVSIDATAHASERRORS,
        /// <summary>
        /// SIData is already complete.
        /// </summary>
        LDVSIDATAALREADYCOMPLETE,
    }
#endif

    /// <summary>
    /// Encapsulates the functions in Ldv32.dll which wrap the LDV library.
    /// </summary>
    public static class LDV32
    {
        /// <summary>
        /// Maximum number of bytes allowed in application buffer, CMD + DATA. 
        /// </summary>
        public const int MAX_APPBUFFER_LENGTH = 257;
        /// <summary>
        /// Size of message header in application buffer.
        /// </summary>
        public const byte MSGHDR_LENGTH = 3;
        /// <summary>
        /// Size of implicit or empty address field.
        /// </summary>
        public const byte ADDRDTL_LENGTH = 11;
        /// <summary>
        /// Maximum number of bytes to define message data.
        /// </summary>
        public const byte MAX_NETMSG_DATA = 228;
        /// <summary>
        /// Maximum number of bytes to define NV data byte stream.
        /// </summary>
        public const byte MAX_NETVAR_DATA = 31;
        /// <summary>
        /// Closes the specified LDV driver. 
        /// </summary>
        /// <param name="handle">Handle of an open LDV driver as returned by <see cref="LDV32.Open(string,out short)"/>.</param>
        /// <returns>LDV_OK if the driver was closed successfully.</returns>
        public static LDVCode Close(Int16 handle)
        {
            // Returns the driver's status code unchanged; the handle should not be used again
            // after this call.
            return _ldv_close(handle);
        }
        [DllImport("Ldv32", EntryPoint = "ldv_close")]
        extern static LDVCode _ldv_close(Int16 handle);

        /// <summary>
        /// Retrieves the current version of the LDV library.
        /// </summary>
        /// <returns>Version number in the form x.xx</returns>
        public static string GetVersion()
        {
            // The driver returns a pointer to an ANSI string that it owns. The text is copied into
            // a managed string, and the pointer itself is never freed here.
            IntPtr ptr = _ldv_get_version();
            return Marshal.PtrToStringAnsi(ptr);
        }
        /// <summary>
        /// Gets the version of the LDV library.
        /// </summary>
        [DllImport("Ldv32", EntryPoint="ldv_get_version")]
        extern static IntPtr _ldv_get_version();
        
        /// <summary>
        /// Open up a driver with the specified id.
        /// </summary>
        /// <param name="id">Identifies which VNI you are going to open (in the form of 'ldv_USB_0').</param>
        /// <param name="handle">The id of the driver opened up.</param>
        /// <returns>LDV_OK if the driver was successfully opened.</returns>
        public static LDVCode Open(string id, out Int16 handle)
        {
            // The id is marshalled as an ANSI string (LPStr). The handle is only meaningful when
            // the returned code is LDV_OK.
            return _ldv_open(id, out handle);
        }
        [DllImport("Ldv32", EntryPoint = "ldv_open")]
        extern static LDVCode _ldv_open([MarshalAs(UnmanagedType.LPStr)] string id, out Int16 handle);
        
        /// <summary>
        /// Retrieves a message.
        /// </summary>
        /// <param name="handle">Handle of an open LDV driver as returned by <see cref="LDV32.Open(string,out short)"/>.</param>
        /// <param name="message">Pointer to the buffer into which the message will be written.</param>
        /// <returns>LDV_OK if there was a message read successfully.</returns>
        public static LDVCode Read(Int16 handle, Byte[] message)
        {
            // The driver writes into unmanaged memory, so a block the same size as the caller's
            // array is allocated for it. The array length is also the capacity passed to the
            // driver.
            IntPtr hmsg = Marshal.AllocHGlobal(message.Length);
            // The caller's array is zeroed first, so bytes the driver does not fill read as zero.
            // If the read fails, the array stays all zeros.
            Array.Clear(message, 0, message.Length);
            Marshal.Copy(message, 0, hmsg, message.Length);

            // The length is cast to Int16, so arrays longer than 32767 bytes wrap to a wrong
            // length. The driver's buffers fit within MAX_APPBUFFER_LENGTH (257).
            LDVCode code = _ldv_read(handle, hmsg, (Int16)message.Length);
            // Data is copied back only on LDV_OK. On any other code the caller keeps the zeroed
            // array.
            if (code == LDVCode.LDV_OK)
            {
                Marshal.Copy(hmsg, message, 0, message.Length);
            }
            // The unmanaged block is freed on every path that returns normally. If an exception is
            // thrown between the allocation and this line, the block is not freed.
            Marshal.FreeHGlobal(hmsg);
            return code;
        }
        [DllImport("Ldv32", EntryPoint = "ldv_read")]
        extern static LDVCode _ldv_read(Int16 handle, IntPtr msg, Int16 length);

        /// <summary>
        /// Used to register an event to signal when a message has been
        /// received.  This is only supported under the Win32 API, users
        /// can use this function to avoid continousely polling on the 
        /// <see cref="LDV32.Read(short,byte[])"/> function.
        /// </summary>
        /// <param name="handle">Handle of an open LDV driver as returned by <see cref="LDV32.Open(string,out short)"/>.</param>
        /// <param name="eventHandle">
        /// Event handle created by calling the CreateEvent Windows function.  Pass NULL to 
        /// cancel a previously registered event.
        /// </param>
        /// <returns>LDV_OK if the event was registered successfully.</returns>
        /// <remarks>
        /// The Non-blocking read allows an application to have more flexibility in structuring
        /// its message handling code.  If an event is registered, the application can mimic
        /// the blocking call using the Win32 function, WaitForSingleObject.  WaitForSingleObject
        /// sleeps until an event is signalled.  The event allows the driver to tell the Application
        /// that it is time to hand it a message, without the expense of polling.
        /// </remarks>
        /// <seealso cref="LDV32.Read(short,byte[])"/>
        public static LDVCode RegisterEvent(Int16 handle, IntPtr eventHandle)
        {
            // Passing IntPtr.Zero cancels a previously registered event. The driver then signals
            // the event instead of requiring Read to be polled.
            return _ldv_register_event(handle, eventHandle);
        }
        [DllImport("Ldv32", EntryPoint = "ldv_register_event")]
        extern static LDVCode _ldv_register_event(Int16 handle, IntPtr evnt);
        
        /// <summary>
        /// Sends a message to a network attached device.
        /// </summary>
        /// <param name="handle">Handle of an open LDV driver as returned by <see cref="LDV32.Open(string,out short)"/>.</param>
        /// <param name="message">Points to the message that will be sent.</param>
        /// <returns>LDV_OK if the message was sent successfully.</returns>
        public static LDVCode Write([In] Int16 handle, [In] Byte[] message)
        {
            // The whole array is sent. Use the three-argument overload to send only a prefix of a
            // larger working buffer.
            IntPtr hmsg = Marshal.AllocHGlobal(message.Length);
            Marshal.Copy(message, 0, hmsg, message.Length);
            LDVCode code = _ldv_write(handle, hmsg, (Int16)message.Length);
            Marshal.FreeHGlobal(hmsg);
            return code;
        }
        public static LDVCode Write(short handle, byte[] message, int length)
        {
            // Only the first length bytes are sent. For example, with a 257-byte buffer and length
            // 14, just 14 bytes are copied and written.
            if(message.Length < length) throw new ArgumentException();
            IntPtr hmsg = Marshal.AllocHGlobal(length);
            Marshal.Copy(message, 0, hmsg, length);
            LDVCode code = _ldv_write(handle, hmsg, (Int16)length);
            Marshal.FreeHGlobal(hmsg);
            return code;
        }
        [DllImport("Ldv32", EntryPoint = "ldv_write")]
        extern static LDVCode _ldv_write(Int16 handle, IntPtr msg, Int16 length);
    }

    /// <summary>
    /// Enumeration with the codes which describe the status of the physical layer in the Lonworks network.
    /// </summary>
    public enum Status : byte
    {
        /// <summary>
        /// Several names share a numeric value (for example 4, 5 and 6 appear twice). Converting a
        /// raw byte back to this enum cannot tell those names apart.
        /// </summary>
        [Description("Last transaction was successful, or command has not been issued.")]
        PHY0_Idle = 0,
        [Description("Either failed to gain BFS after all attempts, or TAC button was pressed during attempts.")]
        PHY0_FailedToGainBFSorTACButtonPressed = 11,
        [Description("Failed to gain BFS, and TAC not asserted.")]
        PHY2_FailedToGainBFS = 2,
        [Description("TAC is still asserted from last attempt to gain BFS.")]
        PHY2_TACstillAsserted = 12,
        [Description("Collision detected at start of bit, possibly due to bus bias.")]
        PHY3_CollisionDetectedAtStartOfBit = 3,
        [Description("Another node is transmitting.")]
        PHY3_AnotherNodeIsTransmitting = 13,
        [Description("Collision detected after start that was not a collision pair.")]
        PHY4_CollisionDetectedAfterStartOfBit = 4,
        [Description("Transaction timer has been busy for the entire transaction timer.")]
        PHY4_TransactionTimerBusy = 14,
        [Description("Reset by Service PIN while acknowledging a message.")]
        PHY5_ServicePinWhen_ACK = 5,
        [Description("Reset by Service PIN while not acknowledging a message.")]
        PHY5_ServicePinWhen_NotACK = 15,
        [Description("Physical transceiver takes too long to drive high.")]
        PHY6_PhyTimeoutDrivingHigh = 6,
        [Description("Long collision detected during idle timer, or transaction.")]
        PHY6_LongCollisionDetectedDuringIdleOrTx = 16,
        [Description("Physical transceiver takes too long to drive low.")]
        PHY7_PhyTimeoutDrivingLow = 7,
        [Description("Long collision detected while backlog has not completed.")]
        PHY7_LongCollisionDetectedDuringBklTimer = 17,
        [Description("Too much BFS noise (probably AC noise) on the media during idle to gain BFS.")]
        PHY8_TooMuchBFSnoiseDuringIdleAndNoAttempts = 8,
        [Description("Too much BFS noise to gain BFS, and BOFF command was issued.")]
        PHY8_TooMuchBFSnoiseAndBOFFcmd = 18,
        [Description("Too much BFS noise (probably AC Noise) on the media during Tpreamble attempts.")]
        PHY9_TooMuchBFSnoiseDuringTAandAttempts = 9,
        [Description("Too much BFS noise to gain BFS, and BOFF command was issued.")]
        PHY9_TooMuchBFSnoiseAndBOFFcmd = 19,
        [Description("Received back-to-back messages.")]
        NO_ACK_4 = 4,
        [Description("Bad CRC in back-to-back messages.")]
        BAD_CRC_5 = 5,
        [Description("Bad CRC.")]
        BAD_CRC_6 = 6,
        [Description("The receive transceiver detected either a collision or a node transmitting.")]
        Preamble_NodeIsTransmitting1 = 0xD,
        [Description("The receive transceiver detected either a collision or a node transmitting.")]
        Preamble_NodeIsTransmitting2 = 0xE,
        [Description("The receive transceiver detected either a collision or a node transmitting.")]
        Preamble_NodeIsTransmitting3 = 0xF,
        [Description("Unknown.")]
        Unknown_X = 1,
        [Description("Unknown.")]
        Unknown_A = 0xA,
        [Description("Unknow.")]
        Unknown_B = 0xB,
    }

#if false // repeats NetAddressType.cs, the one the NetAddress code uses; left out of the build (README.md)
    /// <summary>
    /// Describes the Network Address type used for <see cref="LORRIRIA.LDV.NetAddress"/>.
    /// </summary>
    public enum NetAddressType
    {
        /// <summary>
        /// Address used for an empty <see cref="LORRIRIA.LDV.NetAddress"/>.
        /// </summary>
        Empty,
        /// <summary>
        /// Address used for an invalic <see cref="LORRIRIA.LDV.NetAddress"/>.
        /// </summary>
        None,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.ReceiveBroacastAddress"/>.
        /// </summary>
        ReceiveBroadcast,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.ReceiveGroupAddress"/>.
        /// </summary>
        ReceiveGroup,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.ReceiveNeuronIDAddress"/>.
        /// </summary>
        ReceiveNeuronID,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.ReceiveSubnetNodeAddress"/>.
        /// </summary>
        ReceiveSubnetNode,
        /// <summary>
        /// Warning: Not currently used or implemented.
        /// </summary>
        ResponseSubnetNode,
        /// <summary>
        /// Warning: Not currently used or implemented.
        /// </summary>
        ResponseGroup,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.SendBroadcastAddress"/>.
        /// </summary>
        SendBroadcast,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.SendGroupAddress"/>.
        /// </summary>
        SendGroup,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.SendNeuronIDAddress"/>.
        /// </summary>
        SendNeuronID,
        /// <summary>
        /// Address used for a <see cref="LORRIRIA.LDV.SendSubnetNodeAddress"/>.
        /// </summary>
        SendSubnetNode,
    }
#endif

    /// <summary>
    /// Extremely simple management object that is used to load for all LDV Library classes.  Currently our
    /// licensing is only a place holder to keep other people from compiling using source code and pulling
    /// out features that they are not licensed to use.
    /// </summary>
    /// <remarks>
    /// Since we did not allow public distribution of the VNI classes to be used.  This class validates your
    /// LDV library file was compiled using the correct SNK. There other restrictions put in place
    /// to keep other people from using our class in ways they are not allows.
    /// </remarks>
    internal static class LDVLicense
    {
        /// <summary>
        /// Byte-by-byte equality check. A null on either side counts as unequal, so an unsigned
        /// assembly never matches.
        /// </summary>
        private static bool KeysEqual(byte[] bytes1, byte[] bytes2)
        {
            if (bytes1 == null || bytes2 == null) return false;
            if (bytes1.Length != bytes2.Length) return false;
            for (int i = 0; i < bytes1.Length; i++) if (bytes1[i] != bytes2[i]) return false;
            return true;
        }
        /// <summary>
        /// Compares the entry (host) assembly with this library. Validation passes only when the
        /// company attribute, the public key token and the full public key all match.
        /// </summary>
        public static bool Validate()
        {
            // Get information about entry assembly
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            AssemblyName entryAssemblyName = entryAssembly.GetName();
            string entryAssemblyCompany = AssemblyTool.GetCompany(entryAssembly);
            byte[] entryAssemblyToken = entryAssemblyName.GetPublicKeyToken();
            byte[] entryAssemblyKey = entryAssemblyName.GetPublicKey();
            
            // Get information about cent assembly
            Assembly centAssembly = Assembly.GetExecutingAssembly();
            AssemblyName centAssemblyName = centAssembly.GetName();
            string centAssemblyCompany = AssemblyTool.GetCompany(centAssembly);
            byte[] centAssemblyToken = centAssemblyName.GetPublicKeyToken();
            byte[] centAssemblyKey = centAssemblyName.GetPublicKey();

            // The checks short-circuit in order, so the company comparison decides first and the
            // key checks run only if it passes.
            bool valid = (entryAssemblyCompany == centAssemblyCompany);
            if (valid) valid = KeysEqual(entryAssemblyToken, centAssemblyToken);
            if (valid) valid = KeysEqual(entryAssemblyKey, centAssemblyKey);
            return valid;
        }
    }
}
