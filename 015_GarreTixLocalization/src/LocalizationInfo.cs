using System;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Localization
{
	/// <summary>
	/// Describes one installed language folder: its metadata, icon and the path of its strings
	/// file.
	/// </summary>
	public class LocalizationInfo
	{
		private string languageCode;
		private string languageName;
        private string localLanguageName;

        private string author;
		private string version;
		private string description;

		private Image icon;
		private string stringsFileName;

        #region SupportProperties
        /// <summary>
		/// Gets or sets the language code.
		/// </summary>
		/// <value>The language code.</value>
		public string LanguageCode
		{
			get { return languageCode; }
			set { languageCode = value; }
		}
		/// <summary>
		/// Gets or sets the name of the language.
		/// </summary>
		/// <value>The name of the language.</value>
		public string LanguageName
		{
			get { return languageName; }
			set { languageName = value; }
		}

        /// <summary>
		/// Gets or sets the name of the language in its own language.
		/// </summary>
		/// <value>The name of the language.</value>
		public string LocalLanguageName
		{
            get { return localLanguageName; }
            set { localLanguageName = value; }
		}

		/// <summary>
		/// Gets or sets the author.
		/// </summary>
		/// <value>The author.</value>
		public string Author
		{
			get { return author; }
			set { author = value; }
		}
		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		public string Version
		{
			get { return version; }
			set { version = value; }
		}
		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>The icon.</value>
		public Image Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		/// <summary>
		/// Gets or sets the name of the strings file.
		/// </summary>
		/// <value>The name of the strings file.</value>
		public string StringsFileName
		{
			get { return stringsFileName; }
			set { stringsFileName = value; }
		}
		#endregion SupportProperties

		private LocalizationInfo()
		{
			//Reserved for internal usage
		}
		private LocalizationInfo(string languageCode)
		{
			this.languageCode = languageCode;
		}

		/// <summary>
		/// Retrieves the localization info from a localization directory.
		/// </summary>
		/// <param name="path">The directory to load the localization info from.</param>
		/// <returns></returns>
		public static LocalizationInfo FromDirectory(string path)
		{
			LocalizationInfo locInfo = new LocalizationInfo();
            // Every language folder is expected to hold a file named Language.resx; a missing file
            // makes XDocument.Load throw and stops the whole listing.
            locInfo.stringsFileName = System.IO.Path.Combine(path, "Language.resx");

            XDocument doc = XDocument.Load(locInfo.stringsFileName);

			// A document without a "root" element makes this line throw a NullReferenceException.
			foreach (var metaNode in doc.Element("root").Elements("metadata"))
			{
				string metaName = XmlUtils.GetValue(metaNode.Attribute("name"));
				string metaValue = XmlUtils.GetValue(metaNode.Element("value"));
				
				// Unknown metadata names are ignored; a missing entry leaves its property null.
				switch (metaName)
				{	
					case "author":
						locInfo.Author = metaValue;
						break;
					case "info":
						locInfo.description = metaValue;
						break;
					case "applicationVersion":
						locInfo.Version = metaValue;
						break;
					case "languageName":
						locInfo.LanguageName = metaValue;
						break;
					case "languageId":
						locInfo.LanguageCode = metaValue;
						break;
                    case "languageLocalName":
                        locInfo.localLanguageName = metaValue;
                        break;
				}
			}
            
            // The icon is optional: a missing or unreadable Icon.png leaves Icon null instead of
            // failing the load.
            try
            {
                var iconFileName = System.IO.Path.Combine(path, "Icon.png");
                locInfo.icon = Image.FromFile(iconFileName);
            }
            catch
            {
            }

			return locInfo;
		}

        public override string ToString()
        {
            string res;
            // When both names match, for example "English", only one is shown; otherwise "Deutsch
            // (German)".
            if (LocalLanguageName == LanguageName)
            {
                res = LanguageName;
            }
            else
            {
                res = LocalLanguageName + " (" + LanguageName + ")";
            }
            return res;
        }

    }//LocalizationInfo
}
