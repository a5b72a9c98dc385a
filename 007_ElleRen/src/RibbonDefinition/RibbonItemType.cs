/*
 * Ribbon entry kinds, numbered 1 to 3: action, separator or wrap.
 */
namespace ElleRen.RibbonDefinition;

public enum RibbonItemType
{
    Action = 1,
    Separator = 2,
    Wrap = 3
}
