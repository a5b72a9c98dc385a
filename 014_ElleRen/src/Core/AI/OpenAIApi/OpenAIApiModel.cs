/*
 * Selectable chat models; ChatGPT3_5 is zero, so it is the default value.
 */
namespace ElleRen.Core.AI.OpenAIApi
{
    public enum OpenAIApiModel : int
    {
        ChatGPT3_5 = 0
        , ChatGPT4
    }
}
