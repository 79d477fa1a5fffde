/*
 * Reads an installer's settings from an XML file and exposes them as read-only properties. Load
 * parses the document and reads each scalar value through XmlHelper.ReadNode, which falls back to
 * a per-field default when an element is missing or unparsable. It also joins repeated line
 * elements into multiline strings, loads an optional image from disk and builds a list of
 * executables tagged with the OS bitness they need. Until Load runs, the properties return the
 * field initialisers: empty strings, ShowDialog true, DialogAllowCancel false, no image and an
 * empty launch list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

namespace OEMSetup
{
    public class Configuration
    {
        /// <summary>
        /// One executable to launch, paired with the bitness flags read from its element's
        /// attributes; the constructor is internal and the setters private, so only Load creates
        /// and fills these.
        /// </summary>
        public class LaunchItem
        {
            internal LaunchItem(RequiredOSBits osbits, string text)
            {
                OSBits = osbits;
                Text = text;
            }

            public RequiredOSBits OSBits { get; private set; }
            public string Text { get; private set; }
        }

        /// <summary>
        /// Implicit numbering gives None = 0, x32 = 1 and x64 = 2, so an item marked for both has
        /// the value 3.
        /// </summary>
        [Flags()]
        public enum RequiredOSBits
        {
            None = 0,
            x32,
            x64
        }               

        private static class XML
        {
            public const string DialogHeading = "dialogHeading";
            public const string DialogImage = "dialogImage";
            public const string DialogAllowCancel = "dialogAllowCancel";
            public const string DialogText = "dialogText";
            public const string DialogTextLine = "dialogTextLine";
            public const string ErrorText = "errorText";
            public const string ErrorTextLine = "errorTextLine";
            public const string Instructions = "instructions";
            public const string LaunchExeList = "launchExeList";
            public const string LaunchExeName = "launchExeName";
            public const string ShowDialog = "showDialog";
            public const string Title = "title";
            public const string WaitForExeName = "waitForExeName";
        }

        /// <summary>
        /// Stays false until Load runs; Load then sets it with a default of true when the element
        /// is absent.
        /// </summary>
        private bool m_dialogAllowCancel;
        private System.Drawing.Image m_dialogImage;
        
        /// <summary>
        /// Collects the text of direct children named textLineNodeName, each followed by a newline,
        /// so children "A" and "B" give "A", newline, "B", newline. A null list or no matching
        /// children gives an empty string. Other child names are skipped.
        /// </summary>
        private string ReadTextLines(XmlNode list, string textLineNodeName)
        {
            StringBuilder lines = new StringBuilder();

            if (list != null)
            {
                foreach (XmlNode node in list.ChildNodes)
                {
                    if (node.Name == textLineNodeName)
                    {
                        lines.AppendLine(node.InnerText);
                    }
                }
            }

            return lines.ToString();
        }

        public void Load(string xmlFilePath)
        {
            // A missing file raises a plain Exception with no message, before any field is
            // touched.
            if (!File.Exists(xmlFilePath))
            {
                throw new Exception();
            }

            XmlDocument document = new XmlDocument();
            // With no resolver, the parser does not fetch external resources such as DTDs or
            // entities named in the file.
            document.XmlResolver = null;
            document.Load(xmlFilePath);

            XmlNode root = document.DocumentElement;

            // title
            m_title = XmlHelper.ReadNode(root, XML.Title, "");

            // show dialog
            m_showDialog = XmlHelper.ReadNode(root, XML.ShowDialog, true);

            // dialog heading
            m_dialogHeading = XmlHelper.ReadNode(root, XML.DialogHeading, "");

            // dialog text
            m_dialogText = ReadTextLines(root[XML.DialogText], XML.DialogTextLine);

            // dialog image
            string imagePath = XmlHelper.ReadNode(root, XML.DialogImage, "");

            // If the resolved path does not exist, the image is simply left null and loading goes
            // on.
            string localImagePath = Program.GetLocalFilePath(imagePath);
            if(File.Exists(localImagePath))
            {
                // Image.FromFile keeps the file open for as long as the Image object lives.
                m_dialogImage = Image.FromFile(localImagePath);
            }

            // instructions
            m_instructions = XmlHelper.ReadNode(root, XML.Instructions, "");

            // wait for exe 
            m_waitForExeName = XmlHelper.ReadNode(root, XML.WaitForExeName, "");

            // launch exe list
            XmlNode list = root[XML.LaunchExeList];           

            if (list != null)
            {
                // Only direct children named launchExeName become items; their InnerText is stored
                // as given.
                foreach (XmlNode node in list.ChildNodes)
                {
                    if (node.Name == XML.LaunchExeName)
                    {
                        // A missing attribute or a value Convert.ToBoolean rejects, such as "1",
                        // counts as false, so an item with neither attribute gets None.
                        bool x32 = XmlHelper.ReadAttribute(node, "x32", false);
                        bool x64 = XmlHelper.ReadAttribute(node, "x64", false);
                        
                        var bits = RequiredOSBits.None;
                        if (x32) bits |= RequiredOSBits.x32;
                        if (x64) bits |= RequiredOSBits.x64;

                        // Items are appended to the existing list, which is never cleared, so
                        // calling Load a second time adds to the entries from the first call.
                        m_launchList.Add(new LaunchItem(bits, node.InnerText));
                    }
                }
            }

            // dialog allow cancel
            m_dialogAllowCancel = XmlHelper.ReadNode(root, XML.DialogAllowCancel, true);

            // error text
            m_errorText = ReadTextLines(root[XML.ErrorText], XML.ErrorTextLine);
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
        /// Returns the backing list itself as an enumerable, in document order.
        /// </summary>
        public IEnumerable<LaunchItem> LaunchList
        {
            get { return m_launchList; }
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

        // fields
        private string m_dialogHeading = string.Empty;
        private string m_dialogText = string.Empty;
        private string m_instructions = string.Empty;
        private string m_errorText = string.Empty;
        private bool m_showDialog = true;
        private string m_title = string.Empty;
        /// <summary>
        /// The initial capacity of 5 is only a sizing hint; the list grows as needed.
        /// </summary>
        private List<LaunchItem> m_launchList = new List<LaunchItem>(5);
        private string m_waitForExeName = string.Empty;        
    }
}
