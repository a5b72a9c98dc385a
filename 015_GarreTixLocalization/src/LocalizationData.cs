/*
 * Holds one loaded language: descriptive metadata set by ResxReader, plus a private key-to-text
 * map filled through AddData and read by Localizer. Readers should call ContainsKey before
 * GetData, because GetData has no fallback.
 */
using System.Collections.Generic;

namespace GarreTix.Localization
{
    public class LocalizationData
    {
        private string languageId;
        private string languageName;
        private string languageLocalName;

        private string author;
        private string applicationVersion;
        private string localizationVersion;
        private string info;
        private string creationDate;

        /// <summary>
        /// Keys are full lookup paths such as "Main.Form.Title"; the values are the translated
        /// texts.
        /// </summary>
        private Dictionary<string, string> data = new Dictionary<string, string>();

        #region SupportProperties

        public string LanguageId
        {
            get { return languageId; }
            set { languageId = value; }
        }
        public string LanguageName
        {
            get { return languageName; }
            set { languageName = value; }
        }
        public string LanguageLocalName
        {
            get { return languageLocalName; }
            set { languageLocalName = value; }
        }
        public string Author
        {
            get { return author; }
            set { author = value; }
        }
        public string ApplicationVersion
        {
            get { return applicationVersion; }
            set { applicationVersion = value; }
        }
        public string LocalizationVersion
        {
            get { return localizationVersion; }
            set { localizationVersion = value; }
        }
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        public string CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        #endregion

        public LocalizationData()
        {

        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate or null name, and the exception is swallowed. So
        /// the first value for a key wins, and a null name is dropped.
        /// </summary>
        internal void AddData(string name, string value)
        {
            try
            {
                data.Add(name, value);
            }
            catch
            {
            }
        }

        public bool ContainsKey(string id)
        {
            return data.ContainsKey(id);
        }

        /// <summary>
        /// An indexer lookup, so an absent id throws KeyNotFoundException; Localizer guards each
        /// call with ContainsKey.
        /// </summary>
        public string GetData(string id)
        {
            return data[id];
        }
        
        /// <summary>
        /// Returns a copy, so changes the caller makes to it do not reach this store.
        /// </summary>
        public Dictionary<string,string> GetAllData()
        {
            return new Dictionary<string, string>(data);
        }
    }
}
