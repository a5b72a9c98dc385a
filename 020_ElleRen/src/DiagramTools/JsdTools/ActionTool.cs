/*
 * Places JSD actions of one fixed ActionType. CreateNewEntity builds an Action with the project's
 * default name, sets the kind chosen at construction, and returns its concrete item at the default
 * size.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;
using Action = ElleRen.Core.DiagramItems.Jsd.Action;

namespace ElleRen.DiagramTools.JsdTools
{
    public class ActionTool : EntityTool
    {
        /// <summary>
        /// Kind given to the constructor and copied onto every action this tool creates.
        /// </summary>
        private ActionType type;

        public ActionTool(SimDiagramControl control, ActionType type)
            : base(control)
        {
            this.type = type;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteAction);
        }

        public override Type GetElementType()
        {
            return typeof(Action);
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The initializer sets ActionType before GetConcreteItem is called.
            ConcreteAction item = (ConcreteAction)new Action(this.Control.Project, this.Control.Project.GetDefaultName(typeof(Action))) { ActionType = type }.GetConcreteItem();
            item.SetDefaultSize();
            return item;
        }
    }
}
