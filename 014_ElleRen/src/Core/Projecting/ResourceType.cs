/*
 * Kind of a resource item. ResourceItem saves the member name and loads it back, falling back to
 * Unknown when it doesn't parse, so renaming a member makes saved items read back as Unknown.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum ResourceType
{
    Unknown = 0,
    Hyperlink,
    File
}
