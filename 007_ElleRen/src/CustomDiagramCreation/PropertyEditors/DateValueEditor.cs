using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.CustomDiagramCreation.PropertyEditors
{
    /// <summary>
    /// Provides a Date entry editor (with a checkbox to determine if the date is 
    /// present or not.
    /// </summary>
    public class DateValueEditor : DateTimePicker, IPropertyValueEditor
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="DateValueEditor"/>.
        /// </summary>
        public DateValueEditor()
        {
            // The checkbox is what lets the picker represent "no date". Without it, Checked could
            // not mark a value as absent.
            ShowCheckBox = true;
        }
        #endregion
        #region IPropertyValueEditor Members

        /// <summary>
        /// Gets or sets a reference to the definition for the object being edited.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertyDefinition Definition { get; set; }

        /// <summary>
        /// Gets or sets the value of the property being edited by the editor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        object IPropertyValueEditor.Value 
        {
            // This returns the picker's date even when the checkbox is cleared, so a caller must
            // read Checked to tell whether a date is actually set.
            get { return Value; }
            set 
            {
                if (value == null)
                {
                    // Clearing Checked marks the date as absent. The current time is then loaded
                    // only so the picker still holds a valid date.
                    Checked = false;
                    this.Value = DateTime.Now;
                }
                else if (value is DateTime)
                {
                    Checked = true;
                    this.Value = (DateTime)value;
                }
                else if (value is System.Nullable<DateTime>)
                {
                    Checked = true;
                    System.Nullable<DateTime> currentValue = (System.Nullable<DateTime>)value;
                    // A nullable with no value still sets Checked to true and shows the current
                    // time, unlike a plain null, which leaves the box cleared.
                    this.Value = currentValue.HasValue ? currentValue.GetValueOrDefault() : DateTime.Now;
                }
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
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The focus check keeps programmatic assignments through Value from being reported as
            // user edits.
            if(Focused) OnContentChanged(e);
        }

        #endregion
    }
}
