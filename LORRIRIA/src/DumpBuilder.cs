/*
 * Builds indented multi-line text in a StringBuilder for dumps. Indent and Unindent move one
 * shared level, and each WriteLine or AppendLine with text prefixes the current indent string;
 * ToString returns all text so far. The prefix is cached and rebuilt only when the level or width
 * changes.
 */
using System.Text;

namespace LORRIRIA
{
    #region Dump Builder Class

    public sealed class DumpBuilder
    {
        private StringBuilder m_builder = null;

        private byte m_indentLevel = 0;
        private byte m_indentWidth = 3;
        /// <summary>
        /// Cached prefix of m_indentLevel times m_indentWidth spaces; for example level 2 at width
        /// 3 gives six spaces.
        /// </summary>
        private string m_indentString = null;

        public DumpBuilder(int capacity)
        {
            m_builder = new StringBuilder(capacity);
            // At level 0 this makes the prefix an empty string before any write.
            UpdateIndentString();
        }

        public DumpBuilder() : this(100)
        {
        }

        private void UpdateIndentString()
        {
            m_indentString = new string(' ', m_indentLevel * m_indentWidth);
        }

        public void Indent()
        {
            // The level is a byte, so it stops at 255 rather than wrapping to 0.
            if (m_indentLevel == byte.MaxValue)
                return;

            m_indentLevel++;
            UpdateIndentString();
        }

        public void Unindent()
        {
            // Extra calls at level 0 are ignored, so the level never wraps to 255.
            if (m_indentLevel == 0)
                return;
            
            m_indentLevel--;
            UpdateIndentString();
        }

        public override string ToString()
        {
            return m_builder.ToString();
        }

        public void WriteLine()
        {
            // Writes a bare line break with no indent prefix.
            m_builder.AppendLine();
        }

        public void WriteLine(string line)
        {
            m_builder.Append(m_indentString);
            m_builder.AppendLine(line);
        }

        public void WriteLine(string format, object arg0)
        {
            m_builder.Append(m_indentString);
            m_builder.AppendFormat(format, arg0);
            m_builder.AppendLine();
        }

        public void WriteLine(string format, object arg0, object arg1)
        {
            m_builder.Append(m_indentString);
            m_builder.AppendFormat(format, arg0, arg1);
            m_builder.AppendLine();
        }

        public void WriteLine(string format, object arg0, object arg1, object arg2)
        {
            m_builder.Append(m_indentString);
            m_builder.AppendFormat(format, arg0, arg1, arg2);
            m_builder.AppendLine();
        }

        public void AppendLine(string line)
        {
            WriteLine(line);
        }

        public void AppendLine(string format, object arg0)
        {
            WriteLine(format, arg0);
        }

        public void AppendLine(string format, object arg0, object arg1)
        {
            WriteLine(format, arg0, arg1);
        }

        /// <summary>
        /// Calls with four or more format arguments land here; one to three bind to the fixed
        /// overloads above.
        /// </summary>
        public void WriteLine(string format, params object[] args)
        {
            m_builder.Append(m_indentString);
            m_builder.AppendFormat(format, args);
            m_builder.AppendLine();
        }

        public int Capacity
        {
            get { return m_builder.Capacity; }
            set { m_builder.Capacity = value; }
        }

        public byte IndentWidth
        {
            get { return m_indentWidth; }
            set
            {
                // The new width applies to the current level at once; lines already written keep
                // their old indent.
                m_indentWidth = value;
                UpdateIndentString();
            }
        }

        public int Length
        {
            get { return m_builder.Length; }
            // A smaller length truncates text already written.
            set { m_builder.Length = value; }
        }
    }

    #endregion
}
