/*
 * Holds one grid cell's value plus an unrelated tag, and turns the value into display text or an
 * emptiness test. GetValueString tries its cases in order, so the first matching branch decides
 * the text and later ones are never reached for that value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using GarreTix.Common.CommonInterfaces;

namespace GarreTix.Controls.FastGrid
{
    public class GridCell
    {
        private object value = null;
        private object tag = null;

        public object Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        public GridCell(object value)
        {
            this.value = value;
        }

        public string GetValueString()
        {
            IEnumerable ie;
            if (!(Value is string))
            {
                ie = Value as IEnumerable;
                if (ie != null)
                {
                    // Only the first element is checked, so the whole sequence is shown by display
                    // names. An empty sequence fails here and falls to the next branch, which
                    // yields "".
                    if (ie.Cast<object>().FirstOrDefault() is IMultiCheckItem)
                    {
                        return string.Join(", ", ie.Cast<IMultiCheckItem>().Select(x => x.DisplayName).ToArray());
                    }
                }
            }
            // Strings are excluded because a string is itself IEnumerable of chars. A list holding
            // 1 and 2 gives "1, 2".
            if (!(Value is string))
            {
                ie = Value as IEnumerable;
                if (ie != null)
                {
                    return string.Join(", ", ie.Cast<object>().Select(x => x.ToString()).ToArray());
                }
            }
            if (Value is Image)
            {
                // Images yield a single space rather than text.
                return " ";
            }
            ITextWithIcon twi = Value as ITextWithIcon;
            if (twi != null)
            {
                return twi.Text;
            }
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                // Only a value at exactly midnight is shortened to its date. Any other time of day
                // falls through to the full ToString with the time.
                if (d.TimeOfDay.TotalMilliseconds == 0)
                {
                    return d.ToShortDateString();
                }
            }
            if (value is DateTime?)
            {
                if (value != null)
                {
                    if (((DateTime?)value).Value.TimeOfDay.TotalMilliseconds == 0)
                    {
                        return ((DateTime?)value).Value.ToShortDateString();
                    }
                }
            }
            // A null value gives "".
            return (Value ?? "").ToString();
        }

        public bool IsEmpty()
        {
            // Only null or a zero-length string counts as empty; whitespace, zero or an empty
            // collection do not.
            if (value == null)
            {
                return true;
            }
            else if (value is string && ((string)value).Length == 0)
            {
                return true;
            }
            return false;
        }
    }
}
