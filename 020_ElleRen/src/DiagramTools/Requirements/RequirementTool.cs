/*
 * Entity tool that places requirement elements, optionally tagged with a stereotype given at
 * construction. The stereotype also goes into the default-name lookup. Unlike most entity tools
 * here, it does not call SetDefaultSize on the new element.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.Connecting.Concrete;
using ElleRen.Core.DiagramItems.Abstract;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Ssadm;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.DiagramTools.Requirements
{
    public class RequirementTool:DiagramTools.Base.EntityTool<ConcreteRequirementElement>
    {
        public RequirementTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
        /// <summary>
        /// The stereotype passed here is used both for the default name and as the stereotype added
        /// to each created element.
        /// </summary>
        public RequirementTool(CanvasProcessor canvas,string stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        /// <summary>
        /// The stereotype is passed to GetDefaultName along with the type. The element is created
        /// at RectangleF.Empty. A stereotype is added only when the stored one is non-empty.
        /// </summary>
        public override ConcreteRequirementElement CreateNewEntity()
        {
            var element = new RequirementElement(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(RequirementElement),stereotype)).CreateTypedDiagramElement(RectangleF.Empty);
            if (!string.IsNullOrEmpty(stereotype))
            {
                element.AddStereotype(Stereotype);
            }
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteRequirementElement);
        }

        public override Type GetElementType()
        {
            return typeof(RequirementElement);
        }
    }
}
