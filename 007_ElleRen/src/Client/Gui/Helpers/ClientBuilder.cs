#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Configuration;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using GarreTix.Common.Utils;
using GarreTix.Controls.Login;
using GarreTix.Localization;
using ElleRen.Core.Client;
using ElleRen.Core.Client.Exceptions;

#endregion // Imports

namespace ElleRen.Client.Gui.Helpers
{
  /// <summary>
  /// Defines a helper class for building and establishing connection with ElleRen server.
  /// </summary>
  public class ClientBuilder : IClientBuilder
  {

    #region Class Members


    /// <summary>
    /// Owner passed to the client and set as owner of every login dialog, so prompts stay above it.
    /// </summary>
    Form form = null;

    #endregion // Class Members

    #region Constructor(s)

    /// <summary>Initializes an instance of <see cref="ClientBuilder"/> class.</summary>
    public ClientBuilder(Form form)
    {
      this.form = form;
    }

    #endregion // Constructor(s)

    #region Operation(s)

    /// <summary>
    /// Ensures that user is logged in to server and that client object has been already initialized. This method requires running inside UI thread.
    /// </summary>
    /// <param name="form">Parent form</param>
    /// <param name="suppressErrorMessages">Suppress error messages</param>
    /// <param name="loadUserSettings">Load user settings</param>
    /// <returns>Returns client instance.</returns>
    public static async Task<GarreTixClient> GetClient(Form form, bool suppressErrorMessages = false, bool loadUserSettings = true, bool allowTypeMapBuilding = true)
    {
      // A fresh builder on each call, so nothing carries over between calls but the saved
      // settings.
      ClientBuilder builder = new ClientBuilder(form);
      GarreTixClient client = await builder.BuildClient(suppressErrorMessages, loadUserSettings, allowTypeMapBuilding);
      return client;
    }

    #endregion // Operation(s)

    #region Operation(s) - Core

