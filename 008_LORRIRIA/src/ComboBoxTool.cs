/*
 * Static helpers that bind a WinForms ComboBox to a list of Name/Value objects, then select an
 * entry by displayed text or by bound value.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace LORRIRIA
{
	public static class ComboBoxTool
	{
		public static void SetText(ComboBox cbx, string text, int defaultIndex)
		{
			if (cbx.Items.Count > 0)
			{
				// FindString picks the first item whose text starts with the given text, ignoring
				// case, or -1, which clears the selection.
				cbx.SelectedIndex = cbx.FindString(text);
			}
		}
		public static void SetSelectedValue(ComboBox cbx, object value, int defaultIndex)
		{
	        if (cbx.Items.Count > 0)
	        {
	            try { cbx.SelectedValue = value; }
	            catch { }
	            
	            if (cbx.SelectedIndex < 0)
	            {
	                // The default applies only within -1 to Count-1; for example, 5 with three
	                // items leaves nothing selected.
	                if (defaultIndex >= -1)
	                {
	                    if (defaultIndex < cbx.Items.Count)
	                    {
	                        cbx.SelectedIndex = defaultIndex;
	                    }
	                }
	            }
	        }
	    }

		public static void PopulateNameValueListCombo(ComboBox cbx, ArrayList list)
		{
			cbx.BeginUpdate();
			// Binding is removed first because Items cannot be cleared while DataSource is set,
			// and both members are named before rebinding.
			cbx.DataSource = null;
			cbx.Items.Clear();
			cbx.DisplayMember = "Name";
			cbx.ValueMember = "Value";
			cbx.DataSource = list;
			cbx.EndUpdate();
		}
		public static void PopulateEnumCombo(ComboBox cbx, Type enumType)
		{
			PopulateNameValueListCombo(cbx, EnumTool.NameValueList(enumType));
		}
	}
}
