/*
 * List entry pairing display Text with an arbitrary ObjectItem. Its equality and hash follow the
 * wrapped object, so a matching entry can be found with a fresh instance.
 */
using System;

namespace GarreTix.Common.Utils
{
    public class ObjectComboItem
    {
        private object objectItem;
        private string text;

        public object ObjectItem
        {
            get => objectItem;
            set => objectItem = value;
        }

        public string Text
        {
            get => text;
            set => text = value;
        }

        public ObjectComboItem(string text, object obj)
        {
            this.objectItem = obj;
            this.text = text;
        }

        public override string ToString()
        {
            return text ?? "";
        }

        public override bool Equals(object? obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            var other = (ObjectComboItem)obj;

            // Enum values are compared by their int value, while anything else is compared with ==
            // on object, which is reference equality.
            if (this.objectItem is Enum && other.objectItem is Enum)
            {
                return (int)this.objectItem == (int)other.objectItem;
            }

            return this.objectItem == other.objectItem;
        }

        public override int GetHashCode()
        {

            if (this.objectItem is Enum)
            {
                // Hashes enums by their int value so that the hash stays consistent with Equals.
                return ((int)this.objectItem).GetHashCode();
            }

            return objectItem?.GetHashCode() ?? 0;
        }
    }
}
