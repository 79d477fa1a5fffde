using System;
using System.IO;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// The NetAddress object defines the format of the Network Address section of an LDV or NodeBuilder message.
    /// </summary>
    public abstract class NetAddress : Buffer, IOperation
    {   
        #region Constructors); NetAddress(); NetAddress(byte) 
        /// <summary>
        /// Create and ueninitialized NetAddress with 0 length.
        /// </summary>
        internal NetAddress() : base((byte)0) { }
        /// <summary>
        /// Create and ueninitialized NetAddress with specified length.
        /// </summary>
        /// <param name="size">Size of buffer to be initialized.</param>
        internal NetAddress(byte size) : base(size) { }
        #endregion

        #region Format Constants
        /// <summary>
        /// These format codes match the low format bits of the first address bytes. Both the
        /// receive and send factories switch on them.
        /// </summary>
        internal const byte INDEX_BROADCAST = 0;
        internal const byte INDEX_GROUP = 1;
        internal const byte INDEX_SUBNETNODE = 2;
        internal const byte INDEX_NEURONID = 3;
        #endregion /Format Constants

        #region Protected Members
        protected abstract void CreateFields();
        protected abstract void Initialize();
        protected abstract void Validate();
        #endregion

        #region IOperation Members
        /// <summary>
        /// Restores the state of this object from the passed stream.  The buffer will get reset before parsing out
        /// the specific fields. If the stream does not contain the correct information needed to define the
        /// network address an LDVException will get thrown.
        /// </summary>
        /// <param name="reader">BinaryReader to use to parse out data from.</param>
        /// <exception cref="LORRIRIA.LDV.LDVException">Failed to restore data.</exception>
        public void Read(BinaryReader reader)
        {
            // Reading fills the buffer before the fields are laid over it. Validate then checks
            // the format code, and Freeze marks the object as parsed.
            reader.Read(this);
            CreateFields();
            Validate();
            Freeze();
        }
        /// <summary>
        /// Writes the current representation of this object to the passed stream.  If the network address has not
        /// previously been initialized it gets initialized, if the members are not correct an LDVException gets thrown.
        /// </summary>
        /// <param name="writer">The data stream to write out.</param>
        /// <exception cref="LORRIRIA.LDV.LDVException">This object is not complete.</exception>
        public void Write(System.IO.BinaryWriter writer)
        {
            // A parsed (frozen) address keeps its bytes as received. Only a freshly built address
            // gets its defaults and field layout.
            if (!Frozen)
            {
                Initialize();
                CreateFields();
            }
            // Validation runs on both paths, so a wrong format code is rejected before anything is
            // written.
            Validate();
            writer.Write(this);
        }
        #endregion

        /// <summary>
        /// Generates a text description of this object instance for diagnostic purposes.
        /// </summary>
        public abstract void Dump(DumpBuilder builder);
        /// <summary>
        /// Gets the AddressType of this instance.
        /// </summary>
        public abstract NetAddressType AddressType { get; }
    }

    /// <summary>
    /// This class is used as a place holder when the LDV library is not able to properly define what type of
    /// NetAddress object has been given.  This usually will be created when a driver tries to do something
    /// wrong, this is then used as an error like object to describe error to caller.
    /// </summary>
    public sealed class NoNetAddress : NetAddress
    {
        /// <summary>
        /// Initializes a NoNetAddress object. 
        /// </summary>
        public NoNetAddress() : base(0) { }

        #region Protected Members
        /// <summary>
        /// This address has no bytes and no fields, so there is nothing to lay out or check.
        /// </summary>
        protected override void CreateFields() { }
        protected override void Initialize() { }
        protected override void Validate() { }
        #endregion /Protected Members

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.None; } }

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- NoNetAddress ---");
        }
        #endregion
    }

    /// <summary>
    /// This class is used to fill the 11 byte address that is used only for messages that use the implicit address
    /// table on the remote to define the destination of the message.  This just puts out a 11 byte address field
    /// with the proper format fields set to 0.
    /// </summary>
    public sealed class EmptyNetAddress : NetAddress
    {
        /// <summary>
        /// Create an Empty NetAddress object.
        /// </summary>
        public EmptyNetAddress() : base(11) { }

        #region Protected Members
        /// <summary>
        /// The base constructor gives an 11 byte zeroed buffer here with no named fields, so no
        /// field layout applies.
        /// </summary>
        protected override void CreateFields() { }
        protected override void Initialize() { }
        protected override void Validate() { }
        #endregion /Protected Members

        /// <summary>
        /// Empty NetAddress type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.Empty; } }

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- EmptyNetAddress ---");
            // The raw bytes are dumped because this address has no named fields.
            DumpBytes(builder);
        }
        #endregion 
    }
}
