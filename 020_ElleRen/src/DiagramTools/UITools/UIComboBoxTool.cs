/*
 * Toolbox tool for combo-box widgets: it gives UIObjectTool's placement logic a newly named
 * UIComboBox as its concrete item, and it reports UIComboBox and ConcreteComboBox as its types.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UserInterface;
namespace ElleRen.DiagramTools.UITools
{
    public class UIComboBoxTool : UIObjectTool
    {
        public UIComboBoxTool(SimDiagramControl control)
            : base(control)
        {
        }
        /// <summary>
        /// Builds a new element on every call.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject()
        {
            return new UIComboBox(Control.Project, Control.Project.GetDefaultName(typeof(UIComboBox))).GetConcreteItem();
        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteComboBox);
        }
        public override Type GetElementType()
        {
            return typeof(UIComboBox);
        }
    }
}
