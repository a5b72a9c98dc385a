/*
 * Holds a repository URL with a user name and password, and stores them as a "credentials"
 * element. The URL is written as plain text. The user name and password are each encrypted with
 * their own constant passphrase, and FromXElement decrypts them with the same pair.
 */
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Configuration
{
	public class GitCredentials
	{
		/// <summary>
		/// Save and FromXElement share these constants, so changing one means earlier saved values
		/// are decrypted with a different passphrase.
		/// </summary>
		private const string GitPassPhrase = "<GIT_USERNAME_PASSPHRASE>";
		private const string GitPassPhrase2 = "<GIT_PASSWORD_PASSPHRASE>";

		public string Url { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }

		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("credentials");
			xw.WriteAttributeString("url", Url);
			xw.WriteAttributeString("username", CryptoUtils.EncryptString(GitPassPhrase, UserName));
			xw.WriteAttributeString("password", CryptoUtils.EncryptString(GitPassPhrase2, Password));
			xw.WriteEndElement();
		}

		public static GitCredentials FromXElement(XElement xElement)
		{
			GitCredentials credentials = new GitCredentials();
			credentials.Url = xElement.Attribute("url").GetValue();
			credentials.UserName = CryptoUtils.DecryptString(GitPassPhrase, xElement.Attribute("username").GetValue());
			credentials.Password = CryptoUtils.DecryptString(GitPassPhrase2, xElement.Attribute("password").GetValue());
			return credentials;
		}
	}
}
