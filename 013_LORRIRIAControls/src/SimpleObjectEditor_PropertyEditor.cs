/*
 * Binds one property of one object to a Windows Forms control and keeps the two in step. The
 * static Create factory picks an editor from the property type: text boxes with character filters
 * for strings, floating point and signed or unsigned integers, a drop-down list for enums and a
 * check box for booleans. Each editor writes user input back through SetValue, which converts it,
 * ignores failed writes, raises ValueChanged only when the stored value really changed and then
 * reloads the control, so rejected input reverts to the current value. UpdateControl works the
 * other way, from property to control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using LORRIRIA.Controls;

namespace LORRIRIA.Controls
{
    partial class SimpleObjectEditor
    {
        /// <summary>
        /// Holds the component and its descriptor; subclasses supply the control, its minimum width
        /// and the two copy directions.
        /// </summary>
        abstract class PropertyEditor
        {
            object m_component;
            PropertyDescriptor m_property;

            /// <summary>
            /// Raised from SetValue only when the read-back value differs from the value before the
            /// write.
            /// </summary>
            protected void OnValueChanged()
            {
                OnValueChanged(new EventArgs());
            }
            protected virtual void OnValueChanged(EventArgs e)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }

            public event EventHandler ValueChanged;

            /// <summary>
            /// Both arguments are required; either one null throws ArgumentNullException.
            /// </summary>
            public PropertyEditor(object component, PropertyDescriptor property)
            {
                if (component == null)
                    throw new ArgumentNullException();
                if (property == null)
                    throw new ArgumentNullException();

                m_component = component;
                m_property = property;
            }

            public object Component
            {
                get { return m_component; }
            }
            public string Name
            {
                get { return m_property.Name; }
            }

            /// <summary>
            /// Returns null for any type without an editor, such as decimal, char or a nullable
            /// type, and the caller skips such properties. Enum and string are tested outside the
            /// primitive branch because neither is a primitive type.
            /// </summary>
            public static PropertyEditor Create(object component, PropertyDescriptor property)
            {
                Type type = property.PropertyType;

                if (type.IsEnum)
                    return new EnumPropertyEditor(component, property);
                if (type == typeof(System.String))
                    return new StringPropertyEditor(component, property);

                // Float and double share one editor; signed integers of every width share
                // IntPropertyEditor and unsigned ones UIntPropertyEditor, each narrowing its
                // limits in its own constructor.
                if (type.IsPrimitive)
                {
                    if (type == typeof(System.Boolean))
                        return new BooleanPropertyEditor(component, property);
                    if (type == typeof(System.Single))
                        return new FloatPropertyEditor(component, property);
                    if (type == typeof(System.Double))
                        return new FloatPropertyEditor(component, property);
                    if (type == typeof(System.SByte))
                        return new IntPropertyEditor(component, property);
                    if (type == typeof(System.Int16))
                        return new IntPropertyEditor(component, property);
                    if (type == typeof(System.Int32))
                        return new IntPropertyEditor(component, property);
                    if (type == typeof(System.Int64))
                        return new IntPropertyEditor(component, property);
                    if (type == typeof(System.Byte))
                        return new UIntPropertyEditor(component, property);
                    if (type == typeof(System.UInt16))
                        return new UIntPropertyEditor(component, property);
                    if (type == typeof(System.UInt32))
                        return new UIntPropertyEditor(component, property);
                    if (type == typeof(System.UInt64))
                        return new UIntPropertyEditor(component, property);
                }

                return null;
            }

            /// <summary>
            /// Value of the property's DefaultValueAttribute, or null when it has none; text
            /// editors write it when their box is left empty.
            /// </summary>
            public object DefaultValue
            {
                get
                {
                    DefaultValueAttribute attr = (DefaultValueAttribute)
                        m_property.Attributes[typeof(DefaultValueAttribute)];
                    if (attr != null)
                        return attr.Value;
                    return null;
                }
            }
            public object GetValue()
            {
                return m_property.GetValue(m_component);
            }
            /// <summary>
            /// Shared write path for all editors; the control is reloaded afterwards whether or not
            /// the write took effect.
            /// </summary>
            public void SetValue(object value)
            {
                object oldValue = GetValue();

                // A write that throws, such as text the converter cannot parse, is swallowed and
                // leaves the property as it was; a value whose type the converter cannot take is
                // not written at all.
                try
                {
                    TypeConverter converter = m_property.Converter;

                    // A null or an exact type match is written directly; otherwise the property's
                    // TypeConverter converts it, for example the text "42" for an int property.
                    if (value == null || value.GetType() == m_property.PropertyType)
                    {
                        m_property.SetValue(m_component, value);
                    }
                    else if (converter == null)
                    {
                        // Without a converter the value goes through Convert.ChangeType, which
                        // needs it to implement IConvertible.
                        m_property.SetValue(m_component, Convert.ChangeType(value, m_property.PropertyType));
                    }
                    else if (converter.CanConvertFrom(value.GetType()))
                    {
                        m_property.SetValue(m_component, converter.ConvertFrom(value));
                    }
                }
                catch
                {
                }

                // object.Equals compares boxed values by content, so writing the same number again
                // raises no ValueChanged.
                if (object.Equals(oldValue, GetValue()) == false)
                    OnValueChanged();

                // Reloading shows the stored value, so rejected or normalised input is replaced,
                // e.g. "007" on an int property comes back as "7".
                UpdateControl();
            }

            public abstract Control Control { get; }
            public abstract int GetMinimumWidth(Graphics graphics);
            /// <summary>
            /// Copies the property's current value into the control.
            /// </summary>
            public abstract void UpdateControl();
            /// <summary>
            /// Copies the control's current state into the property, then reloads the control.
            /// </summary>
            public abstract void UpdateProperty();
        }
        /// <summary>
        /// Common base for text-entry editors: a FilteredTextBox asks AcceptChar and AcceptText
        /// whether typed input may stay, and the property is written only when focus leaves the box
        /// with changed text.
        /// </summary>
        class TextBoxPropertyEditor : PropertyEditor
        {
            FilteredTextBox m_textbox;
            /// <summary>
            /// Text the box held on entry, or last loaded from the property; leaving with different
            /// text triggers the write.
            /// </summary>
            string m_text = String.Empty;

            protected TextBoxPropertyEditor(object component, PropertyDescriptor pd)
                : base(component, pd)
            {
                m_textbox = new FilteredTextBox();
                m_textbox.AcceptChar += new LORRIRIA.Controls.FilteredTextBox.AcceptCharEventHandler(OnTextBox_AcceptChar);
                m_textbox.AcceptText +=new LORRIRIA.Controls.FilteredTextBox.AcceptTextEventHandler(OnTextBox_AcceptText);
                m_textbox.Enter +=new EventHandler(OnTextBox_Enter);
                m_textbox.Leave +=new EventHandler(OnTextBox_Leave);
                // Loads the property before any subclass constructor runs; subclasses load again
                // once their own setup is done.
                UpdateControl();
            }

            private void OnTextBox_AcceptChar(object sender, LORRIRIA.Controls.AcceptCharEventArgs e)
            {
                // Control characters such as backspace are left to the text box without asking the
                // subclass.
                if (Char.IsControl(e.Char) == true)
                    return;

                e.Accept = AcceptChar(e.Char);
            }
            private void OnTextBox_AcceptText(object sender, LORRIRIA.Controls.AcceptTextEventArgs e)
            {
                // Empty text is not passed to the subclass check, whose parsers would reject it;
                // UpdateProperty later handles an empty box.
                if (e.Text.Length == 0)
                    return;

                e.Accept = AcceptText(e.Text);
            }
            private void OnTextBox_Enter(object sender, EventArgs e)
            {
                // Remembers the text on entry so that leaving it unchanged causes no write.
                m_text = m_textbox.Text;
                m_textbox.SelectAll();
            }
            private void OnTextBox_Leave(object sender, EventArgs e)
            {
                if (m_textbox.Text != m_text)
                {
                    UpdateProperty();
                }
            }

            /// <summary>
            /// Both filters accept everything by default, which is all the string editor relies on.
            /// </summary>
            protected virtual bool AcceptChar(char ch)
            {
                return true;
            }
            protected virtual bool AcceptText(string text)
            {
                return true;
            }

            protected TextBox TextBox
            {
                get { return m_textbox; }
            }

            public override int GetMinimumWidth(Graphics graphics)
            {
                // Minimum width is fifteen zeros in the box's font, rounded to whole pixels.
                string text = new String('0',15);
                return (int)Math.Round(graphics.MeasureString(text, m_textbox.Font).Width);
            }

            public override Control Control
            {
                get { return m_textbox; }
            }
            public override void UpdateControl()
            {
                // A null value formats as empty text.
                m_text = string.Format("{0}", GetValue());
                m_textbox.Text = m_text;
            }
            public override void UpdateProperty()
            {
                // An empty box writes DefaultValue, e.g. 5 for an int property marked
                // DefaultValue(5); without the attribute, null is passed to SetValue.
                if (m_textbox.Text.Length == 0)
                    this.SetValue(DefaultValue);
                else
                    this.SetValue(m_textbox.Text);
                UpdateControl();
            }
        }
        class StringPropertyEditor : TextBoxPropertyEditor
        {
            public StringPropertyEditor(object component, PropertyDescriptor pd)
                : base(component, pd)
            {
                // Rejects a descriptor that is not a string property with ArgumentException.
                if (pd.PropertyType != typeof(System.String))
                    throw new ArgumentException();

                UpdateControl();
            }
        }
        class FloatPropertyEditor : TextBoxPropertyEditor
        {
            public FloatPropertyEditor(object component, PropertyDescriptor pd)
                : base(component, pd)
            {
                if (pd.PropertyType != typeof(System.Single) && pd.PropertyType != typeof(System.Double))
                    throw new ArgumentException();

                UpdateControl();
            }

            /// <summary>
            /// Digits, signs and a period may be typed; exponent letters cannot, so values are
            /// entered in plain decimal form.
            /// </summary>
            protected override bool AcceptChar(char ch)
            {
                if (Char.IsDigit(ch))
                    return true;
                if (ch == '-')
                    return true;
                if (ch == '+')
                    return true;
                if (ch == '.')
                    return true;
                return false;
            }
            protected override bool AcceptText(string text)
            {
                // A lone sign or period is accepted as the start of a number even though it does
                // not parse on its own.
                if (text == "-")
                    return true;
                if (text == "+")
                    return true;
                if (text == ".")
                    return true;

                double v;
                // Any other text must parse as a double in the current culture.
                return Double.TryParse(text, out v);
            }
        }
        /// <summary>
        /// Signed integer editor for sbyte, short, int and long properties; any other type throws.
        /// </summary>
        class IntPropertyEditor : TextBoxPropertyEditor
        {
            /// <summary>
            /// Limits of the property type; they serve only to size MaxLength.
            /// </summary>
            long m_minValue = Int64.MinValue;
            long m_maxValue = Int64.MaxValue;

            public IntPropertyEditor(object component, PropertyDescriptor pd)
                : base(component, pd)
            {
                if (pd.PropertyType == typeof(System.SByte))
                {
                    m_minValue = System.SByte.MinValue;
                    m_maxValue = System.SByte.MaxValue;
                }
                else if (pd.PropertyType == typeof(System.Int16))
                {
                    m_minValue = System.Int16.MinValue;
                    m_maxValue = System.Int16.MaxValue;
                }
                else if (pd.PropertyType == typeof(System.Int32))
                {
                    m_minValue = System.Int32.MinValue;
                    m_maxValue = System.Int32.MaxValue;
                }
                else if (pd.PropertyType == typeof(System.Int64))
                {
                    m_minValue = System.Int64.MinValue;
                    m_maxValue = System.Int64.MaxValue;
                }
                else
                {
                    throw new ArgumentException();
                }

                // Room for the longer of the two limits as text, sign included: int gives 11 from
                // "-2147483648", sbyte gives 4 from "-128".
                TextBox.MaxLength = Math.Max(m_minValue.ToString().Length, m_maxValue.ToString().Length);
                UpdateControl();
            }

            protected override bool AcceptChar(char ch)
            {
                if (Char.IsDigit(ch))
                    return true;
                if (ch == '-')
                    return true;
                if (ch == '+')
                    return true;
                return false;
            }
            protected override bool AcceptText(string text)
            {
                // A lone sign is accepted as the start of a number.
                if (text == "-")
                    return true;
                if (text == "+")
                    return true;

                long v;
                // Text is checked against the long range, not the property's own, so "99999" can
                // be typed into a short property; SetValue's conversion then fails and the box
                // reverts.
                return Int64.TryParse(text, out v);
            }
        }
        /// <summary>
        /// Unsigned integer editor for byte, ushort, uint and ulong properties; only digits can be
        /// typed, so no sign is possible.
        /// </summary>
        class UIntPropertyEditor : TextBoxPropertyEditor
        {
            ulong m_minValue = System.UInt64.MinValue;
            ulong m_maxValue = System.UInt64.MaxValue;

            public UIntPropertyEditor(object component, PropertyDescriptor pd)
                : base(component, pd)
            {
                if (pd.PropertyType == typeof(System.Byte))
                {
                    m_minValue = System.Byte.MinValue;
                    m_maxValue = System.Byte.MaxValue;
                }
                else if (pd.PropertyType == typeof(System.UInt16))
                {
                    m_minValue = System.UInt16.MinValue;
                    m_maxValue = System.UInt16.MaxValue;
                }
                else if (pd.PropertyType == typeof(System.UInt32))
                {
                    m_minValue = System.UInt32.MinValue;
                    m_maxValue = System.UInt32.MaxValue;
                }
                else if (pd.PropertyType == typeof(System.UInt64))
                {
                    m_minValue = System.UInt64.MinValue;
                    m_maxValue = System.UInt64.MaxValue;
                }
                else
                {
                    throw new ArgumentException();
                }

                // The minimum is zero, so the maximum sets the length, e.g. 3 for byte and 20 for
                // ulong.
                TextBox.MaxLength = Math.Max(m_minValue.ToString().Length, m_maxValue.ToString().Length);
                UpdateControl();
            }

            protected override bool AcceptChar(char ch)
            {
                if (Char.IsDigit(ch))
                    return true;
                return false;
            }
            protected override bool AcceptText(string text)
            {
                ulong v;
                // Checked against the ulong range, so "999" can be typed for a byte and is
                // rejected only when SetValue converts it.
                return UInt64.TryParse(text, out v);
            }
        }
        /// <summary>
        /// Shows an enum property as a drop-down list of its member names; a selection writes the
        /// name, which the property's converter turns back into the enum value.
        /// </summary>
        class EnumPropertyEditor : PropertyEditor
        {
            ComboBox m_comboBox;

            public EnumPropertyEditor(object component, PropertyDescriptor pd)
                : base(component, pd)
            {
                if (pd.PropertyType.IsEnum == false)
                    throw new ArgumentException();

                m_comboBox = new ComboBox();
                // DropDownList lets the user pick only listed names, never type free text.
                m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                {
                    string[] names = Enum.GetNames(pd.PropertyType);
                    foreach (string name in names)
                    {
                        m_comboBox.Items.Add(name);
                    }
                    // An enum with no members leaves the list empty and unselected.
                    if (m_comboBox.Items.Count > 0)
                        m_comboBox.SelectedIndex = 0;
                }
                // Lists of more than five names are sorted alphabetically; shorter ones keep
                // declaration order.
                if (m_comboBox.Items.Count > 5)
                    m_comboBox.Sorted = true;

                // Subscribed after the initial selection, so building the list does not write to
                // the property.
                m_comboBox.SelectedIndexChanged +=new EventHandler(OnComboBox_SelectedIndexChanged);
                UpdateControl();
            }

            private void OnComboBox_SelectedIndexChanged(object sender, EventArgs e)
            {
                SetValue(m_comboBox.SelectedItem);
            }

            /// <summary>
            /// Width fits the widest entry, at least ten zeros wide, plus 5 px and the drop-down
            /// button, e.g. 62 px of text and a 17 px button give 84.
            /// </summary>
            public override int GetMinimumWidth(Graphics graphics)
            {

                Win32.COMBOBOXINFO info = new Win32.COMBOBOXINFO();
                info.cbSize = Marshal.SizeOf(typeof(Win32.COMBOBOXINFO));
                // GetComboBoxInfo needs cbSize filled in first; reading Handle creates the window
                // if it does not exist yet.
                Win32.GetComboBoxInfo(m_comboBox.Handle, ref info);

                SizeF sz;
                string text;
                
                text = new String('0', 10);

                sz = graphics.MeasureString(text, m_comboBox.Font);
                int width = (int)sz.Width;

                foreach (object item in m_comboBox.Items)
                {
                    text = item.ToString();
                    sz = graphics.MeasureString(text, m_comboBox.Font);
                    width = Math.Max(width, (int)sz.Width);
                }
                width += 5;
                width += info.rcButton.Right - info.rcButton.Left;
                return width;
            }

            public override Control Control
            {
                get { return m_comboBox; }
            }
            public override void UpdateControl()
            {
                string text = string.Format("{0}", GetValue());
                // A value with no matching name, such as a combination of flags or an undefined
                // number, gives index -1 and clears the selection.
                int index = m_comboBox.FindStringExact(text);

                // When the index changes, SelectedIndexChanged writes the selected name back;
                // since it matches the stored value, no ValueChanged follows.
                m_comboBox.SelectedIndex = index;
            }
            public override void UpdateProperty()
            {
                SetValue(m_comboBox.SelectedItem);
                UpdateControl();
            }
        }
        /// <summary>
        /// Edits a bool property through a check box that writes on every toggle.
        /// </summary>
        class BooleanPropertyEditor : PropertyEditor
        {
            CheckBox m_checkBox;

            public BooleanPropertyEditor(object component, PropertyDescriptor pd)
                : base(component, pd)
            {
                if (pd.PropertyType != typeof(System.Boolean))
                    throw new ArgumentException();

                m_checkBox = new CheckBox();
                m_checkBox.CheckedChanged +=new EventHandler(OnCheckBox_CheckedChanged);
                UpdateControl();
            }

            private void OnCheckBox_CheckedChanged(object sender, EventArgs e)
            {
                SetValue(m_checkBox.Checked);
            }

            /// <summary>
            /// The system's vertical scroll bar width serves as the check box's minimum width.
            /// </summary>
            public override int GetMinimumWidth(Graphics graphics)
            {
                return SystemInformation.VerticalScrollBarWidth;
            }

            public override Control Control
            {
                get { return m_checkBox; }
            }
            public override void UpdateControl()
            {
                // Convert.ToBoolean turns a null value into false.
                m_checkBox.Checked = Convert.ToBoolean(GetValue());
            }
            public override void UpdateProperty()
            {
                SetValue(m_checkBox.Checked);
                UpdateControl();
            }
        }
    }

}
