/*
 * Adds a validation layer to a text box that subclasses define through three checks: one per typed
 * character, one on the whole text and one on its value. Key presses are filtered before they
 * reach the box, and any change that still fails is undone by restoring the text, selection and
 * caret saved at the last valid state. A change is reported again as TextChanged when focus leaves
 * or Enter is pressed, and Enter can also raise Commit and move focus on.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace LORRIRIA.Controls
{
    public abstract class ValidTextBox : TextBox
    {
        const bool DefaultBeepOnError = false;
        const bool DefaultNextControlOnEnter = false;
        const bool DefaultCommitOnEnter = false;
        const string DefaultDefaultText = "";

        /// <summary>
        /// Snapshot of everything needed to undo an edit; the caret point comes from GetCaretPos in
        /// client coordinates.
        /// </summary>
        protected struct EditState
        {
            public string text;
            public int selectStart;
            public int selectLength;
            public System.Drawing.Point caretPosition;
        }

        #region Representation

        EditState m_state;
        bool m_beepOnError;
        string m_defaultText;
        bool m_nextCtrlOnEnter;
        bool m_commitOnEnter;
        /// <summary>
        /// Text at the time focus was gained or a change was last reported; NotifyIfTextChanged
        /// compares against it.
        /// </summary>
        string m_oldText;

        #endregion

        #region Private
        
        private EditState GetEditState()
        {
            EditState state;
            state.text = this.Text;
            state.selectStart = this.SelectionStart;
            state.selectLength = this.SelectionLength;
            Win32.GetCaretPos(out state.caretPosition);
            return state;
        }
        private void SetEditState(EditState state)
        {
            this.Text = state.text;
            this.SelectionStart = state.selectStart;
            this.SelectionLength = state.selectLength;
            Win32.SetCaretPos(state.caretPosition.X, state.caretPosition.Y);
        }
        private void SaveEditState()
        {
            m_state = GetEditState();
        }
        private void RestoreEditState()
        {
            SetEditState(m_state);
        }
        /// <summary>
        /// Silent in the designer, and also unless BeepOnError is set.
        /// </summary>
        private void Beep()
        {
            if (DesignMode == true)
                return;
            if (m_beepOnError == true)
                Win32.MessageBeep(0);
        }

        /// <summary>
        /// Predicts the text a typed string would produce by replacing the selection, e.g. "12"
        /// with the caret after "1" and '5' typed gives "152".
        /// </summary>
        private string GetNewText(string strInsert)
        {
            int start = SelectionStart;
            int length = SelectionLength;
            StringBuilder sb = new StringBuilder(this.Text);
            sb.Remove(start, length);
            sb.Insert(start, strInsert);

            return sb.ToString();
        }
        /// <summary>
        /// Raises TextChanged through the base class, bypassing this class's validating override,
        /// and only when the text differs from m_oldText.
        /// </summary>
        private void NotifyIfTextChanged()
        {
            if (base.Text == m_oldText)
                return;
            m_oldText = base.Text;
            base.OnTextChanged(new EventArgs());
        }

        private void SetText(string text)
        {
            // Text that fails IsValidText is replaced by DefaultText.
            base.Text = (IsValidText(text) == true) ? text : m_defaultText;
            if (this.Focused == true)
            {
                this.SelectAll();
            }
        }

        #endregion

        #region Protected

        /// <summary>
        /// Only types in this assembly can derive; the first saved state lets a failed first change
        /// be undone.
        /// </summary>
        internal ValidTextBox()
        {
            m_state = GetEditState();
            m_oldText = String.Empty;
            m_defaultText = DefaultDefaultText;
        }

        protected virtual void OnCommit(EventArgs e)
        {
            if (Commit != null)
            {
                Commit(this, e);
            }
        }

        protected abstract bool IsValidChar(char ch);
        protected abstract bool IsValidText(string text);
        protected abstract bool IsValidValue(string text);

        /// <summary>
        /// Entering selects all text and sets the baseline for both change reporting and undo.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            m_oldText = base.Text;
            this.SelectAll();
            SaveEditState();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // Leaving an empty box fills in DefaultText before the change is reported.
            if (Text.Length == 0)
                Text = m_defaultText;
            NotifyIfTextChanged();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Saved before each key, so a failing change returns to the text as it was before this
            // key.
            SaveEditState();
            switch (e.KeyCode)
            {
                // Enter selects all, reports any change, then optionally raises Commit and moves
                // focus forward among tab stops, wrapping at the end.
                case Keys.Return:
                    this.SelectAll();
                    NotifyIfTextChanged();
                    if (m_commitOnEnter == true)
                    {
                        OnCommit(new EventArgs());
                        this.SelectAll();
                    }
                    if (m_nextCtrlOnEnter == true)
                        Parent.SelectNextControl(this, true, true, false, true);
                    // Marking Enter handled also suppresses its key press, so no character reaches
                    // the box.
                    e.Handled = true;
                    break;
                default:
                    // Other keys pass straight through and skip the suppression below.
                    base.OnKeyDown(e);
                    return;
            }
            if (e.Handled == true)
                e.SuppressKeyPress = true;
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A rejected character is blanked and marked handled, and base OnKeyPress is not
            // called for it.
            if (IsValidChar(e.KeyChar) == false)
            {
                Beep();
                e.KeyChar = '\0';
                e.Handled = true;
            }
            else
            {
                // Printable characters are also checked against the text they would produce;
                // control characters such as backspace skip that check and are caught by
                // OnTextChanged if the result is invalid.
                if (Char.IsControl(e.KeyChar) == false)
                {
                    string newText = GetNewText(e.KeyChar.ToString());
                    bool bIsValidText = IsValidText(newText);
                    if (bIsValidText == false)
                    {
                        Beep();
                    }
                    e.Handled = (bIsValidText == false);
                }
                base.OnKeyPress(e);
            }

        }

        /// <summary>
        /// Runs after every text change, including pastes and programmatic sets; a failure restores
        /// the saved state, whose own text change then passes and saves again.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (IsValidText(Text) == true && IsValidValue(Text) == true)
                SaveEditState();
            else
            {
                Beep();
                RestoreEditState();
            }
        }

        #endregion

        #region Public

        [Browsable(true), DefaultValue(DefaultBeepOnError)]
        public bool BeepOnError
        {
            get { return m_beepOnError; }
            set { m_beepOnError = value; }
        }

        /// <summary>
        /// Text used when the box is left empty or given invalid text.
        /// </summary>
        [Browsable(true), DefaultValue(DefaultDefaultText)]
        public string DefaultText
        {
            get { return m_defaultText; }
            set { m_defaultText = value; }
        }

        [Browsable(true), DefaultValue(DefaultNextControlOnEnter)]
        public bool NextControlOnEnter
        {
            get { return m_nextCtrlOnEnter; }
            set { m_nextCtrlOnEnter = value; }
        }
        [Browsable(true), DefaultValue(DefaultCommitOnEnter)]
        public bool CommitOnEnter
        {
            get { return m_commitOnEnter; }
            set { m_commitOnEnter = value; }
        }
        /// <summary>
        /// The setter validates through SetText and selects all text when the box has focus.
        /// </summary>
        [Browsable(true)]
        public string Text
        {
            get { return base.Text; }
            set { SetText(value); }
        }

        /// <summary>
        /// Raised by Enter when CommitOnEnter is true.
        /// </summary>
        public event EventHandler Commit;

        #endregion
    }
}
