/*
 * Which borders a theme element draws: none, all, or a single side.
 */
namespace ElleRen.Forms.ProjectDocumenting.Themes;

public enum BorderType
{
    None,
    All,
    Left,
    Right,
    Top,
    Bottom
}
