/*
 * Turns a sequence action's partition text into a command built from the partition's first line.
 */
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementParsers
{
    internal class SequenceActionParser : ElementParser
    {
        public SequenceActionParser(Project project, UmlSequenceAction action) : base(project, action)
        {
        }

        public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
        {
            // Every partition index is treated alike, and each partition adds one command.
            Commands.Add(new SetSequenceActionCommand((UmlSequenceAction)this.Element, texts[0]));
        }
    }
}
