/*
 * Renders a UML comment as its tagged values followed directly by its comment text. The name and
 * stereotype parts are empty, and no "___" separator is written.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementBuilders;

class CommentBuilder : ElementBuilder
{
    public CommentBuilder(UmlComment comment)
        : base(comment)
    { }

    protected override string BuildName()
    {
        return "";
    }

    protected override string BuildStereotypes()
    {
        return "";
    }

    protected override string BuildOther()
    {
        return ((UmlComment)Element).CommentText;
    }
}
