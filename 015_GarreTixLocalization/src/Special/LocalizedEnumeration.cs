/*
 * Turns every value of enum T into an item whose display text is the translation of
 * "module.group.ValueName", falling back to the value name. The list order follows Enum.GetValues.
 */
using System;
using System.Collections.Generic;

namespace GarreTix.Localization.Special
{
    public class LocalizedEnumeration<T> : List<LocalizedEnumerationItem<T>>
    {
        string localizationModule;
        string localizationGroup;

        #region Support Properties

        public string LocalizationModule
        {
            get { return localizationModule; }
    }

        public string LocalizationGroup
        {
            get { return localizationGroup; }
        }

        #endregion

        /// <summary>
        /// The texts are fixed at construction from the current Localizer.Instance; re-initializing
        /// the localizer later does not update them.
        /// </summary>
        public LocalizedEnumeration(string localizationModule, string localizationGroup)
        {
            this.localizationModule = localizationModule;
            this.localizationGroup = localizationGroup;

            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(localizationModule, localizationGroup);
            // If T is not an enum type, Enum.GetValues throws ArgumentException.
            foreach (object item in Enum.GetValues(typeof(T)))
            {
                string itemValue = item.ToString();
                this.Add(new LocalizedEnumerationItem<T>(localizer.Get(itemValue), (T)item));
            }
        }

    }
}
