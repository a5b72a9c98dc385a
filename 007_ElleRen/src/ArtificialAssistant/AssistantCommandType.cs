/*
 * Undefined uses -1, which keeps Add and Remove at 0 and 1.
 */
namespace ElleRen.ArtificialAssistant
{
    public enum AssistantCommandType
    {
        Undefined = -1,
        Add = 0,
        Remove = 1
    }
}
