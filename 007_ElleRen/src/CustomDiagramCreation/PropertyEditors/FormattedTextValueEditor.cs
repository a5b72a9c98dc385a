using System;
using System.ComponentModel;
using GarreTix.Common.TextRendering;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.CustomDiagramCreation.PropertyEditors
{
    /// <summary>
    /// Provides a floating editor designed to edit <see cref="FormattedText"/>.
    /// </summary>
    public class FormattedTextValueEditor : FormattedTextEditor, IPropertyValueEditor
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
        public object Value
        {
            // The getter always returns FormattedText, even when the value that was set was a
            // string or some other type.
            get { return FormattedText; }
            set 
            {
                // A null value becomes empty formatted text rather than null, so the getter never
                // returns null after a set.
                if (value == null) FormattedText = new GarreTix.Common.TextRendering.FormattedText();
                else
                {
                    // A FormattedText instance is assigned as it is. Any other non-null value is
                    // turned into plain formatted text through its ToString result.
                    if (value is FormattedText val) FormattedText = val;
                    else FormattedText = new GarreTix.Common.TextRendering.FormattedText(value.ToString());
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the editor is large (has open space in which to resize the editor).
        /// </summary>
        public bool IsLargeEditor => true;

        /// <summary>
        /// Gets a reference to the additional property definition for the value being edited.
        /// </summary>
        public AddionalPropertyTypeDefinition TypeDefinition => null;

        /// <summary>
        /// Occurs when the content of the editor has changed (via direct user interaction)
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
        /// <summary>
        /// Overridden.  Triggers the <see cref="ContentChanged"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormattedTextChanged(EventArgs e)
        {
            // The base call comes first so the editor's own handling finishes before listeners are
            // told. The focus check ignores changes made from code.
            base.OnFormattedTextChanged(e);
            if(Focused) OnContentChanged(e);
        }
    }
}
