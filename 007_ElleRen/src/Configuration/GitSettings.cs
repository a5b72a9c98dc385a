using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Configuration
{
    /// <summary>
    /// The Git remotes' credentials the user let the program remember, one a remote URL, kept in
    /// GitSettings.xml of the user's profile folder (the names and passwords encrypted).
    /// </summary>
    public class GitSettings
    {
        private static GitSettings instance;
        private readonly List<GitCredentials> credentials = new List<GitCredentials>();

        public static GitSettings Default => instance ??= Load();

        private static string FileName => Path.Combine(ApplicationPaths.Instance.ProfilePath, "GitSettings.xml");

        /// <summary>The credentials remembered for the remote of that URL; null when none are.</summary>
        public GitCredentials GetCredentials(string url)
        {
            return credentials.FirstOrDefault(x => x.Url == url);
        }

        /// <summary>Remembers the credentials, in place of earlier ones of the same remote.</summary>
        public void AddCredentials(GitCredentials newCredentials)
        {
            credentials.RemoveAll(x => x.Url == newCredentials.Url);
            credentials.Add(newCredentials);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (var xw = new XmlTextWriter(FileName, Encoding.UTF8) { Formatting = Formatting.Indented })
            {
                xw.WriteStartDocument();
                xw.WriteStartElement("git-settings");
                foreach (var item in credentials)
                    item.Save(xw);
                xw.WriteEndElement();
                xw.WriteEndDocument();
            }
        }

        private static GitSettings Load()
        {
            var settings = new GitSettings();
            if (File.Exists(FileName))
            {
                foreach (XElement element in XDocument.Load(FileName).Root.Elements("credentials"))
                    settings.credentials.Add(GitCredentials.FromXElement(element));
            }
            return settings;
        }
    }
}
