/*
 * Renders a sequence action after the shared header as a "___" line followed by the action's
 * message text on its own line.
 */
using System.Text;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementBuilders;

class SequenceActionBuilder : ElementBuilder
{
    public SequenceActionBuilder(UmlSequenceAction sequenceAction)
        : base(sequenceAction)
    { }

    protected override string BuildOther()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("___");
        sb.AppendLine(((UmlSequenceAction)Element).MessageText);

        return sb.ToString();
    }
}
