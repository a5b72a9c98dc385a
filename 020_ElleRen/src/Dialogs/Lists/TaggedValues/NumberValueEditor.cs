/*
 * Wraps a numeric up-down control, with a fixed number of decimal places, as a tagged-value
 * editor. Incoming values are converted through their string form and shown without trailing
 * zeros. ContentChanged fires only for changes made while the control has focus.
 */
#region

using System;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;

#endregion

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    internal class NumberValueEditor : NumericUpDown, ITaggedValueEditor
    {
        #region Constructors

        /// <summary>
        /// NumericUpDown rejects decimalPlaces outside 0 to 99 with ArgumentOutOfRangeException.
        /// </summary>
        public NumberValueEditor(int decimalPlaces)
        {
            DecimalPlaces = decimalPlaces;
        }

        #endregion

        #region Properties

        public TaggedValue Definition { get; set; }

        object ITaggedValueEditor.Value
        {
            get { return Value; }
            set
            {
                if (value == null)
                {
                    // Zero must lie within Minimum and Maximum, or this assignment throws.
                    Value = 0;
                    return;
                }
                // Any non-null value, such as a boxed int or a string, is parsed from its ToString
                // text.
                Value = Parsers.ParseDecimal(value.ToString(), 0);
            }
        }

        public bool IsLargeEditor
        {
            get { return false; }
        }

        #endregion

        #region Overrides

        protected override void UpdateEditText()
        {
            // With DecimalPlaces 2 the format is "0.##", so 3.50 shows as "3.5" and 3.00 as "3".
            Text = Value.ToString("0." + new string('#', DecimalPlaces));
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

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // As with the checkbox, changes made from code on an unfocused control raise no
            // ContentChanged.
            if (Focused)
                OnContentChanged(e);
        }

        #endregion
    }
}
