/*
 * Converts a command argument's value between its string form and an object, with the command
 * processor passed in as context.
 */
namespace ElleRen.Core.CommandProcessing
{
    public abstract class ArgumentConverter
    {
        public abstract object ConvertToObject(ApplicationCommandProcessor context, string stringValue);
        public abstract string ConvertFromObject(ApplicationCommandProcessor context, object objectValue);
    }
}
