/*
 * Turns reported partition text of a sequence action into a command that sets its message text,
 * using only the first line.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.FastEditor.ElementParsers
{
    class SequenceActionParser : ElementParser
    {

        public SequenceActionParser(Project project, UmlSequenceAction action) : base(project, action)
        {
        }

        public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
        {
            // The partition index and any lines after texts[0] are ignored.
            this.Commands.Add(new Core.Commands.FieldProcessing.SetSequenceActionCommand((UmlSequenceAction)this.Element, texts[0]));
        }
    }
}
