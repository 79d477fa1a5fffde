/*
 * Attribute for fields and properties that stores a firmware version string and returns it as a
 * MelveNixFirmwareVersion on request.
 */
using System;
using System.Diagnostics;

namespace LORRIRIA.MelveNix
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MelveNixFirmwareVersionAttribute : Attribute
    {
        //--------------------------------------------------------------
        // Member Variables
        //--------------------------------------------------------------
        string m_version = null;

        //--------------------------------------------------------------
        // Construction
        //--------------------------------------------------------------
        public MelveNixFirmwareVersionAttribute(string version)
        {
            // The assert runs only in debug builds, so release builds accept null.
            Debug.Assert(version != null);
            m_version = version;
        }
        //--------------------------------------------------------------
        // Version Property
        //--------------------------------------------------------------
        public MelveNixFirmwareVersion Version
        {
            get
            {
                // A new MelveNixFirmwareVersion is built from the string on every read, so the
                // conversion happens at access time, not when the attribute is applied.
                return new MelveNixFirmwareVersion(m_version);
            }
        }
    }
}
