/*
 * Moves a property value between editor controls and the model in both directions. It handles
 * either a single control or a checkbox-plus-number pair, converting between what the control
 * holds and the property's type. An instance is built once with its controls and, optionally, a
 * target type. GetValue picks a helper by the concrete control type to read the value, and
 * SetValue does the reverse to load it into the controls. The stored type steers numeric casts,
 * whether a checkbox means a bool or the presence of an object, and which nullable pair is
 * handled. Reading an element reference box can replace the caller's command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Controls.MultiValueComboBoxControl;
using ElleRen.Controls.ReferencePicker;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.MultiValueComboBoxControl;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    /// <summary>
    /// Object that extracts value from controls in the editor.
    /// </summary>
    public class ValueExtractor
    {
        /// <summary>
        /// The count picks the path. One control goes through the single-control dispatch, and two
        /// are read as a nullable pair with the CheckBox at index 0. With any other count, GetValue
        /// returns null and SetValue changes nothing.
        /// </summary>
        private readonly List<Control> controls = [];
        /// <summary>
        /// Left null by the params-only constructor. Every type comparison then fails, so numeric
        /// controls hand back their raw decimal.
        /// </summary>
        private readonly Type type;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controls">Controls.</param>
        public ValueExtractor(params Control[] controls)
        {
            this.controls.AddRange(controls);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Type of the value to extract.</param>
        /// <param name="controls">Controls.</param>
        public ValueExtractor(Type type, params Control[] controls)
            : this(controls)
        {
            this.type = type;
        }

        /// <summary>
        /// Gets the value from the owner command.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="owner">Concrete diagram owner.</param>
        /// <param name="originalValue">Original value.</param>
        /// <returns></returns>
        public object? GetValue(ref Command command, IConcreteDiagramElement owner, object? originalValue)
        {
            // Both public overloads only narrow the owner's static type before sharing one
            // implementation. The owner is used only when a checked CheckBox must construct a new
            // value.
            return GetValueInternal(ref command, owner, originalValue);
        }

        /// <summary>
        /// Gets the value from the owner command.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="owner">Model element.</param>
        /// <param name="originalValue">Original value.</param>
        /// <returns></returns>
        public object? GetValue(ref Command command, IModelElement owner, object? originalValue)
        {
            return GetValueInternal(ref command, owner, originalValue);
        }

        private object? GetValueInternal(ref Command command, object owner, object? originalValue)
        {
            // The checks run in order and the first matching control type wins. A control of any
            // unlisted type falls through to the final null.
            if (controls.Count == 1)
            {
                var control = controls.FirstOrDefault();

                if (control is CheckBox checkBox)
                {
                    return GetCheckBoxValue(owner, originalValue, checkBox);
                }

                if (control is TextBox textBox)
                    return textBox.Text;
                if (control is ThemedTextBox themedTextBox)
                    return themedTextBox.Text;

                if (control is DateTimePicker dateTimePicker)
                {
                    // When the picker shows a checkbox and it is cleared, the property has no
                    // date, so null is returned instead of the date still displayed.
                    if (dateTimePicker.ShowCheckBox && !dateTimePicker.Checked)
                        return null;
                    return dateTimePicker.Value;
                }

                if (control is ComboBox comboBox)
                {
                    return GetComboBoxValue(comboBox);
                }

                if (control is ThemedComboBox themedComboBox)
                {
                    return GetThemedComboBoxValue(themedComboBox);
                }

                if (control is NumericUpDown numericUpDown)
                {
                    return GetNumericUpDownValue(numericUpDown);
                }

                if (control is ThemedNumericUpDown themedNumericUpDown)
                {
                    return GetNumericUpDownValue(themedNumericUpDown);
                }

                if (control is ElementReferenceBox elementReferenceBox)
                {
                    // This is the only branch that can replace the caller's command, which is why
                    // the command is passed by ref all the way down.
                    return GetElementReferenceBoxValue(ref command, elementReferenceBox);
                }

                if (control is MultiValueComboBoxPicker multiValueComboBox)
                {
                    return GetMultiValueComboBoxValue(multiValueComboBox);
                }

                if (control is TypePicker typePicker)
                    return typePicker.SelectedType;
            }

            // Handle control pairs like Nullable<int> - checkbox + control
            else if (controls.Count == 2)
            {
                // Both pair branches require the CheckBox first and the number control second; any
                // other arrangement ends in null. A cleared box means null. The explicit
                // decimal-to-int cast drops the fraction, so 3.7 becomes 3, and it throws
                // OverflowException outside the int range.
                if (type == typeof(int?))
                {
                    if (controls[0] is CheckBox checkBox && controls[1] is NumericUpDown numericUpDown)
                    {
                        if (!checkBox.Checked)
                            return null;
                        return (int)numericUpDown.Value;
                    }
                    else if (controls[0] is CheckBox checkBox2 && controls[1] is ThemedNumericUpDown themedNumericUpDown)
                    {
                        if (!checkBox2.Checked)
                            return null;
                        return (int)themedNumericUpDown.Value;
                    }
                }
                else if (type == typeof(decimal?))
                {
                    if (controls[0] is CheckBox checkBox && controls[1] is NumericUpDown numericUpDown)
                    {
                        if (!checkBox.Checked)
                            return null;
                        return numericUpDown.Value;
                    }
                    else if (controls[0] is CheckBox checkBox2 && controls[1] is ThemedNumericUpDown themedNumericUpDown)
                    {
                        if (!checkBox2.Checked)
                            return null;
                        return themedNumericUpDown.Value;
                    }
                }
            }

            return null;
        }

        private object GetMultiValueComboBoxValue(MultiValueComboBoxPicker multiValueComboBox)
        {
            // Builds a new list of each selected item's Value on every call. An empty selection
            // gives an empty list, not null.
            return multiValueComboBox.SelectedItems.Select(item => item.Value).ToList();
        }

        private static object? GetElementReferenceBoxValue(ref Command command, ElementReferenceBox elementReferenceBox)
        {
            IIdentifiableProjectItem? selectedReference = elementReferenceBox.SelectedReference;
            // With nothing picked, the result depends on Confirm, whose returned command replaces
            // the caller's. If Confirm resolved a reference, that reference is returned. If the
            // typed name is empty, null is returned. Otherwise the name string itself is returned,
            // which callers receive as an object and must tell apart from a reference.
            if (selectedReference == null)
            {
                // Call Confirm so that ReferenceName is set as the requested new element
                command = elementReferenceBox.Confirm();
                if (elementReferenceBox.SelectedReference != null)
                    return elementReferenceBox.SelectedReference;
                else if (elementReferenceBox.ReferenceName == string.Empty)
                    return null;
                else
                    return elementReferenceBox.ReferenceName;
            }

            return selectedReference;
        }

        private object GetNumericUpDownValue(NumericUpDown numericUpDown)
        {
            // Casts the control's decimal to the target type. Int and long truncate toward zero
            // and throw OverflowException out of range, so 2.9 read as int gives 2. Float and
            // double round to the nearest representable value. Any other type, including null,
            // keeps the decimal.
            if (type == typeof(int))
                return (int)numericUpDown.Value;
            else if (type == typeof(float))
                return (float)numericUpDown.Value;
            else if (type == typeof(double))
                return (double)numericUpDown.Value;
            else if (type == typeof(long))
                return (long)numericUpDown.Value;

            return numericUpDown.Value;
        }

        /// <summary>
        /// Same conversion rules as the NumericUpDown overload, applied to the themed control.
        /// </summary>
        private object GetNumericUpDownValue(ThemedNumericUpDown numericUpDown)
        {
            if (type == typeof(int))
                return (int)numericUpDown.Value;
            else if (type == typeof(float))
                return (float)numericUpDown.Value;
            else if (type == typeof(double))
                return (double)numericUpDown.Value;
            else if (type == typeof(long))
                return (long)numericUpDown.Value;

            return numericUpDown.Value;
        }

        private static object? GetThemedComboBoxValue(ThemedComboBox themedComboBox)
        {
            object? selectedItem = themedComboBox.SelectedItem;
            // Text typed without choosing an item is returned as a string, so free entries
            // survive. An ObjectComboItem is unwrapped to the object it carries. Any other
            // selection is returned as is, and no selection with empty text gives null.
            if (selectedItem is null && !string.IsNullOrEmpty(themedComboBox.Text))
                return themedComboBox.Text;
            if (selectedItem is ObjectComboItem objectComboItem)
            {
                return objectComboItem.ObjectItem;
            }
            return selectedItem;
        }

        private static object? GetComboBoxValue(ComboBox comboBox)
        {
            object? selectedItem = comboBox.SelectedItem;
            if (selectedItem is null && !string.IsNullOrEmpty(comboBox.Text))
                return comboBox.Text;
            if (selectedItem is ObjectComboItem objectComboItem)
            {
                return objectComboItem.ObjectItem;
            }
            return selectedItem;
        }

        private object? GetCheckBoxValue(object owner, object? originalValue, CheckBox checkBox)
        {
            // For a bool property the box is the value itself. For any other type, a checked box
            // means an object should exist: an existing originalValue is kept so its contents are
            // not lost, otherwise a new instance is made. The code first tries a constructor
            // taking the owner and, on any exception, falls back to the parameterless one. A
            // cleared box gives null.
            if (type == typeof(bool))
                return checkBox.Checked;

            if (checkBox.Checked)
            {
                if (originalValue != null)
                    return originalValue;
                try
                {
                    return Activator.CreateInstance(type, owner);
                }
                catch
                {
                    return Activator.CreateInstance(type);
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the value of the controls.
        /// </summary>
        /// <param name="value">Value.</param>
        public void SetValue(object? value)
        {
            if (controls.Count == 1)
            {
                var control = controls.FirstOrDefault();

                // Mirrors GetValue. A bool sets the box directly. Any other value checks the box
                // exactly when it is non-null, matching the object-presence meaning used when
                // reading.
                if (control is CheckBox checkBox)
                {
                    if (value is bool isChecked)
                        checkBox.Checked = isChecked;
                    else
                        checkBox.Checked = value is not null;
                }
                else if (control is ThemedTextBox themedTextBox)
                    themedTextBox.Text = (string?)value;
                else if (control is ThemedComboBox themedComboBox)
                {
                    // A string goes into Text so a free entry that is not in the list still shows.
                    // Any other value is selected as an item.
                    if (value is string stringValue)
                        themedComboBox.Text = stringValue;
                    else
                        themedComboBox.SelectedItem = value;
                }
                else if (control is TextBox textBox)
                    textBox.Text = (string?)value;
                else if (control is ComboBox comboBox)
                {
                    if (value is string stringValue)
                        comboBox.Text = stringValue;
                    else
                        comboBox.SelectedItem = value;
                }
                else if (control is NumericUpDown numericUpDown)
                {
                    SetNumericUpDownValue(value, numericUpDown);
                }
                else if (control is ThemedNumericUpDown themedNumericUpDown)
                {
                    SetNumericUpDownValue(value, themedNumericUpDown);
                }
                else if (control is ElementReferenceBox elementReferenceBox)
                {
                    // A string is shown as a pending reference name. Anything else is assigned as
                    // the selected reference, and a value that is not an IIdentifiableProjectItem
                    // clears it to null.
                    if (value is string stringValue)
                    {
                        elementReferenceBox.ReferenceName = stringValue;
                    } else
                    {
                        elementReferenceBox.SelectedReference = value as IIdentifiableProjectItem;
                    }
                }
                else if (control is MultiValueComboBox multiValueComboBox)
                {
                    // A value that is not an object sequence, null included, clears the selection
                    // instead of throwing.
                    if (value is IEnumerable<object> collection)
                        multiValueComboBox.SetSelectedItemsByValues(collection);
                    else
                        multiValueComboBox.ClearSelectedItems();
                }
                else if (control is TypePicker typePicker)
                    typePicker.SelectedType = value as UmlType;
            }
            // Handle control pairs like Nullable<int> - checkbox + numeric up down
            else if (controls.Count == 2)
            {
                // Only the int? pair is written here; for any other type, including decimal?, the
                // pair is left as it is.
                if (type == typeof(int?))
                {
                    if (controls[0] is CheckBox checkBox && controls[1] is NumericUpDown numericUpDown)
                    {
                        // Null clears the box and leaves the number untouched. Otherwise the value
                        // must be a boxed int, or the unboxing cast throws InvalidCastException. A
                        // value outside the control's Minimum and Maximum makes the Value setter
                        // throw ArgumentOutOfRangeException.
                        if (value == null)
                            checkBox.Checked = false;
                        else
                        {
                            checkBox.Checked = true;
                            numericUpDown.Value = (int)value;
                        }
                    }
                    else if (controls[0] is CheckBox checkBox2 && controls[1] is ThemedNumericUpDown themedNumericUpDown)
                    {
                        if (value == null)
                            checkBox2.Checked = false;
                        else
                        {
                            checkBox2.Checked = true;
                            themedNumericUpDown.Value = (int)value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unboxes the value as exactly the target type and then widens it to decimal. A mismatched
        /// box, such as a long with type int, throws InvalidCastException, and null throws
        /// NullReferenceException. Float or double NaN, or values too large for decimal, throw
        /// OverflowException.
        /// </summary>
        private void SetNumericUpDownValue(object? value, ThemedNumericUpDown numericUpDown)
        {
            if (type == typeof(int))
                numericUpDown.Value = (int)value!;
            else if (type == typeof(float))
                numericUpDown.Value = (decimal)(float)value!;
            else if (type == typeof(double))
                numericUpDown.Value = (decimal)(double)value!;
            else if (type == typeof(long))
                numericUpDown.Value = (decimal)(long)value!;
            else
                numericUpDown.Value = (decimal)value!;
        }

        /// <summary>
        /// Same unboxing and widening rules as the themed overload, applied to the standard
        /// NumericUpDown.
        /// </summary>
        private void SetNumericUpDownValue(object? value, NumericUpDown numericUpDown)
        {
            if (type == typeof(int))
                numericUpDown.Value = (int)value!;
            else if (type == typeof(float))
                numericUpDown.Value = (decimal)(float)value!;
            else if (type == typeof(double))
                numericUpDown.Value = (decimal)(double)value!;
            else if (type == typeof(long))
                numericUpDown.Value = (decimal)(long)value!;
            else
                numericUpDown.Value = (decimal)value!;
        }
    }
}
