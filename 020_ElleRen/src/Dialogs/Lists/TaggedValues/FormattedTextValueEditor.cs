/*
 * Wraps the formatted text editor control as a tagged-value editor that marks itself as a large
 * editor. It converts incoming values to FormattedText and reports focused edits through
 * ContentChanged.
 */
using System;
using GarreTix.Common.TextRendering;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    class FormattedTextValueEditor : FormattedTextEditor, ITaggedValueEditor
    {
        #region ITaggedValueEditor Members

        public TaggedValue Definition { get; set; }

        public object Value
        {
            get
            {
                return FormattedText;
            }
            // Null becomes an empty FormattedText, and a FormattedText is used as given. Anything
            // else is turned into text with ToString, so the string "abc" is shown as unformatted
            // "abc".
            set
            {
                if(value == null)
                {
                    FormattedText = new FormattedText();
                }
                else if (value is FormattedText)
                {
                    FormattedText = (FormattedText)value;
                }
                else
                {
                    FormattedText = new FormattedText(value.ToString());
                }
            }
        }

        public bool IsLargeEditor
        {
            get
            {
                return true;
            }
        }

        public event ContentChangedEventHandler ContentChanged;

        protected void OnContentChanged(EventArgs e)
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, e);
            }
        }

        #endregion

        protected override void OnFormattedTextChanged(EventArgs e)
        {
            base.OnFormattedTextChanged(e);
            // The focus check keeps text assigned from code while the control is unfocused from
            // raising ContentChanged.
            if (this.Focused)
            {
                OnContentChanged(e);
            }
        }

        public AddionalTypeDefinition TypeDefinition
        {
            get { return null; }
        }
    }
}
