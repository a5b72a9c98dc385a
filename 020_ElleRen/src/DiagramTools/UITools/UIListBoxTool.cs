/*
 * Toolbox tool for list-box widgets: it gives UIObjectTool's placement logic a newly named
 * UIListBox as its concrete item, and it reports UIListBox and ConcreteListBox as its types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UserInterface;
namespace ElleRen.DiagramTools.UITools
{
    public class UIListBoxTool : UIObjectTool
    {
        public UIListBoxTool(SimDiagramControl control)
            : base(control)
        {
        }
        /// <summary>
        /// Builds a new element on every call.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject()
        {
            return new UIListBox(Control.Project, Control.Project.GetDefaultName(typeof(UIListBox))).GetConcreteItem();
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteListBox);
        }
        public override Type GetElementType()
        {
            return typeof(UIListBox);
        }
    }
}
