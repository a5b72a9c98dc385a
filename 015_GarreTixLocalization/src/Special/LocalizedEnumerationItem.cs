/*
 * Pairs a value with its display text, for binding lists. Equality and hashing use the value only,
 * so two items with different texts but the same value are equal. Implicit conversions go both
 * ways between item and value.
 */
using GarreTix.Common.Enumerations;

namespace GarreTix.Localization.Special
{
    public class LocalizedEnumerationItem<T>
    {
        T value;
        string displayedText;
        #region SupportProperties
        public T Value
        {
            get { return this.value; }
        }
        public string DisplayedText
        {
            get { return displayedText; }
            set { displayedText = value; }
        }
        #endregion

        public LocalizedEnumerationItem(string displayedText, T value)
        {
            this.displayedText = displayedText;
            this.value = value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is LocalizedEnumerationItem<T>))
            {
                return false;
            }
            var other = obj as LocalizedEnumerationItem<T>;
            // This check and the next make a null value equal only to another null value.
            if (other.value == null && value != null)
                return false;

            if (other.value != null && value == null)
                return false;

            if (other.value == null)
                return true;

            return other.value.Equals(value);
        }

        public override int GetHashCode()
        {
            if (value == null)
                return 0;
            else
                return this.value.GetHashCode();
        }

        /// <summary>
        /// Converting a null item throws NullReferenceException.
        /// </summary>
        public static implicit operator T(LocalizedEnumerationItem<T> value)
        {
            return value.value;
        }

        /// <summary>
        /// The value's own ToString becomes the display text, with no translation; a null value
        /// throws here.
        /// </summary>
        public static implicit operator LocalizedEnumerationItem<T>(T value)
        {
            return new LocalizedEnumerationItem<T>(value.ToString(), value);
        }

        public override string ToString()
        {
            // Combo boxes display ToString, so a null text shows as empty.
            return this.displayedText ?? "";
        }
    }
}
