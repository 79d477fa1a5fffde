using System;
using System.Collections.Generic;
using System.Text;

namespace LORRIRIA.LDV {

    /// <summary>
    /// Class for a 48-bit Neuron ID.
    /// </summary>
    public sealed class NeuronID : IComparable<NeuronID>, IComparer<NeuronID> {
        /// <summary>
        /// Only the low 48 bits form the six octets. Higher bits are kept as given and count in
        /// comparison and equality, but not in ToString or the indexer.
        /// </summary>
        private ulong m_value;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NeuronID() : this(0) {
        }

        public NeuronID(ulong value) {
            m_value = value;
        }

        public NeuronID(NeuronID neuronID) {
            m_value = neuronID.m_value;
        }

        /// <summary>
        /// Implementation of IComparable.CompareTo().
        /// </summary>
        /// <param name="other">Other object to be compared.</param>
        /// <returns>-1 if less than, 0 if equal, 1 if greater than.</returns>
        int IComparable<NeuronID>.CompareTo(NeuronID other) {
            // Unsigned comparison of the whole value; other must not be null.
            return m_value.CompareTo(other.m_value);
        }
      
        /// <summary>
        /// Implementation of IComparer.Compare().
        /// </summary>
        /// <param name="x">First object to be compared.</param>
        /// <param name="y">Second object to be compared.</param>
        /// <returns>-1 if less than, 0 if equal, 1 if greater than.</returns>
        int IComparer<NeuronID>.Compare(NeuronID x, NeuronID y) {
            return x.m_value.CompareTo(y.m_value);
        }

        /// <summary>
        /// Gets the NeuronID octet at the specified index.
        /// </summary>
        /// <param name="index">NeuronID octet index (0-5)</param>
        /// <returns>NeuronID octet</returns>
        private byte GetOctet(int index) {
            // Index 0 is the least significant octet and 5 the most significant; any other index
            // throws.
            if ((index < 0) || (index > 5))
                throw new IndexOutOfRangeException();
        
            int shift = index * 8;
            // The byte cast keeps only the low 8 bits left after the shift.
            return (byte)(m_value >> shift);
        }

        /// <summary>
        /// Set the NeuronID octet at the specified index.
        /// </summary>
        /// <param name="index">NeuronID octet index (0-5)</param>
        /// <param name="octet">NeuronID octet</param>
        private void SetOctet(int index, byte octet) {            
            ulong value = octet;
            ulong mask = 0xFF;

            int shift = index * 8;
            value <<= shift;
            mask <<= shift;

            m_value = (m_value & ~mask) | value;
        }

        /// <summary>
        /// Creates a duplicate of this object.
        /// </summary>
        /// <returns>New NeuronID object with the same value.</returns>
        public NeuronID Copy() {
            return new NeuronID(this);
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>String representation of the object</returns>
        public override string ToString() {
            // Six two-digit octets and five colons need 17 characters, within the initial
            // capacity.
            StringBuilder str = new StringBuilder(20);

            // Most significant octet first, in upper-case hex: 0x0123456789AB gives
            // "01:23:45:67:89:AB".
            for (int i = 5; i >= 0; i--) {
                str.AppendFormat("{0:X2}", GetOctet(i));
                if (i > 0)
                    str.Append(':');
            }

            return str.ToString();
        }

        /// <summary>
        /// Gets the value as an unsigned 64-bit integer.
        /// </summary>
        public ulong AsUInt64 {
            get { return m_value; }
        }

        /// <summary>
        /// Same 0-5 range as GetOctet; index 0 is the lowest octet, which ToString prints last.
        /// </summary>
        public byte this[int index] {
            get { return GetOctet(index); }
        }

        public override bool Equals(object obj) {
            NeuronID other = obj as NeuronID;
            return ((object)other != null) && (m_value == other.m_value);
        }

        public override int GetHashCode() {
            return m_value.GetHashCode();
        }

        public static bool operator==(NeuronID x, NeuronID y) {
            // Casting to object keeps the null checks from calling this operator again. Two nulls
            // are equal.
            if (object.ReferenceEquals(x, y))
                return true;
            else if (((object)x == null) || ((object)y == null))
                return false;

            return(x.m_value == y.m_value);
        }
    
        public static bool operator!=(NeuronID x, NeuronID y) {
            return !(x == y);
        }
    }
}
