/*
 * Lets a diagram shape for an assignment action usage accept an action definition dropped onto it
 * and bind that definition to the usage. Loading, saving and drawing pass straight to the base
 * action shape. The overloads that take a diagram element check the wrapped model element first
 * and fall back to the base. The model-element drop replaces the usage's Definition and returns a
 * result that holds both the previous definition and the changed usage.
 */
using GarreTix.Common;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Resources;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class ConcreteSysMLAssignmentAction : ConcreteSysMLAction<SysMLAssignmentActionUsage>
    {
        public ConcreteSysMLAssignmentAction()
        {
        }

        public ConcreteSysMLAssignmentAction(SysMLAssignmentActionUsage item) : base(item)
        {
        }

        public ConcreteSysMLAssignmentAction(SysMLAssignmentActionUsage item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            base.LoadItemDetails(reader, elem);
        }

        public override void SaveDetails(Core.ProjectXml.SimXmlWriter xw)
        {
            base.SaveDetails(xw);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            base.DrawElement(drawer, param);
        }

        /// <summary>
        /// Tests the wrapped model element first, so a shape that shows an action definition is
        /// accepted the same way as the bare definition. A null element is passed on as null, and
        /// then only the name "Definition" can match.
        /// </summary>
        public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, System.Drawing.PointF position = default)
        {
            if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
            {
                return true;
            }
            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, System.Drawing.PointF position = default)
        {
            // An action definition is accepted when the name is null or "Definition", and so is a
            // null element named "Definition". A definition dropped with the name "Owner" goes to
            // the base check instead.
            if ((element is SysMLActionDefinition && (name == null || name == "Definition")) || (element == null && name == "Definition"))
            {
                return true;
            }
            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, System.Drawing.PointF position = default)
        {
            // An accepted drop is sent to the model-element overload, so the definition is bound
            // in one place.
            if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
            {
                return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
            }
            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, System.Drawing.PointF position = default)
        {
            // This acceptance rule looks only at the element and the name, so the caller's
            // container flag and position are not passed here.
            if (CanBeElementDroppedToThisElement(element, name, false, default))
            {
                // A null element named "Definition" passes the check above but is not a
                // definition, so it falls through to the base drop.
                if (element is SysMLActionDefinition definition)
                {
                    SysMLAssignmentActionUsage item = ModelElement;
                    
                    // The old definition is read before it is replaced, so the result can report
                    // what the drop overwrote.
                    var oldTarget = item.Definition;
                    item.Definition = definition;

                    return new DropElementResult("Definition", oldTarget, item);
                }
            }
            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }
    }
}
