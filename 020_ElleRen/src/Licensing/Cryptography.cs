using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using ElleRen.Properties;
using System.Globalization;

namespace ElleRen.Licensing {
  /// <summary>
  /// Provides asymmetric encryption capabilities for the modeler, using RSA Helper functions.
  /// </summary>
  public class NewCryptography {

    const int RsaFullProvider = 1;
    const string CONTAINER_NAME = "ElleRenKey10";

    /// <summary>
    /// Gets the asymmetric cryptography provider in use.
    /// </summary>
    public static RSACryptoServiceProvider rsa;

    public static string GetExePath() {
      return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>
    /// Gets the contents of the stored public key.
    /// </summary>
    /// <returns>A string representing the contents of the public key.</returns>
    public static string GetKeyFile() {
      // Use an assembly stored resource
      using (StreamReader stream = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ElleRen.publickey10.xml"))) {
        return stream.ReadToEnd();
      }
    }

    public static void InitializeRsaParameters() {
      for (int i = 0; i < 5; i++) {
        try {
          InitializeRsaParameters(i);
        } catch (System.Security.Cryptography.CryptographicException) {
          i++;
          continue;
        }
        break;
      }
    }

    private static void InitializeRsaParameters(int tryIndex) {

      // Create a new CSP parameters object.
      CspParameters csp = new CspParameters(RsaFullProvider);
      if (tryIndex == 0) {
        // use standard container name
        csp.KeyContainerName = CONTAINER_NAME;
      } else {
        csp.KeyContainerName = CONTAINER_NAME + "_" + tryIndex.ToString(CultureInfo.InvariantCulture);
      }

      // We don't want UI
      csp.Flags = CspProviderFlags.NoPrompt;

      // Use the strong cryptographic provider.
      csp.ProviderName = "Microsoft Strong Cryptographic Provider";

      // Create a new RSA using a strong key and the parameters.
      rsa = new RSACryptoServiceProvider(4096, csp);

      // Don't want to save the RSA parameters to the key container
      rsa.PersistKeyInCsp = false;
    }

    /// <summary>
    /// Verifies the given data, using the RSA Verification function.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="signature"></param>
    /// <returns></returns>
    public static bool VerifyData(string data, string signature) {
      // Convert the signature to a format used by the RSA Helper
      byte[] originalSignatureBytes = Convert.FromBase64String(signature);

      // Convert the data to a format used by the RSA Helper
      byte[] originalDataBytes = new UTF8Encoding().GetBytes(data);

      // initialize encryption provider
      rsa = new RSACryptoServiceProvider(4096);
            /* Don't want to save the RSA parameters to the key container */
            rsa.PersistKeyInCsp = false;

      // Import the public key
      string publicKeyBase64 = GetKeyFile();
      rsa.FromXmlString(publicKeyBase64);

      return rsa.VerifyData(originalDataBytes, new SHA1CryptoServiceProvider(), originalSignatureBytes);
    }
  }

  /// <summary>
  /// Provides asymmetric encryption capabilities for the modeler, using RSA Helper functions.
  /// </summary>
  public class Cryptography {
    const int RsaFullProvider = 1;
    const string CONTAINER_NAME = "ElleRenKey5";
    const string DEMO_CONTAINER_NAME = "ElleRenKey6";

    /// <summary>
    /// Gets the asymmetric cryptography provider in use.
    /// </summary>
    public static RSACryptoServiceProvider rsa;

    /// <summary>
    /// Gets the demo cryptography provider.
    /// </summary>
    public static RSACryptoServiceProvider rsaDemo;

    public static string GetExePath() {
      return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>
    /// Gets the contents of the stored private key.
    /// </summary>
    /// <returns>A string representing the contents of the private key.</returns>
    public static string GetKeyFile() {
      // Use an assembly stored resource
      using (StreamReader stream = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ElleRen.prvt.xml"))) {
        return stream.ReadToEnd();
      }
    }

    public static string GetDemoKeyFile() {
      using (StreamReader stream = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ElleRen.demoprvt.xml"))) {
        return stream.ReadToEnd();
      }
    }

    public static void InitializeRsaParameters() {
      for (int i = 0; i < 5; i++) {
        try {
          InitializeRsaParameters(i);
        } catch (CryptographicException) {
          i++;
          continue;
        }
        break;
      }
    }

    private static void InitializeRsaParameters(int tryIndex) {

      // Create a new CSP parameters object.
      CspParameters csp = new CspParameters(RsaFullProvider);
      if (tryIndex == 0) {
        // use standard container name
        csp.KeyContainerName = CONTAINER_NAME;
      } else {
        csp.KeyContainerName = CONTAINER_NAME + "_" + tryIndex.ToString(CultureInfo.InvariantCulture);
      }

      // We don't want UI
      csp.Flags = CspProviderFlags.NoPrompt;

      // Use the strong cryptographic provider.
      csp.ProviderName = "Microsoft Strong Cryptographic Provider";

      if (rsa == null) {
        // Create a new RSA using a strong key and the parameters.
        rsa = new RSACryptoServiceProvider(2048, csp);

        // Don't want to save the RSA parameters to the key container
        rsa.PersistKeyInCsp = false;
      }
    }

    public static void InitializeRsaDemoParameters() {
      if (rsaDemo == null) {
        CspParameters csp = new CspParameters(RsaFullProvider);
        csp.KeyContainerName = DEMO_CONTAINER_NAME;
        // We don't want UI
        csp.Flags = CspProviderFlags.NoPrompt;
        // Use the strong cryptographic provider.
        csp.ProviderName = "Microsoft Strong Cryptographic Provider";
        rsaDemo = new RSACryptoServiceProvider(2048, csp);
      }
    }

    /// <summary>
    /// Decrypts the provided cipher text using local <see cref="ElleRen.Licensing.Cryptography.rsa"/>.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static string DecryptData(string data) {
      InitializeRsaParameters();
      // Convert the data to a format used by the RSA Helper
      byte[] encryptedBytes = Convert.FromBase64String(data);

      // Import the private key
      string privateKeyBase64 = GetKeyFile();
      rsa.FromXmlString(privateKeyBase64);

      // Decrypt the cipher text to UTF8
      byte[] decryptedBytes = rsa.Decrypt(encryptedBytes, false);

      // use the encoding to get a string
      return System.Text.Encoding.UTF8.GetString(decryptedBytes);

    }

    /// <summary>
    /// Decrypts the provided cipher text using local <see cref="ElleRen.Licensing.Cryptography.rsaDemo"/>.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static string DecryptDemoData(string data) {
      InitializeRsaDemoParameters();
      // Convert the data to a format used by the RSA Helper
      byte[] encryptedBytes = Convert.FromBase64String(data);

      // Import the private key
      string privateKeyBase64 = GetDemoKeyFile();
      rsaDemo.FromXmlString(privateKeyBase64);

      // Decrypt the cipher text to UTF8
      byte[] decryptedBytes = rsaDemo.Decrypt(encryptedBytes, false);

      // use the encoding to get a string
      return System.Text.Encoding.UTF8.GetString(decryptedBytes);

    }
  }
}
