/*
 * Static helpers for reading and writing XML values. WriteNode finds or creates a named child
 * element and sets its text. The ReadAttribute and ReadNode overloads convert an attribute value
 * or a child element's text to a given type. They return the caller's default when the node or
 * attribute is missing or the conversion fails. The TryReadNode overloads report the same outcomes
 * as a bool with an out value. LoadXmlResource loads an XmlDocument from an embedded assembly
 * resource and swallows any load errors.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace LORRIRIA
{
	public static class XmlTool
	{
		/// <summary>
		/// The element name for a type is its full name, so typeof(Bits) gives "LORRIRIA.Bits".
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
		/// parent[name] returns the first child element with that name, so an existing element is
		/// reused rather than duplicated; AppendChild then moves that element to the end of
		/// parent's children.
		/// </summary>
		public static XmlNode WriteNode(XmlNode parent, string name, object value)
		{
			XmlNode node = parent[name];

			if (node == null)
				node = parent.OwnerDocument.CreateElement(name);
			
			// A null value leaves the text untouched: a new element stays empty, and an existing
			// element keeps its old text.
			if(value != null)
				node.InnerText = value.ToString();
			
			parent.AppendChild(node);

			return node;
		}
		
		/// <summary>
		/// A missing attribute makes Attributes[attribute] null; the exception this causes is
		/// caught, as are format errors. Convert.ToBoolean accepts only "true" or "false" in any
		/// case, so "1" returns the default.
		/// </summary>
		public static bool ReadAttribute(XmlNode node, string attribute, bool defaultValue)
		{
			try
			{
				return Convert.ToBoolean(node.Attributes[attribute].Value);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
		
		/// <summary>
		/// Out-of-range text such as "300" throws OverflowException, which is caught, so the
		/// default comes back.
		/// </summary>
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
		
		/// <summary>
		/// An attribute that is present but empty returns an empty string, not the default; only a
		/// missing attribute or a null node gives the default.
		/// </summary>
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
		
		/// <summary>
		/// A null parent is checked up front; a missing child element makes parent[name] null, and
		/// the failure lands in the catch.
		/// </summary>
		public static bool ReadNode(XmlNode parent, string name, bool defaultValue)
		{
			try
			{
				if (parent == null)
					return defaultValue;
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
				if (parent == null)
					return defaultValue;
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
				if (parent == null)
					return defaultValue;
				return Convert.ToSByte(parent[name].InnerText);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// fromBase is passed to Convert.ToInt16, which accepts only bases 2, 8, 10 and 16; any
		/// other base throws and yields the default. In base 16, "7F" gives 127.
		/// </summary>
		public static short ReadNode(XmlNode parent, string name, short fromBase, short defaultValue)
		{
			try
			{
				if (parent == null)
					return defaultValue;
				return Convert.ToInt16(parent[name].InnerText, fromBase);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// The literal 10 binds to the (short, short) overload because defaultValue is a short.
		/// </summary>
		public static short ReadNode(XmlNode parent, string name, short defaultValue)
		{
			return ReadNode(parent, name, 10, defaultValue);
		}


		public static ushort ReadNode(XmlNode parent, string name, int fromBase, ushort defaultValue)
		{
			try
			{
				if (parent == null)
					return defaultValue;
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

		public static float ReadNode(XmlNode parent, string name, float defaultValue)
		{
			try
			{
				if (parent == null)
					return defaultValue;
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
				if (parent == null)
					return defaultValue;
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
				if (parent == null)
					return defaultValue;
				string text = parent[name].InnerText;
				// An empty element gives the default; otherwise only the first character is taken,
				// so "xyz" yields 'x'.
				return (text.Length == 0 ? defaultValue : text[0]);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
		public static string ReadNode(XmlNode parent, string name, string defaultValue)
		{
			try
			{
				if (parent == null)
					return defaultValue;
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
				if (parent == null)
					return defaultValue;
				// The parse ignores case. Enum.Parse also accepts numeric text, so "7" returns the
				// value 7 even when no member has that value.
				return (Enum)Enum.Parse(enumType, parent[name].InnerText, true);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
		
		public static System.Guid ReadNode(XmlNode parent, string name, System.Guid defaultValue)
		{
			try
			{
				if (parent == null)
					return defaultValue;
				return new Guid(parent[name].InnerText);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Unlike ReadNode, there is no null check: a null parent or missing child throws inside
		/// the try, is caught, and sets value to false.
		/// </summary>
		public static bool TryReadNode(XmlNode parent, string name, out bool value)
		{
			try
			{
				return bool.TryParse(parent[name].InnerText, out value);
			}
			catch (Exception)
			{
				value = false;
				return false;
			}
		}

		public static bool TryReadNode(XmlNode parent, string name, out byte value)
		{
			try
			{
				return byte.TryParse(parent[name].InnerText, out value);
			}
			catch (Exception)
			{
				value = 0;
				return false;
			}
		}

		public static bool TryReadNode(XmlNode parent, string name, out sbyte value)
		{
			try
			{
				return sbyte.TryParse(parent[name].InnerText, out value);
			}
			catch (Exception)
			{
				value = 0;
				return false;
			}
		}

		public static bool TryReadNode(XmlNode parent, string name, out short value)
		{
			try
			{
				return short.TryParse(parent[name].InnerText, out value);
			}
			catch (Exception)
			{
				value = 0;
				return false;
			}
		}

		public static bool TryReadNode(XmlNode parent, string name, out ushort value)
		{
			try
			{
				return ushort.TryParse(parent[name].InnerText, out value);
			}
			catch (Exception)
			{
				value = 0;
				return false;
			}
		}

		/// <summary>
		/// float.TryParse reads the text with the current culture's decimal and group separators.
		/// </summary>
		public static bool TryReadNode(XmlNode parent, string name, out float value)
		{
			try
			{
				return float.TryParse(parent[name].InnerText, out value);
			}
			catch (Exception)
			{
				value = 0;
				return false;
			}
		}

		public static bool TryReadNode(XmlNode parent, string name, out double value)
		{
			try
			{
				return double.TryParse(parent[name].InnerText, out value);
			}
			catch (Exception)
			{
				value = 0;
				return false;
			}
		}

		public static bool TryReadNode(XmlNode parent, string name, out char value)
		{
			try
			{
				// Empty text makes index 0 throw, so the method returns '\0' and false.
				value = parent[name].InnerText[0];
				return true;
			}
			catch (Exception)
			{
				value = '\0';
				return false;
			}
		}
		public static bool TryReadNode(XmlNode parent, string name, out string value)
		{
			try
			{
				// An empty element still succeeds with an empty string; only a missing parent or
				// child reports false.
				value = parent[name].InnerText;
				return true;
			}
			catch (Exception)
			{
				value = String.Empty;
				return false;
			}
		}
		
		public static bool TryReadNode(XmlNode parent, string name, Type enumType, out Enum value)
		{
			try
			{
				value = (Enum)Enum.Parse(enumType, parent[name].InnerText, true);
				return true;
			}
			catch (Exception)
			{
				// On failure the out value is null, not a default member.
				value = null;
				return false;
			}
		}


		public static System.Xml.XmlDocument LoadXmlResource(Assembly assembly, string resourceName)
		{
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			// With a null resolver, the document does not fetch external DTDs or entity references
			// while loading.
			xmlDocument.XmlResolver = null;

			try
			{
				// A missing resource name makes the stream null, so Load throws. That error and
				// any parse error are swallowed, so a missing resource returns an empty document
				// with no DocumentElement.
				System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName);
				xmlDocument.Load(stream);
			}
			catch { }

			return xmlDocument;
		}
		/// <summary>
		/// GetCallingAssembly here is the assembly whose code called this overload, so the resource
		/// is looked up there rather than in this library.
		/// </summary>
		public static System.Xml.XmlDocument LoadXmlResource(string resourceName)
		{
			return LoadXmlResource(Assembly.GetCallingAssembly(), resourceName);
		}
		public static System.Xml.XmlDocument LoadXmlResource(System.Type type)
		{
			// The resource name is the type's full name plus ".xml"; for example, typeof(Bits)
			// gives "LORRIRIA.Bits.xml".
			return LoadXmlResource(Assembly.GetCallingAssembly(), String.Format("{0}.xml", type.FullName));
		}

	}
}
