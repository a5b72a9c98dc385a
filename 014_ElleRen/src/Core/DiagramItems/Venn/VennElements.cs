// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Venn;

    /// <summary>
    /// A Venn set in the model. It adds no details of its own: SaveDetail writes nothing and
    /// SetDetailsFromXElement reads nothing, so only what the base class stores persists.
    /// </summary>
    [Serializable]
    public class VennCircle : ModelElement<global::ElleRen.Core.DiagramItems.Venn.ConcreteVennCircle>
    {
        /// <summary>
        /// TypeName returns this name for every circle.
        /// </summary>
        public const string ElementTypeName = "venn-circle";

        public override string TypeName => ElementTypeName;

        protected VennCircle() { }

        public VennCircle(Project project, string name) : base(project, name) { }

        public VennCircle(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The new circle shape is tied to this element and placed at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Venn.ConcreteVennCircle CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Venn.ConcreteVennCircle(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The shape of a VennCircle. It draws an ellipse that fills its bounds, with the name centred
    /// on top.
    /// </summary>
    [Serializable]
    public class ConcreteVennCircle : ConcreteEntity<global::ElleRen.Core.DiagramItems.Venn.VennCircle>
    {
        protected ConcreteVennCircle() { }

        public ConcreteVennCircle(global::ElleRen.Core.DiagramItems.Venn.VennCircle item) : base(item) { }

        public ConcreteVennCircle(global::ElleRen.Core.DiagramItems.Venn.VennCircle item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the circle.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        /// <summary>A set: a circle (an ellipse in its bounds) with its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The ellipse is drawn before the texts, so the name stays on top of the circle.
            DrawEllipse(drawer, param, Bounds);
            DrawTexts(drawer, param);
        }

        /// <summary>
        /// No shape details are saved beyond the base class.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// A free text in a Venn diagram. Like VennCircle, it saves and loads no details of its own.
    /// </summary>
    [Serializable]
    public class VennLabel : ModelElement<global::ElleRen.Core.DiagramItems.Venn.ConcreteVennLabel>
    {
        public const string ElementTypeName = "venn-label";

        public override string TypeName => ElementTypeName;

        protected VennLabel() { }

        public VennLabel(Project project, string name) : base(project, name) { }

        public VennLabel(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The new label shape is tied to this element and placed at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Venn.ConcreteVennLabel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Venn.ConcreteVennLabel(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The shape of a VennLabel. It uses the same centred layout as the circle but draws no outline
    /// or fill.
    /// </summary>
    [Serializable]
    public class ConcreteVennLabel : ConcreteEntity<global::ElleRen.Core.DiagramItems.Venn.VennLabel>
    {
        protected ConcreteVennLabel() { }

        public ConcreteVennLabel(global::ElleRen.Core.DiagramItems.Venn.VennLabel item) : base(item) { }

        public ConcreteVennLabel(global::ElleRen.Core.DiagramItems.Venn.VennLabel item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the label.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        /// <summary>A label: its text alone.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Only the texts are drawn, so the label has no visible frame.
            DrawTexts(drawer, param);
        }

        /// <summary>
        /// No shape details are saved beyond the base class.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
