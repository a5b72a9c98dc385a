/*
 * Wraps one text value as an enumeration item, with equality and hashing both based on that text
 * so items compare by value.
 */
namespace ElleRen.Core.CustomDiagramming
{
    using System;
    using GarreTix.Common.Utils;

    [Serializable]
    public class EnumerationItem
    {
        private string text;

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public EnumerationItem(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return this.text;
        }

        /// <summary>
        /// Equal only when the other object is an EnumerationItem with matching text under ordinal
        /// string comparison; null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            EnumerationItem other = obj as EnumerationItem;
            if (other == null)
            {
                return false;
            }

            if (other.text != this.text)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes the text, so items that Equals treats as equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.text.GetHashCode();
        }
    }
}
