/*
 * Renders a UML fragment entirely through ElementBuilder's default parts, with no overrides.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementBuilders;

class FragmentBuilder : ElementBuilder
{
    public FragmentBuilder(UmlFragment fragment)
        : base(fragment)
    { }
}
