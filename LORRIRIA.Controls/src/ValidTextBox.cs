using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using LORRIRIA.Classes;

namespace LORRIRIA.Controls
{
    /// <summary>
    /// Represents an abstract base class for a masked & validated text box control.
    /// </summary>
    public abstract class ValidTextBox : System.Windows.Forms.TextBox
    {
        #region Constants

        /// <summary>
        /// Initializes the default value for the <see cref="BeepOnError"/> property.
        /// </summary>
        private const bool DEFAULT_BEEPONERROR = false;
        /// <summary>
        /// Initializes the default value for the <see cref="NextControlOnEnter"/> property.
        /// </summary>
        private const bool DEFAULT_NEXTCONTROLONERROR = false;
        /// <summary>
        /// Initializes the default value for the <see cref="DefaultText"/> property.
        /// </summary>
        private const string DEFAULT_DEFAULTTEXT = "";

        #endregion // Constants

        #region Fields

        /// <summary>
        /// A structure holding the editing state of the control.
        /// </summary>
        protected struct EditState
        {
            /// <summary>
            /// Text content at the moment of capture; restoring it writes through the Text
            /// property, so it is checked again by IsValidText.
            /// </summary>
            public string text;
            /// <summary>
            /// Caret index when nothing is selected, otherwise the anchor of the selection.
            /// </summary>
            public int selectStart;
            public int selectLength;
            /// <summary>
            /// Caret position in client pixels, as filled in by Win32.GetCaretPos.
            /// </summary>
            public Point caretPosition;
        }

        /// <summary>
        /// Last known good state; OnTextChanged rolls back to it whenever the new text fails
        /// validation.
        /// </summary>
        private EditState m_state;

        /// <summary>
        /// Stores the current text of the control prior to being changed
        /// outside user input.
        /// </summary>
        private string m_oldText = string.Empty;
        /// <summary>
        /// Stores the default text of the control.
        /// </summary>
        private string m_defaultText = DEFAULT_DEFAULTTEXT;
        /// <summary>
        /// Stores the flag controlling if the control emits a system beep
        /// of out of range values are entered.
        /// </summary>
        private bool m_beepOnError = DEFAULT_BEEPONERROR;
        /// <summary>
        /// Stores the flag identifying if the control will move the input focus
        /// to the next control in the tab-order chain after receiving an
        /// <see cref="Keys.Return"/> keystroke.
        /// </summary>
        private bool m_nextCtrlOnEnter = DEFAULT_NEXTCONTROLONERROR;

        #endregion // Fields

        #region Construction

        /// <summary>
        /// Initializes the control and captures its initial editing state.
        /// </summary>
        internal ValidTextBox()
        {
            // Captured before any handle exists, so the caret point may not match a real caret; it
            // only serves as the first fallback for RestoreEditState.
            m_state = this.GetEditState();
        }

        #endregion // Construction

        #region Private Methods

        /// <summary>
        /// Captures the current state of the control.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="EditState"/> containing the state of 
        /// the control.
        /// </returns>
        private EditState GetEditState()
        {
            EditState state = new EditState();
            state.text = this.Text;
            state.selectStart = this.SelectionStart;
            state.selectLength = this.SelectionLength;
            // The caret is read through Win32 because TextBox exposes only character indices, not
            // the caret's pixel position.
            Win32.GetCaretPos(out state.caretPosition);
            return state;
        }

        /// <summary>
        /// Restores the control state from the given instance of 
        /// <see cref="EditState"/>.
        /// </summary>
        /// <param name="state">An instance of <see cref="EditState"/> used to
        /// update the control's state.</param>
        private void SetEditState(EditState state)
        {
            // Selection must be restored after the text, because assigning Text resets the
            // selection.
            this.Text = state.text;
            this.SelectionStart = state.selectStart;
            this.SelectionLength = state.selectLength;
            // The caret is placed last so that setting the selection does not move it afterwards.
            Win32.SetCaretPos(state.caretPosition.X, state.caretPosition.Y);
        }

