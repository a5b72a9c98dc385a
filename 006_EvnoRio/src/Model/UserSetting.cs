/*
 * Holds one setting as a plain name/value string pair; UserSettings builds these from each setting
 * element it reads.
 */
using GarreTix.Common.Utils;
using System.Runtime.Serialization;

namespace EvnoRio.Model
{
    [DataContract]
    public class UserSetting
    {
        public UserSetting()
        {

        }

        public UserSetting(string settingName, string value)
        {
            SettingName = settingName;
            Value = value;
        }

        [DataMember]
        public string SettingName { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
