using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.CustomDiagramCreation.PropertyEditors
{
    /// <summary>
    /// Implements a true/false editor as a checkbox.
    /// </summary>
    public class CheckBoxEditor : CheckBox, IPropertyValueEditor
    {
        /// <summary>
        /// Gets or sets a reference to the definition for the object being edited.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertyDefinition Definition { get; set; }

        #region IPropertyValueEditor Members

        /// <summary>
        /// Gets or sets the value of the property being edited by the editor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        object IPropertyValueEditor.Value {
            // The getter always returns a bool, so a property stored as a nullable bool reads back
            // as a plain bool and null becomes false.
            get { return Checked; }
            set {
                // A null value shows as unchecked. Values of any other type are ignored and leave
                // the current state as it was.
                if (value == null) Checked = false;
                else if (value is bool) Checked = (bool) value;
                else if (value is System.Nullable<bool>) Checked = ((System.Nullable<bool>) value).GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the editor is large (has open space in 
        /// which to resize the editor).
        /// </summary>
        public bool IsLargeEditor => false;

        /// <summary>
        /// Gets a reference to the additional property definition for the value being edited.
        /// </summary>
        public AddionalPropertyTypeDefinition TypeDefinition => null;

        /// <summary>
        /// Occurs when the content of the editor has changed (via direct
        /// user interaction)
        /// </summary>
        public event ContentChangedEventHandler ContentChanged;

        /// <summary>
        /// Raises the <see cref="ContentChanged"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected void OnContentChanged(EventArgs e)
        {
            // The null-conditional check lets the event fire safely when nothing is subscribed.
            ContentChanged?.Invoke(this, e);
        }

        #endregion
        #region Event Overrides

        /// <summary>
        /// Overridden.  Invokes base and triggers the <see cref="ContentChanged"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Only changes made while the checkbox has focus count as user edits, so setting Value
            // from code does not raise ContentChanged.
            if(Focused) OnContentChanged(e);
        }
        #endregion
    }
}
