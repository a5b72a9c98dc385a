/*
 * Edits a double shown as text. Values are rounded to 6 decimal places and written without
 * trailing zeros, both when drawn and when returned as a string. Strings are turned back into
 * numbers through Parsers.ParseDouble.
 */
using System;
using System.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Dialogs.Styles.Properties
{
    public class DoubleStylePropertyItem : StylePropertyItem
    {
        private double doubleValue;

        public double DoubleValue
        {
            get { return doubleValue; }
            set { doubleValue = value; }
        }

        public override bool IsValueSetting
        {
            get { return true; }
        }

        public DoubleStylePropertyItem(StylePropertyType type, string name, double value) : base(type, name)
        {
            doubleValue = value;
        }

        protected override void SetAndValidateValue(object value)
        {
            doubleValue = Convert.ToDouble(value);
        }

        public override void Draw(Graphics g, StylePropertiesEditor control)
        {
            StringFormat stringFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };
            Rectangle valueRect = new Rectangle(EditorBounds.X, EditorBounds.Y, EditorBounds.Width, EditorBounds.Height);
            // Rounding before formatting trims floating-point noise. For example, 0.1 + 0.2 shows
            // as "0.3", and 2.0 shows as "2".
            g.DrawString(Math.Round(doubleValue, 6).ToString("0.######"), control.ValueFont, Brushes.Black, valueRect, stringFormat);
        }

        public override object GetValue()
        {
            return doubleValue;
        }

        public override object ParseValueFromString(string value)
        {
            return Parsers.ParseDouble(value, 0);
        }
        
        public override string GetStringValue()
        {
            return Math.Round(doubleValue, 6).ToString("0.######");
        }
    }
}
