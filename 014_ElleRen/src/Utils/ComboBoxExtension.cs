/*
 * Selects the first combo box entry that matches a value, either the entry itself or the
 * ObjectItem of an ObjectComboItem entry. With no match it returns false and leaves the selection
 * unchanged; a null value throws once any entry is compared.
 */
using System;
using System.Windows.Forms;

namespace ElleRen.Utils {
	public static class ComboBoxExtension {
		public static bool SetSelectedValue(this ComboBox comboBox, object value) {
			for (int i = 0; i < comboBox.Items.Count; i++) {
				if (value.Equals(comboBox.Items[i])) {
					comboBox.SelectedIndex = i;
					return true;
				}
			}
			return false;
		}

		public static bool SetSelectedObjectItemValue(this ComboBox comboBox, object value) {
			for (int i = 0; i < comboBox.Items.Count; i++) {
				if ((comboBox.Items[i] is ObjectComboItem) &&
				    (value.Equals(((ObjectComboItem) comboBox.Items[i]).ObjectItem))) {
					comboBox.SelectedIndex = i;
					return true;
				}
			}
			return false;
		}
	}
}
