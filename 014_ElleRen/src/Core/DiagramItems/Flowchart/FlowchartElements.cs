// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Flowchart;

    /// <summary>
    /// Model element for the AlternateProcess shape, paired with ConcreteAlternateProcess through
    /// the generic argument. It keeps no details of its own, so its save and load overrides are
    /// empty.
    /// </summary>
    [Serializable]
    public class AlternateProcess : ModelElement<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteAlternateProcess>
    {
        /// <summary>
        /// TypeName returns this string. Card and Collate below each have their own, so the three
        /// element kinds stay apart.
        /// </summary>
        public const string ElementTypeName = "flowchart-alternate-process";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected and parameterless, so only subclasses and reflection-based creation can build
        /// an element without a project and name.
        /// </summary>
        protected AlternateProcess() { }

        public AlternateProcess(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Takes the id as given, where the two-argument form leaves it to the base class.
        /// </summary>
        public AlternateProcess(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds the diagram shape for this element at the given bounds. It uses the two-argument
        /// constructor, so the shape is linked back to this element from the start.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Flowchart.ConcreteAlternateProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Flowchart.ConcreteAlternateProcess(this, bounds);

        /// <summary>
        /// Writes nothing, so the element adds no detail node when saved.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Ignores elem, so a load leaves the element's fields as they were.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Unlike the other flowchart shapes in this namespace, this derives from ConcreteEntity rather
    /// than ConcreteShapedEntity. It sets no shape path or default bounds and draws the way
    /// ConcreteEntity does.
    /// </summary>
    [Serializable]
    public class ConcreteAlternateProcess : ConcreteEntity<global::ElleRen.Core.DiagramItems.Flowchart.AlternateProcess>
    {
        protected ConcreteAlternateProcess() { }

        public ConcreteAlternateProcess(global::ElleRen.Core.DiagramItems.Flowchart.AlternateProcess item) : base(item) { }

        /// <summary>
        /// This is the constructor CreateTypedDiagramElement calls.
        /// </summary>
        public ConcreteAlternateProcess(global::ElleRen.Core.DiagramItems.Flowchart.AlternateProcess item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// No diagram-level details are written for this shape.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Same pattern as AlternateProcess, with type name "flowchart-card" and no details to save or
    /// load.
    /// </summary>
    [Serializable]
    public class Card : ModelElement<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCard>
    {
        public const string ElementTypeName = "flowchart-card";

        public override string TypeName => ElementTypeName;

        protected Card() { }

        public Card(Project project, string name) : base(project, name) { }

        public Card(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCard CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCard(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram shape for Card. Like ConcreteAlternateProcess, it draws as a plain ConcreteEntity
    /// and saves nothing extra.
    /// </summary>
    [Serializable]
    public class ConcreteCard : ConcreteEntity<global::ElleRen.Core.DiagramItems.Flowchart.Card>
    {
        protected ConcreteCard() { }

        public ConcreteCard(global::ElleRen.Core.DiagramItems.Flowchart.Card item) : base(item) { }

        public ConcreteCard(global::ElleRen.Core.DiagramItems.Flowchart.Card item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Same pattern again, with type name "flowchart-collate" and empty save and load.
    /// </summary>
    [Serializable]
    public class Collate : ModelElement<global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCollate>
    {
        public const string ElementTypeName = "flowchart-collate";

        public override string TypeName => ElementTypeName;

        protected Collate() { }

        public Collate(Project project, string name) : base(project, name) { }

        public Collate(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCollate CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Flowchart.ConcreteCollate(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram shape for Collate, with no shape path, default bounds or saved details of its own.
    /// </summary>
    [Serializable]
    public class ConcreteCollate : ConcreteEntity<global::ElleRen.Core.DiagramItems.Flowchart.Collate>
    {
        protected ConcreteCollate() { }

        public ConcreteCollate(global::ElleRen.Core.DiagramItems.Flowchart.Collate item) : base(item) { }

        public ConcreteCollate(global::ElleRen.Core.DiagramItems.Flowchart.Collate item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
