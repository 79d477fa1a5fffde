/*
 * Gives a bounds-checked, optionally read-only view onto a range of a byte array. Views made from
 * another Buffer share its array and add their offset to the parent's, so many Buffers can alias
 * the same bytes. Only the int-length constructor and Copy allocate a new array.
 */
using System;
using System.IO;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Summary description for Buffer.
	/// </summary>
	public sealed class Buffer
	{
		#region Locals
		private byte [] m_buffer = null;
		private int		  m_startIndex = 0;
		private int		  m_length = 0;
		private bool    m_readOnly = false;
		#endregion

		#region Constructors
		public Buffer( int length )
		{
			if ( length < 0 )
				throw new ArgumentOutOfRangeException();

			m_buffer	   = new byte [length];
			m_startIndex = 0;
			m_length		 = length;

			Array.Clear( m_buffer, 0, m_buffer.Length );
		}

		public Buffer( byte [] buffer ) : this( buffer, 0, buffer.Length, false )
		{
		}

		public Buffer( byte [] buffer, bool readOnly ) : this( buffer, 0, buffer.Length, readOnly )
		{
		}

		public Buffer( byte [] buffer, int startIndex, int length ) : this ( buffer, startIndex, length, false )
		{
		}

		public Buffer( byte [] buffer, int startIndex, int length, bool readOnly  )
		{
			if ( buffer == null )
				throw new ArgumentNullException();

			if ( startIndex < 0 )
				throw new ArgumentOutOfRangeException();

			if ( length < 0 )
				throw new ArgumentOutOfRangeException();

			// A zero length skips the range check, so an empty view may start at any non-negative
			// index.
			if ( length > 0 )
			{
				if ( (startIndex + length) > buffer.Length )
					throw new IndexOutOfRangeException();
			}

			m_buffer		 = buffer;
			m_startIndex = startIndex;
			m_length		 = length;
			m_readOnly   = readOnly;
		}

		public Buffer( Buffer buffer ) : this( buffer, 0, buffer.Length, false )
		{
		}

		public Buffer( Buffer buffer, bool readOnly ) : this( buffer, 0, buffer.Length, readOnly )
		{
		}

		public Buffer( Buffer buffer, int startIndex, int length ) : this ( buffer, startIndex, length, false )
		{
		}

		public Buffer( Buffer buffer, int startIndex, int length, bool readOnly  )
		{
			if ( buffer == null )
				throw new ArgumentNullException();

			if ( startIndex < 0 )
				throw new ArgumentOutOfRangeException();

			if ( length < 0 )
				throw new ArgumentOutOfRangeException();

			// Offsets are relative to the parent view: parent start 4 plus child start 2 gives
			// array index 6, and length 3 must fit array indices 6–8. The check is against the
			// whole array, not the parent's length.
			startIndex += buffer.m_startIndex;

			if ( length > 0 )
			{
				if ( (startIndex + length) > buffer.m_buffer.Length )
					throw new IndexOutOfRangeException();
			}

			m_buffer		 = buffer.m_buffer;
			m_startIndex = startIndex;
			m_length		 = length;
			// A read-only parent always yields a read-only child; this constructor can add the
			// flag but never clear it.
			m_readOnly   = buffer.m_readOnly ? true : readOnly;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The copy owns a new array, so later writes are not shared, but it keeps the read-only
		/// flag.
		/// </summary>
		public Buffer Copy()
		{
			Buffer buffer = new Buffer( m_length );

			for ( int i = 0; i < m_length; i++ )
				buffer[i] = m_buffer[m_startIndex + i];

			buffer.m_readOnly = this.m_readOnly;

			return buffer;
		}
		#endregion

		#region Private
		private void CheckIndex( int index )
		{
			if ( index < 0 )
				throw new IndexOutOfRangeException();

			if ( index >= m_length )
				throw new IndexOutOfRangeException();
		}

		private void CheckReadOnly()
		{
			if (m_readOnly)
				throw new LDVException( ErrorMessage.BufferReadOnly );
		}
		#endregion

		#region Public Members
		/// <summary>
		/// The index counts 16-bit words, not bytes. Index 1 reads bytes 2 and 3, and bytes 0x12
		/// 0x34 give 0x1234, high byte first.
		/// </summary>
		public ushort GetUInt16( int index )
		{
			index *= 2;

			return (ushort)(this[index]<<8 | this[index+1]);
		}
		/// <summary>
		/// Each call creates a new MemoryStream over the same bytes, writable only when the view is
		/// not read-only.
		/// </summary>
		public Stream AsStream { get { return new System.IO.MemoryStream(m_buffer, m_startIndex, m_length, !m_readOnly ); } }

		public int Length { get { return m_length; } }

		/// <summary>
		/// No member of this type clears the flag on an existing Buffer.
		/// </summary>
		public void Lock() { m_readOnly = true; }

		public bool ReadOnly { get { return m_readOnly; } }
		#endregion

		#region Indexers
		public byte this[int index]
		{
			get 
			{ 
				CheckIndex( index );

				return m_buffer[m_startIndex + index]; 
			}

			// Read-only is checked before the index, so a locked view throws LDVException even for
			// an out-of-range index.
			set 
			{ 
				CheckReadOnly();
				CheckIndex( index );

				m_buffer[m_startIndex + index] = value; 
			}
		}
		#endregion
	}
}
