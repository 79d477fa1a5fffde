/*
 * Attribute that parses a dotted version string into System.Version at construction; a string that
 * Version cannot parse makes the constructor throw.
 */
using System;

namespace LORRIRIA
{
	public class VersionAttribute : Attribute
	{
		#region Member Variables

		private Version m_version;

		#endregion
		#region Construction

		public VersionAttribute( string version )
		{
			m_version = new Version( version );
		}

		#endregion
		#region Properties

		public Version Version
		{
			get { return m_version; }
		}

		#endregion
	}
}
