/*
 * Pairs one property editor with an auto-sized caption label, so the layout code can place both
 * from a single entry; Name and Control are read from the editor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
    partial class SimpleObjectEditor
    {
        class ObjectProperty
        {
            Label m_label;
            PropertyEditor m_editor;

            /// <summary>
            /// A null editor throws; the caption is the property name plus a colon, e.g. "Width:".
            /// </summary>
            public ObjectProperty(PropertyEditor editor)
            {
                if (editor == null)
                    throw new ArgumentNullException();

                m_label = new Label();
                m_label.AutoSize = true;
                m_label.Text = string.Format("{0}:", editor.Name);

                m_editor = editor;
            }

            public Label Label
            {
                get { return m_label; }
            }
            public string Name
            {
                get { return m_editor.Name; }
            }
            public Control Control
            {
                get { return m_editor.Control; }
            }
            public PropertyEditor Editor
            {
                get { return m_editor; }
            }
        }
    }

}
