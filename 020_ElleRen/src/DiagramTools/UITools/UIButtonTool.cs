/*
 * Toolbox tool for button widgets: it plugs into UIObjectTool's placement logic by supplying a
 * newly named UIButton as a concrete item, and it reports UIButton and ConcreteButton as its
 * types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UserInterface;
namespace ElleRen.DiagramTools.UITools
{
    public class UIButtonTool : UIObjectTool
    {
        public UIButtonTool(SimDiagramControl control)
            : base(control)
        {
        }
        /// <summary>
        /// Builds a new element on every call.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject()
        {
            return new UIButton(Control.Project, Control.Project.GetDefaultName(typeof(UIButton))).GetConcreteItem();
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteButton);
        }
        public override Type GetElementType()
        {
            return typeof(UIButton);
        }
    }
}
