/*
 * Toolbox tool for grid widgets: it supplies UIObjectTool's placement logic with a newly named
 * UIGrid as a concrete item, and it reports UIGrid and ConcreteGrid as its types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UserInterface;
namespace ElleRen.DiagramTools.UITools
{
    public class UIGridTool : UIObjectTool
    {
        public UIGridTool(SimDiagramControl control)
            : base(control)
        {
        }
        /// <summary>
        /// Builds a new element on every call.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject()
        {
            return new UIGrid(Control.Project, Control.Project.GetDefaultName(typeof(UIGrid))).GetConcreteItem();
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteGrid);
        }
        public override Type GetElementType()
        {
            return typeof(UIGrid);
        }
    }
}
