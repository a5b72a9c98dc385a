using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a new attribute to the element's model (or one of its compartments) and tells the
    /// diagram control, which starts editing it. Undo and redo remove and add the same attribute.
    /// </summary>
    public class AddAttributeCommand : ChangeTrackedCommand
    {
        private readonly IConcreteDiagramElement item;
        private readonly IElementWithAttributes modelElement;
        private readonly IContextCommandDiagramControl diagramControl;
        private readonly VisibilityType visibility;
        private readonly string name;
        private AttributeField createdAttribute;

        public IConcreteDiagramElement Item => item;

        public AttributeField CreatedAttribute => createdAttribute;

        public AddAttributeCommand(IConcreteDiagramElement item, IElementWithAttributes modelElement,
            IContextCommandDiagramControl diagramControl, VisibilityType visibility, string name = null)
            : base(modelElement)
        {
            this.item = item;
            this.modelElement = modelElement;
            this.diagramControl = diagramControl;
            this.visibility = visibility;
            this.name = name;
        }

        protected override void SpecificExecute()
        {
            // With two attributes the default name is "NewAttribute3".
            createdAttribute = new AttributeField(name ?? "NewAttribute" + (modelElement.Attributes.Count + 1))
            {
                Visibility = visibility
            };
            modelElement.AddAttribute(createdAttribute);
            diagramControl?.NotifyNewItemCreated(item, createdAttribute);
        }

        protected override void SpecificUndo()
        {
            modelElement.RemoveAttribute(createdAttribute);
        }

        protected override void SpecificRedo()
        {
            modelElement.AddAttribute(createdAttribute);
        }
    }
}
