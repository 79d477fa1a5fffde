using System;

namespace LORRIRIA
{
	/// <summary>
	/// Holds the parts of a dotted version string.
	/// </summary>
	[Obsolete( "Use System.Version instead.", true )]
	public class AssemblyVersion
	{
		#region Members
		/// <summary>
		/// The Obsolete attribute is set as an error, so any code that names this type fails to
		/// compile.
		/// </summary>
		int m_major = 0;
		int m_minor = 0;
		int m_build = 0;
		int m_revision = 0;

		#endregion

		#region c'tor

		/// <summary>
		/// Parses the supplied dotted version string.
		/// </summary>
		/// <param name="version">The version string, such as "1.2.3.4".</param>
		public AssemblyVersion( string version )
		{
			// Missing parts stay 0, parts that are not decimal numbers become 0, and parts past
			// the fourth are ignored, so "1.2.x" gives 1.2.0.0. A null version throws.
			string[] values = version.Split( '.' );
			if( values.Length > 0 ) m_major = StringConvert.ToInt( values[0], 0 );
			if( values.Length > 1 ) m_minor = StringConvert.ToInt( values[1], 0 );
			if( values.Length > 2 ) m_build = StringConvert.ToInt( values[2], 0 );
			if( values.Length > 3 ) m_revision = StringConvert.ToInt( values[3], 0 );
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the major version number.
		/// </summary>
		public int Major
		{
			get{ return m_major; }
		}

		/// <summary>
		/// Gets the minor version number.
		/// </summary>
		public int Minor
		{
			get{ return m_minor; }
		}

		/// <summary>
		/// Gets the build number.
		/// </summary>
		public int Build
		{
			get{ return m_build; }
		}

		/// <summary>
		/// Gets the revision number.
		/// </summary>
		public int Revision
		{
			get{ return m_revision; }
		}

		/// <summary>
		/// Gets the version as "major.minor".
		/// </summary>
		public string ShortVersion
		{
			get{ return String.Format( "{0}.{1}", m_major, m_minor ); }
		}

		/// <summary>
		/// Gets the version as "major.minor.build.revision".
		/// </summary>
		public string LongVersion
		{
			get{ return String.Format( "{0}.{1}.{2}.{3}", m_major, m_minor, m_build, m_revision ); }
		}
		#endregion

		#region Methods 
		public override string ToString()
		{
			return this.LongVersion;
		}
		#endregion
	}
}
