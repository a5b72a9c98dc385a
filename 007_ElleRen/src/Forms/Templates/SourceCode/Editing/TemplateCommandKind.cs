/*
 * Kinds of template command: region tag, block, basic, property or user.
 */
namespace ElleRen.Forms.Templates.SourceCode.Editing;

public enum TemplateCommandKind
{
    RegionTag,
    Block,
    Basic,
    Property,
    User
}
