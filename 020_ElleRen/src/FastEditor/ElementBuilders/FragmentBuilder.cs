/*
 * Renders a UML fragment through the base builder unchanged: stereotype lines, then the name line,
 * and nothing else.
 */
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.FastEditor.ElementBuilders
{
    class FragmentBuilder : ElementBuilder
    {
        public FragmentBuilder(UmlFragment fragment) : base(fragment) { }
    }
}
