// Replacement for the portable settings provider (namespace Portable), which no registry serves: it keeps
// the values of one settings class in an XML file of its own (a relative name lies beside this assembly)
// instead of the user's profile, so a program run from a removable drive carries its settings along.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Portable
{
    public class PortableSettingsProvider : SettingsProvider
    {
        private readonly string fileName;

        public PortableSettingsProvider(string fileName)
        {
            this.fileName = Path.IsPathRooted(fileName)
                ? fileName
                : Path.Combine(Path.GetDirectoryName(typeof(PortableSettingsProvider).Assembly.Location) ?? "", fileName);
            Initialize(nameof(PortableSettingsProvider), new NameValueCollection());
        }

        public string FileName => fileName;

        public override string ApplicationName
        {
            get => Path.GetFileNameWithoutExtension(fileName);
            set { }
        }

        /// <summary>
        /// The stored value of each setting; a setting the file does not hold gets its default.
        /// </summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var stored = Load().Root.Elements("setting").ToDictionary(x => (string)x.Attribute("name"), x => x.Value);
            var values = new SettingsPropertyValueCollection();

            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property) { IsDirty = false };
                if (stored.TryGetValue(property.Name, out var text))
                    value.SerializedValue = property.SerializeAs == SettingsSerializeAs.Binary ? Convert.FromBase64String(text) : (object)text;
                else
                    value.SerializedValue = property.DefaultValue;
                values.Add(value);
            }

            return values;
        }

        /// <summary>
        /// Writes every value into the file, keeping the settings of other classes that it holds.
        /// </summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            var document = Load();

            foreach (SettingsPropertyValue value in collection)
            {
                var serialized = value.SerializedValue;
                var text = serialized is byte[] bytes ? Convert.ToBase64String(bytes) : serialized?.ToString() ?? "";
                var element = document.Root.Elements("setting").FirstOrDefault(x => (string)x.Attribute("name") == value.Name);
                if (element == null)
                    document.Root.Add(element = new XElement("setting", new XAttribute("name", value.Name)));
                element.Value = text;
            }

            var folder = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            document.Save(fileName);
        }

        private XDocument Load()
        {
            if (File.Exists(fileName))
            {
                try
                {
                    return XDocument.Load(fileName);
                }
                catch (System.Xml.XmlException)
                {
                    // A damaged file is started anew, as a missing one is.
                }
            }

            return new XDocument(new XElement("settings"));
        }
    }
}
