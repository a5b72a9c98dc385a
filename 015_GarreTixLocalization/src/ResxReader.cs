/*
 * Parses resx-style XML from a file, or from a string when no file name is set, into
 * LocalizationData. Known "metadata" names become properties, and each "data" element becomes a
 * key-to-text entry.
 */
using System.IO;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Localization
{
    /// <summary>
    /// Reads and transforms resx files to localization data objects.
    /// It works almost like a parser.
    /// </summary>
    public class ResxReader
    {
        private string fileName;
        /// <summary>
        /// Used only when fileName is blank, which is the case for readers made by
        /// GetStringResxReader.
        /// </summary>
        private string data;
        #region SupportProperties
        public string FileName
        {
            get { return fileName; }
        }

        public string Data
        {
            get { return data; }
        }
        #endregion

        private ResxReader()
        {

        }

        public ResxReader(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The private constructor leaves fileName null, so CreateStream falls back to this string.
        /// </summary>
        public static ResxReader GetStringResxReader(string data)
        {
            ResxReader reader = new ResxReader();
            reader.data = data;
            return reader;
        }

        /// <summary>
        /// Loads a resx file into the destination LocalizationData object.
        /// </summary>
        /// <returns></returns>
        public LocalizationData Load()
        {
            // The stream is disposed when parsing ends, so the file is not held open afterwards.
            using (Stream fileStream = CreateStream())
            {
                LocalizationData d = new LocalizationData();

                XDocument xDoc = XDocument.Load(fileStream);
                XElement root = xDoc.Element("root");
                // A document without a "root" element yields empty LocalizationData instead of an
                // error.
                if (root != null)
                {
                    foreach (var metaNode in root.Elements("metadata"))
                    {
                        string metaName = XmlUtils.GetValue(metaNode.Attribute("name"));
                        string metaValue = XmlUtils.GetValue(metaNode.Element("value"));
                        // Unknown metadata names are ignored, and a name that repeats overwrites
                        // the earlier value.
                        switch (metaName)
                        {
                            case "author":
                                d.Author = metaValue;
                                break;
                            case "creationDate":
                                d.CreationDate = metaValue;
                                break;
                            case "info":
                                d.Info = metaValue;
                                break;
                            case "localizationVersion":
                                d.LocalizationVersion = metaValue;
                                break;
                            case "applicationVersion":
                                d.ApplicationVersion = metaValue;
                                break;
                            case "languageName":
                                d.LanguageName = metaValue;
                                break;
                            case "languageId":
                                d.LanguageId = metaValue;
                                break;
                            case "languageLocalName":
                                d.LanguageLocalName = metaValue;
                                break;
                        }
                    }
                    // Entries are added in document order; through AddData, a repeated name keeps
                    // its first value.
                    foreach (var dataNode in root.Elements("data"))
                    {
                        string dataName = XmlUtils.GetValue(dataNode.Attribute("name"));
                        string dataValue = XmlUtils.GetValue(dataNode.Element("value"));
                        d.AddData(dataName, dataValue);
                    }
                }

                return d;
            }
        }

        private Stream CreateStream()
        {
            // A whitespace-only file name also selects the in-memory string.
            if (string.IsNullOrWhiteSpace(fileName))
                return IOUtils.GetStringStream(data);
            else
                return new FileStream(fileName, FileMode.Open, FileAccess.Read);
            

        }

    }//ResxReader
}
