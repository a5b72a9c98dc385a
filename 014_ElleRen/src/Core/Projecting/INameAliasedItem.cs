/*
 * Item that keeps a collection of name aliases and a settable default alias name.
 */
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Core.Projecting;

public interface INameAliasedItem
{
    string DefaultAliasName { get; set; }
    AliasCollection NameAliases { get; }
}
