/*
 * Provides a generic base for requirement usage nodes and the concrete requirement usage, which
 * accepts a requirement definition dropped on it and stores it as its Definition. The generic
 * class only passes constructor arguments on to ConcreteSysMLUsageNode. In the concrete class,
 * load and save defer to the base. The diagram-element drop methods unwrap to the model element,
 * and the model-element drop methods decide whether Definition changes or the base class handles
 * the drop.
 */
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Validation;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Base for concrete requirement usages.
    public abstract class ConcreteSysMLRequirement<T> : ConcreteSysMLUsageNode<T>
        where T : class, IModelElement
    {
        /// <summary>
        /// T is constrained to reference types that implement IModelElement.
        /// </summary>
        protected ConcreteSysMLRequirement()
        {
        }

        protected ConcreteSysMLRequirement(T item)
            : base(item)
        {
        }

        protected ConcreteSysMLRequirement(T item, RectangleF bounds)
            : base(item, bounds)
        {
        }
    }

    // Concrete requirement usage.
    public class ConcreteSysMLRequirement : ConcreteSysMLRequirement<SysMLRequirementUsage>
    {
        #region LOD0

        public ConcreteSysMLRequirement()
        {
        }

        public ConcreteSysMLRequirement(SysMLRequirementUsage item)
            : base(item)
        {
        }

        public ConcreteSysMLRequirement(SysMLRequirementUsage item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// Only calls the base; no requirement-specific data is read.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            base.LoadItemDetails(reader, elem);
        }

        /// <summary>
        /// Only calls the base; no requirement-specific data is written.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
            base.SaveDetails(xw);
        }

        public override bool CanBeElementDroppedToThisElement(
            IConcreteDiagramElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // A null element becomes a null model element, which is accepted only when name is
            // "Definition".
            if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
            {
                return true;
            }

            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override bool CanBeElementDroppedToThisElement(
            IModelElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // Requirement definitions are accepted with no name or with the "Definition" name, and
            // a null element aimed at "Definition" is accepted too; all other cases go to the
            // base.
            if ((element is SysMLRequirementDefinition && (name == null || name == "Definition"))
                || (element == null && name == "Definition"))
            {
                return true;
            }

            return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(
            IConcreteDiagramElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // A true result may come from the base rule; the model-element overload checks again
            // and sends anything that is not a definition to the base drop.
            if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
            {
                return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
            }

            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }

        public override DropElementResult DropElementToThisElement(
            IModelElement element, string name = null, bool insideContainerArea = false,
            PointF position = default(PointF))
        {
            // The check is repeated with insideContainerArea set to false and no position.
            if (CanBeElementDroppedToThisElement(element, name, false))
            {
                // The pattern match rejects null, so a null element that passed the check falls
                // through to the base drop.
                if (element is SysMLRequirementDefinition definition)
                {
                    var model = ModelElement;
                    // The previous definition is kept so the result can report it together with
                    // the property name and the changed model.
                    IModelElement old = model.Definition;
                    model.Definition = definition;

                    return new DropElementResult("Definition", old, model);
                }
            }

            return base.DropElementToThisElement(element, name, insideContainerArea, position);
        }

        #endregion
    }
}
