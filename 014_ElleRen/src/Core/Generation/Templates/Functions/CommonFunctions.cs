/*
 * Turns a visibility value into template text through the processing context's value mappings.
 */
using ElleRen.Types;

namespace ElleRen.Core.Generation.Templates.Functions
{
    class CommonFunctions
    {
        public static string GetVisiblityString(ProcessingContext context, VisibilityType visibility)
        {
            // The visibility's name is used both as the lookup key and as the second argument.
            return context.GetValueMapping(visibility.Name, visibility.Name);
        }
    }
}
