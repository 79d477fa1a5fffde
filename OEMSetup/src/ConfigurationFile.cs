/*
 * Reads a setup dialog's settings from an XML file and exposes them as read-only properties. Load
 * reads elements directly under the document root through XmlTool.ReadNode, falling back to a
 * default for each missing or unparsable value. ReadTextLines turns the dialog-text and error-text
 * sections into a joined string plus styled Line entries. Each ReadOnlyLines wrapper is created
 * once in the constructor over its Lines list, so it shows whatever the most recent Load placed
 * there. Until Load runs, every property holds its field initialiser or null.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;

namespace OEMSetup
{
	public class ConfigurationFile
	{
		/// <summary>
		/// One line of text with the colour and font style it is drawn with; its values are fixed
		/// by the constructor.
		/// </summary>
		public class Line
		{
			private string m_text;
			private Color m_color;
			private FontStyle m_fontStyle;

			public Line(string text, Color color, FontStyle fontStyle)
			{
				m_text = text;
				m_color = color;
				m_fontStyle = fontStyle;
			}

			public string Text
			{
				get { return m_text; }
			}

			public Color Color
			{
				get { return m_color; }
			}

			public FontStyle FontStyle
			{
				get { return m_fontStyle; }
			}
		}

		public class Lines : List<Line>
		{
			public Lines()
				: base(10)
			{
			}
		}

		/// <summary>
		/// Gives enumeration only, over the wrapped Lines list itself rather than a copy, so later
		/// changes to that list show through.
		/// </summary>
		public class ReadOnlyLines : IEnumerable<Line>
		{
			private Lines m_lines;

			public ReadOnlyLines(Lines lines)
			{
				m_lines = lines;
			}

			System.Collections.Generic.IEnumerator<Line> System.Collections.Generic.IEnumerable<Line>.GetEnumerator()
			{
				return m_lines.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return m_lines.GetEnumerator();
			}
		}

		private static class XML
		{
			public const string DialogHeading      = "dialogHeading";
			public const string DialogImage        = "dialogImage";
			public const string DialogAllowCancel  = "dialogAllowCancel";
			public const string DialogText         = "dialogText";
			public const string DialogTextLine     = "dialogTextLine";
			public const string ErrorText          = "errorText";
			public const string ErrorTextLine      = "errorTextLine";
			public const string Instructions       = "instructions";
			public const string LaunchExeList      = "launchExeList";
			public const string LaunchExeName      = "launchExeName";
			public const string ShowDialog         = "showDialog";
			public const string Title              = "title";
			public const string WaitForExeName     = "waitForExeName";
		}

		private bool                   m_dialogAllowCancel;
		private string                 m_dialogHeading    = string.Empty;
		private string                 m_dialogText       = string.Empty;
		private Lines                  m_textLines;
		private ReadOnlyLines          m_readOnlyTextLines;
		private Image                  m_dialogImage;
		private string                 m_instructions     = string.Empty;
		private string                 m_errorText        = string.Empty;
		private Lines                  m_errorLines;
		private ReadOnlyLines          m_readOnlyErrorLines;
		private bool                   m_showDialog       = true;
		private string                 m_title            = string.Empty;
		private List<string>           m_launchExeList    = new List<string>(5);
		private string                 m_waitForExeName   = string.Empty;

		/// <summary>
		/// ReadTextLines clears and refills these same lists, so the wrappers built here stay valid
		/// across Load calls.
		/// </summary>
		public ConfigurationFile()
		{
			m_textLines = new Lines();
			m_readOnlyTextLines = new ReadOnlyLines(m_textLines);

			m_errorLines = new Lines();
			m_readOnlyErrorLines = new ReadOnlyLines(m_errorLines);
		}

		private Color StringToColor(string s, Color defaultColor)
		{
			try
			{
				// Color.FromName does not throw on an unknown name; it returns a colour with zero
				// ARGB components, so defaultColor is returned for any name that is not a known colour.
				Color c = Color.FromName(s);
				return c.IsKnownColor ? c : defaultColor;
			}
			catch
			{
				return defaultColor;
			}
		}

		/// <summary>
		/// Splits on '+' and ORs each part, parsed case-insensitively; for example "bold+Italic"
		/// gives Bold | Italic. An empty string, a null or any unknown part makes Enum.Parse throw
		/// or Split fail, so the whole value falls back to defaultStyle.
		/// </summary>
		private FontStyle StringToFontStyle(string s, FontStyle defaultStyle)
		{
			FontStyle result = FontStyle.Regular;

			Type T = typeof(FontStyle);
			try
			{
				string[] styles = s.Split('+');
				foreach (string style in styles)
				{
					result |= (FontStyle)Enum.Parse(T, style, true);
				}
				return result;
			}
			catch
			{
				return defaultStyle;
			}
		}

		/// <summary>
		/// Returns the inner text of each child named textLineNodeName, each followed by a line
		/// break, and refills lines with the same entries. A null list yields an empty string and
		/// an empty lines collection, and children with other names are skipped.
		/// </summary>
		private string ReadTextLines(XmlNode list, string textLineNodeName, ConfigurationFile.Lines lines)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			lines.Clear();

			if (list != null)
			{
				foreach (XmlNode textLineNode in list.ChildNodes)
				{
					if (textLineNode.Name == textLineNodeName)
					{
						result.AppendLine(textLineNode.InnerText);

						// A missing attribute reads as an empty string, which is not a known
						// colour name, so the line is black.
						Color color = StringToColor(XmlTool.ReadAttribute(textLineNode, "color", ""), Color.Black);
						FontStyle fontStyle = StringToFontStyle(XmlTool.ReadAttribute(textLineNode, "fontstyle", ""), FontStyle.Regular);
						lines.Add(new Line(textLineNode.InnerText, color, fontStyle));
					}
				}
			}

			return result.ToString();
		}

		/// <summary>
		/// Throws a plain Exception when the file does not exist; malformed XML makes doc.Load
		/// throw.
		/// </summary>
		public void Load(string xmlFilePath)
		{
			if (!File.Exists(xmlFilePath)) throw new Exception();
			XmlDocument doc = new XmlDocument();
			// With no resolver, external resources such as DTDs are not fetched while loading.
			doc.XmlResolver = null;
			doc.Load(xmlFilePath);

			XmlNode root = doc.DocumentElement;
			m_title                  = XmlTool.ReadNode(root, XML.Title, "");

			// Convert.ToBoolean accepts only "true" or "false" in any case; any other text, or a
			// missing element, leaves the dialog shown.
			m_showDialog             = XmlTool.ReadNode(root, XML.ShowDialog, true);
			m_dialogHeading          = XmlTool.ReadNode(root, XML.DialogHeading, "");
			m_dialogText	         = this.ReadTextLines(root[XML.DialogText], XML.DialogTextLine, m_textLines);

			string relativeFilePath  = XmlTool.ReadNode(root, XML.DialogImage, "");
			string localFilePath     = Program.GetLocalFilePath(relativeFilePath);

			// When no image file exists, m_dialogImage keeps its previous value, which is null on
			// the first Load.
			if (File.Exists(localFilePath))
			{
				m_dialogImage = Image.FromFile(localFilePath);
			}

			m_instructions           = XmlTool.ReadNode(root, XML.Instructions, "");
			m_waitForExeName         = XmlTool.ReadNode(root, XML.WaitForExeName, "");

			// Exe names are appended without clearing the list first, so calling Load twice adds
			// the names again.
			XmlNode exeNode = root[XML.LaunchExeList];
			if (exeNode != null)
			{
				foreach (XmlNode child in exeNode.ChildNodes)
				{
					if (child.Name == XML.LaunchExeName)
					{
						m_launchExeList.Add(child.InnerText);
					}
				}
			}
			m_dialogAllowCancel      = XmlTool.ReadNode(root, XML.DialogAllowCancel, true);

			m_errorText              = this.ReadTextLines(root[XML.ErrorText], XML.ErrorTextLine, m_errorLines);
		}

		public bool DialogAllowCancel
		{
			get { return m_dialogAllowCancel; }
		}

		public string DialogHeading
		{
			get { return m_dialogHeading; }
		}

		public string DialogText
		{
			get { return m_dialogText; }
		}

		public ReadOnlyLines DialogTextLines
		{
			get { return m_readOnlyTextLines; }
		}

		public Image DialogImage
		{
			get { return m_dialogImage; }
		}

		public string ErrorText
		{
			get { return m_errorText; }
		}

		public string Instructions
		{
			get { return m_instructions; }
		}

		/// <summary>
		/// This returns the internal list itself, so callers can change the stored exe names.
		/// </summary>
		public List<string> LaunchExeList
		{
			get { return m_launchExeList; }
		}

		public bool ShowDialog
		{
			get { return m_showDialog; }
		}

		public string Title
		{
			get { return m_title; }
		}

		public string WaitForExeName
		{
			get { return m_waitForExeName; }
		}

	} // class ConfigurationFile

} // namespace OEMSetup
