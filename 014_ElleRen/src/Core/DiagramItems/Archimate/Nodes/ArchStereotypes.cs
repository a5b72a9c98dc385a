/*
 * Holds four string constants, each the lowercase spelling of its own field name, kept in one
 * static class so callers share the same values.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

public static class ArchStereotypes
{
    public const string Business = "business";
    public const string Application = "application";
    public const string Technology = "technology";
    public const string Implementation = "implementation";
}
