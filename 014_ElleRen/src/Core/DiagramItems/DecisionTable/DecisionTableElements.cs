// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.DecisionTable;

    /// <summary>
    /// The model element for a decision table; it writes and reads no details of its own, and its
    /// shapes are ConcreteDecisionTableElement entities.
    /// </summary>
    [Serializable]
    public class DecisionTableElement : ModelElement<global::ElleRen.Core.DiagramItems.DecisionTable.ConcreteDecisionTableElement>
    {
        public const string ElementTypeName = "decision-table";

        public override string TypeName => ElementTypeName;

        protected DecisionTableElement() { }

        public DecisionTableElement(Project project, string name) : base(project, name) { }

        public DecisionTableElement(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call makes a new shape bound to this element at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.DecisionTable.ConcreteDecisionTableElement CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.DecisionTable.ConcreteDecisionTableElement(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// An empty override: this kind reads nothing of its own from the element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The diagram shape for a DecisionTableElement; it adds nothing to ConcreteEntity and saves no
    /// details.
    /// </summary>
    [Serializable]
    public class ConcreteDecisionTableElement : ConcreteEntity<global::ElleRen.Core.DiagramItems.DecisionTable.DecisionTableElement>
    {
        protected ConcreteDecisionTableElement() { }

        /// <summary>
        /// Without bounds, placement is left to the base entity.
        /// </summary>
        public ConcreteDecisionTableElement(global::ElleRen.Core.DiagramItems.DecisionTable.DecisionTableElement item) : base(item) { }

        public ConcreteDecisionTableElement(global::ElleRen.Core.DiagramItems.DecisionTable.DecisionTableElement item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
