/*
 * Stores API keys for the Smart Designer encrypted with Windows DPAPI under the current user, and
 * builds the primary and secondary generative AI clients from the saved settings. ProtectKey and
 * ReadKey are inverses: a trimmed key becomes "dpapi:" plus Base64 ciphertext, and reading strips
 * that prefix before decrypting. CreatePrimary and CreateSecondary read provider, model, decrypted
 * key and endpoint from settings and pass them to Create. Create checks the model and picks the
 * client type from the provider.
 */
using System.Security.Cryptography;
using ElleRen.Core.AI;

namespace ElleRen.AI;

public static class SmartDesignerConfiguration
{
    /// <summary>
    /// Blank or whitespace keys are stored as "", which ReadKey also returns for them; only the
    /// current Windows user can decrypt the result.
    /// </summary>
    public static string ProtectKey(string key) =>
        string.IsNullOrWhiteSpace(key) ? "" : "dpapi:" + System.Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(key.Trim()), null, DataProtectionScope.CurrentUser));
    public static string ReadKey(string encrypted)
    {
        if (string.IsNullOrEmpty(encrypted)) return "";
        // Values without the prefix, bad Base64 or data that fails to decrypt (for example under
        // another user account) all yield "" instead of throwing.
        if (!encrypted.StartsWith("dpapi:", System.StringComparison.Ordinal)) return "";
        try { return System.Text.Encoding.UTF8.GetString(ProtectedData.Unprotect(System.Convert.FromBase64String(encrypted[6..]), null, DataProtectionScope.CurrentUser)); }
        catch (System.Exception ex) when (ex is CryptographicException or System.FormatException) { return ""; }
    }
    public static IGenerativeAiClient? CreatePrimary() =>
        Create(Properties.Settings.Default.SmartDesignerPrimaryProvider, Properties.Settings.Default.SmartDesignerPrimaryModel, ReadKey(Properties.Settings.Default.SmartDesignerPrimaryKey), Properties.Settings.Default.SmartDesignerPrimaryEndpoint, false);
    public static IGenerativeAiClient? CreateSecondary() =>
        Create(Properties.Settings.Default.SmartDesignerSecondaryProvider, Properties.Settings.Default.SmartDesignerSecondaryModel, ReadKey(Properties.Settings.Default.SmartDesignerSecondaryKey), Properties.Settings.Default.SmartDesignerSecondaryEndpoint, true);
    private static IGenerativeAiClient? Create(string provider, string model, string key, string endpoint, bool optional)
    {
        // The secondary client counts as unconfigured when both model and key are blank and yields
        // null, while a blank primary model throws on the next line.
        if (optional && string.IsNullOrWhiteSpace(model) && string.IsNullOrWhiteSpace(key)) return null;
        if (string.IsNullOrWhiteSpace(model)) throw new System.InvalidOperationException("Configure the Smart Designer model in Settings > External APIs.");
        // Gemini accepts no custom endpoint, and any provider string other than the three listed
        // throws.
        return provider switch
        {
            "OpenAI" => new Core.AI.SmartDesigner.SmartDesignerOpenAiClient(key, model, endpoint, false, null),
            "OpenAICompatible" => new Core.AI.SmartDesigner.SmartDesignerOpenAiClient(key, model, endpoint, true, null),
            "Gemini" when string.IsNullOrWhiteSpace(endpoint) => new Core.AI.GoogleAIApi.GoogleGeminiApiClient(key, model),
            "Gemini" => throw new System.InvalidOperationException("Leave the endpoint empty for Google Gemini."),
            _ => throw new System.InvalidOperationException("Unsupported Smart Designer AI provider.")
        };
    }
}
