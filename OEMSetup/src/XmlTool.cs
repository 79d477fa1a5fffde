using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace OEMSetup {
	/// <summary>
	/// Contains routines for writing and reading XML data to and from you storage instances.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The thing that can be a little tricky to understand when reading and writing object data into the DOM tree
	/// is the parent nodes. Generally speaking, every object is a parent node since there is
	/// typically some identity for these object instances.
	/// </para><para>
	/// If you give each individual value in your object a unique identity then you must create
	/// those sub-nodes first and set them as the current parent. This way all of the
	/// XmlNode[string] properties will search their children. However, you are free to dump
	/// all of the data for an object in one big chunk under that object's parent node, of
	/// course.
	/// </para><para>
	/// When re-writing the data, you typically want read/write objects to understand that the
	/// objects are just flat value containers. The read/write objects should
	/// not have any front-end logic that is tied to the data it belongs to. Keeping them
	/// separate will provide the most flexibility when using the read/write objects with other
	/// object data.
	/// </para>
	/// </remarks>
	public static class XmlTool {
		#region Utility

		/// <summary>
		/// Retrieves the XML node name based on the fully qualified name of the Type.
		/// </summary>
		/// <param name="type">The Type of the object to use as a seed for the node name.</param>
		/// <returns>Returns the fully qualified Type name.</returns>
		public static string NodeName(Type type) {
			return type.FullName;
		}

		/// <param name="obj">The object whose Type should be used as a seed for the node name.</param>
		/// <seealso cref="NodeName"/>
		public static string NodeName(System.Object obj) {
			return NodeName(obj.GetType());
		}

		#endregion
		#region WriteNode
		/// <summary>
		/// Write the new node to the specified parent node using the names node list to build the XML
		/// set of node names.
		/// </summary>
		/// <param name="parent">The parent node to write the new node list to. This should will appended to.</param>
		/// <returns>Returns a reference to the new node once it has created.</returns>
		public static XmlNode WriteNode(XmlNode parent, string name, System.Object value) {
			// parent[name] finds only the first child element with this name, so an existing node
			// is reused and its text overwritten instead of a duplicate being added.
			XmlNode child = parent[name];
			if (child == null) {
				// Never created this node before so crated it.
				child = parent.OwnerDocument.CreateElement(name);
			}
			// A null value leaves any existing text untouched rather than clearing it.
			if (value != null) {
				child.InnerText = value.ToString();
			}

			// When the child already belongs to parent, AppendChild moves it to the end of the
			// child list, so rewriting a value also changes the order of nodes.
			parent.AppendChild(child);

			return child;
		}
		#endregion

		#region ReadAttribute

		public static bool ReadAttribute(XmlNode node, string attribute, bool defaultValue) {
			try {
				// A missing attribute makes the indexer return null, and the resulting
				// NullReferenceException is caught below, so absent and badly formatted values
				// both yield the default.
				return Convert.ToBoolean(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static byte ReadAttribute(XmlNode node, string attribute, byte defaultValue) {
			try {
				return Convert.ToByte(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static sbyte ReadAttribute(XmlNode node, string attribute, sbyte defaultValue) {
			try {
				return Convert.ToSByte(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static short ReadAttribute(XmlNode node, string attribute, short defaultValue) {
			try {
				return Convert.ToInt16(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static ushort ReadAttribute(XmlNode node, string attribute, ushort defaultValue) {
			try {
				return Convert.ToUInt16(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static int ReadAttribute(XmlNode node, string attribute, int defaultValue) {
			try {
				return Convert.ToInt32(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static uint ReadAttribute(XmlNode node, string attribute, uint defaultValue) {
			try {
				return Convert.ToUInt32(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static string ReadAttribute(XmlNode node, string attribute, string defaultValue) {
			try {
				// Convert.ToString only passes the string through; the try is there so that a
				// missing attribute falls back to the default.
				return Convert.ToString(node.Attributes[attribute].Value);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		#endregion
		#region ReadNode

		/// <summary>
		/// Read the 'XmlNode' value that was previously written using 'XmlTool.WriteNode' as a boolean.
		/// </summary>
		/// <param name="parent">The XmlNode to read the value from.</param>
		/// <param name="defaultValue">The value to return if we can't get the real value.</param>
		/// <returns>Returns the true value on success and the default value on failure.</returns>
		public static bool ReadNode(XmlNode parent, string name, bool defaultValue) {
			try {
				if (parent == null) return defaultValue;
				// A missing child element gives a null parent[name], which throws and is caught,
				// so a null parent, a missing node and unparsable text all return the default.
				return Convert.ToBoolean(parent[name].InnerText);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}


		public static byte ReadNode(XmlNode parent, string name, byte defaultValue) {
			try {
				if (parent == null) return defaultValue;
				return Convert.ToByte(parent[name].InnerText);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static sbyte ReadNode(XmlNode parent, string name, sbyte defaultValue) {
			try {
				if (parent == null) return defaultValue;
				return Convert.ToSByte(parent[name].InnerText);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}

		public static short ReadNode(XmlNode parent, string name, short fromBase, short defaultValue) {
			try {
				if (parent == null) return defaultValue;
				// fromBase must be 2, 8, 10 or 16; any other base throws ArgumentException inside
				// the try and so also returns the default. For example, "ff" with base 16 gives
				// 255.
				return Convert.ToInt16(parent[name].InnerText, fromBase);
			}
			catch (System.Exception) {
				return defaultValue;
			}
		}
		public static short ReadNode(XmlNode parent, string name, short defaultValue) {
			// The literal 10 is an int, so this call needs the short-typed overload to pick the
			// base-taking version rather than recursing.
			return ReadNode(parent, name, 10, defaultValue);
		}


		public static ushort ReadNode(XmlNode parent, string name, int fromBase, ushort defaultValue) {
			try {
				if (parent == null) return defaultValue;
				return Convert.ToUInt16(parent[name].InnerText, fromBase);
			}
			catch (Exception) {
				return defaultValue;
			}
		}
		public static ushort ReadNode(XmlNode parent, string name, ushort defaultValue) {
			return ReadNode(parent, name, 10, defaultValue);
		}


		public static float ReadNode(XmlNode parent, string name, float defaultValue) {
			try {
				if (parent == null) return defaultValue;
				return Convert.ToSingle(parent[name].InnerText);
			}
			catch (Exception) {
				return defaultValue;
			}
		}

		public static double ReadNode(XmlNode parent, string name, double defaultValue) {
			try {
				if (parent == null) return defaultValue;
				return Convert.ToDouble(parent[name].InnerText);
			}
			catch (Exception) {
				return defaultValue;
			}
		}


		public static char ReadNode(XmlNode parent, string name, char defaultValue) {
			try {
				if (parent == null) return defaultValue;
				string str = parent[name].InnerText;
				// Only the first character is kept, so "abc" reads as 'a'; an empty node gives the
				// default.
				return ((str.Length == 0) ? defaultValue : str[0]);
			}
			catch (Exception) {
				return defaultValue;
			}
		}

		public static string ReadNode(XmlNode parent, string name, string defaultValue) {
			try {
				if (parent == null) return defaultValue;
				// An empty element returns an empty string, not the default; the default applies
				// only when the node or parent is missing.
				return parent[name].InnerText;
			}
			catch (Exception) {
				return defaultValue;
			}
		}


		/// <summary>
		/// Read the 'XmlNode' value that was previously written using 'XmlTool.WriteNode' as an 'Enum'.
		/// </summary>
		/// <param name="parent">The XmlNode to read the value from.</param>
		/// <param name="defaultValue">The value to return if we can't get the real value.</param>
		/// <returns>Returns the true value on success and the default value on failure.</returns>
		public static Enum ReadNode(XmlNode parent, string name, Type enumType, Enum defaultValue) {
			try {
				if (parent == null) return defaultValue;
				// Parsing ignores case. Text that is not a name or number of enumType returns the
				// default, and a numeric string outside the defined values is still accepted.
				return (Enum)Enum.Parse(enumType, parent[name].InnerText, true);
			}
			catch (Exception) {
				return defaultValue;
			}
		}

		#endregion

		#region Loading embedded resources
		/// <summary>
		/// Load the XML document that was embedded as a resource into the calling assembly.
		/// </summary>
		/// <param name="resourceName">Combination of the default namespace and file name for the embedded resource.</param>
		/// <returns>Returns the XmlDocument instance containing the loaded data or an empty document on failure.</returns>
		public static XmlDocument LoadXmlResource(Assembly assembly, string resourceName) {
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities are never fetched while loading.
			doc.XmlResolver = null;
			try {
				// An unknown resource name gives a null stream; Load then throws, and the empty
				// catch returns an empty document whose DocumentElement is null.
				Stream s = assembly.GetManifestResourceStream(resourceName);
				doc.Load(s);
			}
			catch {
			}
			return doc;
		}

		/// <seealso cref="LoadXmlResource"/>
		public static XmlDocument LoadXmlResource(string resourceName) {
			// GetCallingAssembly is taken here, so the resource is looked up in the assembly that
			// called this overload; wrapping this call in another method would change which
			// assembly is searched.
			return LoadXmlResource(Assembly.GetCallingAssembly(), resourceName);
		}

		/// <seealso cref="LoadXmlResource"/>
		public static XmlDocument LoadXmlResource(Type type) {
			// The resource name is the type's full name plus ".xml", for example
			// "OEMSetup.ConfigurationFile.xml".
			return LoadXmlResource(Assembly.GetCallingAssembly(), string.Format("{0}.xml", type.FullName));
		}
		#endregion
	} // class XmlTool
} // namespace OEMSetup
