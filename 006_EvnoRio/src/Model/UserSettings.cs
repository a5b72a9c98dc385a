/*
 * Reads and writes a list of name/value settings as an XML file whose user-settings root holds one
 * setting element per entry, with the pair in name and value attributes. Load always returns a new
 * instance, and Save rewrites the whole file from the Settings list. An in-memory change reaches
 * disk only when Save is called.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace EvnoRio.Model
{
    [DataContract]
    public class UserSettings
    {
        public static UserSettings Load(string fileName)
        {
            UserSettings userSettings = new UserSettings();
            
            // A missing file or a document without a user-settings root yields an empty Settings
            // list, not an error.
            if (File.Exists(fileName))
            {
                XDocument doc = XDocument.Load(fileName);
                XElement el = doc.Element("user-settings");
                if (el != null)
                {
                    // Entries keep file order, and a repeated name gives repeated entries rather
                    // than replacing the earlier one.
                    foreach (XElement settingEl in el.Elements("setting"))
                    {
                        string settingName = XmlUtils.GetValue(settingEl.Attribute("name"));

                        string value = XmlUtils.GetValue(settingEl.Attribute("value"));

                        userSettings.Settings.Add(new UserSetting(settingName, value));
                    }
                }
            }

            return userSettings;
        }

        public void Save(string fileName)
        {
            // The writer creates or overwrites the file, and disposing it at the end of the using
            // block writes out the elements.
            using (XmlTextWriter sw = new XmlTextWriter(fileName, System.Text.Encoding.UTF8))
            {
                sw.WriteStartElement("user-settings");

                foreach (UserSetting setting in Settings)
                {
                    sw.WriteStartElement("setting");
                    sw.WriteAttributeString("name", setting.SettingName);
                    sw.WriteAttributeString("value", setting.Value);
                    sw.WriteEndElement();
                }
                
                sw.WriteEndElement();
            }
        }

        [DataMember]
        public List<UserSetting> Settings { get; set; } = new List<UserSetting>();
    }
}
