/*
 * Defines two UML model element types. UmlSwimlane is a container element that may only nest
 * UmlEntity and UmlComment items, starts at 600 by 200 at the origin, and has its bounds kept from
 * a negative X. UmlRequiredInterface is a relation whose concrete diagram element is built without
 * using the requested bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;
using System.Collections.ObjectModel;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable()]
    public class UmlSwimlane : ModelElement<ConcreteUmlSwimlane>, IUmlEntity
    {
        /// <summary>
        /// Shared by every swimlane. AllowedNestedItems hands out a read-only wrapper over this
        /// list, so callers can see only these two types and cannot change them.
        /// </summary>
        private static List<Type> allowedTypes = new List<Type>() {
            typeof(UmlEntity),
            typeof(UmlComment)
            };
        

        #region Properties
        public override string TypeName { get { return "swimlane"; } }

        public override bool IsContainer { get { return true; } }
        #endregion


        protected UmlSwimlane() { }

        public UmlSwimlane(Project project, string name) : base(project, name) { }

        public UmlSwimlane(Project project, String name, string id) : base(project, name, id) { }


        public RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 600, 200);
        }
        /// <summary>
        /// Only the X coordinate is clamped. For example, (-15, 40, 600, 200) becomes (0, 40, 600,
        /// 200), so the lane shifts right rather than shrinking. A negative Y passes through
        /// unchanged.
        /// </summary>
        public RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            if(bounds.X < 0)
                return new RectangleF(0, bounds.Y, bounds.Width, bounds.Height);

            return bounds;
        }
        public override ConcreteUmlSwimlane CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlSwimlane(this, bounds);
        }
        public override void SaveDetail(XmlTextWriter xw)
        {
            
        }
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }

        public override ReadOnlyCollection<Type> AllowedNestedItems {
            get {
                return allowedTypes.AsReadOnly();
            }
        }
    }



    [Serializable()]
    public class UmlRequiredInterface : AbstractRelation
    {
        public override string TypeName { get { return "uml-required-interface"; } }

        
        protected UmlRequiredInterface() { }

        public UmlRequiredInterface(Project project, string name) : base(project, name) { }

        public UmlRequiredInterface(Project project, string name, string id) : base(project, name, id) { }


        /// <summary>
        /// The bounds argument is not passed on; the concrete element is built from the relation
        /// alone.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlRequiredInterface(this);
        }
        public override void SaveDetail(XmlTextWriter xw)
        {
            
        }
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            
        }
    }
}
