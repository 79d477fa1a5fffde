using System;
using System.Text;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Represents a MelveNix firmware version.
    /// </summary>
    public class MelveNixFirmwareVersion : IComparable<MelveNixFirmwareVersion>
    {
        #region Private Data

        /// <summary>
        /// The string constructor packs major &lt;&lt; 8 plus minor. Zero means "not valid" and is
        /// also what a failed parse leaves.
        /// </summary>
        ushort              m_version = 0;
        string              m_build = String.Empty;

        #endregion

        #region Private Methods

        /// <summary>
        /// Remove any prefix from the version string.
        /// </summary>
        string RemovePrefix(string version)
        {
            // Leading non-digit characters are dropped, e.g. "v2.5" becomes "2.5". A string with
            // no digits at all becomes empty.
            for (; version.Length > 0; version = version.Substring(1)) {
                if (Char.IsDigit(version[0])) {
                    // Found the first char.
                    break;
                }
            }
            return version;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create a MelveNixFirmwareVersion.
        /// </summary>
        public MelveNixFirmwareVersion()
        {
        }

        /// <summary>
        /// Create a MelveNixFirmwareVersion. Version is expected be encoded in a manner consistent with
        /// the MelveNix Modbus protocol.
        /// </summary>
        /// <param name="version">encoded version.</param>
        public MelveNixFirmwareVersion(ushort version)
        {
            m_version = version;
        }

        /// <summary>
        /// Create a MelveNixFirmwareVersion.
        /// </summary>
        /// <param name="version">A string representation of the firmware version.</param>
        public MelveNixFirmwareVersion(string version)
        {
            try {
                // A null or unparsable string throws inside this try. The catch then turns it into
                // the invalid version 0 with an empty build.
                version = RemovePrefix(version);

                int             end = 0;

                while (end < version.Length && (Char.IsDigit(version[end]) || version[end] == '.'))
                    end++;

                Version         v = new Version(version.Substring(0, end));

                // Example: "2.5" gives 2 << 8 + 5 = 517 (0x0205), shown as "2.05". A minor over
                // 255 carries into the major byte: 2.300 gives 812, shown as "3.44".
                m_version = (ushort)((v.Major << 8) + v.Minor);

                StringBuilder   build = new StringBuilder(version.Length);

                for (int i = version.Length - 1; i >= 0; i--) {
                    if (Char.IsLetter(version[i]))
                        build.Insert(0, version[i]);
                }

                m_build = build.ToString();
            } catch {
                m_version = 0;
                m_build = string.Empty;
            }
        }


        /// <summary>
        /// Create a MelveNixFirmwareVersion.
        /// </summary>
        /// <param name="version">Another MelveNixFirmwareVersion.</param>
        public MelveNixFirmwareVersion(MelveNixFirmwareVersion version) {
            m_version = version.m_version;
            m_build = version.m_build;
        }

        /// <summary>
        /// Copy.
        /// </summary>
        /// <param name="version">The MelveNixFirmwareVersion to copy.</param>
        public static MelveNixFirmwareVersion Copy(MelveNixFirmwareVersion version) {
            return new MelveNixFirmwareVersion(version);
        }

        /// <summary>
        /// Copy this MelveNixFirmwareVersion.
        /// </summary>
        public MelveNixFirmwareVersion Copy()
        {
            return Copy(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the build string of this version.
        /// </summary>
        public string Build
        {
            get { return m_build; }
        }

        /// <summary>
        /// Get the major version of this MelveNixFirmwareVersion.
        /// </summary>
        public byte Major
        {
            get { return ModbusTool.HiByte(m_version); }
        }

        /// <summary>
        /// Get the minor version of this MelveNixFirmwareVersion.
        /// </summary>
        public byte Minor
        {
            get { return ModbusTool.LoByte(m_version); }
        }

        #endregion

        #region Overrides

        #region ToString

        /// <summary>
        /// Convert this MelveNixFirmwareVersion to its string representation.
        /// </summary>
        public override string ToString()
        {
            // Minor is always two digits, so 2.5 and 2.05 print the same: "2.05".
            return String.Format("{0}.{1}{2}", Major, Minor.ToString("00"), m_build);
        }

        #endregion

        #region Valid

        /// <summary>
        /// Get whether or not this MelveNixFirmwareVersion is valid.
        /// </summary>
        public bool Valid
        {
            get { return m_version != 0; }
        }

        #endregion

        #region MinValue

        /// <summary>
        /// Get the minimum MelveNixFirmwareVersion.
        /// </summary>
        public static MelveNixFirmwareVersion MinValue
        {
            // 1 is the smallest valid version (0.01), because 0 means invalid.
            get { return new MelveNixFirmwareVersion((ushort)1); }
        }

        #endregion

        #region MaxValue

        /// <summary>
        /// Get the maximum MelveNixFirmwareVersion.
        /// </summary>
        public static MelveNixFirmwareVersion MaxValue
        {
            get { return new MelveNixFirmwareVersion(UInt16.MaxValue); }
        }

        #endregion

        #region operator ==

        /// <summary>
        /// Test for equality.
        /// </summary>
        /// <returns>true if version1 = version2.</returns>
        public static bool operator ==(MelveNixFirmwareVersion version1, MelveNixFirmwareVersion version2)
        {
            // Cast to object so the null tests do not call this operator again recursively.
            object          o1 = version1;
            object          o2 = version2;

            if ((o1 == null) && (o2 == null))
                return true;
            else if ((o1 == null) || (o2 == null))
                return false;

            // Equal only if both the packed number and the build string match. The build compare
            // uses the current culture.
            return (version1.m_version == version2.m_version) && (version1.Build.CompareTo(version2.Build) == 0);
        }

        #endregion

        #region operator !=

        /// <summary>
        /// Test for nonequality.
        /// </summary>
        /// <returns>true if version1 != version2.</returns>
        public static bool operator !=(MelveNixFirmwareVersion version1, MelveNixFirmwareVersion version2)
        {
            return !(version1 == version2);
        }

        #endregion

        #region operator <

        /// <summary>
        /// Test for less thanness.
        /// </summary>
        /// <returns>true if version1 &lt; version2.</returns>
        public static bool operator <(MelveNixFirmwareVersion version1, MelveNixFirmwareVersion version2)
        {
            bool            less = false;
            object          o1 = version1;
            object          o2 = version2;

            // Nulls sort before any version: two nulls are not less than each other, and null is
            // less than a non-null version.
            if ((o1 == null) && (o2 == null))
                return false;
            else if ((o1 == null) && (o2 != null))
                return true;
            else if ((o1 != null) && (o2 == null))
                return false;

            if (version1.m_version < version2.m_version)
                less = true;
            else if (version1.m_version == version2.m_version) {
                // When the numbers are equal, the build string decides the order.
                less = (version1.Build.CompareTo(version2.Build) < 0);
            }

            return less;
        }

        #endregion

        #region operator >

        /// <summary>
        /// Test for greaterthanness.
        /// </summary>
        /// <returns>true if version1 &gt; version2.</returns>
        public static bool operator >(MelveNixFirmwareVersion version1, MelveNixFirmwareVersion version2)
        {
            bool            greater = false;
            object          o1 = version1;
            object          o2 = version2;

            // Mirrors the < operator: a non-null version is greater than null.
            if ((o1 == null) && (o2 == null))
                return false;
            else if ((o1 == null) && (o2 != null))
                return false;
            else if ((o1 != null) && (o2 == null))
                return true;

            if (version1.m_version > version2.m_version)
                greater = true;
            else if (version1.m_version == version2.m_version) {
                greater = (version1.Build.CompareTo(version2.Build) > 0);
            }

            return greater;
        }

        #endregion

        #region operator <=

        /// <summary>
        /// Test for less than or equaleness.
        /// </summary>
        /// <returns>true if version1 &lt;= version2.</returns>
        public static bool operator <=(MelveNixFirmwareVersion version1, MelveNixFirmwareVersion version2)
        {
            // Two nulls give true here through ==.
            return version1 < version2 || version1 == version2;
        }

        #endregion

        #region operator >=

        /// <summary>
        /// Test for greater than or equaleness.
        /// </summary>
        /// <returns>true if version1 &gt;= version2.</returns>
        public static bool operator >=(MelveNixFirmwareVersion version1, MelveNixFirmwareVersion version2)
        {
            return version1 > version2 || version1 == version2;
        }

        #endregion

        #region GetHashCode

        /// <summary>
        /// Get the hash code for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses only the packed number. Versions that differ only in build share a hash, which
            // keeps equal values equal-hashed.
            return m_version.GetHashCode();
        }
        #endregion

        #region Equals

        /// <summary>
        /// Test for equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            MelveNixFirmwareVersion  version = obj as MelveNixFirmwareVersion;

            if (version == null)
                return false;

            return this == version;
        }

        #endregion

        #endregion

        #region IComparable<MelveNixFirmwareVersion> Members

        /// <summary>
        /// Compare MelveNixFirmwareVersions.
        /// </summary>
        public int CompareTo(MelveNixFirmwareVersion other)
        {
            // Orders by the packed number alone; the build string is not considered here. A null
            // other throws.
            return m_version.CompareTo(other.m_version);
        }

        #endregion
    }

    /// <summary>
    /// Marks a property with a firmware version given as a string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
    public class MelveNixFirmwareVersionAttribute : Attribute
    {
        #region Private Data

        string              m_version;

        #endregion

        #region Public Methods

        /// <summary>
        /// Create a MelveNixFirmwareVersionAttribute
        /// </summary>
        public MelveNixFirmwareVersionAttribute(string version)
        {
            System.Diagnostics.Debug.Assert(version != null);
            m_version = version;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the version.
        /// </summary>
        public MelveNixFirmwareVersion Version
        {
            // Parsed anew on each read, so every call returns a separate instance. A string that
            // fails to parse gives an invalid version.
            get { return new MelveNixFirmwareVersion(m_version); }
        }

        #endregion
    }
}