        /// <summary>
        /// Saves the current state of the control into a private structure.
        /// </summary>
        private void SaveEditState()
        {
            // Called on focus, on every key down and after each accepted change, so a rollback
            // undoes only the most recent edit.
            m_state = this.GetEditState();
        }
        
        /// <summary>
        /// Restores the control state to the one captured by the last
        /// call to <see cref="SaveEditState"/>.
        /// </summary>
        private void RestoreEditState()
        {
            this.SetEditState(m_state);
        }

        /// <summary>
        /// Sounds the system error noise if the <see cref="BeepOnError"/> flag is set.
        /// </summary>
        private void Beep()
        {
            // No beep while the form is open in the designer, even if BeepOnError is set.
            if (this.DesignMode) return;
            if (m_beepOnError) Win32.MessageBeep(0);
        }

        /// <summary>
        /// Constructs a string which would result from inserting another string into
        /// the control's text at the current position.
        /// </summary>
        /// <param name="strInsert">The string to insert into the control's text.</param>
        /// <returns>A string which would result from inserting another string into
        /// the control's text at the current position.</returns>
        private string GetNewText(string strInsert)
        {
            int cursorPos = this.SelectionStart;
            int cursorLen = this.SelectionLength;
            StringBuilder builder = new StringBuilder(this.Text);
            // The selection is removed first, so typing over a selection replaces it. For example,
            // text "1234" with "23" selected and "9" typed gives "194".
            builder.Remove(cursorPos, cursorLen);
            builder.Insert(cursorPos, strInsert);
            return builder.ToString();
        }

        /// <summary>
        /// Raises the control's <see cref="Control.TextChanged"/> event
        /// if the current value of the <see cref="TextBox.Text"/> property and
        /// the stored value captured in <see cref="m_oldText"/> have changed.
        /// </summary>
        private void NotifyIfTextChanged()
        {
            // Raises TextChanged only when the text differs from the value seen at focus or at the
            // last Enter, so commits without an actual change stay silent.
            if (base.Text != m_oldText)
            {
                m_oldText = base.Text;
                base.OnTextChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Validates and sets the text value of the control.
        /// </summary>
        /// <param name="text">The value to set as control text.</param>
        private void SetText(string text)
        {
            // Text that fails the format becomes DefaultText and is not rejected; DefaultText
            // itself is not checked.
            base.Text = this.IsValidText(text) ? text : m_defaultText;
            // Selecting everything after a programmatic change lets the next keystroke replace the
            // whole value.
            if (this.Focused) this.SelectAll();
        }

        #endregion // Private Methods

        #region Protected Methods

        /// <summary>
        /// Determines if a character is a valid input mask.
        /// </summary>
        /// <param name="ch">The character to acknowledge.</param>
        /// <returns>
        /// True if the character is a valid one for this input mask, false
        /// os it isn't.
        /// </returns>
        protected abstract bool IsValidChar(char ch);

        /// <summary>
        /// Determines if a text value complies with a specific format.
        /// </summary>
        /// <param name="text">The string to acknowledge.</param>
        /// <returns>
        /// True if the given string value complies with this control's format,
        /// false if it doesn't.
        /// </returns>
        protected abstract bool IsValidText(string text);

        /// <summary>
        /// Determines if a string is a valid value for the control.
        /// </summary>
        /// <param name="text">The string to acknowledge.</param>
        /// <returns>
        /// True if the given string value is valid, false if it doesn't.
        /// </returns>
        /// <remarks>
        /// Basically an optimized version of <see cref="IsValidText"/> that
        /// will test the given string as is, with no regard to input formatting.
        /// </remarks>
        protected abstract bool IsValidValue(string text);

        /// <summary>
        /// Invoked after the input focus is set to the control.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            // Sets the baseline used by NotifyIfTextChanged for this editing session.
            m_oldText = base.Text;
            this.SelectAll();
            // Saved after SelectAll so that a rollback also restores the full selection.
            this.SaveEditState();
        }

        /// <summary>
        /// Invoked after the input focus is set away from the control.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            // An empty box is filled with DefaultText when focus leaves, so an empty value is not
            // kept after editing.
            if(this.Text.Length == 0) this.Text = m_defaultText;
            this.NotifyIfTextChanged();
        }

