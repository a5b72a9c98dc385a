/*
 * Keeps string settings in a key-value dictionary and converts them to and from XML, with a
 * configuration root holding setting elements that carry key and value attributes. Load and Parse
 * both feed the private Load. The public Save overloads and GetString both write through the
 * private Save. Load stores the file name and Parse clears it, and the parameterless Save writes
 * to that name.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;
using System.Xml.Linq;

namespace ThirdPartyRepositoryBrowser.Core;

public class RepositoryConfiguration
{
    private Dictionary<string, string> values = new Dictionary<string, string>();
    private string fileName;
    public string FileName { get { return fileName; } }
    public string? GetValue(string key)
    {
        // A missing key gives null instead of throwing.
        if (values.ContainsKey(key)) return values[key];
        else return null;
    }
    public SecureString? GetSecureValue(string key)
    {
        if (values.ContainsKey(key))
        {
            // Copies the stored string character by character. The plain string stays in the
            // dictionary.
            SecureString result = new SecureString();
            foreach (char c in values[key])
            {
                result.AppendChar(c);
            }
            return result;
        }
        else return null;
    }
    public void SetValue(string key, string value)
    {
        if (!values.ContainsKey(key)) values.Add(key, value);
        else values[key] = value;
    }
    public void Load(string fileName)
    {
        this.fileName = fileName;
        var xDoc = XDocument.Load(fileName);
        this.Load(xDoc);
    }
    public void Parse(string data)
    {
        // After Parse, a parameterless Save has no file name to write to.
        this.fileName = null;
        var xDoc = XDocument.Parse(data);
        this.Load(xDoc);
    }
    private void Load(XDocument xDoc)
    {
        var rootElement = xDoc.Element("configuration");
        var settingsElements = rootElement.Elements("setting");
        foreach (var settingElement in settingsElements)
        {
            var key = GarreTix.Common.Utils.XmlUtils.GetValue(settingElement.Attribute("key"));
            var value = GarreTix.Common.Utils.XmlUtils.GetValue(settingElement.Attribute("value"));
            // Add does not replace entries, so a key repeated in the XML throws ArgumentException,
            // as does one already set by an earlier load or SetValue. Loading never clears
            // existing entries.
            values.Add(key, value);
        }
    }
    public void Save()
    {
        this.Save(this.fileName);
    }
    public void Save(string fileName)
    {
        using (XmlTextWriter xw = new XmlTextWriter(fileName, System.Text.Encoding.UTF8))
        {
            Save(xw);
            xw.Flush();
        }
    }
    public string GetString()
    {
        using (var sw = new StringWriter())
        using (var xw = new XmlTextWriter(sw))
        {
            Save(xw);
            xw.Flush();
            return sw.ToString();
        }
    }
    private void Save(XmlTextWriter xw)
    {
        // No XML declaration is written, and settings come out in the dictionary's enumeration
        // order.
        xw.WriteStartElement("configuration");

        foreach (var kvp in values)
        {
            xw.WriteStartElement("setting");
            xw.WriteAttributeString("key", kvp.Key);
            xw.WriteAttributeString("value", kvp.Value);
            xw.WriteEndElement();
        }

        xw.WriteEndElement();
    }
}
