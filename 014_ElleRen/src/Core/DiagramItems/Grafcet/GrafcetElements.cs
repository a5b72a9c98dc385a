// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Grafcet;

    /// <summary>
    /// GrafcetAction is the model side of an action and the only model class here with a setting of
    /// its own, ActionType, which it saves and reads back in a child element; the box drawn on a
    /// diagram is a ConcreteGrafcetAction.
    /// </summary>
    [Serializable]
    public class GrafcetAction : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction>
    {
        /// <summary>
        /// TypeName returns this constant, so any code that matches on the type name and this class
        /// share the single string "grafcet-action".
        /// </summary>
        public const string ElementTypeName = "grafcet-action";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected, so only derived classes can build an action without a project and a name.
        /// </summary>
        protected GrafcetAction() { }

        public GrafcetAction(Project project, string name) : base(project, name) { }

        public GrafcetAction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>When the action runs: while its step is active (standard), on the step's activation, deactivation or an event, under a condition, or as a forcing order.</summary>
        public ActionType ActionType { get; set; }

        /// <summary>
        /// The global:: prefix resolves the type from the root namespace. The given bounds are
        /// passed on, so a new action box appears where it was placed; the connector and transition
        /// factories further down do not pass their bounds on.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // The element and attribute names written here are the ones SetDetailsFromXElement
            // looks up; renaming them on one side only would stop the saved type from being found
            // on reading.
            xw.WriteStartElement("grafcet-action");
            // Enum ToString writes the member's name, for example OnEvent, so the file holds a
            // name rather than a number.
            xw.WriteAttributeString("type", ActionType.ToString());
            // Closes the child element, which puts the writer back at the nesting level it had
            // when SaveDetail was entered.
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The null-conditional chain means a file without a grafcet-action child, or without
            // its type attribute, does not throw here: a null attribute goes to GetValue, and the
            // current ActionType is passed to ParseEnum alongside the text.
            ActionType = Parsers.ParseEnum(SimXmlReader.GetValue(elem.Element("grafcet-action")?.Attribute("type")), ActionType);
        }
    }

    /// <summary>
    /// ConcreteGrafcetAction is the diagram box for an action and the only class in this file that
    /// overrides DrawElement.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetAction : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction>
    {
        /// <summary>
        /// Protected, so only derived classes can create a box with no model element.
        /// </summary>
        protected ConcreteGrafcetAction() { }

        public ConcreteGrafcetAction(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction item) : base(item) { }

        /// <summary>
        /// This is the constructor GrafcetAction.CreateTypedDiagramElement calls, with the bounds
        /// it was given.
        /// </summary>
        public ConcreteGrafcetAction(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing, because the action's type belongs to the model element and is saved by
        /// GrafcetAction.SaveDetail.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }

        /// <summary>
        /// A box with the action's name. Its type is marked at its left: an arrow up on the step's
        /// activation, down on its deactivation, right on an event, a diamond for a condition; a
        /// forcing order has a double frame.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The resolved style supplies the border color that fills the marks and is also used
            // for the inner frame of a forcing order.
            var style = param.GetStyle(Style);
            // The local copy of the bounds is later narrowed to the text area when a mark is
            // drawn. The element's Bounds are not changed.
            RectangleF b = Bounds;
            // The outer box is drawn first, so the mark, the inner frame and the name all land on
            // top of it.
            DrawRectangle(drawer, param, b);
            // Clamps the mark's side to between 0 and 16, which leaves at least 4 above and below
            // it. A height of 30 gives 16, a height of 20 gives 12, and a height of 6 gives 0
            // rather than a negative size.
            float size = Math.Max(0, Math.Min(16, b.Height - 8));
            // The mark sits 4 in from the left edge and is centered vertically. With a height of
            // 30 and a side of 16, its top is at Y + 7.
            var mark = new RectangleF(b.X + 4, b.Y + (b.Height - size) / 2, size, size);
            // Standard, ForcingOrder and any other value give no points. A forcing order is drawn
            // by the frame branch below instead of by a mark.
            PointF[] points = ModelElement.ActionType switch
            {
                ActionType.OnActivation => ShapeLibrary.GetUpArrowPoints(mark),
                ActionType.OnDeactivation => ShapeLibrary.GetDownArrowPoints(mark),
                ActionType.OnEvent => ShapeLibrary.GetRightArrowPoints(mark),
                ActionType.Conditional => ShapeLibrary.GetDiamondShapePoints(mark),
                _ => null,
            };
            // Only a filled mark narrows the text area. For a standard action the name is centered
            // over the whole box.
            if (points != null)
            {
                // The brush is disposed when this if block ends, after the fill has used it.
                using var brush = new SolidBrush(style.Border.BorderColor);
                // The polygon is filled and not outlined, so a mark drawn with a side of 0 leaves
                // nothing visible.
                drawer.FillPolygon(brush, points);
                // The text area starts at the mark's right edge. With X at 0 and a box 100 wide,
                // the mark spans 4 to 20, so the name is centered in the 80 that remain and does
                // not overlap the mark.
                b = new RectangleF(mark.Right, b.Y, b.Right - mark.Right, b.Height);
            }
            else if (ModelElement.ActionType == ActionType.ForcingOrder)
            {
                // The path is disposed at the end of this branch, after the border has been drawn.
                using var frame = new GraphicsPath();
                // Inset by 3 on every side. A box at 0,0 that is 100 by 30 gets an inner frame at
                // 3,3 that is 94 by 24; together with the outer border this gives the double
                // frame.
                frame.AddRectangle(RectangleF.Inflate(b, -3, -3));
                // The inner frame is stroked with the element's own style. The text area is left
                // at the full box, so the name is centered across the frame.
                drawer.DrawPathBorder(style, frame, b);
            }
            // The name is drawn last so it sits above the mark and the frames. b is the narrowed
            // area when a mark was filled and the whole box otherwise.
            DrawOtherTextInNameStyle(drawer, param, GetDisplayedName(), b, DiagramDrawer.CenterAlignmentFormat);
        }
    }

    /// <summary>
    /// GrafcetActionConnector derives from AbstractRelation, unlike the entity classes around it,
    /// and it writes no details of its own.
    /// </summary>
    [Serializable]
    public class GrafcetActionConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetActionConnector>
    {
        public const string ElementTypeName = "grafcet-action-connector";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected, so only derived classes can build a connector without a project and a name.
        /// </summary>
        protected GrafcetActionConnector() { }

        public GrafcetActionConnector(Project project, string name) : base(project, name) { }

        public GrafcetActionConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is not used. The concrete connector is built from the model element
        /// alone, through its one-argument constructor.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetActionConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetActionConnector(this);

        /// <summary>
        /// Writes nothing, so only what the base class writes is saved for a connector.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// ConcreteGrafcetActionConnector has constructors that take no bounds, which fits the factory
    /// above.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetActionConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetActionConnector>
    {
        protected ConcreteGrafcetActionConnector() { }

        public ConcreteGrafcetActionConnector(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetActionConnector item) : base(item) { }
    }

    /// <summary>
    /// GrafcetAnd has no state of its own. Both of its detail methods are empty, so saving and
    /// loading stay in step.
    /// </summary>
    [Serializable]
    public class GrafcetAnd : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAnd>
    {
        public const string ElementTypeName = "grafcet-and";

        public override string TypeName => ElementTypeName;

        protected GrafcetAnd() { }

        public GrafcetAnd(Project project, string name) : base(project, name) { }

        public GrafcetAnd(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Unlike the relation factories, this passes the bounds on to the diagram box.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAnd CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAnd(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetAnd overrides no drawing method, so it is drawn by whatever ConcreteEntity
    /// provides.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetAnd : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAnd>
    {
        protected ConcreteGrafcetAnd() { }

        public ConcreteGrafcetAnd(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAnd item) : base(item) { }

        public ConcreteGrafcetAnd(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAnd item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Empty, as for every concrete box in this file: they write no extra details.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetEnclosingStep is a plain model entity. Its difference from the other step kinds lies
    /// only in its class and in the type name it reports.
    /// </summary>
    [Serializable]
    public class GrafcetEnclosingStep : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetEnclosingStep>
    {
        /// <summary>
        /// Each class in this file reports its own string. Two classes sharing one would make them
        /// indistinguishable to code that matches on TypeName.
        /// </summary>
        public const string ElementTypeName = "grafcet-enclosing-step";

        public override string TypeName => ElementTypeName;

        protected GrafcetEnclosingStep() { }

        public GrafcetEnclosingStep(Project project, string name) : base(project, name) { }

        public GrafcetEnclosingStep(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetEnclosingStep CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetEnclosingStep(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetEnclosingStep is the diagram box for an enclosing step, with no behavior
    /// added to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetEnclosingStep : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetEnclosingStep>
    {
        protected ConcreteGrafcetEnclosingStep() { }

        public ConcreteGrafcetEnclosingStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetEnclosingStep item) : base(item) { }

        public ConcreteGrafcetEnclosingStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetEnclosingStep item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetInitialEnclosingStep is a separate class and not a flag on GrafcetEnclosingStep, so
    /// the initial kind is told apart by its type and by "grafcet-initial-enclosing-step".
    /// </summary>
    [Serializable]
    public class GrafcetInitialEnclosingStep : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialEnclosingStep>
    {
        public const string ElementTypeName = "grafcet-initial-enclosing-step";

        public override string TypeName => ElementTypeName;

        protected GrafcetInitialEnclosingStep() { }

        public GrafcetInitialEnclosingStep(Project project, string name) : base(project, name) { }

        public GrafcetInitialEnclosingStep(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialEnclosingStep CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialEnclosingStep(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, which matches SaveDetail writing nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteGrafcetInitialEnclosingStep : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialEnclosingStep>
    {
        protected ConcreteGrafcetInitialEnclosingStep() { }

        public ConcreteGrafcetInitialEnclosingStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialEnclosingStep item) : base(item) { }

        public ConcreteGrafcetInitialEnclosingStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialEnclosingStep item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetInitialStep is likewise its own class next to GrafcetRegularStep, instead of a
    /// setting of one step class.
    /// </summary>
    [Serializable]
    public class GrafcetInitialStep : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialStep>
    {
        public const string ElementTypeName = "grafcet-initial-step";

        public override string TypeName => ElementTypeName;

        protected GrafcetInitialStep() { }

        public GrafcetInitialStep(Project project, string name) : base(project, name) { }

        public GrafcetInitialStep(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialStep CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialStep(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetInitialStep is the diagram box for an initial step; it has no drawing
    /// override here.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetInitialStep : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialStep>
    {
        protected ConcreteGrafcetInitialStep() { }

        public ConcreteGrafcetInitialStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialStep item) : base(item) { }

        public ConcreteGrafcetInitialStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialStep item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetJump is a model entity with no details of its own, saved under "grafcet-jump".
    /// </summary>
    [Serializable]
    public class GrafcetJump : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetJump>
    {
        public const string ElementTypeName = "grafcet-jump";

        public override string TypeName => ElementTypeName;

        protected GrafcetJump() { }

        public GrafcetJump(Project project, string name) : base(project, name) { }

        public GrafcetJump(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetJump CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetJump(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetJump is the box for a jump and is built with the bounds from
    /// GrafcetJump.CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetJump : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetJump>
    {
        protected ConcreteGrafcetJump() { }

        public ConcreteGrafcetJump(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetJump item) : base(item) { }

        public ConcreteGrafcetJump(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetJump item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetMacroStep is a model entity with no saved details beyond those of its base.
    /// </summary>
    [Serializable]
    public class GrafcetMacroStep : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetMacroStep>
    {
        public const string ElementTypeName = "grafcet-macro-step";

        public override string TypeName => ElementTypeName;

        protected GrafcetMacroStep() { }

        public GrafcetMacroStep(Project project, string name) : base(project, name) { }

        public GrafcetMacroStep(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetMacroStep CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetMacroStep(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetMacroStep is the box for a macro step and adds nothing to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetMacroStep : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetMacroStep>
    {
        protected ConcreteGrafcetMacroStep() { }

        public ConcreteGrafcetMacroStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetMacroStep item) : base(item) { }

        public ConcreteGrafcetMacroStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetMacroStep item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetOr is the counterpart of GrafcetAnd, with the same empty save and load methods and
    /// its own type name, "grafcet-or".
    /// </summary>
    [Serializable]
    public class GrafcetOr : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetOr>
    {
        public const string ElementTypeName = "grafcet-or";

        public override string TypeName => ElementTypeName;

        protected GrafcetOr() { }

        public GrafcetOr(Project project, string name) : base(project, name) { }

        public GrafcetOr(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetOr CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetOr(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetOr is the box for an or element, drawn by the base class.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetOr : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetOr>
    {
        protected ConcreteGrafcetOr() { }

        public ConcreteGrafcetOr(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetOr item) : base(item) { }

        public ConcreteGrafcetOr(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetOr item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetRegularStep is the step kind without the initial marking that GrafcetInitialStep's
    /// separate class carries.
    /// </summary>
    [Serializable]
    public class GrafcetRegularStep : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetRegularStep>
    {
        public const string ElementTypeName = "grafcet-regular-step";

        public override string TypeName => ElementTypeName;

        protected GrafcetRegularStep() { }

        public GrafcetRegularStep(Project project, string name) : base(project, name) { }

        public GrafcetRegularStep(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetRegularStep CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetRegularStep(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetRegularStep is the box for a regular step, with no details written.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetRegularStep : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetRegularStep>
    {
        protected ConcreteGrafcetRegularStep() { }

        public ConcreteGrafcetRegularStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetRegularStep item) : base(item) { }

        public ConcreteGrafcetRegularStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetRegularStep item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetTaskStep is a model entity saved under "grafcet-task-step" with no details of its
    /// own.
    /// </summary>
    [Serializable]
    public class GrafcetTaskStep : ModelElement<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTaskStep>
    {
        public const string ElementTypeName = "grafcet-task-step";

        public override string TypeName => ElementTypeName;

        protected GrafcetTaskStep() { }

        public GrafcetTaskStep(Project project, string name) : base(project, name) { }

        public GrafcetTaskStep(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTaskStep CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTaskStep(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// ConcreteGrafcetTaskStep is the box for a task step, built with the bounds from its factory.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetTaskStep : ConcreteEntity<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTaskStep>
    {
        protected ConcreteGrafcetTaskStep() { }

        public ConcreteGrafcetTaskStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTaskStep item) : base(item) { }

        public ConcreteGrafcetTaskStep(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTaskStep item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// GrafcetTransition is, like GrafcetActionConnector, an AbstractRelation and not an entity. It
    /// writes no details of its own.
    /// </summary>
    [Serializable]
    public class GrafcetTransition : AbstractRelation<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTransition>
    {
        public const string ElementTypeName = "grafcet-transition";

        public override string TypeName => ElementTypeName;

        protected GrafcetTransition() { }

        public GrafcetTransition(Project project, string name) : base(project, name) { }

        public GrafcetTransition(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// As with the connector, the bounds are not passed on, and the concrete transition is made
        /// from the model element alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTransition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTransition(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// ConcreteGrafcetTransition is a ConcreteRelation with only the no-argument and model-element
    /// constructors, which matches the factory above.
    /// </summary>
    [Serializable]
    public class ConcreteGrafcetTransition : ConcreteRelation<global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTransition>
    {
        protected ConcreteGrafcetTransition() { }

        public ConcreteGrafcetTransition(global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTransition item) : base(item) { }
    }
