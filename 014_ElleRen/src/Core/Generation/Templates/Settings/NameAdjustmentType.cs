/*
 * Lists the kinds of adjustment that can be made to a name; None is 0, the default.
 */
namespace ElleRen.Core.Generation.Templates.Settings
{
    public enum NameAdjustmentType
    {
        None,
        RemoveSpaces,
        CamelCase,
        AddUnderscores,
        Hyphen
    }
}
