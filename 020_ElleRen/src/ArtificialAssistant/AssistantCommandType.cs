/*
 * Kinds of assistant command, with Undefined as -1 and then Add and Remove.
 */
namespace ElleRen.ArtificialAssistant
{
    #region AssistantCommandType Definition

    public enum AssistantCommandType
        {
            Undefined = -1,
            Add = 0,
            Remove = 1            
        }

    #endregion
}
