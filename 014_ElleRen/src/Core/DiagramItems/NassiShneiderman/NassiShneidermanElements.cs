// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.NassiShneiderman;

    /// <summary>
    /// Declares the Nassi–Shneiderman structogram elements: a plain block, a statement, a call, a
    /// decision, a parallel block and a loop, each a model class paired with the shape that draws
    /// it. Every model class builds its shape with the bounds it is given. Each shape chooses where
    /// its name goes in CalculateLayoutInternal: centred for the block, statement and call, in a
    /// top header for the decision and parallel block, and at the top or bottom for the loop. The
    /// decision, parallel block, call and loop draw the inherited box first and then add their own
    /// lines, several of them at afterNameLineY. Only the loop stores a detail of its own, its
    /// NsdLoopType.
    /// </summary>
    [Serializable]
    public class NsdBlock : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdBlock>
    {
        /// <summary>
        /// TypeName hands back this constant for every block; each element kind in this file has
        /// its own string.
        /// </summary>
        public const string ElementTypeName = "nsd-block";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Leaves project, name and id unset and can be called only from this class or a subclass.
        /// </summary>
        protected NsdBlock() { }

        public NsdBlock(Project project, string name) : base(project, name) { }

        public NsdBlock(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the requested bounds to the shape, as every model class in this file does.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdBlock CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdBlock(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing is read back, in step with the empty SaveDetail.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Has no DrawElement override, so the block is painted by the inherited entity drawing, with
    /// the name centred by the layout below.
    /// </summary>
    [Serializable]
    public class ConcreteNsdBlock : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdBlock>
    {
        protected ConcreteNsdBlock() { }

        public ConcreteNsdBlock(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdBlock item) : base(item) { }

        public ConcreteNsdBlock(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdBlock item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the block.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdConcurrent : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdConcurrent>
    {
        public const string ElementTypeName = "nsd-concurrent";

        public override string TypeName => ElementTypeName;

        protected NsdConcurrent() { }

        public NsdConcurrent(Project project, string name) : base(project, name) { }

        public NsdConcurrent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdConcurrent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdConcurrent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdConcurrent : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdConcurrent>
    {
        protected ConcreteNsdConcurrent() { }

        public ConcreteNsdConcurrent(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdConcurrent item) : base(item) { }

        public ConcreteNsdConcurrent(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdConcurrent item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name at the top of the parallel block, in its header.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardTopLayout(drawer);

        /// <summary>A parallel block: a box whose header holds its name between two slanted lines down from its top corners.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The inherited drawing comes first; the three lines below are then painted over it.
            base.DrawElement(drawer, param);
            ItemStyle style = param.GetStyle(Style);
            // The slant is at most 20 units wide and a quarter of the width on narrow boxes: a
            // width of 60 gives 15, and a width of 200 gives 20.
            float inset = Math.Min(20, Bounds.Width / 4);
            // Runs from the top-left corner down and inward to afterNameLineY; the next line
            // mirrors it from the top-right corner.
            drawer.DrawLine(style, Bounds.X, Bounds.Y, Bounds.X + inset, afterNameLineY);
            drawer.DrawLine(style, Bounds.Right, Bounds.Y, Bounds.Right - inset, afterNameLineY);
            // Closes the header across the full width, at the same y where both slanted lines end.
            drawer.DrawLine(style, Bounds.X, afterNameLineY, Bounds.Right, afterNameLineY);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdCondition : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdCondition>
    {
        public const string ElementTypeName = "nsd-condition";

        public override string TypeName => ElementTypeName;

        protected NsdCondition() { }

        public NsdCondition(Project project, string name) : base(project, name) { }

        public NsdCondition(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdCondition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdCondition(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdCondition : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdCondition>
    {
        protected ConcreteNsdCondition() { }

        public ConcreteNsdCondition(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdCondition item) : base(item) { }

        public ConcreteNsdCondition(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdCondition item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name at the top of the decision, in its header.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardTopLayout(drawer);

        /// <summary>A decision: a box whose header holds the condition between two lines running from its top corners to the header's bottom middle.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            base.DrawElement(drawer, param);
            ItemStyle style = param.GetStyle(Style);
            // Both slanted lines meet here, halfway across and at afterNameLineY: for Bounds X 0
            // and width 100 they meet at x 50.
            PointF middle = new PointF(Bounds.X + Bounds.Width / 2, afterNameLineY);
            drawer.DrawLine(style, new PointF(Bounds.X, Bounds.Y), middle);
            drawer.DrawLine(style, new PointF(Bounds.Right, Bounds.Y), middle);
            // The full-width line under the header, at the same y as the point where the slanted
            // lines meet.
            drawer.DrawLine(style, Bounds.X, afterNameLineY, Bounds.Right, afterNameLineY);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdFunction : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdFunction>
    {
        public const string ElementTypeName = "nsd-function";

        public override string TypeName => ElementTypeName;

        protected NsdFunction() { }

        public NsdFunction(Project project, string name) : base(project, name) { }

        public NsdFunction(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdFunction CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdFunction(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNsdFunction : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdFunction>
    {
        protected ConcreteNsdFunction() { }

        public ConcreteNsdFunction(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdFunction item) : base(item) { }

        public ConcreteNsdFunction(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdFunction item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the call.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        /// <summary>A call: a box with a second line inside each side.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The inherited box comes first; the two inner lines are then drawn over it.
            base.DrawElement(drawer, param);
            drawer.DrawLine(param.GetStyle(Style), Bounds.X + 8, Bounds.Y, Bounds.X + 8, Bounds.Bottom);
            drawer.DrawLine(param.GetStyle(Style), Bounds.Right - 8, Bounds.Y, Bounds.Right - 8, Bounds.Bottom);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdLoop : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdLoop>
    {
        /// <summary>
        /// The same text as the section name that SaveDetail and SetDetailsFromXElement use, though
        /// both spell it out instead of using this constant.
        /// </summary>
        public const string ElementTypeName = "nsd-loop";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Decides both the layout and the drawing of the loop's shape: NsdLoopType.After moves the
        /// condition to the bottom, and any other value keeps it at the top.
        /// </summary>
        public NsdLoopType Type { get; set; }

        protected NsdLoop() { }

        public NsdLoop(Project project, string name) : base(project, name) { }

        public NsdLoop(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdLoop CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdLoop(this, bounds);

        /// <summary>Writes whether the loop tests before or after its body.</summary>
        public override void SaveDetail(XmlTextWriter xw) => ElementDetails.Save(xw, "nsd-loop", ("type", Type));

        /// <summary>Reads what SaveDetail wrote; a file without it keeps the default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The section and key names here must stay the same as those SaveDetail writes, or a
            // saved loop type would not be found on load.
            Type = Parsers.ParseEnum(ElementDetails.Get(elem, "nsd-loop", "type"), Type);
        }
    }

    [Serializable]
    public class ConcreteNsdLoop : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop>
    {
        protected ConcreteNsdLoop() { }

        public ConcreteNsdLoop(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop item) : base(item) { }

        public ConcreteNsdLoop(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdLoop item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The condition in the header band: at the top, or at the bottom for a loop that tests after its body.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) =>
            ModelElement.Type == NsdLoopType.After ? CalculateStandardBottomLayout(drawer) : CalculateStandardTopLayout(drawer);

        /// <summary>A loop: a box with its body set in from the left, beside the band that holds the condition.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            base.DrawElement(drawer, param);
            ItemStyle style = param.GetStyle(Style);
            // The body starts min(20, width / 4) in from the left edge: X 10 with width 100 gives
            // 30, and X 10 with width 40 gives 20.
            float left = Bounds.X + Math.Min(20, Bounds.Width / 4);
            bool testsAfter = ModelElement.Type == NsdLoopType.After;
            // For a loop that tests after its body, the band line sits above the name, one top
            // padding above NameBounds; otherwise it sits at afterNameLineY under the header.
            float band = testsAfter ? NameBounds.Top - Style.Padding.Top : afterNameLineY;
            // Runs only from the body's left edge to the right side, so it does not cross the
            // strip to the left of the body.
            drawer.DrawLine(style, left, band, Bounds.Right, band);
            // The body's left edge: from the top down to the band when the loop tests after, and
            // from the band down to the bottom otherwise, so the strip and the band form an L
            // around the body.
            drawer.DrawLine(style, left, testsAfter ? Bounds.Y : band, left, testsAfter ? band : Bounds.Bottom);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class NsdProcess : ModelElement<global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdProcess>
    {
        public const string ElementTypeName = "nsd-process";

        public override string TypeName => ElementTypeName;

        protected NsdProcess() { }

        public NsdProcess(Project project, string name) : base(project, name) { }

        public NsdProcess(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.NassiShneiderman.ConcreteNsdProcess(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Like ConcreteNsdBlock, it overrides no DrawElement and keeps the inherited drawing, with the
    /// name centred.
    /// </summary>
    [Serializable]
    public class ConcreteNsdProcess : ConcreteEntity<global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdProcess>
    {
        protected ConcreteNsdProcess() { }

        public ConcreteNsdProcess(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdProcess item) : base(item) { }

        public ConcreteNsdProcess(global::ElleRen.Core.DiagramItems.NassiShneiderman.NsdProcess item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the statement.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
