/*
 * Defines the base types for licensed objects and for network variable values that serialize to a
 * fixed number of bytes. Every construction first passes the license check. The Buffer constructor
 * then compares the byte count with Size and reads the value through the virtual Read. Formatted
 * text goes through virtual get and set hooks, and Scale and Unscale convert between raw and
 * engineering values.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
	#region LDVLicensedObject

	public class LDVLicensedObject
	{
		/// <summary>
		/// Runs before any derived constructor, so when the license check fails, no derived object
		/// can be built; construction throws instead.
		/// </summary>
		internal LDVLicensedObject()
		{
			if ( !LDVLicense.Validate() )
			{
				throw new LDVException( "LORRIRIA.LDV is not licensed for use with this application" );
			}
		}
	}
	#endregion

	/// <summary>
	/// Summary description for SNVT.
	/// </summary>
	public abstract class SNVT : LDVLicensedObject
	{
		protected const string FORMATED_VALUE_NULL = "NULL";
		protected const string FORMATED_VALUE_INVALID = "INVALID";
		#region Protected Methods
		protected virtual string GetFormattedValue()
		{
			return string.Empty;
		}

		protected virtual void SetFormattedValue( string s )
		{
		}

		/// <summary>
		/// Computes a·10^b·(raw+c): with a=1, b=-1 and c=0, raw 235 becomes 23.5.
		/// </summary>
		protected double Scale( int a, int b, int c, double raw )
		{
			return a * Math.Pow( 10, b ) * (raw + c);
		}

		/// <summary>
		/// Inverse of Scale: value/(a·10^b) − c maps 23.5 back to 235 with the same a, b and c.
		/// </summary>
		protected double Unscale( int a, int b, int c, double value )
		{
			return	value / (a * Math.Pow( 10, b )) - c;
		}
		#endregion
		
		#region Internal members
		/// <summary>
		/// Size and Read are virtual, so the derived overrides run here, before the derived
		/// constructor body. Lengths above 255 or different from Size are rejected.
		/// </summary>
		internal SNVT( Buffer data )
		{
			if ( data == null )
				throw new ArgumentNullException();

			if ( data.Length > 0xff )
				throw new ArgumentOutOfRangeException();

			if ( data.Length != this.Size )
				throw new LDVException( ErrorMessage.InvalidData );

			Read ( data.AsStream );
		}

		internal SNVT()
		{

		}
		#endregion

		#region Virtual Methods

		/// <summary>
		/// Checks only that the stream is readable and holds at least Size more bytes; it reads
		/// nothing itself.
		/// </summary>
		public virtual void Read( System.IO.Stream stream )
		{
			if ( !stream.CanRead )
				throw new LDVException( ErrorMessage.StreamNotReadable );

			if ( (stream.Length - stream.Position) < this.Size )
				throw new LDVException( ErrorMessage.StreamToSmall );
		}
		
		public virtual void Read( Buffer buffer )
		{
			Read ( buffer.AsStream );
		}

		public virtual void Write( System.IO.Stream stream )
		{
			if ( !stream.CanWrite )
				throw new LDVException( ErrorMessage.StreamNotWritable );
		}
		
		public virtual void Write( Buffer buffer )
		{
			Write( buffer.AsStream );
		}
		#endregion

		#region Public Members
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), SNVTCategoryAttribute( SNVTCategory.Information )]
		public abstract SNVTType SNVTType { get; }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), SNVTCategoryAttribute( SNVTCategory.Information )]
		public virtual YesNo Obsolete{ get { return YesNo.No; } }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), SNVTCategoryAttribute( SNVTCategory.Information )]
		public virtual byte Size { get { return 0; } }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), SNVTCategoryAttribute( SNVTCategory.Information )]
		public virtual string Units { get { return string.Empty; } }

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Always), SNVTCategoryAttribute( SNVTCategory.Value )]
		public string FormattedValue
		{
			get { return GetFormattedValue(); }
			set { SetFormattedValue ( value );  }
		}
		#endregion
	}
}
