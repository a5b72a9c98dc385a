using System.Security.Cryptography;
using System.Text;

namespace GarreTix.Common.Utils
{
    /// <summary>
    /// Encryption of stored secrets (settings passwords, credentials, project files) with AES under a pass phrase,
    /// salted password hashes, and a stable hash of a text.
    /// </summary>
    public static class CryptoUtils
    {
        private const string DefaultPassPhrase = "GarreTix.Common.Utils.CryptoUtils";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("GarreTix.Salt");

        public static string EncryptString(string text)
        {
            return EncryptString(DefaultPassPhrase, text);
        }

        public static string EncryptString(string passPhrase, string text)
        {
            return Convert.ToBase64String(Encrypt(passPhrase, Encoding.UTF8.GetBytes(text ?? "")));
        }

        public static string DecryptString(string text)
        {
            return DecryptString(DefaultPassPhrase, text);
        }

        public static string DecryptString(string passPhrase, string text)
        {
            return Encoding.UTF8.GetString(Decrypt(passPhrase, Convert.FromBase64String(text)));
        }

        /// <summary>
        /// The decrypted text, or an empty string where the text is empty or not encrypted with the default pass phrase.
        /// </summary>
        public static string TryDecryptString(string text)
        {
            try
            {
                return string.IsNullOrEmpty(text) ? "" : DecryptString(text);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static byte[] Encrypt(string passPhrase, byte[] data)
        {
            using (Aes aes = CreateAes(passPhrase))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public static byte[] Decrypt(string passPhrase, byte[] data)
        {
            using (Aes aes = CreateAes(passPhrase))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return decryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static Aes CreateAes(string passPhrase)
        {
            using (var keys = new Rfc2898DeriveBytes(passPhrase ?? "", Salt, 1000))
            {
                Aes aes = Aes.Create();
                aes.Key = keys.GetBytes(32);
                aes.IV = keys.GetBytes(16);
                return aes;
            }
        }

        /// <summary>
        /// A salted hash of the password: "salt:hash", both Base64.
        /// </summary>
        public static string GetPasswordHash(string password)
        {
            byte[] salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(Hash(password, salt));
        }

        public static bool ComparePasswordWithHash(string passwordHash, string password)
        {
            string[] parts = (passwordHash ?? "").Split(':');
            if (parts.Length != 2)
            {
                return false;
            }
            try
            {
                return Convert.ToBase64String(Hash(password, Convert.FromBase64String(parts[0]))) == parts[1];
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static byte[] Hash(string password, byte[] salt)
        {
            using (var hash = new Rfc2898DeriveBytes(password ?? "", salt, 10000))
            {
                return hash.GetBytes(32);
            }
        }

        /// <summary>
        /// The same hash for the same text in every run (hex of its SHA-256).
        /// </summary>
        public static string GetStableHash(string text)
        {
            using (var sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "");
            }
        }
    }
}
