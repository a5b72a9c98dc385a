/*
 * Keeps a small key/value store of application state strings, saved as XML in the user's local
 * app-data folder with each key and value encrypted. A shared instance is created lazily, and each
 * Get call loads the file first if it hasn't been loaded yet. Setters change only the in-memory
 * dictionary unless saveNow is true or Save is called. Load and Save swallow every exception, so a
 * missing or unreadable file just leaves the store empty or partly filled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using System.Windows.Forms;

namespace ElleRen.Core.AppStateInfo
{
	public class AppStateInfoManager
	{
		public const string SpecialOfferLastDisplayedDate = "SpecialOfferLastDisplayedDate";
        public const string PromotionCounter = "PromotionCounter";
		public const string OnAppExitPromotionCounter = "OnAppExitPromotionCounter";

		public static AppStateInfoManager Instance
		{
			get
			{
				if (instance == null)
					instance = new AppStateInfoManager();

                return instance;
			}
        }

        public string GetStringData(string key)
		{
			if (!isLoaded)
				Load();

			if (items.ContainsKey(key))
				return items[key];

			return null;
		}

		public int GetIntData(string key)
		{
			if (!isLoaded)
				Load();

			if (items.ContainsKey(key))
				return GarreTix.Common.Utils.Parsers.ParseIntInvariant(items[key], 0);

			return 0;
		}

		public DateTime? GetDateTime(string key)
		{
			if (!isLoaded)
				Load();

			if (items.ContainsKey(key))
				return GarreTix.Common.Utils.Parsers.ParseNullableDateTimeInvariant(items[key]);

			return null;
		}

		public void SetData(string key, string data, bool saveNow = false)
		{
			items[key] = data;

			if (saveNow) Save();
		}

        public void SetData(string key, int data, bool saveNow = false)
		{
			SetData(key, data.ToString(CultureInfo.InvariantCulture), saveNow);
		}

        public void SetData(string key, DateTime data, bool saveNow = false)
		{
			// Writing with the invariant culture keeps the text in the form GetDateTime parses
			// back with its invariant parser.
			SetData(key, data.ToString(CultureInfo.InvariantCulture), saveNow);
		}

		public void Load()
		{
			// Reloading replaces everything held in memory, including values set but not yet
			// saved.
			items.Clear();

			try
			{
				XDocument xDoc = XDocument.Load(GetFileName());

				var xData = xDoc.Element("data");
				if (xData != null)
					foreach (var p in xData.Elements("i"))
					{
						string key = CryptoUtils.DecryptString(XmlUtils.GetValue(p.Attribute("k")));
						string value = CryptoUtils.DecryptString(XmlUtils.GetValue(p));
						
						// A duplicate key makes Add throw, and the catch then ends loading with
						// only the items read so far.
						items.Add(key, value);
					}
			} catch {}

			// This is set even after a failed load, so later Gets don't try to read the file
			// again.
			isLoaded = true;
		}

		public void Save()
		{
			try
			{
				string fileName = GetFileName();

				// Writes to a separate .saving file first and then copies it over the real file. A
				// failure while writing therefore leaves the previous file untouched.
				using (XmlTextWriter xmlWriter = new XmlTextWriter(fileName + ".saving", Encoding.UTF8))
				{
					xmlWriter.WriteStartDocument();
					xmlWriter.WriteStartElement("data");

					foreach (var p in items)
					{
						xmlWriter.WriteStartElement("i");
						xmlWriter.WriteAttributeString("k", CryptoUtils.EncryptString(p.Key));
						xmlWriter.WriteString(CryptoUtils.EncryptString(p.Value));
						xmlWriter.WriteEndElement();
					}

					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndDocument();
				}

				File.Copy(fileName + ".saving", fileName, true);

				File.Delete(fileName + ".saving");
			} catch {}
		}

        private string GetFileName()
        {
            return Path.Combine(System.Windows.Forms.Application.LocalUserAppDataPath, "appstate.dat");
        }

		static AppStateInfoManager instance;

		bool isLoaded;
		Dictionary<string, string> items = new Dictionary<string,string>();
	}
}
