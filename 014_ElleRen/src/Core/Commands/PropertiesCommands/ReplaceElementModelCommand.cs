using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Makes a diagram element show another model element; undo gives it back the model element it
    /// showed.
    /// </summary>
    public class ReplaceElementModelCommand : SetPropertyCommand<IConcreteDiagramElement, IModelElement>
    {
        public ReplaceElementModelCommand(IConcreteDiagramElement item, IModelElement modelElement)
            : base(item, modelElement)
        {
        }

        protected override IModelElement Value
        {
            get { return Item.ModelElement; }
            set { Item.ModelElement = value; }
        }
    }
}
