using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the diagram element's own properties that a properties editor gave; its model element
    /// is marked as changed.
    /// </summary>
    public class SetDiagramElementPropertiesCommand : SetFieldPropertiesCommand
    {
        public SetDiagramElementPropertiesCommand(IConcreteDiagramElement element, PropertiesEditorResult editorResult)
            : base(element, element?.ModelElement, editorResult)
        {
        }
    }
}
