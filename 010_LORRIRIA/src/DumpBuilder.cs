using System.Text;

namespace LORRIRIA
{
	/// <summary>
	/// Collects the lines an object's Dump writes, each indented by the current level.
	/// </summary>
	public sealed class DumpBuilder
	{
		private StringBuilder m_builder = null;

		private byte m_indentLevel = 0;
		private byte m_indentWidth = 3;
		private string m_indentString = string.Empty;

		public DumpBuilder()
		{
			m_builder = new StringBuilder(100);
		}

		private void UpdateIndentString()
		{
			// Example: level 2 with width 3 gives 6 spaces.
			m_indentString = new string(' ', m_indentLevel * m_indentWidth);
		}

		public void Indent()
		{
			if (m_indentLevel == byte.MaxValue)
				return;

			m_indentLevel++;
			UpdateIndentString();
		}

		public void Unindent()
		{
			if (m_indentLevel == 0)
				return;

			m_indentLevel--;
			UpdateIndentString();
		}

		public override string ToString()
		{
			return m_builder.ToString();
		}

		public void AppendLine(string line)
		{
			m_builder.Append(m_indentString);
			m_builder.AppendLine(line);
		}

		public void AppendLine(string format, object arg0)
		{
			AppendLine(string.Format(format, arg0));
		}

		public void AppendLine(string format, object arg0, object arg1)
		{
			AppendLine(string.Format(format, arg0, arg1));
		}
	}
}
