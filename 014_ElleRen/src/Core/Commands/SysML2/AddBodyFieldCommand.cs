/*
 * Adds a new, empty body field to an enumeration definition, and supports undo and redo. Execute
 * builds the field and attaches it. Undo detaches that same instance and Redo reattaches it, so
 * the calls must run in that order on one command object.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
    public class AddBodyFieldCommand : ChangeTrackedCommand
    {
        private readonly IConcreteDiagramElement entity;
        private SysMLBodyField createdField;
        private SysMLBodyField createdBody;
        private readonly SysMLEnumerationDefinition modelElement;
        private readonly string name;
        private readonly Stereotype stereotype;

        public IElementEditor Editor { get; private set; }

        public IConcreteDiagramElement Entity { get { return entity; } }
        public SysMLBodyField CreatedField { get { return createdField; } }
        public SysMLBodyField CreatedBody { get { return createdBody; } }

        public AddBodyFieldCommand(IConcreteDiagramElement entity, SysMLEnumerationDefinition modelElement, IElementEditor editor, string name = null, Stereotype stereotype = null)
            : base(entity.ModelElement)
        {
            this.entity = entity;
            this.Editor = editor;
            this.modelElement = modelElement;
            this.stereotype = stereotype;
            this.name = name;
        }

        protected override void SpecificExecute()
        {
            // The field is built with no arguments, so no model element is created or registered
            // in a repository; Undo and Redo only change the definition's field list.
            createdField = new();
            modelElement.AddSysMLField(createdField);

            // A null editor skips the notification, and Redo does not notify again.
            Editor?.NotifyNewItemCreated(Entity, createdField);
        }

        private string GetFieldName()
        {
            return "Body";
        }

        protected override void SpecificUndo()
        {
            modelElement.RemoveSysMLField(createdField);
        }

        protected override void SpecificRedo()
        {
            modelElement.AddSysMLField(createdField);
        }

    }
}