    /// <summary>Builds client object - 'GarreTixClient'.</summary>
    /// <param name="suppressErrorMessages">Suppress error messages</param>
    /// <param name="loadUserSettings">Load user settings</param>
    /// <returns>Task</returns>
    public async Task<GarreTixClient> BuildClient(bool suppressErrorMessages = false, bool loadUserSettings = true, bool allowTypeMapBuilding = true)
    {
      // No server address configured means no connection is tried at all: the caller gets null,
      // with no message and no exception.
      string serviceUrl = Properties.Settings.Default.ServerAddress;
      if (string.IsNullOrWhiteSpace(serviceUrl))
        return null;
      try
      {
        string login = Properties.Settings.Default.ServerLogin;
        // The stored password is kept encrypted in settings; it is decrypted here and encrypted
        // again before every save below.
        string password = CryptoUtils.TryDecryptString(Properties.Settings.Default.ServerPassword);
        GarreTixClient client = new GarreTixClient(form, login, password, false);
        client.ServiceUrl = serviceUrl;
        client.AllowTypeMapBuilding = allowTypeMapBuilding;
        client.OpenTimeout = Properties.Settings.Default.ServerConnectionTimeout;
        client.SendTimeout = Properties.Settings.Default.ServerConnectionTimeout;
        client.ReceiveTimeout = Properties.Settings.Default.ServerConnectionTimeout;
        client.DataChunkSize = Properties.Settings.Default.ServerDataChunkSize;
        client.UpnIdentityName = Properties.Settings.Default.ServerUpnIdentityName;
        client.DnsIdentityName = Properties.Settings.Default.ServerDnsIdentityName;
        client.SpnIdentityName = Properties.Settings.Default.ServerSpnIdentityName;
        // Open is awaited before the login check, so IsLoggedIn reflects any login done with the
        // saved credentials.
        await client.Open();
        // Keeps asking until the server accepts the login; only cancelling the dialog leaves the
        // loop, after disposing the client and returning null.
        while (!client.IsLoggedIn)
        {
          using (LoginForm loginForm = new LoginForm())
          {
            loginForm.Owner = form;
            loginForm.UserName = login;
            if (loginForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              login = loginForm.UserName;
              password = loginForm.Password;
              // Credentials are saved before the server checks them, so a rejected password stays
              // stored until the next dialog replaces it.
              Properties.Settings.Default.ServerLogin = login;
              Properties.Settings.Default.ServerPassword = CryptoUtils.EncryptString(password);
              Properties.Settings.Default.Save();
            }
            else
            {
              client.Dispose();
              return null;
            }
          }
          // A failed login that throws goes to the catch blocks below instead of repeating the
          // prompt.
          await client.LogIn(login, password);
        }
        // Server settings are applied only once the user is logged in, overwriting local values
        // for every name the server returns.
        if (loadUserSettings)
          await this.LoadUserSettings(client);
        return client;
      }
      catch (VersionMismatchException ex)
      {
        // With messages allowed the failure is reported to the user and null returned; with them
        // suppressed the caller gets a GarreTixClientConnectionException instead.
        if (!suppressErrorMessages)
        {
          Localizer.Instance.ShowLocalizedMessageBox("ServerIncompatibleVersions", ex.ServerVersion.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return null;
        }
        throw new GarreTixClientConnectionException("Incompatible versions - " + (ex.ServerVersion?.ToString() ?? ""), ex);
      }
      catch (Exception ex)
      {
        // Every other failure, including ones from login or settings loading, is reported as an
        // inactive endpoint with the service address.
        if (!suppressErrorMessages)
        {
          Localizer.Instance.ShowLocalizedMessageBox("ServerInactiveEndpoint", serviceUrl, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return null;
        }
        throw new GarreTixClientConnectionException("Inactive server endpoint - " + serviceUrl, ex);
      }
    }

    #endregion // Operation(s) - Core

    #region Operation(s) - Helpers

    /// <summary>Loads user settings from server.</summary>
    async Task LoadUserSettings(GarreTixClient client)
    {
      try
      {
        // Any failure while reading or applying settings is swallowed by the catch at the end,
        // leaving the settings already applied and the remaining local values as they are.
        UserSettings settings = await client.GetUserSettings();
        if (settings != null)
        {
          // ToDictionary throws on a repeated setting name, so duplicates make the whole load stop
          // at this point.
          Dictionary<string, string> settingsDict = settings.Settings.ToDictionary(x => x.SettingName, y => y.Value);
          // Only settings declared locally are touched; server names with no matching local
          // property are ignored.
          foreach (var currentProperty in Properties.Settings.Default.Properties.OfType<SettingsProperty>())
          {
            if (settingsDict.ContainsKey(currentProperty.Name))
            { // User value exists
              Type settingType = currentProperty.PropertyType;
              // An empty server value clears the setting: value types get their default, for
              // example 0 or false, and reference types get null.
              if (string.IsNullOrEmpty(settingsDict[currentProperty.Name]?.ToString()))
              {
                if (settingType.IsValueType)
                  Properties.Settings.Default[currentProperty.Name] = Activator.CreateInstance(settingType);
                else
                  Properties.Settings.Default[currentProperty.Name] = null;
                continue;
              }
              // User value is not null or empty
              if (settingType.IsEnum)
              { // Enum setting
                Properties.Settings.Default[currentProperty.Name] = Enum.Parse(settingType, settingsDict[currentProperty.Name].ToString());
              }
              else if (settingType == typeof(Size))
              { // Size setting
                string value = settingsDict[currentProperty.Name].ToString();
                // Parses Size text such as "{Width=800, Height=600}"; parts that do not match or
                // do not parse become 0.
                Regex regex = new Regex(@"\s*\{\s*Width\s*=\s*(?<width>[^,]+)\s*,\s*Height\s*=\s*(?<height>[^}]+)\s*\}\s*");
                Match matches = regex.Match(value);
                int width = Parsers.ParseIntInvariant(matches.Groups["width"]?.Value, 0);
                int height = Parsers.ParseIntInvariant(matches.Groups["height"]?.Value, 0);
                Properties.Settings.Default[currentProperty.Name] = new Size(width, height);
              }
              else if (settingType == typeof(Rectangle))
              { // Rectangle setting
                string value = settingsDict[currentProperty.Name].ToString();
                // Parses Rectangle text such as "{X=10, Y=20, Width=800, Height=600}", each
                // unparsed part falling back to 0.
                Regex regex = new Regex(@"\s*\{\s*X\s*=\s*(?<x>[^,]+)\s*,\s*Y\s*=\s*(?<y>[^,]+)\s*,\s*Width\s*=\s*(?<width>[^,]+)\s*,\s*Height\s*=\s*(?<height>[^}]+)\s*\}\s*");
                Match matches = regex.Match(value);
                int x = Parsers.ParseIntInvariant(matches.Groups["x"]?.Value, 0);
                int y = Parsers.ParseIntInvariant(matches.Groups["y"]?.Value, 0);
                int width = Parsers.ParseIntInvariant(matches.Groups["width"]?.Value, 0);
                int height = Parsers.ParseIntInvariant(matches.Groups["height"]?.Value, 0);
                Properties.Settings.Default[currentProperty.Name] = new Rectangle(x, y, width, height);
              }
              else if (settingType == typeof(Color))
              { // Color setting
                string value = settingsDict[currentProperty.Name].ToString();
                // Parses Color text such as "Color [A=255, R=0, G=128, B=255]"; missing parts give
                // 0, so text without a match becomes fully transparent black.
                Regex regex = new Regex(@"\w*\s*\[A=(?<Alpha>\d+)\s*,\s*R=(?<Red>\d+)\s*,\s*G=(?<Green>\d+)\s*,\s*B=(?<Blue>\d+)\]");
                Match matches = regex.Match(value);
                int colorA = Parsers.ParseIntInvariant(matches.Groups["Alpha"]?.Value, 0);
                int colorR = Parsers.ParseIntInvariant(matches.Groups["Red"]?.Value, 0);
                int colorG = Parsers.ParseIntInvariant(matches.Groups["Green"]?.Value, 0);
                int colorB = Parsers.ParseIntInvariant(matches.Groups["Blue"]?.Value, 0);
                Properties.Settings.Default[currentProperty.Name] = Color.FromArgb(colorA, colorR, colorG, colorB);
              }
              else
              {  // Other setting types - if possible, use generic converters
                // ConvertFromString uses the current culture, unlike the invariant parsing of the
                // cases above.
                TypeConverter converter = TypeDescriptor.GetConverter(settingType);
                if (converter != null)
                {
                  object value = converter.ConvertFromString(settingsDict[currentProperty.Name]);
                  Properties.Settings.Default[currentProperty.Name] = value;
                }
                else
                { // If there is no converter use conversion to the desired type
                  Properties.Settings.Default[currentProperty.Name] = Convert.ChangeType(settingsDict[currentProperty.Name], settingType);
                }
              }
            }
          }
        }
      }
      catch
      { // Do nothing - exception occured - local settings will be used instead
      }
    }

    #endregion // Operation(s) - Helpers

  }

  /// <summary>
  /// Defines a standard <see cref="ElleRen"/> client connection exception.
  /// </summary>
  public class GarreTixClientConnectionException : Exception
  {

    #region Constructor(s)

    /// <summary>Creates a new instance of <see cref="GarreTixClientConnectionException"/> class.</summary>
    public GarreTixClientConnectionException() : base()
    { }

    /// <summary>Creates a new instance of <see cref="GarreTixClientConnectionException"/> class.</summary>
    /// <param name="message">Exception message</param>
    public GarreTixClientConnectionException(string message) : base(message)
    { }

    /// <summary>Creates a new instance of <see cref="GarreTixClientConnectionException"/> class.</summary>
    /// <param name="message">Exception message</param>
    /// <param name="innerException">Inner exception</param>
    public GarreTixClientConnectionException(string message, Exception innerException) : base(message, innerException)
    { }

    /// <summary>Creates a new instance of <see cref="GarreTixClientConnectionException"/> class.</summary>
    /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
    protected GarreTixClientConnectionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    { }

    #endregion // Constructor(s)

  }

}
