/*
 * Tool that creates simple UI objects of the kind held in ObjectType, each named with the
 * project's default name for SimpleUIObject.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UITools
{
    public class SimpleUIObjectTool : UIObjectTool
    {
        public SimpleUIObjectType ObjectType { get; set; }

        public SimpleUIObjectTool(SimDiagramControl control, SimpleUIObjectType type)
            : base(control)
        {
            ObjectType = type;
        }

        protected override ConcreteUIObject CreateNewUIObject()
        {
            // The new object's concrete item is built with an empty rectangle and cast to
            // ConcreteUIObject.
            return (ConcreteUIObject)new SimpleUIObject(Control.Project, ObjectType,
                Control.Project.GetDefaultName(typeof(SimpleUIObject), "")).GetConcreteItem(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(SimpleUIObject);
        }

        /// <summary>
        /// Reports the general UIObject type, while GetConcreteElementType reports SimpleUIObject.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(UIObject);
        }
    }
}
