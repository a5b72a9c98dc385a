// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.MindMapping;

    /// <summary>
    /// Declares the mind map's model elements and the shapes that draw them: an edge between
    /// topics, a topic node, and the shape for the central topic, which shows a MindMapStart. Each
    /// model class builds its shape in CreateTypedDiagramElement. A shape takes its text position
    /// from CalculateLayoutInternal and paints itself in DrawElement, and the two node shapes also
    /// carry an IsCollapsed flag. None of these classes reads or writes details of its own: every
    /// SaveDetail, SetDetailsFromXElement and SaveDetails here is empty.
    /// </summary>
    [Serializable]
    public class MindMapEdge : AbstractRelation<global::ElleRen.Core.DiagramItems.MindMapping.ConcreteMindMapEdge>
    {
        /// <summary>
        /// TypeName returns this constant for every edge, so the string and the override cannot
        /// drift apart.
        /// </summary>
        public const string ElementTypeName = "mind-map-edge";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Leaves project, name and id unset; only this class and its subclasses can call it.
        /// </summary>
        protected MindMapEdge() { }

        public MindMapEdge(Project project, string name) : base(project, name) { }

        public MindMapEdge(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are ignored: an edge shape is built from the model alone, unlike the node
        /// shapes below, which get the bounds they are given.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.MindMapping.ConcreteMindMapEdge CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.MindMapping.ConcreteMindMapEdge(this);

        /// <summary>
        /// An edge writes nothing beyond its base data; it has no SetDetailsFromXElement override,
        /// so loading goes through the inherited one.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteMindMapEdge : ConcreteRelation<global::ElleRen.Core.DiagramItems.MindMapping.MindMapEdge>
    {
        protected ConcreteMindMapEdge() { }

        public ConcreteMindMapEdge(global::ElleRen.Core.DiagramItems.MindMapping.MindMapEdge item) : base(item) { }

        /// <summary>A plain line from a topic to its subtopic, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Painted in this order so that the line, and then its name, lie over the selection
            // mark.
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            DrawRelationshipTexts(drawer, param);
        }
    }

    [Serializable]
    public class MindMapNode : ModelElement<global::ElleRen.Core.DiagramItems.MindMapping.ConcreteMindMapNode>
    {
        public const string ElementTypeName = "mind-map-node";

        public override string TypeName => ElementTypeName;

        protected MindMapNode() { }

        public MindMapNode(Project project, string name) : base(project, name) { }

        public MindMapNode(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Hands the requested bounds to the shape's constructor, so the new topic shape starts at
        /// them.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.MindMapping.ConcreteMindMapNode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.MindMapping.ConcreteMindMapNode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing is read for a topic, in step with the empty SaveDetail above it.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteMindMapNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.MindMapping.MindMapNode>
    {
        protected ConcreteMindMapNode() { }

        /// <summary>Whether the node's subtree is folded away (the layout leaves its children out).</summary>
        public bool IsCollapsed { get; set; }

        /// <summary>
        /// IsCollapsed starts false on a new shape, as a bool property defaults to false.
        /// </summary>
        public ConcreteMindMapNode(global::ElleRen.Core.DiagramItems.MindMapping.MindMapNode item) : base(item) { }

        public ConcreteMindMapNode(global::ElleRen.Core.DiagramItems.MindMapping.MindMapNode item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the node.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        /// <summary>A topic: a box with round corners and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The outline goes first and the texts after, so the name is painted over the box.
            DrawRectangle(drawer, param, Bounds, 10);
            DrawTexts(drawer, param);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class ConcreteMindMapStart : ConcreteEntity<global::ElleRen.Core.DiagramItems.MindMapping.MindMapStart>
    {
        protected ConcreteMindMapStart() { }

        /// <summary>Whether the node's subtree is folded away (the layout leaves its children out).</summary>
        public bool IsCollapsed { get; set; }

        public ConcreteMindMapStart(global::ElleRen.Core.DiagramItems.MindMapping.MindMapStart item) : base(item) { }

        public ConcreteMindMapStart(global::ElleRen.Core.DiagramItems.MindMapping.MindMapStart item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the central topic.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        /// <summary>The central topic: an ellipse with its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The ellipse is drawn in Bounds, and the name is drawn after it so that it sits on
            // top.
            DrawEllipse(drawer, param, Bounds);
            DrawTexts(drawer, param);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
