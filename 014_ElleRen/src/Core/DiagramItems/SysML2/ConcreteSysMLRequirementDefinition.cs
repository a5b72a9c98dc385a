/*
 * Supplies a generic base for requirement definition nodes, which only forwards its constructors
 * to ConcreteSysMLDefinitionNode. It also supplies the concrete requirement definition, whose load
 * and save leave all work to that chain.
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
    // Base for concrete requirement definitions.
    public abstract class ConcreteSysMLRequirementDefinition<T> : ConcreteSysMLDefinitionNode<T>
        where T : class, IModelElement
    {
        /// <summary>
        /// T is restricted to reference types that implement IModelElement.
        /// </summary>
        protected ConcreteSysMLRequirementDefinition()
        {
        }

        protected ConcreteSysMLRequirementDefinition(T item)
            : base(item)
        {
        }

        protected ConcreteSysMLRequirementDefinition(T item, RectangleF bounds)
            : base(item, bounds)
        {
        }
    }

    // Concrete requirement definition.
    public class ConcreteSysMLRequirementDefinition : ConcreteSysMLRequirementDefinition<SysMLRequirementDefinition>
    {
        #region LOD0

        public ConcreteSysMLRequirementDefinition()
        {
        }

        public ConcreteSysMLRequirementDefinition(SysMLRequirementDefinition item)
            : base(item)
        {
        }

        public ConcreteSysMLRequirementDefinition(SysMLRequirementDefinition item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// Delegates entirely to the base; no extra data is read.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            base.LoadItemDetails(reader, elem);
        }

        /// <summary>
        /// Delegates entirely to the base; no extra data is written.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
            base.SaveDetails(xw);
        }

        #endregion
    }
}
