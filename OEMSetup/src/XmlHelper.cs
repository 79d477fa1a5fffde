/*
 * Reads typed values from XML elements and attributes, returning the caller's default instead of
 * throwing when a node is missing, null or unparsable. It can also add or update a child element
 * and load XML documents embedded as assembly resources. Each reader wraps a single Convert call
 * in a try block. A missing node surfaces as a NullReferenceException inside that block and is
 * caught like any parse error, so callers can't tell absence from bad content.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace OEMSetup
{
    public static class XmlHelper
    {
        /// <summary>
        /// Gives the namespace-qualified type name, e.g. "OEMSetup.Configuration", for use as an
        /// element or resource name.
        /// </summary>
        public static string NodeName(Type type)
        {
            return type.FullName;
        }

        public static string NodeName(object obj)
        {
            return NodeName(obj.GetType());
        }

        /// <summary>
        /// Reuses the first child element called name, or creates one. When value is null the
        /// node's existing text is left unchanged; otherwise the text is replaced with
        /// value.ToString().
        /// </summary>
        public static XmlNode WriteNode(XmlNode parent, string name, object value)
        {
            XmlNode node = parent[name];

            if (node == null)
            {
                node = parent.OwnerDocument.CreateElement(name);
            }

            if (value != null)
            {
                node.InnerText = value.ToString();
            }

            // AppendChild on a node that is already a child first removes it, so an existing
            // element moves to the end of the parent's children.
            parent.AppendChild(node);

            return node;
        }

        #region Read Attribute Methods

        //--------------------------------------------------------------------------

        public static bool ReadAttribute(XmlNode node, string attribute, bool defaultValue)
        {
            try
            {
                // A missing attribute makes the indexer return null, and the resulting exception
                // yields defaultValue. Convert.ToBoolean accepts "true" or "false" in any case
                // with surrounding spaces, so "True " reads as true while "yes" or "1" give the
                // default.
                return Convert.ToBoolean(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static byte ReadAttribute(XmlNode node, string attribute, byte defaultValue)
        {
            try
            {
                return Convert.ToByte(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static sbyte ReadAttribute(XmlNode node, string attribute, sbyte defaultValue)
        {
            try
            {
                return Convert.ToSByte(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static short ReadAttribute(XmlNode node, string attribute, short defaultValue)
        {
            try
            {
                return Convert.ToInt16(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static ushort ReadAttribute(XmlNode node, string attribute, ushort defaultValue)
        {
            try
            {
                return Convert.ToUInt16(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static int ReadAttribute(XmlNode node, string attribute, int defaultValue)
        {
            try
            {
                return Convert.ToInt32(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static uint ReadAttribute(XmlNode node, string attribute, uint defaultValue)
        {
            try
            {
                return Convert.ToUInt32(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        //--------------------------------------------------------------------------

        public static string ReadAttribute(XmlNode node, string attribute, string defaultValue)
        {
            try
            {
                return Convert.ToString(node.Attributes[attribute].Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }            
        }

        #endregion

        #region Read Node Methods

        //--------------------------------------------------------------------------

        public static bool ReadNode(XmlNode parent, string name, bool defaultValue)
        {
            try
            {
                // The null check covers a missing parent; a missing child is handled by the catch
                // below.
                if (parent == null) return defaultValue;

                return Convert.ToBoolean(parent[name].InnerText);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static byte ReadNode(XmlNode parent, string name, byte defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                return Convert.ToByte(parent[name].InnerText);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static sbyte ReadNode(XmlNode parent, string name, sbyte defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                return Convert.ToSByte(parent[name].InnerText);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static short ReadNode(XmlNode parent, string name, short fromBase, short defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                // The base must be 2, 8, 10 or 16, or Convert throws and the default is returned.
                // With base 16, "FFFF" reads as -1 because Convert treats non-decimal text as a
                // two's-complement bit pattern.
                return Convert.ToInt16(parent[name].InnerText, fromBase);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Fixes the base at 10, so hex text such as "0x10" falls back to the default.
        /// </summary>
        public static short ReadNode(XmlNode parent, string name, short defaultValue)
        {
            return ReadNode(parent, name, 10, defaultValue);
        }

        public static ushort ReadNode(XmlNode parent, string name, int fromBase, ushort defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                return Convert.ToUInt16(parent[name].InnerText, fromBase);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static ushort ReadNode(XmlNode parent, string name, ushort defaultValue)
        {
            return ReadNode(parent, name, 10, defaultValue);
        }

        /// <summary>
        /// Parsing follows the current culture's number format, so the decimal separator written in
        /// the file must match the machine's culture.
        /// </summary>
        public static float ReadNode(XmlNode parent, string name, float defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                return Convert.ToSingle(parent[name].InnerText);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static double ReadNode(XmlNode parent, string name, double defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                return Convert.ToDouble(parent[name].InnerText);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static char ReadNode(XmlNode parent, string name, char defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                string value = parent[name].InnerText;

                // Only the first character is kept, e.g. "yes" gives 'y'. Empty text gives the
                // default rather than throwing.
                return ((value.Length == 0) ? defaultValue : value[0]);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        //--------------------------------------------------------------------------

        public static string ReadNode(XmlNode parent, string name, string defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                return parent[name].InnerText;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static Enum ReadNode(XmlNode parent, string name, Type enumType, Enum defaultValue)
        {
            try
            {
                if (parent == null) return defaultValue;

                // Parsing ignores case and accepts member names, comma-separated flag names such
                // as "x32, x64", or numeric text. A name the enum lacks returns the default.
                return (Enum)Enum.Parse(enumType, parent[name].InnerText, true);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        #endregion

        #region Load Resource Methods

        //--------------------------------------------------------------------------

        public static XmlDocument LoadXmlResource(Assembly assembly, string resourceName)
        {
            XmlDocument document = new XmlDocument();
            // A null resolver keeps the parser from fetching external resources while loading.
            document.XmlResolver = null;

            try
            {
                // An unknown resource name yields a null stream. Load then throws, and the empty
                // catch returns a document with no root element, so callers must check
                // DocumentElement for null.
                Stream stream = assembly.GetManifestResourceStream(resourceName);
                document.Load(stream);
            }
            catch
            {
            }

            return document;
        }

        //--------------------------------------------------------------------------

        public static XmlDocument LoadXmlResource(string resourceName)
        {
            // GetCallingAssembly is called here, not passed down from another overload, so it
            // names the caller's assembly rather than this helper's.
            return LoadXmlResource(Assembly.GetCallingAssembly(), resourceName);
        }

        //--------------------------------------------------------------------------

        public static XmlDocument LoadXmlResource(Type type)
        {
            // The resource name is the type's full name plus ".xml", e.g.
            // "OEMSetup.Configuration.xml", looked up in the calling assembly.
            return LoadXmlResource(Assembly.GetCallingAssembly(), string.Format("{0}.xml", type.FullName));
        }

        #endregion
    }    

}