        /// <summary>
        /// Invoked as soon as a character is captured by the control.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // is it a valid input character?
            if (this.IsValidChar(e.KeyChar))
            {
                // yes... is it a control key?
                if (!char.IsControl(e.KeyChar))
                {   // ... no control keys here
                    // Each printable key is tested against the text it would produce; control keys
                    // such as Backspace go straight to the base class.
                    string strNew = this.GetNewText(e.KeyChar.ToString());
                    bool valid = this.IsValidText(strNew);
                    if (!valid) this.Beep();
                    // Handled = true drops the character, so the box never shows text that fails
                    // IsValidText.
                    e.Handled = !valid;
                }
                base.OnKeyPress(e);
            }
            else
            {
                this.Beep();
                // Both clearing KeyChar and setting Handled are needed for the keystroke to have
                // no effect.
                e.KeyChar = '\0';
                e.Handled = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Saved on every key down so that a change made by a non-character key, such as Delete
            // or a paste, can be rolled back in OnTextChanged.
            this.SaveEditState();
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.SelectAll();
                    this.NotifyIfTextChanged();
                    if (m_nextCtrlOnEnter)
                    {
						// The Parent must not be null when NextControlOnEnter is set. Arguments:
						// forward, tab-stop controls only, no nested children, wrap around.
						this.Parent.SelectNextControl(this, true, true, false,true);
                    }
                    e.Handled = true;
                    break;

                default:
                    base.OnKeyDown(e);
                    return;
            }
            // Setting SuppressKeyPress stops Enter from reaching OnKeyPress and stops the system
            // beep for Enter in a single-line box.
            if (e.Handled) e.SuppressKeyPress = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Both format and value must pass. A rejected change rolls back to the saved state,
            // and that rollback raises this handler again with the saved text.
            if (this.IsValidText(this.Text) && this.IsValidValue(this.Text))
            {
                this.SaveEditState();
            }
            else
            {
                this.Beep();
                this.RestoreEditState();
            }
        }

        #endregion // Protected Methods

        #region Public Properties

        /// <summary>
        /// Gets or sets a flag controlling if the control emits a system beep
        /// of out of range values are entered.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DEFAULT_BEEPONERROR)]
        public bool BeepOnError
        {
            get { return m_beepOnError; }
            set { m_beepOnError = value; }
        }

        /// <summary>
        /// Gets or sets a string to be used as the control's value should the user
        /// enter a value who's format doesn't comply with this control's requirements.
        /// </summary>
        [DefaultValue(DEFAULT_DEFAULTTEXT)]
        [Browsable(true)]
        public string DefaultText
        {
            get { return m_defaultText; }
            set { m_defaultText = value; }
        }

        /// <summary>
        /// Gets or sets a flag identifying if the control should move the input focus
        /// to the next control in the tab-order chain after receiving an
        /// <see cref="Keys.Return"/> keystroke.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DEFAULT_NEXTCONTROLONERROR)]
        public bool NextControlOnEnter
        {
            get { return m_nextCtrlOnEnter; }
            set { m_nextCtrlOnEnter = value; }
        }

        /// <summary>
        /// Gets or sets the text of the control; values not complying with the
        /// control's format are replaced by <see cref="DefaultText"/>.
        /// </summary>
        [Browsable(true)]
        public string Text
        {
            // This property hides the base one and does not override it, so a reference typed as
            // TextBox skips the check done in SetText.
            get { return base.Text; }
            set { this.SetText(value); }
        }

        #endregion // Public Properties

    }
}
