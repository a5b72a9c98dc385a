/*
 * Carries a style property item together with a proposed new value as event data; both are fixed
 * by the constructor and exposed read-only.
 */
using System;

namespace ElleRen.Dialogs.Styles
{
    /// <summary>
    /// Summary description for StylePropertyEventArgs.
    /// </summary>
    public class StylePropertyEventArgs : EventArgs
    {
        private Properties.StylePropertyItem property;
        private object newValue;

        public Properties.StylePropertyItem Property
        {
            get { return property; }
        }

        public object NewValue
        {
            get { return newValue; }
        }

        /// <summary>
        /// Stores both arguments as given, without checking either for null.
        /// </summary>
        public StylePropertyEventArgs(Properties.StylePropertyItem property, object newValue)
        {
            this.property = property;
            this.newValue = newValue;
        }
    }
}
