using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Autosar;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Autosar
{
    /// <summary>
    /// Adds a data field at the end of an AUTOSAR element's data fields, named by the caller or
    /// numbered, and lets the diagram control start editing it. Undo and redo remove and add the
    /// same field.
    /// </summary>
    public class AddDataFieldCommand : ChangeTrackedCommand
    {
        private readonly IConcreteDiagramElement item;
        private readonly IElementWithDataFields element;
        private readonly IContextCommandDiagramControl diagramControl;
        private readonly string name;
        private AsDataField createdDataField;

        public IConcreteDiagramElement Item => item;

        public AsDataField CreatedDataField => createdDataField;

        public AddDataFieldCommand(IConcreteDiagramElement item, IContextCommandDiagramControl diagramControl, string name = null)
            : base(item.ModelElement)
        {
            this.item = item;
            this.element = (IElementWithDataFields)item.ModelElement;
            this.diagramControl = diagramControl;
            this.name = name;
        }

        protected override void SpecificExecute()
        {
            // With two data fields the default name is "NewDataField3".
            createdDataField = new AsDataField(name ?? "NewDataField" + (element.DataFields.Count + 1));
            element.AddDataField(createdDataField);
            diagramControl?.NotifyNewItemCreated(item, createdDataField);
        }

        protected override void SpecificUndo()
        {
            element.RemoveDataField(createdDataField);
        }

        protected override void SpecificRedo()
        {
            element.AddDataField(createdDataField);
        }
    }
}
