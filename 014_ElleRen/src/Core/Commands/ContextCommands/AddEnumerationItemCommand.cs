using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds an item at the end of a UML enumeration, named by the caller or numbered, and lets the
    /// diagram control start editing it (as AddErdAttributeCommand does for an entity).
    /// </summary>
    public class AddEnumerationItemCommand : ChangeTrackedCommand
    {
        private readonly ConcreteUmlEnumeration enumeration;
        private readonly IContextCommandDiagramControl diagramControl;
        private readonly string name;
        private EnumerationItemField createdItem;

        public ConcreteUmlEnumeration Enumeration => enumeration;

        public EnumerationItemField CreatedItem => createdItem;

        public AddEnumerationItemCommand(ConcreteUmlEnumeration enumeration, IContextCommandDiagramControl diagramControl, string name = null)
            : base(enumeration.ModelElement)
        {
            this.enumeration = enumeration;
            this.diagramControl = diagramControl;
            this.name = name;
        }

        protected override void SpecificExecute()
        {
            // With two items the default name is "NewItem3".
            createdItem = new EnumerationItemField(name ?? "NewItem" + (enumeration.ModelElement.EnumerationItems.Count + 1));
            enumeration.ModelElement.AddEnumerationItem(createdItem);
            diagramControl?.NotifyNewItemCreated(enumeration, createdItem);
        }

        protected override void SpecificUndo()
        {
            enumeration.ModelElement.RemoveEnumerationItem(createdItem);
        }

        protected override void SpecificRedo()
        {
            enumeration.ModelElement.AddEnumerationItem(createdItem);
        }
    }
}
