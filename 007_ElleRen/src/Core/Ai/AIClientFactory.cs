using GarreTix.Common.Utils;


using ElleRen.Core.AI;

namespace ElleRen.Core.Ai
{
	public static class AiClientFactory
	{
		public static IGenerativeAiClient? CreateClient()
		{
			// A stored Google key wins over an OpenAI key when both decrypt to non-blank text.
			string googleApiKey = CryptoUtils.TryDecryptString(Properties.Settings.Default.GoogleApiKey);
			if (!string.IsNullOrWhiteSpace(googleApiKey))
			{
				return new GoogleGeminiApiClient(googleApiKey, Properties.Settings.Default.GoogleApiModel);
			}
			
			string openAiApiKey = CryptoUtils.TryDecryptString(Properties.Settings.Default.OpenAIApiKey);
			if (!string.IsNullOrWhiteSpace(openAiApiKey))
			{
				return new OpenAIApiClient(openAiApiKey, Properties.Settings.Default.OpenAIApiModel);
			}
			
			// With no usable key the result is null, so callers must handle having no client.
			return null;
		}
	}
}
