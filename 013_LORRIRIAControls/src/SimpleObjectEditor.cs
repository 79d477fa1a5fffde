/*
 * Builds an editing form for any object at run time: TypeDescriptor supplies its properties, each
 * browsable, writable property of a supported type gets an editor, and each editor is shown as a
 * labelled row. Rows are kept in a name-sorted list and laid out top to bottom, with all editors
 * in one column, and the resulting size is exposed as OptimumSize. When any editor changes its
 * property, every editor re-reads its own property, so values that depend on one another stay
 * current.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace LORRIRIA.Controls
{
    [ToolboxItem(true)]
    public partial class SimpleObjectEditor : Control
    {
        object m_object = null;
        /// <summary>
        /// Keyed by property name, so rows appear sorted by name whatever order TypeDescriptor
        /// returns them in.
        /// </summary>
        SortedList<string, ObjectProperty> m_properties =
            new SortedList<string, ObjectProperty>(10);
        /// <summary>
        /// Recomputed by each layout pass; stays 0 by 0 until the first one.
        /// </summary>
        Size m_optimumSize = new Size(0, 0);

        #region Public

        public SimpleObjectEditor()
        {
        }
        public SimpleObjectEditor(object obj)
            : this()
        {
            SetObject(obj);
        }

        #endregion

        #region Private

        /// <summary>
        /// Handles ValueChanged from every editor: one property write may change others, so all
        /// rows reload their controls from the object.
        /// </summary>
        void OnEditor_ValueChanged(object sender, EventArgs e)
        {
            foreach (ObjectProperty prop in m_properties.Values)
            {
                prop.Editor.UpdateControl();
            }
        }
        /// <summary>
        /// Rebuilds the child controls in two passes: the first stacks the rows and collects the
        /// widest label and widest editor, the second moves every editor into a shared column just
        /// right of the widest label.
        /// </summary>
        private void DisplayProperties()
        {
            Controls.Clear();
            int top = 0;
            int width = 0;
            const int vspacing = 3;
            const int hspacing = 5;

            int labelWidth = 0;
            int controlWidth = 0;

            Graphics graphics = CreateGraphics();
            foreach (ObjectProperty prop in m_properties.Values)
            {
                int propHeight;
                int propWidth;
                int propLabelWidth;
                int propControlWidth;

                Controls.Add(prop.Label);
                Controls.Add(prop.Control);

                propLabelWidth = prop.Label.Width;
                propControlWidth = prop.Editor.GetMinimumWidth(graphics);
                propWidth = propLabelWidth + hspacing + propControlWidth;
                propHeight = Math.Max(prop.Label.Height, prop.Control.Height);

                prop.Label.Left = 0;
                // Centers the shorter of label and editor in the row, e.g. a 13 px label in a 20
                // px row sits 3 px down.
                prop.Label.Top = top + ((propHeight - prop.Label.Height) / 2);
                prop.Label.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                prop.Control.Left = prop.Label.Right;
                prop.Control.Top = top + ((propHeight - prop.Control.Height) / 2);
                prop.Control.Width = propControlWidth;
                prop.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                labelWidth = Math.Max(labelWidth, propLabelWidth);
                controlWidth = Math.Max(controlWidth, propControlWidth);
                // The widest single row; the optimum width uses the widest label plus the widest
                // control.
                width = Math.Max(width, propWidth);

                // Each row adds the gap after it, including the last, so two rows of 20 and 23 px
                // give a height of 49.
                top += propHeight + vspacing;
            }
            graphics.Dispose();
            foreach (ObjectProperty prop in m_properties.Values)
            {
                prop.Control.Left = labelWidth + hspacing;
            }
            // Every row fits within widest label plus gap plus widest editor, so that sum sets the
            // width; with no properties the size comes out 5 by 0.
            m_optimumSize = new Size(Math.Max(width, labelWidth + hspacing + controlWidth), top);
        }
        private void SetObject(object value)
        {
            // The same reference means no rebuild; a different object gets a fresh set of editors.
            if (m_object == value)
                return;

            m_properties.Clear();
            // Clears the old rows off the control before the new object is read.
            DisplayProperties();

            m_object = value;
            if (m_object == null)
                return;

            Type type = m_object.GetType();

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(m_object);

            foreach (PropertyDescriptor property in properties)
            {
                // Only browsable, writable properties get a row.
                if (property.IsBrowsable == false)
                    continue;
                if (property.IsReadOnly == true)
                    continue;

                PropertyEditor editor = PropertyEditor.Create(value, property);
                // Create returns null for types it has no editor for, so those properties get no
                // row.
                if (editor != null)
                {
                    editor.ValueChanged += new EventHandler(OnEditor_ValueChanged);
                    ObjectProperty objProp = new ObjectProperty(editor);
                    m_properties.Add(objProp.Name, objProp);
                    // Layout reruns after each added row, so OptimumSize stays current throughout
                    // the loop.
                    DisplayProperties();
                }
            }
        }

        #endregion

        #region Public

        public object Object
        {
            get { return m_object; }
            set
            {
                SetObject(value);
            }
        }

        public Size OptimumSize
        {
            get { return m_optimumSize; }
        }

        #endregion
    }
}
