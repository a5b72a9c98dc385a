/*
 * Holds one setting name and its text value, the XML list element that ProfileExporter writes and
 * ProfileImporter reads. The parameterless constructor lets XmlSerializer create instances.
 */
using System;
using System.Xml.Serialization;

namespace ElleRen.Dialogs.Settings
{
    [Serializable]
    public class SerializableKeyValuePair
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public SerializableKeyValuePair()
        {
        }

        public SerializableKeyValuePair(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
