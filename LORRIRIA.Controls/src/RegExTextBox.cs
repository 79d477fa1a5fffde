/*
 * A ValidTextBox that accepts every character and every value and judges the whole text only by
 * RegularExpression. Setting the pattern rebuilds the Regex and reassigns Text, so the base class
 * handles the current text again under the new pattern.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;

namespace LORRIRIA.Controls
{
    [ToolboxItem(true)]
    public class RegExTextBox : ValidTextBox
    {
        private string m_regexText = string.Empty;

        private Regex m_regex = null;

        public RegExTextBox()
        {
            // An empty pattern matches every string, so all text passes until a pattern is set.
            m_regex = new Regex(m_regexText);
        }

        protected override bool IsValidChar(char ch)
        {
            return true;
        }

        protected override bool IsValidText(string text)
        {
            // IsMatch succeeds on a match anywhere in the text, so the pattern needs ^ and $ to
            // constrain the entire text.
            return m_regex.IsMatch(text);
        }

        protected override bool IsValidValue(string text)
        {
            return true;
        }

        private void SetRegularExpression(string strRegEx)
        {
            m_regexText = strRegEx;
            // The Regex constructor throws ArgumentException for an invalid pattern, and
            // m_regexText has already been updated when it does.
            m_regex = new Regex(strRegEx);
            Text = this.Text;
        }

        [Browsable(true)]
        public string RegularExpression 
        {
            get
            {
                return m_regexText;
            }
            set
            {
                SetRegularExpression(value);
            }
        }
    }
}
