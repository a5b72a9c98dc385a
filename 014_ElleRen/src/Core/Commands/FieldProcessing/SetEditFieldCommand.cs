using System.Collections.Generic;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Sets the text of a field edited in place on a diagram; the element parses it. Undo undoes
    /// the changes that the parsing made elsewhere (a new type, say) and puts back the text the
    /// field had. A cumulative edit (the fix of a parsing error chosen right after the edit) joins
    /// the edit before it in one undo step.
    /// </summary>
    public class SetEditFieldCommand : Command
    {
        private readonly IConcreteDiagramElement parent;
        private readonly DiagramNavigableField field;
        private readonly string newText;
        private readonly bool cumulative;
        private string oldText;
        private List<BasicMemento> dependantChanges = new List<BasicMemento>();

        public DiagramNavigableField Field
        {
            get { return this.field; }
        }

        public SetEditFieldCommand(IConcreteDiagramElement parent, DiagramNavigableField field, string text, bool cumulative = false)
            : base(parent)
        {
            this.parent = parent;
            this.field = field;
            this.newText = text;
            this.cumulative = cumulative;
        }

        public override bool IsAutoCumulative
        {
            get { return cumulative; }
        }

        public override Command Execute()
        {
            oldText = field.TextValue;
            Redo();
            return this;
        }

        public override void Undo()
        {
            for (int i = dependantChanges.Count - 1; i >= 0; i--)
                dependantChanges[i].RestoreState();
            dependantChanges.Clear();
            parent.SetField(field, oldText, out _);
        }

        public override void Redo()
        {
            if (parent.SetField(field, newText, out BasicMemento dependantChange) && dependantChange != null)
                dependantChanges.Add(dependantChange);
        }

        /// <summary>The joined step goes back to the text before the earlier edit.</summary>
        public override void CumulateWith(GarreTix.Common.Commands.Command command)
        {
            base.CumulateWith(command);
            if (command is SetEditFieldCommand earlier)
            {
                oldText = earlier.oldText;
                earlier.dependantChanges.AddRange(dependantChanges);
                dependantChanges = earlier.dependantChanges;
            }
        }
    }
}
