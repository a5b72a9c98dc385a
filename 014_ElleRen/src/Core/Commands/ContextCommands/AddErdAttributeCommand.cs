using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds an attribute (column) at the end of an ERD entity, named by the caller or numbered,
    /// and lets the diagram control start editing it.
    /// </summary>
    public class AddErdAttributeCommand : ChangeTrackedCommand
    {
        private readonly ConcreteErdEntity entity;
        private readonly IContextCommandDiagramControl diagramControl;
        private readonly string name;
        private ErdEntityAttribute createdAttribute;

        public ConcreteErdEntity Entity => entity;

        public ErdEntityAttribute CreatedAttribute => createdAttribute;

        public AddErdAttributeCommand(ConcreteErdEntity entity, IContextCommandDiagramControl diagramControl, string name = null)
            : base(entity.ModelElement)
        {
            this.entity = entity;
            this.diagramControl = diagramControl;
            this.name = name;
        }

        protected override void SpecificExecute()
        {
            // With two attributes the default name is "NewAttribute3".
            createdAttribute = new ErdEntityAttribute(name ?? "NewAttribute" + (entity.ModelElement.Attributes.Count + 1));
            entity.ModelElement.AddAttribute(createdAttribute);
            diagramControl?.NotifyNewItemCreated(entity, createdAttribute);
        }

        protected override void SpecificUndo()
        {
            entity.ModelElement.RemoveAttribute(createdAttribute);
        }

        protected override void SpecificRedo()
        {
            entity.ModelElement.AddAttribute(createdAttribute);
        }
    }
}
