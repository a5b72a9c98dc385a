/*
 * Toolbox tool for group-box widgets: it gives UIObjectTool's placement logic a newly named
 * UIGroupBox as its concrete item, and it reports UIGroupBox and ConcreteGroupBox as its types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UserInterface;
namespace ElleRen.DiagramTools.UITools
{
    public class UIGroupBoxTool : UIObjectTool
    {
        public UIGroupBoxTool(SimDiagramControl control)
            : base(control)
        {
        }
        /// <summary>
        /// Builds a new element on every call.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject()
        {
            return new UIGroupBox(Control.Project, Control.Project.GetDefaultName(typeof(UIGroupBox))).GetConcreteItem();
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteGroupBox);
        }
        public override Type GetElementType()
        {
            return typeof(UIGroupBox);
        }
    }
}
