/*
 * Writes values as text into child elements of an XmlNode, reads them back from elements or
 * attributes as typed values, and loads XML documents embedded as assembly resources. Writers find
 * or create a child by name and store the value's ToString text. ReadNode and ReadAttribute return
 * a caller-supplied default when the node, child or attribute is absent or the text does not
 * convert, because every failure is caught. TryReadNode reports failure as false with a false,
 * zero, empty or null value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace LORRIRIA
{
	public static class XmlTool
	{
		#region XmlNode Writer

		public static string NodeName(Type type)
		{
			return type.FullName;
		}

		public static string NodeName(object obj)
		{
			// Uses the runtime type of obj, so a derived instance gets its own name; a null obj
			// throws.
			return NodeName(obj.GetType());
		}

		public static XmlNode WriteNode(XmlNode parent, string name, object value)
		{

			// An existing child of that name is reused, so writing twice updates one element
			// instead of adding a second.
			XmlNode n = parent[name];

			if (n == null)
			{
				// Elements are created through the parent's owner document, so parent must be a
				// node inside a document, not the XmlDocument itself, whose OwnerDocument is null.
				n = parent.OwnerDocument.CreateElement(name);
			}

			// A null value leaves any existing text untouched, which lets callers fetch or create
			// a container element.
			if (value != null)
			{
				n.InnerText = value.ToString();
			}

			// AppendChild adds a new element, or moves an existing one to be the last child of
			// parent.
			parent.AppendChild(n);

			return n;
		}

		#endregion

		#region XmlNode Readers
		#region With Attributes

		// There doesn't exist a ReadAttribute(parent, ...) method because
		// parent will always be a node and not an XmlAttribute.

		public static bool ReadAttribute(XmlNode node, string attribute, bool defaultValue)
		{
			// A missing attribute, or a node without attributes, throws inside the try, so the
			// default is returned.
			try { return Convert.ToBoolean(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}

		public static byte ReadAttribute(XmlNode node, string attribute, byte defaultValue)
		{
			try { return Convert.ToByte(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}
		public static sbyte ReadAttribute(XmlNode node, string attribute, sbyte defaultValue)
		{
			try { return Convert.ToSByte(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}
		public static short ReadAttribute(XmlNode node, string attribute, short defaultValue)
		{
			try { return Convert.ToInt16(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}
		public static ushort ReadAttribute(XmlNode node, string attribute, ushort defaultValue)
		{
			try { return Convert.ToUInt16(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}
		public static int ReadAttribute(XmlNode node, string attribute, int defaultValue)
		{
			try { return Convert.ToInt32(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}
		public static uint ReadAttribute(XmlNode node, string attribute, uint defaultValue)
		{
			try { return Convert.ToUInt32(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}

		public static string ReadAttribute(XmlNode node, string attribute, string defaultValue)
		{
			try { return Convert.ToString(node.Attributes[attribute].Value); }
			catch (Exception) { return defaultValue; }
		}

		#endregion
		#region Reading Without Attributes

		public static bool ReadNode(XmlNode parent, string name, bool defaultValue)
		{
			try
			{
				// A missing child makes parent[name] null, which throws inside the try and yields
				// the default, as in every ReadNode here.
				if (parent == null) return defaultValue;
				return Convert.ToBoolean(parent[name].InnerText);
			}
			catch (Exception) { return defaultValue; }
		}

		public static byte ReadNode(XmlNode parent, string name, byte defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				return Convert.ToByte(parent[name].InnerText);
			}
			catch (Exception) { return defaultValue; }
		}
		public static sbyte ReadNode(XmlNode parent, string name, sbyte defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				return Convert.ToSByte(parent[name].InnerText);
			}
			catch (Exception) { return defaultValue; }
		}
		public static short ReadNode(XmlNode parent, string name, short fromBase, short defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				// fromBase must be 2, 8, 10 or 16; any other base, or text that is invalid in that
				// base, returns the default. For example, text FF with base 16 gives 255.
				return Convert.ToInt16(parent[name].InnerText, fromBase);
			}
			catch (Exception) { return defaultValue; }
		}
		public static short ReadNode(XmlNode parent, string name, short defaultValue)
		{
			return ReadNode(parent, name, (short)10, defaultValue);
		}
		public static ushort ReadNode(XmlNode parent, string name, int fromBase, ushort defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				return Convert.ToUInt16(parent[name].InnerText, fromBase);
			}
			catch (Exception) { return defaultValue; }
		}
		public static ushort ReadNode(XmlNode parent, string name, ushort defaultValue)
		{
			// The literal 10 is an int, which selects the int-base overload above instead of
			// calling this one again.
			return ReadNode(parent, name, 10, defaultValue);
		}

		public static float ReadNode(XmlNode parent, string name, float defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				return Convert.ToSingle(parent[name].InnerText);
			}
			catch (Exception) { return defaultValue; }
		}
		public static double ReadNode(XmlNode parent, string name, double defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				return Convert.ToDouble(parent[name].InnerText);
			}
			catch (Exception) { return defaultValue; }
		}

		public static char ReadNode(XmlNode parent, string name, char defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				string text = parent[name].InnerText;
				// Only the first character is kept, and an empty element yields the default.
				return (text.Length == 0 ? defaultValue : text[0]);
			}
			catch (Exception) { return defaultValue; }
		}
		public static string ReadNode(XmlNode parent, string name, string defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				return parent[name].InnerText;
			}
			catch (Exception) { return defaultValue; }
		}
		public static Enum ReadNode(XmlNode parent, string name, Type enumType, Enum defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				// Parsing ignores case and also accepts a number or comma-separated names; the
				// result is boxed as Enum for the caller to cast, as SerialPortSettings does.
				return (Enum)Enum.Parse(enumType, parent[name].InnerText, true);
			}
			catch (Exception) { return defaultValue; }
		}
		public static Guid ReadNode(XmlNode parent, string name, Guid defaultValue)
		{
			try
			{
				if (parent == null) return defaultValue;
				return new Guid(parent[name].InnerText);
			}
			catch (Exception) { return defaultValue; }
		}

		#endregion
		#region Try Reading (Out Parameters)

		public static bool TryReadNode(XmlNode parent, string name, out bool value)
		{
			// Unlike ReadNode, parent is not null-checked; a null parent or missing child throws,
			// and the catch returns false.
			try { return bool.TryParse(parent[name].InnerText, out value); }
			catch (Exception) { value = false; return false; }
		}

		public static bool TryReadNode(XmlNode parent, string name, out byte value)
		{
			try { return byte.TryParse(parent[name].InnerText, out value); }
			catch (Exception) { value = 0; return false; }
		}
		public static bool TryReadNode(XmlNode parent, string name, out sbyte value)
		{
			try { return sbyte.TryParse(parent[name].InnerText, out value); }
			catch (Exception) { value = 0; return false; }
		}
		public static bool TryReadNode(XmlNode parent, string name, out short value)
		{
			try { return short.TryParse(parent[name].InnerText, out value); }
			catch (Exception) { value = 0; return false; }
		}
		public static bool TryReadNode(XmlNode parent, string name, out ushort value)
		{
			try { return ushort.TryParse(parent[name].InnerText, out value); }
			catch (Exception) { value = 0; return false; }
		}

		public static bool TryReadNode(XmlNode parent, string name, out float value)
		{
			try { return float.TryParse(parent[name].InnerText, out value); }
			catch (Exception) { value = 0.0f; return false; }
		}
		public static bool TryReadNode(XmlNode parent, string name, out double value)
		{
			try { return double.TryParse(parent[name].InnerText, out value); }
			catch (Exception) { value = 0.0; return false; }
		}

		public static bool TryReadNode(XmlNode parent, string name, out char value)
		{
			// An empty element throws on index 0 and so returns false with the null character.
			try { value = parent[name].InnerText[0]; return true; }
			catch (Exception) { value = '\0'; return false; }
		}
		public static bool TryReadNode(XmlNode parent, string name, out string value)
		{
			try { value = parent[name].InnerText; return true; }
			catch (Exception) { value = string.Empty; return false; }
		}
		public static bool TryReadNode(XmlNode parent, string name, Type enumType, out Enum value)
		{
			try { value = (Enum)Enum.Parse(enumType, parent[name].InnerText, true); return true; }
			catch (Exception) { value = null; return false; }
		}

		#endregion
		#endregion

		#region Load Resource Utilities

		public static XmlDocument LoadXmlResource(Assembly assembly, string resourceName)
		{
			XmlDocument xmlDocument = new XmlDocument();

			try
			{
				// A missing resource gives a null stream and Load then throws; the exception is
				// swallowed and an empty document, whose DocumentElement is null, is returned.
				Stream stream = assembly.GetManifestResourceStream(resourceName);
				xmlDocument.Load(stream);
			}
			catch { }

			return xmlDocument;
		}
		public static XmlDocument LoadXmlResource(string resourceName)
		{
			// GetCallingAssembly names the assembly of the method that called this overload, not
			// XmlTool's own.
			return LoadXmlResource(Assembly.GetCallingAssembly(), resourceName);
		}
		public static XmlDocument LoadXmlResource(Type type)
		{
			// The resource name is the type's full name plus .xml, for example
			// LORRIRIA.NameValue.xml, looked up in the caller's assembly rather than the type's.
			return LoadXmlResource(Assembly.GetCallingAssembly(), string.Format("{0}.xml", type.FullName));
		}

		#endregion
	}
}
