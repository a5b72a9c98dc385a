/*
 * Wraps a checkbox as a tagged-value editor, exposing its checked state as an untyped value.
 * ContentChanged fires only for state changes made while the control has focus.
 */
#region

using System;
using System.Windows.Forms;
using ElleRen.Core.Projecting;

#endregion

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    internal class CheckBoxEditor : CheckBox, ITaggedValueEditor
    {
        #region Properties

        public TaggedValue Definition { get; set; }

        object ITaggedValueEditor.Value
        {
            get { return Checked; }
            // A null value clears the box. A bool or nullable bool sets it. Any other type, such
            // as the string "true", leaves Checked as it was.
            set
            {
                if (value == null)
                {
                    Checked = false;
                    return;
                }
                if (value is bool)
                    Checked = (bool) value;
                if (value is bool?)
                {
                    var bl = (bool?) value;
                    Checked = bl.HasValue ? bl.Value : false;
                }
            }
        }

        public bool IsLargeEditor
        {
            get { return false; }
        }

        #endregion

        #region Implementation of ITaggedValueEditor

        public ElleRen.Core.Projecting.TaggedValues.AddionalTypeDefinition TypeDefinition
        {
            get { return null; }
        }

        #endregion

        #region Events

        public event ContentChangedEventHandler ContentChanged;

        protected void OnContentChanged(EventArgs e)
        {
            if (ContentChanged != null)
                ContentChanged(this, e);
        }

        #endregion

        #region Overrides

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // An unfocused control stays silent, so code that assigns Value during loading raises
            // no ContentChanged.
            if (Focused)
                OnContentChanged(e);
        }

        #endregion
    }
}
