/*
 * Describes one installed language loaded from a directory. Both constructors are private, so
 * instances come from FromDirectory. FromDirectory reads Language.xml from the directory, taking
 * the language name, local name and code from the root language element, and author, description
 * and version from an optional meta element. It then tries to load Icon.png from the same
 * directory. The path of Language.xml is kept in StringsFileName, and every property stays
 * settable after loading.
 */
using System;
using System.IO;
using System.Xml.Linq;
using ElleRen.Core.Utils;
using System.Drawing;


namespace ElleRen.Core.Localization
{
    public class Localization
    {
        private string languageCode;
        public string LanguageCode
        {
            get { return languageCode; }
            set { languageCode = value; }
        }

        private string languageName;
        public string LanguageName
        {
            get { return languageName; }
            set { languageName = value; }
        }

        private string localLanguageName;
        public string LocalLanguageName
        {
            get { return localLanguageName; }
            set { localLanguageName = value; }
        }

        private string author;
        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        private string version;
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private Image icon;
        public Image Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        private string stringsFileName;
        public string StringsFileName
        {
            get { return stringsFileName; }
            set { stringsFileName = value; }
        }



        private Localization()
        { }

        private Localization(string languageCode)
        {
            this.languageCode = languageCode;
        }

        public static Localization FromDirectory(string path)
        {
            Localization localization = new Localization();

            // The combined path is stored, and XDocument.Load throws if the file cannot be read,
            // so no instance is returned in that case.
            localization.stringsFileName = Path.Combine(path, "Language.xml");
            XDocument xDocument = XDocument.Load(localization.stringsFileName);

            XElement xLanguage = xDocument.Element("language");
            localization.languageName = XmlUtils.GetValue(xLanguage.Attribute("name"));
            localization.localLanguageName = XmlUtils.GetValue(xLanguage.Attribute("localName"));
            // The language code comes from the id attribute of the language element.
            localization.languageCode = XmlUtils.GetValue(xLanguage.Attribute("id"));

            XElement xMeta = xLanguage.Element("meta");

            // Without a meta element, author, description and version stay null.
            if (xMeta != null)
            {
                localization.author = XmlUtils.GetValue(xMeta.Element("author"));
                localization.description = XmlUtils.GetValue(xMeta.Element("info"));
                localization.version = XmlUtils.GetValue(xMeta.Element("version"));
            }

            // Any failure while loading the icon, such as a missing file, is swallowed and leaves
            // Icon null.
            try
            {
                string iconFileName = Path.Combine(path, "Icon.png");
                localization.icon = Image.FromFile(iconFileName);
            }
            catch { }

            return localization;
        }
    }
}
