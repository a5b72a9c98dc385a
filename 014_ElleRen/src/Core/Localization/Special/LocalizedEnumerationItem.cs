/*
 * Pairs a value with its display text; equality, hashing and the implicit conversions all go by
 * the value, while ToString shows the text.
 */
using System;

namespace ElleRen.Core.Localization.Special
{
	public class LocalizedEnumerationItem<T>
	{
		private T value;
		/// <summary>
		/// Okamzite vraci value
		/// </summary>
		public T Value
		{
			get
			{
				return value;
			}
		}
		private string displayedText;
		public string DisplayedText
		{
			get
			{
				return displayedText;
			}
			set
			{
				displayedText = value;
			}
		}

		public LocalizedEnumerationItem(string displayedText, T value)
		{
			this.displayedText = displayedText;
			this.value = value;
		}
		
		/// <summary>
		/// Items are equal when their values are equal or both null; the display text is ignored,
		/// so items with different labels but the same value match.
		/// </summary>
		public override bool Equals(object obj)
		{
			LocalizedEnumerationItem<T> item = obj as LocalizedEnumerationItem<T>;
			if(item == null)
				return false;

			if(item.value == null && value != null)
				return false;

			if(item.value != null && value == null)
				return false;

			if(item.value == null)
				return true;

			return item.value.Equals(value);
		}

		public override int GetHashCode()
		{
			if(value == null)
				return 0;
			else
				return value.GetHashCode();
		}

		public static implicit operator T(LocalizedEnumerationItem<T> value)
		{
			return value.value;
		}

		/// <summary>
		/// The text is the value's plain ToString, not a localized label, yet the new item still
		/// equals a list item holding the same value.
		/// </summary>
		public static implicit operator LocalizedEnumerationItem<T>(T value)
		{
			return new LocalizedEnumerationItem<T>(value.ToString(), value);
		}

		public override string ToString()
		{
			return displayedText ?? "";
		}
	}
}
