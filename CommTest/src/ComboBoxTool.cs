using System.Windows.Forms;

namespace CommTest {
    /// <summary>
    /// Provides methods to set and retrieve information in a combo box.
    /// </summary>
    public static class ComboBoxTool {
        /// <summary>
        /// Get the text value of the selected item in the combo box.
        /// </summary>
        /// <param name="cbx">The combo box.</param>
        /// <returns>The text value, or <c>null</c> if no item is selected.</returns>
        public static string GetTextValue(ComboBox cbx) {
            // No selection gives null rather than an empty string, so callers can tell "nothing
            // chosen" apart from an item whose text is empty.
            if(cbx.SelectedItem == null) return null;
            return cbx.SelectedItem.ToString();
        }
        /// <summary>
        /// Get the text value of the selected item in the combo box.
        /// </summary>
        /// <param name="cbx">The combo box.</param>
        /// <returns>The text value, or <c>null</c> if no item is selected.</returns>
        public static string GetTextValue(ToolStripComboBox cbx) {
            if(cbx.SelectedItem == null) return null;
            return cbx.SelectedItem.ToString();
        }
        /// <summary>
        /// Set the selected item based on the specified full text value.
        /// </summary>
        /// <param name="cbx">The combo box.</param>
        /// <param name="value">The specified text value.</param>
        public static void SetValue(ComboBox cbx, string value) {
            // Only a whole-text match selects an item. A value not in the list leaves the current
            // selection as it is and clears nothing.
            int index = cbx.FindStringExact(value);
            if(index >= 0) {
                cbx.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Set the selected item based on the specified full text value.
        /// </summary>
        /// <param name="cbx">The combo box.</param>
        /// <param name="value">The specified text value.</param>
        public static void SetValue(ToolStripComboBox cbx, string value) {
            // Same rule as the ComboBox overload: a value with no exact match leaves the selection
            // unchanged.
            int index = cbx.FindStringExact(value);
            if(index >= 0) {
                cbx.SelectedIndex = index;
            }
        }
    }
}
