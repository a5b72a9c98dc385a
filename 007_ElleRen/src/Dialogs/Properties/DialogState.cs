/*
 * Records the values of a dialog's controls in a dictionary keyed by control name, so that the
 * dialog can later be refilled and named "simple values" can be worked out from those entries.
 * Callers store entries with SaveValue, register retrievers that read the saved dictionary, and
 * query them with GetSimpleValue, where an override beats a retriever. RestoreTo finds each saved
 * control by name under a root control and writes the value back according to the control's type.
 * It then pushes the override values through the root's value extractors, if the root is an
 * IRestorableDialog.
 */
namespace ElleRen.Dialogs.Properties
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using GarreTix.Common.Gui.Utils;
    using ElleRen.Core.CommandProcessing;
    using GarreTix.Controls.FastGrid;
    using ElleRen.Dialogs.Properties.ModelPart;
    using GarreTix.Common.Commands;
    using System.Collections.Generic;

    public class DialogState
    {
        private object editedObject;

        public object EditedObject
        {
            get
            {
                return editedObject;
            }
        }

        /// <summary>
        /// Keyed by control name; this whole dictionary is passed to every retriever when a simple
        /// value is asked for.
        /// </summary>
        private Dictionary<string, object> savedValues = new Dictionary<string, object>();

        /// <summary>
        /// Keyed by simple-value name; retrievers run only when queried, so they see entries saved
        /// after they were registered, and registering the same name twice throws because of
        /// Dictionary.Add.
        /// </summary>
        private Dictionary<string, Func<Dictionary<string, object>, object>> simpleValueRetrievers = new Dictionary<string, Func<Dictionary<string,object>,object>>();

        // Used to override the value used for a simple value. e.g. justused when restoring a saved state and the value
        // is taken from the model rather than what was saved.
        private Dictionary<string, object> overridenSimpleValues = new Dictionary<string,object>();
        public Dictionary<string, object> OverridenSimpleValues
        {
            get
            {
                return overridenSimpleValues;
            }
        }

        public Command SaveCommand { get; set; }

        public DialogState(object editedObject)
        {
            this.editedObject = editedObject;
        }

        /// <summary>
        /// Inserts or overwrites, unlike SaveValue(Control), which throws if that control name is
        /// already saved.
        /// </summary>
        public void SaveValue(string controlName, object value)
        {
            if(savedValues.ContainsKey(controlName))
            {
                savedValues[controlName] = value;
            }
            else
            {
                savedValues.Add(controlName, value);
            }
        }

        public void AddSimpleValueRetriever(string name, Func<Dictionary<string, object>, object> retriever)
        {
            simpleValueRetrievers.Add(name, retriever);
        }

        public void AddSimpleValueRetriever(string name, Control control)
        {
            // The control's name is read when the retriever runs, and the indexer throws
            // KeyNotFoundException if nothing was saved under it, whereas the property-page
            // overload returns null.
            simpleValueRetrievers.Add(name, x => x[control.Name]);
        }

        public void AddSimpleValueRetriever(string name, ElementPropertyPage control, string propertyName, Func<object, object> propertyValueExtractor = null)
        {
            // When an extractor is given, it still receives null whenever the page or property was
            // not saved.
            if(propertyValueExtractor == null)
                simpleValueRetrievers.Add(name, x => GetValueFrom(x, ((Control)control).Name, propertyName));
            else
                simpleValueRetrievers.Add(name, x => propertyValueExtractor(GetValueFrom(x, ((Control)control).Name, propertyName)));
        }

        private object GetValueFrom(Dictionary<string, object> values, string controlName, string propertyName)
        {
            if(values.ContainsKey(controlName))
            {
                // Assumes the entry saved for a property page is a PropertiesEditorResult or null;
                // any other type throws InvalidCastException.
                PropertiesEditorResult result = (PropertiesEditorResult)values[controlName];

                if(result == null || !result.Values.ContainsKey(propertyName))
                    return null;

                return result.Values[propertyName];
            }

            return null;
        }

        /// <summary>
        /// Lookup order is override first, then the retriever applied to the saved values, then
        /// null.
        /// </summary>
        public object GetSimpleValue(string name)
        {
            if(overridenSimpleValues.ContainsKey(name))
                return overridenSimpleValues[name];

            if(simpleValueRetrievers.ContainsKey(name))
                return simpleValueRetrievers[name](savedValues);

            return null;
        }

        public T GetSimpleValue<T>(string name)
        {
            object value = GetSimpleValue(name);
            // A null value never matches here, so it falls through and ends as default(T).
            if(value is T)
                return (T)value;

            // Use this hack to convert an IEnumerable back to a list
            Type t = typeof(T);
            // Example: the value is an IEnumerable holding strings and T is List<string>, so
            // Cast<string> followed by ToList yields a List<string> that is returned. Non-list
            // target types that do not match return default(T).
            if(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IEnumerable enumerable = value as IEnumerable;
                if(enumerable != null)
                {
                    Type genericType = t.GetGenericArguments()[0];
                    try
                    {
                        MethodInfo convertToGeneric = typeof(Enumerable).GetMethod("Cast").MakeGenericMethod(genericType);
                        // Cast is lazy, so a bad element only fails inside ToList; the reflected
                        // call then throws, and the catch below turns that into default(T).
                        object generic = convertToGeneric.Invoke(null, new object[] { enumerable });

                        MethodInfo convertToList = typeof(Enumerable).GetMethod("ToList").MakeGenericMethod(genericType);
                        object returnValue = convertToList.Invoke(null, new object[] { generic });
                        return (T)returnValue;
                    }
                    catch(Exception)
                    {
                        return default(T);
                    }
                }
            }

            return default(T);
        }

        public void SaveValue(Control control)
        {
            object value = GetValue(control);

            // Uses Add, so saving the same control twice throws; the string overload overwrites
            // instead.
            savedValues.Add(control.Name, value);
        }

        private object GetValue(Control control)
        {
            // Branches are tested in order and the first matching type wins; the value type stored
            // here decides which cast RestoreTo makes.
            if(control is TextBox)
            {
                return ((TextBox)control).Text;
            }
            else if(control is ComboBox)
            {
                ComboBox comboBox = (ComboBox)control;
                // The typed text is preferred whenever it is non-empty; SelectedItem is used only
                // when the text is empty.
                if(string.IsNullOrEmpty(comboBox.Text))
                    return comboBox.SelectedItem;
                else
                    return comboBox.Text;
            }
            else if(control is GarreTix.Controls.ThemedControls.ThemedTextBox)
            {
                return ((GarreTix.Controls.ThemedControls.ThemedTextBox)control).Text;
            }
            else if(control is GarreTix.Controls.ThemedControls.ThemedComboBox)
            {
                GarreTix.Controls.ThemedControls.ThemedComboBox comboBox = (GarreTix.Controls.ThemedControls.ThemedComboBox)control;
                // Unlike the plain ComboBox, a non-null SelectedItem wins here, and the typed text
                // is kept only when nothing is selected.
                if(string.IsNullOrEmpty(comboBox.Text) || comboBox.SelectedItem != null)
                    return comboBox.SelectedItem;
                else
                    return comboBox.Text;
            }
            else if(control is GarreTix.Controls.ThemedControls.ThemedNumericUpDown)
            {
                return ((GarreTix.Controls.ThemedControls.ThemedNumericUpDown)control).Value;
            }
            else if(control is CheckBox)
            {
                return ((CheckBox)control).Checked;
            }
            else if(control is NumericUpDown)
            {
                return ((NumericUpDown)control).Value;
            }
            else if(control is FastGrid fastGrid)
            {
                // Need to save the raw date for the rows of the grid
                List<object[]> rowData = new List<object[]>();
                // Each row's value array is stored in grid order, and RestoreTo adds them back one
                // per row.
                foreach(GridRow row in fastGrid.Data.Rows)
                {
                    rowData.Add(row.Values);
                }

                return rowData;
            }
            else if(control is ISaveableEditor saveableEditor)
            {
                // The editor decides the shape of its own state, and the same object is handed
                // back to SetEditorState on restore.
                return saveableEditor.GetEditorState();
            }
            else
            {
                // Any other control type throws, with the type name as the message.
                throw new NotSupportedException(control.GetType().Name);
            }
        }

        public void RestoreTo(Control editorRoot)
        {
            foreach(KeyValuePair<string, object> kvp in savedValues)
            {
                string controlName = kvp.Key;
                object value = kvp.Value;

                // If no control by that name exists, none of the type checks match and the entry
                // is skipped without error.
                Control control = ControlUtils.FindControlByName(editorRoot, controlName);
                if(control is TextBox textBox)
                {
                    // These casts require that the entry was saved with the matching type; for
                    // example, a NumericUpDown entry must be a decimal, or an InvalidCastException
                    // stops the restore partway through.
                    textBox.Text = (string)value;
                }
                else if(control is ComboBox comboBox)
                {
                    // A string goes back as typed text and anything else as the selection, which
                    // mirrors how GetValue chose what to save.
                    if(value is string stringValue)
                        comboBox.Text = stringValue;
                    else
                        comboBox.SelectedItem = value;
                }
                else if(control is GarreTix.Controls.ThemedControls.ThemedTextBox themedTextBox)
                {
                    ((GarreTix.Controls.ThemedControls.ThemedTextBox)control).Text = (string)value;
                }
                else if(control is GarreTix.Controls.ThemedControls.ThemedComboBox themedComboBox)
                {
                    if(value is string stringValue)
                        themedComboBox.Text = stringValue;
                    else
                        themedComboBox.SelectedItem = value;
                }
                else if(control is CheckBox checkBox)
                {
                    checkBox.Checked = (bool)value;
                }
                else if(control is NumericUpDown numericUpDown)
                {
                    numericUpDown.Value = (decimal)value;
                }
                else if(control is FastGrid fastGrid)
                {
                    // Rows are appended without clearing the grid first, so a grid that already
                    // holds rows ends up with both the old and the restored rows.
                    List<object[]> data = (List<object[]>)value;
                    foreach(object[] row in data)
                    {
                        fastGrid.AddRow(row);
                    }
                }
                else if(control is ISaveableEditor saveableEditor)
                {
                    saveableEditor.SetEditorState(value);
                }
            }

            // For models we need to use the original model value not what was saved.
            IRestorableDialog restorableDialog = editorRoot as IRestorableDialog;
            // Overrides are applied after every control has been restored, so they win over saved
            // control values; keys for which the dialog returns no extractor are ignored.
            if(restorableDialog != null)
            {
                foreach(KeyValuePair<string, object> kvp in overridenSimpleValues)
                {
                    ValueExtractor valueExtractor = restorableDialog.GetValueExtractor(kvp.Key);
                    if(valueExtractor != null)
                    {
                        valueExtractor.SetValue(kvp.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Merges the new values into any existing overrides: keys already present are overwritten
        /// and other keys are left untouched.
        /// </summary>
        public void OverrideValues(Dictionary<string, object> values)
        {
            foreach(KeyValuePair<string, object> kvp in values)
            {
                if(overridenSimpleValues.ContainsKey(kvp.Key))
                    overridenSimpleValues[kvp.Key] = kvp.Value;
                else
                    overridenSimpleValues.Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Once the overrides are cleared, GetSimpleValue falls back to the registered retrievers.
        /// </summary>
        public void ClearOverridenValues()
        {
            overridenSimpleValues.Clear();
        }
    }
}
