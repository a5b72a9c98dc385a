/*
 * Creates ERD entities for the diagram. CreateNewEntity forwards to the virtual
 * CreateNewErdEntity, which GetElement also uses, so a subclass that overrides that one method
 * changes both paths. Each entity gets a project-chosen default name, the global nullability
 * display default and its default size.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Commands.DiagramCommands;
using ElleRen.Core.Commands;
using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.ErdItems;

namespace ElleRen.DiagramTools.ErdTools
{
    public class ErdEntityTool : EntityTool
    {
        private bool createdNewEntity;

        public ErdEntityTool(SimDiagramControl control)
            : base(control)
        { }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);
            this.createdNewEntity = false;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            return CreateNewErdEntity();
        }

        public virtual ConcreteEntity CreateNewErdEntity()
        {
            // The cast to ConcreteErdEntity depends on the ERD entity's concrete item being of
            // that type. The item starts from an empty rectangle, which is why SetDefaultSize is
            // called before it is returned.
            ConcreteEntity entity = (ConcreteEntity)new ErdEntity(Control.Project, Control.Project.GetDefaultName(typeof(ErdEntity), null)).GetConcreteItem(RectangleF.Empty);
            ((ConcreteErdEntity)entity).ShowNullability = DefaultElementSettings.GlobalDefault.DefaultShowNullability;
            entity.SetDefaultSize();
            return entity;
        }

        public override ConcreteDiagramItem GetElement()
        {
            return CreateNewErdEntity();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteErdEntity);
        }

        public override Type GetElementType()
        {
            return typeof(ErdEntity);
        }
    }
}
