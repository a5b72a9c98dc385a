/*
 * Renders a sequence action as the inherited stereotype and name lines, followed by a "___"
 * separator and the message text on its own line.
 */
using System.Text;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.FastEditor.ElementBuilders
{
    class SequenceActionBuilder : ElementBuilder
    {
        public SequenceActionBuilder(UmlSequenceAction sequenceAction) : base(sequenceAction) { }

        protected override string BuildOther()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("___");
            sb.AppendLine(((UmlSequenceAction)Element).MessageText);
            return sb.ToString();
        }
    }
}
