// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.PetriNet;

    /// <summary>
    /// Petri-net arc, modelled as a relation; its diagram form is a ConcretePnArc.
    /// </summary>
    [Serializable]
    public class PnArc : AbstractRelation<global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnArc>
    {
        /// <summary>
        /// This is the type string TypeName reports for every arc. Because it is a const, other
        /// assemblies that read it compile its value in, so changing it needs them rebuilt too.
        /// </summary>
        public const string ElementTypeName = "pn-arc";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected, so only subclasses or reflection can build an arc without a project and a
        /// name.
        /// </summary>
        protected PnArc() { }

        public PnArc(Project project, string name) : base(project, name) { }

        public PnArc(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is ignored. The arc's diagram form is built from the element alone
        /// through the one-argument constructor, unlike a place, which passes its bounds on.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnArc CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnArc(this);

        /// <summary>
        /// Writes nothing, since the class declares no fields of its own.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcretePnArc : ConcreteRelation<global::ElleRen.Core.DiagramItems.PetriNet.PnArc>
    {
        protected ConcretePnArc() { }

        /// <summary>
        /// Hands the model arc to the base, which the diagram form is generic over.
        /// </summary>
        public ConcretePnArc(global::ElleRen.Core.DiagramItems.PetriNet.PnArc item) : base(item) { }
    }

    /// <summary>
    /// Petri-net place, modelled as a plain model element rather than a relation, so its diagram
    /// form is an entity with bounds.
    /// </summary>
    [Serializable]
    public class PnPlace : ModelElement<global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnPlace>
    {
        public const string ElementTypeName = "pn-place";

        public override string TypeName => ElementTypeName;

        protected PnPlace() { }

        public PnPlace(Project project, string name) : base(project, name) { }

        public PnPlace(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the requested bounds through, so the place is drawn where it was asked for.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnPlace CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnPlace(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, matching SaveDetail, which writes nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcretePnPlace : ConcreteEntity<global::ElleRen.Core.DiagramItems.PetriNet.PnPlace>
    {
        protected ConcretePnPlace() { }

        public ConcretePnPlace(global::ElleRen.Core.DiagramItems.PetriNet.PnPlace item) : base(item) { }

        /// <summary>
        /// PnPlace.CreateTypedDiagramElement uses this constructor. The one without bounds leaves
        /// them to the base.
        /// </summary>
        public ConcretePnPlace(global::ElleRen.Core.DiagramItems.PetriNet.PnPlace item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// The diagram form writes no details of its own.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Petri-net transition, built the same way as PnArc and told apart only by its type string and
    /// its concrete class.
    /// </summary>
    [Serializable]
    public class PnTransition : AbstractRelation<global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnTransition>
    {
        public const string ElementTypeName = "pn-transition";

        public override string TypeName => ElementTypeName;

        protected PnTransition() { }

        public PnTransition(Project project, string name) : base(project, name) { }

        public PnTransition(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Like PnArc, it drops the bounds and builds its diagram form from the element alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnTransition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.PetriNet.ConcretePnTransition(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcretePnTransition : ConcreteRelation<global::ElleRen.Core.DiagramItems.PetriNet.PnTransition>
    {
        protected ConcretePnTransition() { }

        public ConcretePnTransition(global::ElleRen.Core.DiagramItems.PetriNet.PnTransition item) : base(item) { }
    }
