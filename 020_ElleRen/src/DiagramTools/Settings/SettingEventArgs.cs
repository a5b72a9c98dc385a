/*
 * Event data for a tool setting change. It records which settings class raised it, the setting's
 * name and the value just assigned; all three are fixed at construction.
 */
using System;

namespace ElleRen.DiagramTools.Settings
{
    public class SettingEventArgs : EventArgs
    {
        public Type SettingsType
        {
            get;
            private set;
        }
        public string SettingName
        {
            get;
            private set;
        }
        public object NewValue
        {
            get;
            private set;
        }

        /// <summary>
        /// The properties have private setters, so handlers cannot alter the values they receive.
        /// </summary>
        public SettingEventArgs(Type settingsType, string setttingName, object newValue)
        {
            this.SettingsType = settingsType;
            this.SettingName = setttingName;
            this.NewValue = newValue;
        }
    }
}
