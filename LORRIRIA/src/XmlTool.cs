using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace LORRIRIA
{
	/// <summary>
	/// Utility class for Xml node/attribute read and write operations.
	/// </summary>
	public static class XmlTool
	{
		#region Node Name Operations

		/// <summary>
		/// Gets the name of the node as it should appear in 
		/// an XmlDocument based on the supplied type.
		/// </summary>
		/// <param name="type">
		/// The type.
		/// </param>
		/// <returns>
		/// A node name string that represents the supplied type.
		/// </returns>
		public static string NodeName( System.Type type )
		{
			// The namespace-qualified name is used so two types that share a short name still map
			// to different node names.
			return type.FullName;
		}

		/// <summary>
		/// Gets the name of the node as it should appear
		/// in an XmlDocument based on the supplied object.
		/// </summary>
		/// <param name="obj">
		/// The object to use when determining the node name.
		/// </param>
		/// <returns>
		/// A node name string that represents the supplied object.
		/// </returns>
		public static string NodeName( object obj )
		{
			// Goes by the runtime type, so a derived object gets its own node name rather than the
			// declared type's. A null obj throws.
			return NodeName( obj.GetType() );
		}

		#endregion

		#region Write

		/// <summary>
		/// Writes an XmlNode using the supplied name and value.
		/// </summary>
		/// <remarks>
		/// If there is an existing node named <paramref name="name"/> the method will
		/// update the value of that node. 
		/// Otherwise, it will create a new node and append it to
		/// <paramref name="parent"/> node.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this write operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to write.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode to write.
		/// </param>
		/// <returns>
		/// The XmlNode that was written.
		/// </returns>
		public static XmlNode WriteNode( XmlNode parent, string name, object value )
		{
			// see if we already have a node with Name=name
			XmlNode node = parent[name];

			// The indexer returns only the first child element with this name, so when there are
			// duplicates only the first one is updated. A new element is created through
			// parent.OwnerDocument, which is null when parent is the XmlDocument itself, so parent
			// must be a node inside a document.
			if( node == null )
			{
				// we didn't find a node named name, so create a new one
				node = parent.OwnerDocument.CreateElement(name);
			}

			// if the new InnerText is not null, set the node's InnerText
			if( value != null )
			{
				// A null value leaves the text of an existing node unchanged and leaves a new node
				// empty. Any other value is stored through its ToString.
				node.InnerText = value.ToString();
			}

			// add the node to the collection
			parent.AppendChild( node );

			// AppendChild on a node that is already under parent moves it to the end, so updating
			// an existing setting also moves it after its siblings.
			return node;
		}
		#endregion

		#region ReadAttribute

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static bool ReadAttribute(XmlNode node, string attribute, bool defaultValue)
		{
			// Every failure falls back to defaultValue: a null node, a node whose Attributes is
			// null because it is not an element, or text that Convert cannot read.
			try
			{
				// Attribute lookup by name is case-sensitive, as XML names are.
				XmlAttribute attr = node.Attributes[attribute];
				// Convert.ToBoolean accepts "True" or "False" in any case. "1", "0", "yes" and an
				// empty value all yield defaultValue.
				if (attr != null)
					return Convert.ToBoolean(attr.Value);
			}
			catch (Exception)
			{ }

			// Reached both when the attribute is absent and when its text failed to convert.
			return defaultValue;
		}

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static byte ReadAttribute(XmlNode node, string attribute, byte defaultValue)
		{
			try
			{
				XmlAttribute attr = node.Attributes[attribute];
				// Text outside 0 to 255, such as "256" or "-1", overflows and gives defaultValue.
				// Parsing uses the current culture's number format.
				if (attr != null)
					return Convert.ToByte(attr.Value);
			}
			catch (Exception)
			{ }

			return defaultValue;
		}

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static sbyte ReadAttribute(XmlNode node, string attribute, sbyte defaultValue)
		{
			try
			{
				XmlAttribute attr = node.Attributes[attribute];
				// Accepts -128 to 127. "200" overflows and yields defaultValue.
				if (attr != null)
					return Convert.ToSByte(attr.Value);
			}
			catch (Exception)
			{ }

			return defaultValue;
		}

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static short ReadAttribute(XmlNode node, string attribute, short defaultValue)
		{
			try
			{
				XmlAttribute attr = node.Attributes[attribute];
				// Range is -32768 to 32767, decimal text only. Hex text such as "0x10" yields
				// defaultValue.
				if (attr != null)
					return Convert.ToInt16(attr.Value);
			}
			catch (Exception)
			{ }

			return defaultValue;
		}

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static ushort ReadAttribute(XmlNode node, string attribute, ushort defaultValue)
		{
			try
			{
				XmlAttribute attr = node.Attributes[attribute];
				// Range is 0 to 65535. Negative text such as "-1" overflows and yields
				// defaultValue.
				if (attr != null)
					return Convert.ToUInt16(attr.Value);
			}
			catch (Exception)
			{ }

			return defaultValue;
		}

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static int ReadAttribute(XmlNode node, string attribute, int defaultValue)
		{
			try
			{
				XmlAttribute attr = node.Attributes[attribute];
				// Reads decimal text in the current culture. Values beyond the Int32 range yield
				// defaultValue.
				if (attr != null)
					return Convert.ToInt32(attr.Value);
			}
			catch (Exception)
			{ }

			return defaultValue;
		}

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static uint ReadAttribute(XmlNode node, string attribute, uint defaultValue)
		{
			try
			{
				XmlAttribute attr = node.Attributes[attribute];
				// Range is 0 to 4294967295. "-1" overflows and gives defaultValue.
				if (attr != null)
					return Convert.ToUInt32(attr.Value);
			}
			catch (Exception)
			{ }

			return defaultValue;
		}

		/// <summary>
		/// Reads an XmlAttribute based on the supplied name.
		/// </summary>
		/// <param name="node">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="attribute">
		/// The name of the XmlAttribute to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlAttribute to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlAttribute that was read.
		/// </returns>
		public static string ReadAttribute(XmlNode node, string attribute, string defaultValue)
		{
			try
			{
				XmlAttribute attr = node.Attributes[attribute];
				// An attribute that is present but empty returns the empty string, not
				// defaultValue.
				if (attr != null)
					return Convert.ToString(attr.Value);
			}
			catch (Exception)
			{ }

			return defaultValue;
		}

		#endregion

		#region ReadNode

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static bool ReadNode( XmlNode parent, string name, bool defaultValue )
		{
			// A missing child makes parent[name] null, and the resulting NullReferenceException is
			// what returns defaultValue. The same holds for every ReadNode overload.
			try
			{
				// Returns before any lookup, so a null parent yields defaultValue without throwing
				// and catching an exception.
				if( parent == null ) return defaultValue;
				// InnerText joins the text of all descendants, so a child with nested elements is
				// read as their combined text.
				return Convert.ToBoolean( parent[name].InnerText );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static byte ReadNode( XmlNode parent, string name, byte defaultValue )
		{
			try
			{
				if( parent == null) return defaultValue;
				// "256" or "-1" overflows and an empty element fails to parse. Both give
				// defaultValue.
				return Convert.ToByte( parent[name].InnerText );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static sbyte ReadNode( XmlNode parent, string name, sbyte defaultValue )
		{
			try
			{
				if( parent == null) return defaultValue;
				// Accepts -128 to 127. Anything outside that range gives defaultValue.
				return Convert.ToSByte( parent[name].InnerText );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="fromBase">
		/// The base of the number.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static short ReadNode( XmlNode parent, string name, short fromBase, short defaultValue )
		{
			try
			{
				if( parent == null) return defaultValue;
				// fromBase must be 2, 8, 10 or 16, or the call throws and defaultValue is
				// returned. In base 16, text above 7FFF wraps to negative: "FFFF" reads as -1 and
				// "8000" as -32768.
				return Convert.ToInt16( parent[name].InnerText, fromBase );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static short ReadNode( XmlNode parent, string name, short defaultValue )
		{
			// The literal 10 converts to short here, so this binds to the short-base overload
			// above rather than the ushort one.
			return ReadNode( parent, name, 10, defaultValue );
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="fromBase">
		/// The base of the number.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static ushort ReadNode(XmlNode parent, string name, int fromBase, ushort defaultValue)
		{
			try
			{
				if( parent == null) return defaultValue;
				// fromBase must be 2, 8, 10 or 16. In base 16, "FFFF" reads as 65535 and "10000"
				// overflows to defaultValue.
				return Convert.ToUInt16( parent[name].InnerText, fromBase );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

        /// <summary>
        /// Reads the first XmlNode with a particular name.
        /// </summary>
        /// <param name="parent">
        /// The parent node to which to append the result of this read operation.
        /// </param>
        /// <param name="name">
        /// The name of the XmlNode to read.
        /// </param>
        /// <param name="defaultValue">
        /// The default value of the XmlNode to read if it isn't found.
        /// </param>
        /// <returns>
        /// The value of the XmlNode that was read.
        /// </returns>
        public static ushort ReadNode(XmlNode parent, string name, ushort defaultValue)
		{
			// With a ushort defaultValue this resolves to the int-base overload above and reads
			// decimal text.
			return ReadNode( parent, name, 10, defaultValue );
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name as decimal text; a missing node or
		/// text that is not an int gives defaultValue.
		/// </summary>
		public static int ReadNode( XmlNode parent, string name, int defaultValue )
		{
			try
			{
				if( parent == null ) return defaultValue;
				return Convert.ToInt32( parent[name].InnerText );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static float ReadNode( XmlNode parent, string name, float defaultValue )
		{
			try
			{
				if( parent == null ) return defaultValue;
				// Parsed with the current culture's number format, so the decimal separator
				// written in the file must match the culture of the machine reading it.
				return Convert.ToSingle( parent[name].InnerText );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}
		
		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static double ReadNode( XmlNode parent, string name, double defaultValue )
		{
			try
			{
				if( parent == null ) return defaultValue;
				// Parsed with the current culture's number format, as in the float overload.
				// Values beyond the double range fail and give defaultValue.
				return Convert.ToDouble( parent[name].InnerText );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static char ReadNode( XmlNode parent, string name, char defaultValue )
		{
			try
			{
				if( parent == null ) return defaultValue;
				string value = parent[name].InnerText;
				// Only the first character is kept: "abc" returns 'a', and an empty element
				// returns defaultValue instead of throwing. Whitespace is not trimmed, so " x"
				// returns a space.
				return value.Length == 0 ? defaultValue : value[0];
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static string ReadNode( XmlNode parent, string name, string defaultValue )
		{
			try
			{
				if( parent == null ) return defaultValue;
				// An element that exists but is empty returns the empty string. Only a missing
				// child or a null parent gives defaultValue.
				return parent[name].InnerText;
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="enumType">
		/// The type of the enum to initialize if read successfully.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static Enum ReadNode( XmlNode parent, string name, System.Type enumType, Enum defaultValue )
		{
			try
			{
				if( parent == null ) return defaultValue;
				// Matches member names case-insensitively and also accepts comma-separated flag
				// names and plain numbers, so "7" succeeds even when no member has the value 7. A
				// null or non-enum enumType gives defaultValue.
				return (Enum)Enum.Parse( enumType, parent[name].InnerText, true );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="defaultValue">
		/// The default value of the XmlNode to read if it isn't found.
		/// </param>
		/// <returns>
		/// The value of the XmlNode that was read.
		/// </returns>
		public static Guid ReadNode( XmlNode parent, string name, Guid defaultValue )
		{
			try
			{
				if( parent == null ) return defaultValue;
				// The Guid constructor accepts several layouts, with or without hyphens and
				// braces. Any other text gives defaultValue.
				return new Guid( parent[name].InnerText );
			}
			catch( Exception )
			{
				return defaultValue;
			}
		}

		#endregion ReadNode

		#region TryReadNode

		/// <summary>
		/// Tries to read an XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out bool value )
		{
			// There is no null check on parent: a null parent or a missing child throws inside the
			// try and returns false. The same holds for every TryReadNode overload.
			try
			{
				// On a failed parse, TryParse itself sets value to false. "True", "false" and
				// surrounding whitespace are accepted, but "1" is not.
				return Boolean.TryParse( parent[name].InnerText, out value );
			}
			catch( Exception )
			{
				value = false;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out byte value )
		{
			try
			{
				return Byte.TryParse( parent[name].InnerText, out value );
			}
			catch( Exception )
			{
                // The out parameter must be assigned on every path. TryParse assigns it on the
                // normal path, so the catch only covers the exception path.
                value = 0;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out sbyte value )
		{
			try
			{
				return SByte.TryParse( parent[name].InnerText, out value );
			}
			catch( Exception )
			{
                value = 0;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out short value )
		{
			try
			{
				return Int16.TryParse( parent[name].InnerText, out value );
			}
			catch( Exception )
			{
                value = 0;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out ushort value )
		{
			try
			{
				return UInt16.TryParse( parent[name].InnerText, out value );
			}
			catch( Exception )
			{
                value = 0;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out float value )
		{
			try
			{
				// Uses the current culture's number format, as the ReadNode overloads do.
				return Single.TryParse( parent[name].InnerText, out value );
			}
			catch( Exception )
			{
                value = 0f;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out double value )
		{
			try
			{
				return Double.TryParse( parent[name].InnerText, out value );
			}
			catch( Exception )
			{
                value = 0d;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out char value )
		{
			try
			{
				// An empty element throws IndexOutOfRangeException here and returns false, whereas
				// the char ReadNode returns its default without throwing.
				value = parent[name].InnerText[0];
				return true;
			}
			catch( Exception )
			{
				value = '\0';
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, out string value )
		{
			try
			{
				// An element that exists but is empty still counts as success and yields the empty
				// string.
				value = parent[name].InnerText;
				return true;
			}
			catch( Exception )
			{
				// Failure yields String.Empty, so a missing node and an empty one look the same by
				// value. Only the return value tells them apart.
				value = String.Empty;
				return false;
			}
		}

		/// <summary>
		/// Reads the first XmlNode with a particular name.
		/// </summary>
		/// <remarks>
		/// This method does not throw if it is unable to read
		/// the value of the XmlNode. Instead, it returns a boolean
		/// value indicating whether or not the XmlNode was successfully
		/// read.
		/// </remarks>
		/// <param name="parent">
		/// The parent node to which to append the result of this read operation.
		/// </param>
		/// <param name="name">
		/// The name of the XmlNode to read.
		/// </param>
		/// <param name="enumType">
		/// The type of the enum to initialize if read successfully.
		/// </param>
		/// <param name="value">
		/// The value of the XmlNode that was read.
		/// </param>
		/// <returns>
		/// True if the XmlNode was successfully read. False, otherwise.
		/// </returns>
		public static bool TryReadNode( XmlNode parent, string name, System.Type enumType, out Enum value )
		{
			try
			{
				// Same parsing as the Enum ReadNode: names are matched case-insensitively and
				// numeric text is accepted.
				value = (Enum) Enum.Parse( enumType, parent[name].InnerText, true );
				return true;
			}
			catch( Exception )
			{
				// value is null on failure, so callers must check the result before using value.
				value = null;
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Given an assembly and the fully-qualified resource name, returns
		/// an XML document containing the contents of the text file.
		/// </summary>
		/// <param name="assembly">The assembly.</param>
		/// <param name="resourceName">The fully-qualified resource name.</param>
		/// <returns>
		/// An XML document containing the contents of the text file.
		/// </returns>
		public static XmlDocument LoadXmlResource(System.Reflection.Assembly assembly, string resourceName)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, the document does not fetch any DTD or external entity that the
			// resource refers to.
			doc.XmlResolver = null;
			try
			{
				// Returns null when no resource has this exact, case-sensitive name. Load then
				// throws and the catch leaves the document empty.
				System.IO.Stream str = assembly.GetManifestResourceStream(resourceName);
				doc.Load(str);
			}
			catch 
			{}
			// Callers always get a document, but it is empty when the resource is missing or
			// malformed. Check DocumentElement for null before reading.
			return doc;
		}

		/// <summary>
		/// Given the fully-qualified resource name, returns
		/// an XML document containing the contents of the text file.
		/// </summary>
		/// <param name="resourceName">The fully-qualified resource name.</param>
		/// <returns>
		/// An XML document containing the contents of the text file.
		/// </returns>
		public static XmlDocument LoadXmlResource(string resourceName)
		{
			// Evaluated here so it names the assembly of the code that called this overload, not
			// this library.
			return LoadXmlResource( Assembly.GetCallingAssembly(), resourceName );
		}

		/// <summary>
		/// Given a Type, returns an XML document containing
		/// the contents of the text file representing that Type
		/// as a resource in the current assembly.
		/// <para><remarks>
		/// For example, given the Type LORRIRIA.PrintApp.Documents.Design, the 
		/// XmlTool.LoadXmlResource method will return the contents of the 
		/// corresponding XML file using the Type name as the resource name.
		/// In this example, Type=LORRIRIA.PrintApp.Documents.Design, ResourceName=LORRIRIA.PrintApp.Documents.Design.xml
		/// </remarks></para>
		/// </summary>
		/// <param name="type">The type of object in the current assembly.</param>
		/// <returns>
		/// An XML document containing the contents of the text file.
		/// </returns>
		public static XmlDocument LoadXmlResource(Type type)
		{
			// The resource is looked up in the caller's assembly, not the one defining type. For
			// example, type LORRIRIA.PrintApp.Documents.Design gives the resource name
			// LORRIRIA.PrintApp.Documents.Design.xml.
			return LoadXmlResource( Assembly.GetCallingAssembly(), String.Format( "{0}.xml", type.FullName ) );
		}
	}
}
