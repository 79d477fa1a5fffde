using System;

namespace LORRIRIA
{
	/// <summary>
	/// Holds major, minor, and build values of an assembly.
	/// </summary>
	[Obsolete("Use System.Version instead.", true)]
	public class AssemblyVersion
	{
		private int m_major = 0;
		private int m_minor = 0;
		private int m_build = 0;
		private int m_revision = 0;

		/// <summary>
		/// Constructs an AssemblyVersion with the supplied arguments.  The proper
		/// format of the version string is "major.minor.build.revision"
		/// </summary>
		/// <param name="version">Version string that specifies the various version components.</param>
		public AssemblyVersion(string version)
		{
			// Missing or non-numeric parts become 0, and parts beyond the fourth are ignored, so
			// "2.1.x" gives 2.1.0.0. The class is marked obsolete as an error, so any remaining
			// reference fails to compile.
			string[] parts = version.Split('.');

			if(parts.Length > 0)
				m_major = StringConvert.ToInt(parts[0], 0);
			if(parts.Length > 1)
				m_minor = StringConvert.ToInt(parts[1], 0);
			if(parts.Length > 2)
				m_build = StringConvert.ToInt(parts[2], 0);
			if(parts.Length > 3)
				m_revision = StringConvert.ToInt(parts[3], 0);
		}

		public int Major { get { return m_major; } }
		public int Minor { get { return m_minor; } }
		public int Build { get { return m_build; } }
		public int Revision { get { return m_revision; } }

		public string ShortVersion { get { return String.Format("{0}.{1}", m_major, m_minor); } }
		public string LongVersion { get { return String.Format("{0}.{1}.{2}.{3}", m_major, m_minor, m_build, m_revision); } }

		public override string ToString()
		{
			return this.LongVersion;
		}
	}
}
