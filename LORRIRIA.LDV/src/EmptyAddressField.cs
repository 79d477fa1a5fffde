/*
 * Represents a two-byte address at a buffer index, with no properties of its own.
 */
namespace LORRIRIA.LDV {

    /// <summary>
    /// Class for a 2 byte empty address.
    /// </summary>
    public sealed class EmptyAddressField : AddressField {
        private const byte LENGTH = 2;

        internal EmptyAddressField(Buffer buffer, int index, bool readOnly) :
                                   base(buffer, index, LENGTH, readOnly) {
        }

        /// <summary>
        /// Same as the three-argument constructor with readOnly set to false.
        /// </summary>
        internal EmptyAddressField(Buffer buffer, int index) :
                                   this(buffer, index, false) {
        }
    }
}
