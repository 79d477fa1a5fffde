/*
 * A ValidTextBox that checks its text against a regular expression set by the user. The
 * per-character and value checks accept everything, so only IsValidText can reject input, through
 * Regex.IsMatch.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
  [ToolboxItem(true)]
  public class RegExTextBox : ValidTextBox
  {
    private Regex m_regex;
    private string m_regexText = string.Empty;

    public RegExTextBox()
      : base()
    {
      this.m_regex = new Regex(this.m_regexText);
    }

    #region Input Validation Functions...

    protected override bool IsValidChar(char ch)
    {
      return true;
    }

    protected override bool IsValidText(string text)
    {
      // IsMatch succeeds if the pattern matches anywhere in the text, unless the pattern has its
      // own ^ and $ anchors.
      bool valid = this.m_regex.IsMatch(text);

      return valid;
    }

    protected override bool IsValidValue(string text)
    {
      return true;
    }

    #endregion Input Validation Functions...

    #region Other Functions...

    /// <summary>
    /// The Regex constructor throws ArgumentNullException for null and ArgumentException for an
    /// invalid pattern.
    /// </summary>
    private void SetRegularExpression(string strRegEx)
    {
      this.m_regexText = strRegEx;
      this.m_regex = new Regex(strRegEx);
      this.Text = this.Text; // force re-validation.
    }

    #endregion Other Functions...

    #region Properties...

    [Browsable(true)]
    public string RegularExpression
    {
      get { return this.m_regexText; }
      set { this.SetRegularExpression(value); }
    }

    #endregion Properties...
  }
}
