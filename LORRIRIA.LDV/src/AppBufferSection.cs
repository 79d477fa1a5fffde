/*
 * Base for sections that keep their contents in a Buffer and let subclasses lay fields over it.
 * Each constructor builds or wraps the buffer, then calls the subclass's CreateFields. It follows
 * with Initialize for a new buffer or Validate for one supplied by the caller. Read, Write and the
 * dump helpers all walk that same buffer byte by byte.
 */
using System;
using System.Text;
using System.IO;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Summary description for AppBufferSection.
	/// </summary>
	public abstract class AppBufferSection : LDVLicensedObject
	{
		#region Private Locals
		private Buffer m_buffer = null;
		#endregion

		#region Internal Constructors
		internal AppBufferSection()
		{
			CreateBuffer( 0 );
		}

		internal AppBufferSection( byte length )
		{
			CreateBuffer(length);
		}

		internal AppBufferSection( Buffer buffer )
		{
			CreateBuffer( buffer );
		}
		#endregion

		#region Protected Methods
		protected abstract void CreateFields();
		protected abstract void Initialize();
		protected abstract void Validate();
		#endregion

		#region Protected Members
		protected Buffer Buffer { get { return m_buffer; } }
		#endregion

		#region Public Members
		public byte BufferLength { get { return (byte)m_buffer.Length; } }
		#endregion

		#region Private Methods
		/// <summary>
		/// These calls run from the base constructor, so CreateFields and Initialize execute before
		/// any subclass constructor body has run.
		/// </summary>
		private void CreateBuffer( byte length )
		{
			m_buffer = new Buffer( length );
			CreateFields();
			Initialize();
		}

		/// <summary>
		/// The new Buffer shares the caller's bytes rather than copying them, so writes through
		/// either are seen by both.
		/// </summary>
		private void CreateBuffer( Buffer buffer )
		{
			m_buffer = new Buffer( buffer );
			CreateFields();
			Validate();
		}

		/// <summary>
		/// Copies only the overlapping prefix and leaves the rest zero. Growing 4 bytes to 6 keeps
		/// bytes 0–3 and zeroes 4–5, and shrinking drops the tail. CreateFields and Initialize then
		/// run again against the new buffer.
		/// </summary>
		protected void ResizeBuffer(byte length)
		{
			Buffer b = new Buffer(length);
			for (int i = 0, n = Math.Min(m_buffer.Length, length); i < n; ++i)
			{
				b[i] = m_buffer[i];
      }
			m_buffer = b;
			CreateFields();
			Initialize();
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Bytes 0x0A and 0xFF print as "[ 0A FF ]"; the leading space comes from the
		/// StringBuilder's initial text.
		/// </summary>
		protected void DumpBytes( DumpBuilder builder )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( " ", 100 );

			for ( int i = 0; i < m_buffer.Length; i++ )
			{
				sb.AppendFormat( "{0:X2} ", m_buffer[i] );
			}
			builder.WriteLine( "[{0}]", sb.ToString() );
		}

		/// <summary>
		/// Each byte is decoded on its own as ASCII, so values above 0x7F come out as '?'.
		/// </summary>
		protected void DumpChars( DumpBuilder builder )
		{
			System.Text.Encoding encoding = System.Text.Encoding.GetEncoding( System.Text.Encoding.ASCII.CodePage );

			byte[] bytes = new byte[1];

			System.Text.StringBuilder sb = new System.Text.StringBuilder( " ", 100 );

			for ( int i = 0; i < m_buffer.Length; i++ )
			{
				bytes[0] = m_buffer[i];

				char[] chars = System.Text.Encoding.ASCII.GetChars( bytes );

				sb.AppendFormat( "{0}", chars[0] );
			}
			builder.WriteLine( "'{0}'", sb.ToString() );
		}
		#endregion

		#region Public Methods
		public virtual void Dump( DumpBuilder builder )
		{

		}

		/// <summary>
		/// Consumes exactly Length bytes; a stream that ends early makes ReadByte throw before
		/// Validate runs.
		/// </summary>
		public virtual void Read( BinaryReader reader )
		{
			for ( int i = 0; i < m_buffer.Length; i++ )
			{
				m_buffer[i] = reader.ReadByte();
			}
			Validate();
		}

		public virtual void Write( BinaryWriter writer )
		{
			for ( int i = 0; i < m_buffer.Length; i++ )
			{
				writer.Write( m_buffer[i] );
			}
		}

		#endregion
	}
}
