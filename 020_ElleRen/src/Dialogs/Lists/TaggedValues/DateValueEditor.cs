/*
 * Edits a date tagged value with a DateTimePicker whose check box shows whether a date is set. The
 * editor contract reads and writes the picker's Value, and changes the user makes are reported
 * through ContentChanged.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    internal class DateValueEditor : DateTimePicker, ITaggedValueEditor
    {
        #region ITaggedValueEditor Members

        public TaggedValue Definition { get; set; }

        object ITaggedValueEditor.Value
        {
            get
            {
                return this.Value;
            }
            // Null unticks the check box and parks the picker on the current time. A DateTime
            // ticks it and shows that date. Any other type falls through every branch and leaves
            // the control as it was.
            set
            {
                if(value == null)
                {
                    this.Checked = false;
                    this.Value = DateTime.Now;
                }
                else if (value is DateTime)
                {
                    this.Checked = true;
                    this.Value = (DateTime)value;
                }
                else if (value is DateTime?)
                {
                    this.Checked = true;
                    DateTime? dateValue = (DateTime?)value;
                    this.Value = dateValue ?? DateTime.Now;
                }
            }
        }

        public bool IsLargeEditor
        {
            get
            {
                return false;
            }
        }

        #endregion

        public DateValueEditor()
            : base()
        {
            // The check box is what lets a null value be shown, since the setter unticks it for
            // null.
            ShowCheckBox = true;
        }

        public event ContentChangedEventHandler ContentChanged;

        protected void OnContentChanged(EventArgs e)
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only changes made while the control has focus count, so a value assigned by the
            // setter while unfocused raises no ContentChanged.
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
