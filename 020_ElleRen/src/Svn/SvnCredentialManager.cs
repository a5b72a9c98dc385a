using GarreTix.Common.Utils;
using ElleRen.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Net;

namespace ElleRen.Svn
{
    /// <summary>
    /// Contains SVN login credentials
    /// </summary>
    public class SvnCredential
    {
        /// <summary>
        /// Gets or sets the SVN URL
        /// </summary>
        public string SvnUrl { get; set; }

        /// <summary>
        /// Gets or sets the username
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        public string Password { get; set; }

        public SvnCredential()
        {
        }
    }

    /// <summary>
    /// Provides functionality for managing saving/loading of SVN credentials
    /// </summary>
    public class SvnCredentialManager
    {
        List<SvnCredential> credentials = new List<SvnCredential>();

        /// <summary>
        /// Gets credentials for a given URL
        /// </summary>
        /// <param name="url">The URL</param>
        /// <returns>The credentials or null if none are stored for the URL</returns>
        public NetworkCredential GetCredentials(string url)
        {
            // Only the first match is used; AddCredentials does not check for an existing URL, so
            // duplicates can build up.
            SvnCredential credential = credentials.FirstOrDefault(x => x.SvnUrl == url);
            if (credential == null)
            {
                return null;
            }
            return new NetworkCredential(credential.UserName, credential.Password);
        }

        /// <summary>
        /// Adds new credentials and saves them to profile
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="username">The username</param>
        /// <param name="password">The password</param>
        public void AddCredentials(string url,
            string username, string password)
        {
            credentials.Add(new SvnCredential
            {
                SvnUrl = url,
                UserName = username,
                Password = password
            });
            SaveCredentials();
        }

        /// <summary>
        /// Saves the SVN credentials to the profile folder
        /// </summary>
        public void SaveCredentials()
        {
            // The folder is created on demand, and the whole file is rewritten from the in-memory
            // list each time.
            string svnPath = Path.Combine(ApplicationPaths.Instance.ProfilePath, "Svn");
            string path = Path.Combine(svnPath, "Credentials.xml");            
            if (!Directory.Exists(svnPath))
            {
                Directory.CreateDirectory(svnPath);
            }
            using (XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8))            
            {                
                writer.WriteStartElement("credentials");
                foreach (SvnCredential credential in credentials)
                {
                    writer.WriteStartElement("item");
                    writer.WriteAttributeString("url", credential.SvnUrl);
                    writer.WriteAttributeString("username", credential.UserName);
                    writer.WriteAttributeString("password", CryptoUtils.EncryptString(credential.Password));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Loads SVN credentials from profile folder
        /// </summary>
        public void Load()
        {
            string svnPath = Path.Combine(ApplicationPaths.Instance.ProfilePath, "Svn");
            string path = Path.Combine(svnPath, "Credentials.xml");
            // With no file the in-memory list is kept as it is; otherwise it is replaced by the
            // file contents.
            if (!File.Exists(path))
            {
                return;
            }
            credentials.Clear();
            XDocument doc = XDocument.Load(path);            
            XElement credentialsElement = doc.Element("credentials");
            if (credentialsElement == null)
            {
                return;
            }
            foreach (XElement item in credentialsElement.Elements("item"))
            {
                string url = XmlUtils.GetValue(item.Attribute("url"));
                string userName = XmlUtils.GetValue(item.Attribute("username"));
                // Passwords are stored encrypted and decrypted here, so the file never holds them
                // in plain form.
                string password = CryptoUtils.DecryptString(XmlUtils.GetValue(item.Attribute("password")));
                credentials.Add(new SvnCredential
                {
                    SvnUrl = url,
                    UserName = userName,
                    Password = password
                });
            }
        }

        /// <summary>
        /// Removes saved credentials
        /// </summary>
        /// <param name="url">The SVN URL</param>
        public void RemoveCredentials(string url)
        {
            var credential = credentials.FirstOrDefault(x => x.SvnUrl == url);
            if (credential != null)
            {
                credentials.Remove(credential);
            }
        }
    }
}
