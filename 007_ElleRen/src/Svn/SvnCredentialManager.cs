/*
 * Keeps Subversion logins per repository URL in memory and mirrors them to Svn/Credentials.xml
 * under the profile path. AddCredentials appends an entry and immediately rewrites the whole file.
 * Load replaces the in-memory list with the file contents when the file exists, and
 * RemoveCredentials changes only the list until the next save. Passwords pass through
 * CryptoUtils.EncryptString on write and DecryptString on read, while URL and user name are
 * written as plain attributes.
 */
using GarreTix.Common.Utils;
using ElleRen.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Svn
{
    public class SvnCredentialManager
    {
        private List<SvnCredential> credentials = new List<SvnCredential>();

        public NetworkCredential GetCredentials(string url)
        {
            // Matches the URL as an exact string. If a URL was added more than once, the first
            // entry wins, since AddCredentials does not replace existing entries.
            var credential = credentials.FirstOrDefault(x => x.SvnUrl == url);
            if (credential == null)
                return null;
            return new NetworkCredential(credential.UserName, credential.Password);
        }

        public void AddCredentials(string url, string username, string password)
        {
            credentials.Add(new SvnCredential { SvnUrl = url, UserName = username, Password = password });
            SaveCredentials();
        }

        public void SaveCredentials()
        {
            var basePath = System.IO.Path.Combine(ApplicationPaths.Instance.ProfilePath, "Svn");
            var path = System.IO.Path.Combine(basePath, "Credentials.xml");
            if (!Directory.Exists(basePath))
                Directory.CreateDirectory(basePath);
            // XmlTextWriter overwrites any existing file, so each save writes the full current
            // list as credentials/item elements with url, username and password attributes.
            using (var writer = new XmlTextWriter(path, System.Text.Encoding.UTF8))
            {
                writer.WriteStartElement("credentials");
                foreach (var item in credentials)
                {
                    writer.WriteStartElement("item");
                    writer.WriteAttributeString("url", item.SvnUrl);
                    writer.WriteAttributeString("username", item.UserName);
                    writer.WriteAttributeString("password", CryptoUtils.EncryptString(item.Password));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.Flush();
            }
        }

        public void Load()
        {
            var basePath = System.IO.Path.Combine(ApplicationPaths.Instance.ProfilePath, "Svn");
            var path = System.IO.Path.Combine(basePath, "Credentials.xml");
            if (File.Exists(path))
            {
                // The list is cleared only when the file exists; with no file, entries already in
                // memory are kept.
                credentials.Clear();
                var document = XDocument.Load(path);
                var element = document.Element("credentials");
                if (element != null)
                {
                    var items = element.Elements("item");
                    foreach (var item in items)
                    {
                        var url = XmlUtils.GetValue(item.Attribute("url"));
                        var username = XmlUtils.GetValue(item.Attribute("username"));
                        var password = CryptoUtils.DecryptString(XmlUtils.GetValue(item.Attribute("password")));
                        credentials.Add(new SvnCredential { SvnUrl = url, UserName = username, Password = password });
                    }
                }
            }
        }

        public void RemoveCredentials(string url)
        {
            var credential = credentials.FirstOrDefault(x => x.SvnUrl == url);
            if (credential != null)
                credentials.Remove(credential);
        }
    }
}
