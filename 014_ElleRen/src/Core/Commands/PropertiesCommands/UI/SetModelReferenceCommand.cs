/*
 * Points a UI field list or a UI grid at a model element as an undoable step. Each constructor
 * fills only one target field, and the private Model property picks the target by whether the
 * field list is set. Execute records the current model before assigning the new one.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands.UI
{
    /// <summary>
    /// Sets the model element whose attributes a UI field list or a UI grid shows; undo puts back
    /// the element read when the command ran.
    /// </summary>
    public class SetModelReferenceCommand : ChangeTrackedCommand
    {
        private readonly UIFieldList fieldList;
        private readonly UIGrid grid;
        private readonly IElementWithAnyAttributes newModel;
        private IElementWithAnyAttributes oldModel;

        public IModelElement Element
        {
            // The cast gives both operands of ?? a common type. The result is whichever target
            // this command was built for.
            get { return (IModelElement)fieldList ?? grid; }
        }

        public SetModelReferenceCommand(UIFieldList fieldList, IElementWithAttributes model)
            : base(fieldList)
        {
            this.fieldList = fieldList;
            newModel = model;
        }

        public SetModelReferenceCommand(UIGrid grid, IElementWithAnyAttributes model)
            : base(grid)
        {
            this.grid = grid;
            newModel = model;
        }

        private IElementWithAnyAttributes Model
        {
            get { return fieldList != null ? fieldList.Model : grid.Model; }
            set
            {
                // Field lists take only IElementWithAttributes. The cast holds because both stored
                // values came from the field-list constructor or from the field list itself.
                if (fieldList != null)
                    fieldList.Model = (IElementWithAttributes)value;
                else
                    grid.Model = value;
            }
        }

        protected override void SpecificExecute()
        {
            oldModel = Model;
            Model = newModel;
        }

        protected override void SpecificUndo()
        {
            Model = oldModel;
        }

        protected override void SpecificRedo()
        {
            Model = newModel;
        }
    }
}
