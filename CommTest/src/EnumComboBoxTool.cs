using System;
using System.Windows.Forms;
using LORRIRIA;

namespace CommTest {
    /// <summary>
    /// Specifies the source of text to use for a combo-box populated with an enumerant's values.
    /// </summary>
    public enum EnumTextSource {
        /// <summary>
        /// Use the Name of each enumerant value.
        /// For example the name for an enumerant is "OneUnit" for the enumerant OneUnit=1.
        /// </summary>
        Name,
        /// <summary>
        /// Use the integer value of each enumerant value.
        /// </summary>
        IntegerValue,
        /// <summary>
        /// Use the description of each enumerant value.
        /// </summary>
        Description,
    }
    /// <summary>
    /// A combo-box item holding an enumerant value and the text shown for it.
    /// </summary>
    public class EnumComboBoxItem {
        Enum m_value;
        string m_text;

        public EnumComboBoxItem(Enum value, string text) {
            m_value = value;
            m_text = text;
        }
        public Enum Value { get { return m_value; } }
        public override string ToString() { return m_text; }
    }
    /// <summary>
    /// Methods to support populating a combobox using enumerant values.
    /// </summary>
    public static class EnumComboBoxTool {
        /// <summary>
        /// Populates a combo box with a text representation and assocatied integer values
        /// of a type that implements the <see cref="Enum"/> class.
        /// </summary>
        /// <param name="cbx">The combo box to populate.</param>
        /// <param name="enumType">
        /// The type that is a <see cref="Enum"/>. An example is <c>typeof(System.DayOfWeek)</c>.
        /// </param>
        /// <param name="textSource">A source to use as text for each enum value in the combo box.</param>
        public static void Populate(ComboBox cbx, Type enumType, EnumTextSource textSource, Enum selectedValue) {
            // Repainting is held off until EndUpdate while all items are replaced.
            cbx.BeginUpdate();
            cbx.Items.Clear();
            // The first item stays selected when selectedValue matches no member.
            int cbxIndexSelected = 0;

            // DropDownList stops free typing, so SelectedItem is always an item that was added
            // here, or null.
            cbx.DropDownStyle = ComboBoxStyle.DropDownList;

            // GetNames lists members by underlying value, not by declaration order. If two names
            // share a value, the later one gets selected.
            foreach(string enumName in Enum.GetNames(enumType)) {
                string text = enumName;

                Enum value = Enum.Parse(enumType, enumName) as Enum;
                if(value == null) {
                    // should not get here due to class constraints
                } else {
                    // A null selectedValue never matches, because CompareTo(null) returns 1. An
                    // enum of another type throws ArgumentException.
                    if(value.CompareTo(selectedValue) == 0) cbxIndexSelected = cbx.Items.Count;
                    // Underlying values outside the int range throw OverflowException.
                    if(textSource == EnumTextSource.IntegerValue) text = System.Convert.ToInt32(value).ToString();
                    if(textSource == EnumTextSource.Description) text = EnumTool.GetDescription(value);

                    // subsequently, text is the text displayed in the combo box and value is the integer corresponding to the enumerant
                    cbx.Items.Add(new EnumComboBoxItem(value, text));
                }
            }
            if(cbx.Items.Count > 0) cbx.SelectedIndex = cbxIndexSelected;
            cbx.EndUpdate();
        }
        /// <summary>
        /// Populates a combo box with a text representation and assocatied integer values
        /// of a type that implements the <see cref="Enum"/> class.
        /// </summary>
        /// <param name="cbx">The combo box to populate.</param>
        /// <param name="enumType">
        /// The type that is a <see cref="Enum"/>. An example is <c>typeof(System.DayOfWeek)</c>.
        /// </param>
        /// <param name="textSource">A source to use as text for each enum value in the combo box.</param>
        public static void Populate(ToolStripComboBox cbx, Type enumType, EnumTextSource textSource, Enum selectedValue) {
            // Repainting is held off until EndUpdate while the items are replaced.
            cbx.BeginUpdate();
            cbx.Items.Clear();
            int cbxIndexSelected = 0;

            // DropDownList keeps SelectedItem limited to items added here, or null.
            cbx.DropDownStyle = ComboBoxStyle.DropDownList;

            foreach(string enumName in Enum.GetNames(enumType)) {
                string text = enumName;

                Enum value = Enum.Parse(enumType, enumName) as Enum;
                if(value == null) {
                    // should not get here due to class constraints
                } else {
                    // A null selectedValue never matches, so the first item is selected. An enum
                    // of another type throws.
                    if(value.CompareTo(selectedValue) == 0) cbxIndexSelected = cbx.Items.Count;
                    if(textSource == EnumTextSource.IntegerValue) text = System.Convert.ToInt32(value).ToString();
                    if(textSource == EnumTextSource.Description) text = EnumTool.GetDescription(value);

                    // subsequently, text is the text displayed in the combo box and value is the integer corresponding to the enumerant
                    cbx.Items.Add(new EnumComboBoxItem(value, text));
                }
            }
            if(cbx.Items.Count > 0) cbx.SelectedIndex = cbxIndexSelected;
            cbx.EndUpdate();
        }
        /// <summary>
        /// Gets the enumerant value associated with the selected item of the specified combobox.
        /// </summary>
        /// <param name="cbx">The combobox to be analyzed where each item has an associated enumerant value.</param>
        /// <param name="defaultValue">The value to use if no anumerant values are identified by the combo box.</param>
        /// <returns>The integral value of the selected item.</returns>
        public static int GetValue(ComboBox cbx, Enum defaultValue) {
            // The result is an int, so callers cast it back to their enum type. A null
            // defaultValue converts to 0.
            int value = Convert.ToInt32(defaultValue);

            // No selection, or an item that is not an EnumComboBoxItem, returns the default value.
            EnumComboBoxItem item = cbx.SelectedItem as EnumComboBoxItem;
            if(item != null) value = Convert.ToInt32(item.Value);

            return value;
        }
        /// <summary>
        /// Gets the enumerant value associated with the selected item of the specified combobox.
        /// </summary>
        /// <param name="cbx">The combobox to be analyzed where each item has an associated enumerant value.</param>
        /// <param name="defaultValue">The value to use if no anumerant values are identified by the combo box.</param>
        /// <returns>The integral value of the selected item.</returns>
        public static int GetValue(ToolStripComboBox cbx, Enum defaultValue) {
            // The result is an int. A null defaultValue yields 0 when nothing usable is selected.
            int value = Convert.ToInt32(defaultValue);

            EnumComboBoxItem item = cbx.SelectedItem as EnumComboBoxItem;
            if(item != null) value = Convert.ToInt32(item.Value);

            return value;
        }
    }
}
