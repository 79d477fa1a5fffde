/*
 * Builds a simple property form for an arbitrary object. SetObject asks TypeDescriptor for the
 * object's properties, keeps the browsable, writable ones that PropertyEditor.Create can handle,
 * and pairs each editor with a name label in an ObjectProperty sorted by property name.
 * DisplayProperties then adds those labels and editor controls as child rows and computes
 * OptimumSize. Each editor shows its property value through UpdateControl and writes user input
 * back through PropertyEditor.SetValue. SetValue converts the input and raises ValueChanged when
 * the stored value changed, and the outer control then refreshes every editor so related
 * properties stay current.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace LORRIRIA.Controls
{
    [ToolboxItem(true)]
    public class SimpleObjectEditor : Control
    {
        #region PropertyEditor
        /// <summary>
        /// Base for one property row: it binds a component and its PropertyDescriptor and routes
        /// all writes through SetValue, so conversion, change notification and control refresh
        /// happen in one place. Subclasses supply the input control, its minimum width, and how to
        /// copy between the control and the property.
        /// </summary>
        abstract class PropertyEditor
        {
            private object m_component;
            private PropertyDescriptor m_property;
            public PropertyEditor(object component,
                PropertyDescriptor property)
            {
                if (component == null) throw new ArgumentNullException();
                if (property == null) throw new ArgumentNullException();
                m_component = component;
                m_property = property;
            }

            // CLASS METHODS
            public static PropertyEditor Create(
                object component, PropertyDescriptor property)
            {
                // Picks the editor by the property's declared type. Types with no branch, such as
                // char, decimal or DateTime, fall through to null and SetObject skips them. Signed
                // integers share IntPropertyEditor and unsigned ones share UIntPropertyEditor,
                // which narrow their limits per type.
                Type vt = property.PropertyType;

                // check if the property is an enum
                if (vt.IsEnum)
                    return new EnumPropertyEditor(
                        component, property);

                // check if the property is a string
                if (vt == typeof(string))
                    return new StringPropertyEditor(
                        component, property);

                // check if the property is a numeric type
                if (vt.IsPrimitive)
                {
                    if (vt == typeof(Boolean))
                        return new BooleanPropertyEditor(
                            component, property);

                    if (vt == typeof(Single))
                        return new FloatPropertyEditor(
                            component, property);

                    if (vt == typeof(Double))
                        return new FloatPropertyEditor(
                            component, property);

                    if (vt == typeof(SByte))
                        return new IntPropertyEditor(
                            component, property);

                    if (vt == typeof(Int16))
                        return new IntPropertyEditor(
                            component, property);

                    if (vt == typeof(Int32))
                        return new IntPropertyEditor(
                            component, property);

                    if (vt == typeof(Int64))
                        return new IntPropertyEditor(
                            component, property);

                    if (vt == typeof(Byte))
                        return new UIntPropertyEditor(
                            component, property);

                    if (vt == typeof(UInt16))
                        return new UIntPropertyEditor(
                            component, property);

                    if (vt == typeof(UInt32))
                        return new UIntPropertyEditor(
                            component, property);

                    if (vt == typeof(UInt64))
                        return new UIntPropertyEditor(
                            component, property);
                }
                return null;
            }

            // PROPERTIES
            public abstract Control Control
            {
                get;
            }

            public object Component
            {
                get
                {
                    return m_component;
                }
            }

            /// <summary>
            /// Returns the value of the property's DefaultValueAttribute, or null when it has none;
            /// TextBoxPropertyEditor writes this value when the text box is emptied.
            /// </summary>
            public object DefaultValue
            {
                get
                {
                    DefaultValueAttribute attribute = (DefaultValueAttribute)
                        m_property.Attributes[typeof(DefaultValueAttribute)];

                    if (attribute == null)
                        return null;

                    return attribute.Value;
                }
            }

            public string Name
            {
                get
                {
                    return m_property.Name;
                }
            }

            // EVENTS
            public event EventHandler ValueChanged;

            // METHODS
            public object GetValue()
            {
                return m_property.GetValue(m_component);
            }

            public abstract int GetMinimumWidth(Graphics graphics);

            protected void OnValueChanged()
            {
                OnValueChanged(new EventArgs());
            }

            protected virtual void OnValueChanged(EventArgs e)
            {
                if (ValueChanged != null)
                    ValueChanged(this, e);
            }

            /// <summary>
            /// Converts and stores a value, then raises ValueChanged only if the stored value
            /// differs from the one read before the attempt. It always finishes with UpdateControl
            /// so the control shows what the property actually holds. Any conversion or setter
            /// exception is swallowed, so rejected input leaves the property unchanged and the
            /// control reverts to the old value.
            /// </summary>
            public void SetValue(object value)
            {
                object oldValue = GetValue();
                try
                {
                    TypeConverter converter = m_property.Converter;
                    // Null and values already of the property type are stored as they are.
                    // Otherwise the property's TypeConverter is used when present, and
                    // Convert.ChangeType when it is not. If the converter cannot read the value's
                    // type, nothing is written and no event follows.
                    if (value == null || value.GetType() == m_property.PropertyType)
                    {
                        m_property.SetValue(
                            m_component, value);
                    }
                    else if (converter == null)
                    {
                        m_property.SetValue(
                            m_component,
                            Convert.ChangeType(
                            value, m_property.PropertyType));
                    }
                    else if (converter.CanConvertFrom(value.GetType()))
                    {
                        m_property.SetValue(m_component,
                            converter.ConvertFrom(value));
                    }
                }
                catch
                {
                }

                // notify the ValueChanged event
                if (!object.Equals(oldValue, GetValue()))
                    OnValueChanged();

                // update the control to handle illegal values
                UpdateControl();
            }

            public abstract void UpdateControl();

            public abstract void UpdateProperty();
        }
        #endregion

        #region TextBoxPropertyEditor
        /// <summary>
        /// Shared text-box editor: typed characters and finished text are filtered through
        /// AcceptChar and AcceptText, which subclasses override. The property is written only when
        /// focus leaves with text that differs from what the box held on entry.
        /// </summary>
        class TextBoxPropertyEditor : PropertyEditor
        {
            FilteredTextBox m_textbox;
            /// <summary>
            /// Snapshot of the text as last shown or entered, compared on Leave to decide whether
            /// the user changed anything.
            /// </summary>
            string m_text = string.Empty;

            protected TextBoxPropertyEditor(
                object component, PropertyDescriptor pd)  :
                base(component, pd)
            {
                // create the FilteredTextBox
                m_textbox = new FilteredTextBox();
                m_textbox.AcceptChar +=
                    new FilteredTextBox.AcceptCharEventHandler(
                    OnTextBox_AcceptChar);
                m_textbox.AcceptText +=
                    new FilteredTextBox.AcceptTextEventHandler(
                    OnTextBox_AcceptText);

                // update our Enter event handler
                m_textbox.Enter += new EventHandler(OnTextBox_Enter);

                // update our Leave event handler
                m_textbox.Leave += new EventHandler(OnTextBox_Leave);

                // update the new control with the property
                UpdateControl();
            }

            // EVENT HANDLERS
            void OnTextBox_AcceptChar(object sender, AcceptCharEventArgs e)
            {
                // always allow control characters
                if (!char.IsControl(e.Char))
                    e.Accept = AcceptChar(e.Char);
            }

            /// <summary>
            /// Empty text keeps the Accept value the event arrived with, because emptying the box
            /// is how UpdateProperty restores the default value; any other text must pass
            /// AcceptText.
            /// </summary>
            void OnTextBox_AcceptText(object sender, AcceptTextEventArgs e)
            {
                // an empty string is permissible
                if (e.Text.Length == 0)
                    return;

                // check the text
                e.Accept = AcceptText(e.Text);
            }

            /// <summary>
            /// Selecting everything on entry lets typing replace the whole value.
            /// </summary>
            void OnTextBox_Enter(object sender, EventArgs e)
            {
                // keep track of the contents of the text control
                m_text = m_textbox.Text;

                // select all of the text in the text control
                m_textbox.SelectAll();
            }

            /// <summary>
            /// Skipping unchanged text avoids rewriting the property, and running a conversion,
            /// each time focus merely passes through.
            /// </summary>
            void OnTextBox_Leave(object sender, EventArgs e)
            {
                if (m_textbox.Text != m_text)
                    UpdateProperty();
            }

            // METHODS
            protected virtual bool AcceptChar(char ch)
            {
                return true;
            }

            protected virtual bool AcceptText(string text)
            {
                return true;
            }

            // PROPERTIES
            protected TextBox TextBox
            {
                get
                {
                    return m_textbox;
                }
            }

            /// <summary>
            /// Sized to fit fifteen zeros in the box's font, whatever the current value is.
            /// </summary>
            public override int GetMinimumWidth(Graphics graphics)
            {
                return (int)Math.Round(
                    graphics.MeasureString(
                    new string('0', 15), m_textbox.Font).Width);
            }

            public override Control Control
            {
                get
                {
                    return m_textbox;
                }
            }

            // METHODS
            public override void UpdateControl()
            {
                // Formatting through {0} turns null into an empty string and uses the value's own
                // ToString otherwise.
                m_text = string.Format("{0}", GetValue());
                m_textbox.Text = m_text;
            }

            /// <summary>
            /// Empty text stands for the default value; anything else goes through SetValue's
            /// conversion, so "42" for an int property is parsed by its converter. The trailing
            /// UpdateControl reformats the box from the stored value.
            /// </summary>
            public override void UpdateProperty()
            {
                if (m_textbox.Text.Length == 0)
                {
                    SetValue(this.DefaultValue);
                }
                else
                {
                    SetValue(m_textbox.Text);
                }
                UpdateControl();
            }
        }
        #endregion

        #region StringPropertyEditor
        /// <summary>
        /// Plain text editor with no filtering; the type check guards direct construction.
        /// </summary>
        class StringPropertyEditor : TextBoxPropertyEditor
        {
            public StringPropertyEditor(
                 object component, PropertyDescriptor pd) :
                 base(component, pd)
            {
                if (pd.PropertyType != typeof(string))
                    throw new ArgumentException();
                UpdateControl();
            }
        }
        #endregion

        #region FloatPropertyEditor
        class FloatPropertyEditor : TextBoxPropertyEditor
        {
            public FloatPropertyEditor(
                 object component, PropertyDescriptor pd) :
                 base(component, pd)
            {
                if (pd.PropertyType != typeof(float))
                    if (pd.PropertyType != typeof(double))
                        throw new ArgumentException();
                UpdateControl();
            }

            /// <summary>
            /// Lets through only the characters of a plain decimal number: digits, signs and the
            /// point. Exponent letters are refused, so "1e5" cannot be typed.
            /// </summary>
            protected override bool AcceptChar(char ch)
            {
                if (char.IsDigit(ch))
                    return true;
                if (ch == '-')
                    return true;
                if (ch == '+')
                    return true;
                if (ch == '.')
                    return true;
                return false;
            }

            /// <summary>
            /// The whole text must parse as a double, even for float properties.
            /// </summary>
            protected override bool AcceptText(string text)
            {
                double tValue;
                return double.TryParse(text, out tValue);
            }
        }
        #endregion

        #region IntPropertyEditor
        /// <summary>
        /// Signed integer editor; m_minValue and m_maxValue hold the limits of the exact property
        /// type and are used here only to cap the text length.
        /// </summary>
        class IntPropertyEditor : TextBoxPropertyEditor
        {
            long m_minValue = long.MinValue;
            long m_maxValue = long.MaxValue;

            public IntPropertyEditor(
                 object component, PropertyDescriptor pd) :
                base(component, pd)
            {
                if (pd.PropertyType == typeof(sbyte))
                {
                    this.m_minValue = sbyte.MinValue;
                    this.m_maxValue = sbyte.MaxValue;
                }
                else if (pd.PropertyType == typeof(Int16))
                {
                    this.m_minValue = short.MinValue;
                    this.m_maxValue = short.MaxValue;
                }
                else if (pd.PropertyType == typeof(Int32))
                {
                    this.m_minValue = int.MinValue;
                    this.m_maxValue = int.MaxValue;
                }
                else if (pd.PropertyType == typeof(Int64))
                {
                    this.m_minValue = long.MinValue;
                    this.m_maxValue = long.MaxValue;
                }
                else
                {
                    throw new ArgumentException();
                }
                // Caps typing at the longer of the two limits in decimal form: for sbyte "-128"
                // gives 4, and for int "-2147483648" gives 11.
                TextBox.MaxLength = Math.Max(
                    this.m_minValue.ToString().Length,
                    this.m_maxValue.ToString().Length);
                UpdateControl();
            }

            protected override bool AcceptChar(char ch)
            {
                if (char.IsDigit(ch)) return true;
                if (ch == '-') return true;
                if (ch == '+') return true;
                return false;
            }

            /// <summary>
            /// Checks only that the text parses as a long. A value outside a narrower property type
            /// passes here and is rejected later when SetValue's conversion fails, leaving the
            /// property unchanged.
            /// </summary>
            protected override bool AcceptText(string text)
            {
                long v;
                return long.TryParse(text, out v);
            }
        }
        #endregion

        #region UIntPropertyEditor
        /// <summary>
        /// Unsigned counterpart of IntPropertyEditor; it accepts digits only, so signs cannot be
        /// typed.
        /// </summary>
        class UIntPropertyEditor : TextBoxPropertyEditor
        {
            ulong m_minValue = ulong.MinValue;
            ulong m_maxValue = ulong.MaxValue;

            public UIntPropertyEditor(
                 object component, PropertyDescriptor pd) :
                 base(component, pd)
            {
                if (pd.PropertyType == typeof(Byte))
                {
                    this.m_minValue = byte.MinValue;
                    this.m_maxValue = byte.MaxValue;
                }
                else if (pd.PropertyType == typeof(UInt16))
                {
                    this.m_minValue = ushort.MinValue;
                    this.m_maxValue = ushort.MaxValue;
                }
                else if (pd.PropertyType == typeof(UInt32))
                {
                    this.m_minValue = uint.MinValue;
                    this.m_maxValue = uint.MaxValue;
                }
                else if (pd.PropertyType == typeof(UInt64))
                {
                    this.m_minValue = ulong.MinValue;
                    this.m_maxValue = ulong.MaxValue;
                }
                else
                {
                    throw new ArgumentException();
                }
                // The minimum is always 0, so the length comes from the maximum: 3 for byte and 20
                // for UInt64.
                TextBox.MaxLength = Math.Max(
                    this.m_minValue.ToString().Length,
                    this.m_maxValue.ToString().Length);
                UpdateControl();
            }

            protected override bool AcceptChar(char ch)
            {
                if (char.IsDigit(ch)) return true;
                return false;
            }

            protected override bool AcceptText(string text)
            {
                ulong v;
                return ulong.TryParse(text, out v);
            }
        }
        #endregion

        #region EnumPropertyEditor
        /// <summary>
        /// Drop-down editor listing the enum's member names. The selected name is handed to
        /// SetValue, which converts it through the property's converter because a string is not the
        /// enum type.
        /// </summary>
        class EnumPropertyEditor : PropertyEditor
        {
            ComboBox m_comboBox;

            public EnumPropertyEditor(object component,
                PropertyDescriptor pd) : base(component, pd)
            {
                if (!pd.PropertyType.IsEnum)
                    throw new ArgumentException();

                // configure our ComboBox
                m_comboBox = new ComboBox();
                // DropDownList limits the user to the listed names.
                m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

                // populate the ComboBox items
                string[] names = Enum.GetNames(pd.PropertyType);
                for (int i = 0; i < names.Length; i++)
                {
                    string s = names[i];
                    m_comboBox.Items.Add(s);
                }
                // Index 0 is selected before the change handler is attached, so filling the list
                // never writes the property. Lists longer than five names are then sorted, which
                // reorders them; that is why UpdateControl finds the current value by its text
                // rather than by position.
                if (m_comboBox.Items.Count > 0)
                    m_comboBox.SelectedIndex = 0;

                // sort the items in the combo box
                if (m_comboBox.Items.Count > 5)
                    m_comboBox.Sorted = true;

                // observe our SelectedIndexChanged event handler
                m_comboBox.SelectedIndexChanged +=
                    new EventHandler(OnComboBox_SelectedIndexChanged);
                // Selecting the current value's name here may raise SelectedIndexChanged, but
                // SetValue then stores an equal value and raises no ValueChanged.
                UpdateControl();
            }

            // event handlers
            void OnComboBox_SelectedIndexChanged(
                object sender, EventArgs e)
            {
                SetValue(m_comboBox.SelectedItem);
            }

            // METHODS
            public override int GetMinimumWidth(Graphics graphics)
            {
                // get the size of the drop-down button
                Win32.COMBOBOXINFO tInfo = new Win32.COMBOBOXINFO();
                // Reading Handle creates the combo box's window if needed; the call fills tInfo so
                // the drop-down button's width can be added below.
                Win32.GetComboBoxInfo(m_comboBox.Handle, ref tInfo);

                // start computing the minimum width
                SizeF size = graphics.MeasureString(
                    new string('0', 10), m_comboBox.Font);
                // Starts from the width of ten zeros, then widens to fit the longest item name.
                int width = (int)size.Width;

                // find the widest string in the list
                foreach (object o in m_comboBox.Items)
                {
                    size = graphics.MeasureString(
                        o.ToString(), m_comboBox.Font);
                    width = Math.Max(width, (int)size.Width);
                }

                // add up the elements of the width
                width += 5; //text margin
                // Total width is the widest text plus a 5-pixel margin plus the button width; for
                // example, 80-pixel text and a 17-pixel button give 102.
                width += tInfo.rcButton.Right - tInfo.rcButton.Left;
                return width;
            }

            public override Control Control
            {
                get
                {
                    return m_comboBox;
                }
            }

            public override void UpdateControl()
            {
                string s = string.Format("{0}", this.GetValue());
                // A value with no exact item text, such as a combined flags value, gives -1 and
                // clears the selection.
                int index = m_comboBox.FindStringExact(s);
                m_comboBox.SelectedIndex = index;
            }

            public override void UpdateProperty()
            {
                SetValue(m_comboBox.SelectedItem);
                UpdateControl();
            }
        }
        #endregion

        #region BooleanPropertyEditor
        /// <summary>
        /// Check-box editor for bool properties; the check box has no text of its own because the
        /// row label carries the name.
        /// </summary>
        class BooleanPropertyEditor : PropertyEditor
        {
            CheckBox m_checkBox;

            public BooleanPropertyEditor(object component,
                PropertyDescriptor pd) : base(component, pd)
            {
                if (pd.PropertyType != typeof(bool))
                    throw new ArgumentException();

                // create our CheckBox
                m_checkBox = new CheckBox();

                // update our CheckedChanged event handler
                m_checkBox.CheckedChanged +=
                    new EventHandler(OnCheckBox_CheckedChanged);

                // update the control
                UpdateControl();
            }

            // EVENT HANDLERS
            void OnCheckBox_CheckedChanged(object sender, EventArgs e)
            {
                // Each click writes straight to the property, instead of waiting for Leave as the
                // text editors do.
                SetValue(m_checkBox.Checked);
            }

            // METHODS
            public override int GetMinimumWidth(Graphics graphics)
            {
                // Uses the system scroll-bar width as a small fixed width for the bare check box.
                return SystemInformation.VerticalScrollBarWidth;
            }

            public override Control Control
            {
                get
                {
                    return m_checkBox;
                }
            }

            public override void UpdateControl()
            {
                // Setting Checked can raise CheckedChanged, which writes the same value back; the
                // equality check in SetValue keeps that from raising ValueChanged.
                m_checkBox.Checked = Convert.ToBoolean(GetValue());
            }

            public override void UpdateProperty()
            {
                SetValue(m_checkBox.Checked);
                UpdateControl();
            }
        }
        #endregion

        #region ObjectProperty
        /// <summary>
        /// One layout row: a self-sizing label reading "Name:" plus the editor's control.
        /// </summary>
        class ObjectProperty
        {
            private Label m_label;
            private PropertyEditor m_editor;

            public ObjectProperty(PropertyEditor editor)
            {
                if (editor == null)
                    throw new ArgumentNullException();
                m_label = new Label();
                m_label.AutoSize = true;
                m_label.Text = string.Format("{0}:", editor.Name);
                m_editor = editor;
            }

            // PROPERTIES
            public Label Label
            {
                get
                {
                    return m_label;
                }
            }

            public string Name
            {
                get
                {
                    return m_editor.Name;
                }
            }

            public Control Control
            {
                get
                {
                    return m_editor.Control;
                }
            }

            public PropertyEditor Editor
            {
                get
                {
                    return m_editor;
                }
            }
        }
        #endregion

        #region DATA
        object m_object;
        /// <summary>
        /// Keyed by property name, so rows are laid out in name order; Add throws if two properties
        /// share a name.
        /// </summary>
        SortedList<string, ObjectProperty> m_properties =
            new SortedList<string, ObjectProperty>(10);
        /// <summary>
        /// Size that fits every row, recomputed by DisplayProperties; it stays (0, 0) until an
        /// object is laid out.
        /// </summary>
        Size m_optimumSize = new Size(0, 0);
        #endregion

        #region CONSTRUCTION
        public SimpleObjectEditor():
            base()
        {
        }

        public SimpleObjectEditor(object obj):
            this()
        {
            SetObject(obj);
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// A change from any one editor refreshes every editor, so properties whose setters change
        /// other properties show their new values.
        /// </summary>
        void OnEditor_ValueChanged(object sender, EventArgs e)
        {
            foreach (ObjectProperty p in m_properties.Values)
            {
                p.Editor.UpdateControl();
            }
        }
        #endregion

        #region EDITOR
        /// <summary>
        /// Rebuilds the child controls from m_properties in two passes. The first pass adds each
        /// label and control, centers them vertically in a row as tall as the taller of the two,
        /// and tracks the widest label (lefts) and the widest editor (rights). The second pass
        /// moves every control to lefts + colwidth so the editors form one column.
        /// </summary>
        private void DisplayProperties()
        {
            this.Controls.Clear();
            int top = 0;
            int width = 0;
            // rowheight is the gap between rows and colwidth the gap between the label and editor
            // columns, both in pixels.
            int rowheight = 3;
            int colwidth = 5;
            int lefts = 0;
            int rights = 0;
            // A Graphics from the control itself, needed for text measurement and released after
            // the first pass.
            Graphics g = CreateGraphics();

            // compute the size of each label
            foreach (ObjectProperty p in m_properties.Values)
            {
                this.Controls.Add(p.Label);
                this.Controls.Add(p.Control);

                int ww = p.Label.Width;
                // Each editor gets its own minimum width, not the space left in the control; the
                // top-left anchors keep rows fixed when the control is resized.
                int cw = p.Editor.GetMinimumWidth(g);
                int sw = ww + colwidth + cw;

                // compute the rowheight
                int rh = Math.Max(
                    p.Label.Height, p.Control.Height);

                // update the location of the label
                p.Label.Left = 0;
                // Centering offset: a 13-pixel label in a 20-pixel row is placed at top + 3.
                p.Label.Top = top + (rh - p.Label.Height) / 2;
                p.Label.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                // update the location of the control
                p.Control.Left = p.Label.Right;
                p.Control.Top = top + (rh - p.Control.Height) / 2;
                p.Control.Width = cw;
                p.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                // update the column size
                lefts = Math.Max(lefts, ww);
                rights = Math.Max(rights, cw);

                // update the row size
                width = Math.Max(width, sw);

                // update the vertical location
                top += rh + rowheight;
            }

            g.Dispose();

            // set the left coordinate of the controls
            foreach (ObjectProperty p in m_properties.Values)
            {
                // For OptimumSize: labels 40 and 60 wide with editors 100 and 80 give lefts 60,
                // rights 100 and widest row 145, so the width is max(145, 60 + 5 + 100) = 165.
                // Rows 20 and 21 high make the height 23 + 24 = 47, which includes the gap after
                // the last row.
                p.Control.Left = lefts + colwidth;
            }

            // update the optimum size
            m_optimumSize = new Size(Math.Max(width, lefts + colwidth + rights), top);
        }
        #endregion

        #region METHODS
        /// <summary>
        /// The same reference is ignored. Otherwise the old object's rows are dropped and the
        /// display cleared before any new editor is built, so a null object leaves an empty control
        /// with OptimumSize (0, 0).
        /// </summary>
        private void SetObject(object value)
        {
            if (m_object == value)
                return;

            // clear the old properties
            m_properties.Clear();
            this.DisplayProperties();

            // assign the new property
            m_object = value;

            // observe the property editor attributes
            if (m_object != null)
            {
                // get the type of the object
                Type type = m_object.GetType();

                // get a collection of property descriptors
                PropertyDescriptorCollection pdc =
                    TypeDescriptor.GetProperties(m_object);

                // iterate through the properties in the type
                foreach (PropertyDescriptor pd in pdc)
                {
                    // skip if not browsable
                    if (!pd.IsBrowsable)
                        continue;

                    // skip if readonly
                    if (pd.IsReadOnly)
                        continue;

                    // create the editor for the property
                    PropertyEditor editor =
                        PropertyEditor.Create(value, pd);

                    // skip if there's no editor for the property
                    if (editor == null)
                        continue;

                    // observe the value-changed event
                    editor.ValueChanged +=
                        new EventHandler(OnEditor_ValueChanged);

                    // create the object property
                    ObjectProperty op = new ObjectProperty(editor);

                    // add the property to the list
                    m_properties.Add(op.Name, op);
                    // Layout is redone after each added row, so the final call covers every
                    // property.
                    this.DisplayProperties();
                }
            }
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Setting a different object rebuilds all rows; assigning the current one again does
        /// nothing.
        /// </summary>
        public object Object
        {
            get
            {
                return m_object;
            }

            set
            {
                SetObject(value);
            }
        }

        /// <summary>
        /// Only reported here; the control does not resize itself to this value.
        /// </summary>
        public Size OptimumSize
        {
            get
            {
                return m_optimumSize;
            }
        }
        #endregion
    }
}
