/*
 * Toolbox tool for menu widgets: it supplies UIObjectTool's placement logic with a newly named
 * UIMenu as a concrete item, and it reports UIMenu and ConcreteMenu as its types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UserInterface;
namespace ElleRen.DiagramTools.UITools
{
    public class UIMenuTool : UIObjectTool
    {
        public UIMenuTool(SimDiagramControl control)
            : base(control)
        {
        }
        /// <summary>
        /// Builds a new element on every call.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject()
        {
            return new UIMenu(Control.Project, Control.Project.GetDefaultName(typeof(UIMenu))).GetConcreteItem();
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteMenu);
        }
        public override Type GetElementType()
        {
            return typeof(UIMenu);
        }
    }
}
