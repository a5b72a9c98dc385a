using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Sets the value of a field edited in place on a diagram with an object (formatted text, an
    /// element picked in a list); undo puts back the value the field had.
    /// </summary>
    public class SetEditFieldObjectCommand : Command
    {
        private readonly IConcreteDiagramElement parent;
        private readonly DiagramNavigableField field;
        private readonly object newValue;
        private object oldValue;

        public SetEditFieldObjectCommand(IConcreteDiagramElement parent, DiagramNavigableField field, object value)
            : base(parent)
        {
            this.parent = parent;
            this.field = field;
            this.newValue = value;
        }

        public override Command Execute()
        {
            oldValue = field.Value;
            Redo();
            return this;
        }

        public override void Undo()
        {
            parent.SetObjectField(field, oldValue);
        }

        public override void Redo()
        {
            parent.SetObjectField(field, newValue);
        }
    }
}
