/*
 * Builds a list with one item for each value of the enum T, labelling every item with text
 * obtained from a localizer for the given module and group.
 */
using System;
using System.Collections.Generic;
using GarreTix.Localization;

namespace ElleRen.Core.Localization.Special
{
	public class LocalizedEnumeration<T> : List<LocalizedEnumerationItem<T>>
	{
		private string localizationModule;
		private string localizationGroup;

		public string LocalizationModule
		{
			get
			{
				return localizationModule;
			}
		}

		public string LocalizationGroup
		{
			get
			{
				return localizationGroup;
			}
		}

		public LocalizedEnumeration(string localizationModule, string localizationGroup)
		{
			this.localizationModule = localizationModule;
			this.localizationGroup = localizationGroup;
			
			var localizer = Localizer.Instance.GetSpecializedLocalizer(localizationModule, localizationGroup);
			
			foreach(object item in Enum.GetValues(typeof(T)))
			{
				string name = item.ToString();

				// The member name from ToString is the lookup key, so labels follow the enum's
				// declared names.
				this.Add(new LocalizedEnumerationItem<T>(localizer.Get(name, true), (T)item));
			}
		}
	}
}
