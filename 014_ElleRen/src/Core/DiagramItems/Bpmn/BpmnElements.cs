// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Collections.ObjectModel;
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

namespace ElleRen.Core.DiagramItems.Bpmn;

    /// <summary>
    /// Model side of a BPMN association. It has no data of its own, so SaveDetail adds nothing to
    /// the element's entry and there is nothing for it to read back.
    /// </summary>
    [Serializable]
    public class BpmnAssociation : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnAssociation>
    {
        /// <summary>
        /// Key for this element kind. TypeName returns it, and as a const it can also be used
        /// wherever a compile-time string is needed.
        /// </summary>
        public const string ElementTypeName = "bpmn-association";

        public override string TypeName => ElementTypeName;

        protected BpmnAssociation() { }

        public BpmnAssociation(Project project, string name) : base(project, name) { }

        public BpmnAssociation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is not passed on; the association shape is built from the model
        /// element alone, like the other relation shapes in this file.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnAssociation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnAssociation(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Drawn form of a BpmnAssociation. Only the drawing is its own; everything else comes from
    /// ConcreteRelation.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnAssociation : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnAssociation>
    {
        protected ConcreteBpmnAssociation() { }

        public ConcreteBpmnAssociation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnAssociation item) : base(item) { }

        /// <summary>A dotted line, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The style is resolved once here and serves both the pen and nothing else; the texts
            // pick up their own styling.
            ItemStyle style = param.GetStyle(Style);
            // The selection highlight is painted first, so the dotted line lies over it instead of
            // being hidden by it.
            DrawSelection(drawer, param);
            // A pen in the style's border colour and width. The using block disposes it as soon as
            // the line is drawn, before the texts.
            using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                // DashPattern is used with the Custom dash style. The 2-on, 2-off pattern is
                // passed through FixDashPattern together with the border width, and the result
                // gives the dotted look.
                pen.DashStyle = DashStyle.Custom;
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 2, 2 });
                DrawRelationLine(drawer, param, pen);
            }
            // The name texts come last, so they sit on top of the line.
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// An event attached to an activity's border. It extends BpmnEvent, so it keeps all of the
    /// event's data, and its file entry adds only the cancel-activity flag.
    /// </summary>
    [Serializable]
    public class BpmnBoundaryEvent : BpmnEvent
    {
        /// <summary>
        /// new hides BpmnEvent.ElementTypeName. TypeName is overridden as well, so both the
        /// constant and the virtual property give the boundary event's own string.
        /// </summary>
        public new const string ElementTypeName = "bpmn-boundary-event";

        public override string TypeName => ElementTypeName;

        protected BpmnBoundaryEvent() { }

        public BpmnBoundaryEvent(Project project, string name) : base(project, name) { }

        public BpmnBoundaryEvent(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Whether the event interrupts (cancels) the activity it is attached to.</summary>
        public bool CancelActivity { get; set; } = true;

        /// <summary>
        /// The override must keep BpmnEvent's return type, ConcreteBpmnEvent, but the object it
        /// returns is the boundary-event shape with the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnEvent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnBoundaryEvent(this, bounds);

        /// <summary>
        /// cancel-activity is written only when it is false, the value that differs from the
        /// default; an interrupting boundary event adds no attribute at all.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // the attribute before the base's trigger elements
            if (!CancelActivity)
                xw.WriteAttributeString("cancel-activity", SimXmlWriter.BooleanToString(CancelActivity));
            // XmlTextWriter throws an InvalidOperationException for an attribute written after
            // child content. For that reason this call stays after the attribute.
            base.SaveDetail(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base reads timing, flags and triggers first. Only then is the boundary flag set,
            // so nothing the base does can overwrite it.
            base.SetDetailsFromXElement(reader, elem);
            // A missing attribute means true, which mirrors SaveDetail leaving the attribute out
            // when true. An entry without cancel-activity loads as interrupting; an entry carrying
            // the written false value loads as non-interrupting.
            CancelActivity = elem.Attribute("cancel-activity") == null || SimXmlReader.GetBoolean(elem.Attribute("cancel-activity"));
        }
    }

    /// <summary>A boundary event as drawn: an event shape attached to the border of an activity.</summary>
    [Serializable]
    public class ConcreteBpmnBoundaryEvent : ConcreteBpmnEvent
    {
        protected ConcreteBpmnBoundaryEvent() { }

        /// <summary>
        /// Typed to BpmnBoundaryEvent, so only a boundary event can back this shape. Everything
        /// else is passed on to ConcreteBpmnEvent unchanged.
        /// </summary>
        public ConcreteBpmnBoundaryEvent(global::ElleRen.Core.DiagramItems.Bpmn.BpmnBoundaryEvent item) : base(item) { }

        public ConcreteBpmnBoundaryEvent(global::ElleRen.Core.DiagramItems.Bpmn.BpmnBoundaryEvent item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Circle shape used for events. The boundary-event shape inherits it without changes, so the
    /// layout, outline and drawing here apply to both.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnEvent>
    {
        protected ConcreteBpmnEvent() { }

        public ConcreteBpmnEvent(global::ElleRen.Core.DiagramItems.Bpmn.BpmnEvent item) : base(item) { }

        public ConcreteBpmnEvent(global::ElleRen.Core.DiagramItems.Bpmn.BpmnEvent item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// New events are 40 by 40, and DrawElement draws its ellipses in these bounds, so a new
        /// event shows as a circle.
        /// </summary>
        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 40, 40);

        /// <summary>The name stands under the shape, three times as wide as it; the outline takes it in.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // The name box is centred under the circle. It starts one width to the left and is
            // three widths wide. For bounds (100, 50, 40, 40) it is x 60, y 90, width 120, with
            // height 0 as passed.
            var layout = CalculateStandardCenterLayout(drawer, new RectangleF(Bounds.X - Bounds.Width, Bounds.Bottom, Bounds.Width * 3, 0));
            // The layout has just moved NameBounds, which CalculateOutlineBounds takes in, so the
            // outline must be worked out again; otherwise it would still hold the old name
            // position.
            InvalidateOutlineBounds();
            return layout;
        }

        /// <summary>
        /// The union of the shape's outline with the name box. An empty name box leaves the outline
        /// exactly as the base computes it.
        /// </summary>
        protected override RectangleF CalculateOutlineBounds() => NameBounds.IsEmpty ? base.CalculateOutlineBounds() : RectangleF.Union(base.CalculateOutlineBounds(), NameBounds);

        /// <summary>A circle: a double one for an intermediate event, a thick one for an end event; the name under it.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            // Shadow, fill and border are drawn in that order, each on top of the last.
            drawer.DrawEllipseShadow(style, Bounds);
            drawer.DrawEllipseBackground(style, Bounds);
            drawer.DrawEllipseBorder(style, Bounds);
            // An intermediate event gets a second ring 3 px inside the first. An end event gets
            // rings inset by 1 and 2 px, because the loop runs for 1 and 2, and with the outer
            // border they form one thick ring. When ModelElement is null, the ?. makes both tests
            // false and a plain circle is drawn, the same as for a start event.
            if (ModelElement?.TimingType == EventTimingType.Intermediate)
                drawer.DrawEllipseBorder(style, RectangleF.Inflate(Bounds, -3, -3));
            else if (ModelElement?.TimingType == EventTimingType.End)
                for (int inset = 1; inset < 3; inset++)
                    drawer.DrawEllipseBorder(style, RectangleF.Inflate(Bounds, -inset, -inset));
            // The name is drawn after the rings, into the box that CalculateLayoutInternal placed
            // under the circle.
            DrawName(drawer, param);
        }

        /// <summary>
        /// The outline path is the ellipse of the bounds, so it follows the circle rather than the
        /// corners of the box.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath() => ShapeLibrary.GetEllipsePath(Bounds);

        /// <summary>
        /// The shape saves nothing beyond what the base keeps.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Call activity element with no data of its own. Both detail methods are empty, so it writes
    /// and reads nothing extra.
    /// </summary>
    [Serializable]
    public class BpmnCallActivity : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallActivity>
    {
        public const string ElementTypeName = "bpmn-call-activity";

        public override string TypeName => ElementTypeName;

        protected BpmnCallActivity() { }

        public BpmnCallActivity(Project project, string name) : base(project, name) { }

        public BpmnCallActivity(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Unlike the relation elements, this passes the given bounds on to its shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallActivity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallActivity(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Plain entity shape; its drawing and layout are ConcreteEntity's.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnCallActivity : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallActivity>
    {
        protected ConcreteBpmnCallActivity() { }

        public ConcreteBpmnCallActivity(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallActivity item) : base(item) { }

        public ConcreteBpmnCallActivity(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallActivity item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Call choreography. It holds only a reference to the choreography it calls, kept in a
    /// BpmnItemReference field and saved under the name called.
    /// </summary>
    [Serializable]
    public class BpmnCallChoreography : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallChoreography>
    {
        public const string ElementTypeName = "bpmn-call-choreography";

        public override string TypeName => ElementTypeName;

        protected BpmnCallChoreography() { }

        public BpmnCallChoreography(Project project, string name) : base(project, name) { }

        public BpmnCallChoreography(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The choreography that the call runs.</summary>
        public IIdentifiableProjectItem CalledChoreography { get => calledChoreography.Get(Project); set => calledChoreography.Set(value); }

        /// <summary>
        /// Holder for the called item. The property reads it through Get with the element's Project
        /// and stores it through Set. SaveDetail and SetDetailsFromXElement pass this same field to
        /// the file.
        /// </summary>
        private readonly BpmnItemReference<IIdentifiableProjectItem> calledChoreography = new BpmnItemReference<IIdentifiableProjectItem>();

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallChoreography CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallChoreography(this, bounds);

        /// <summary>
        /// Save and load use the same name, called, so an entry reads back into the same reference.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => calledChoreography.Save(xw, "called");

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) => calledChoreography.Load(elem, "called");
    }

    [Serializable]
    public class ConcreteBpmnCallChoreography : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallChoreography>
    {
        protected ConcreteBpmnCallChoreography() { }

        public ConcreteBpmnCallChoreography(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallChoreography item) : base(item) { }

        public ConcreteBpmnCallChoreography(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallChoreography item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Same pattern as the call choreography, with the called collaboration in place of the
    /// choreography.
    /// </summary>
    [Serializable]
    public class BpmnCallConversation : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallConversation>
    {
        public const string ElementTypeName = "bpmn-call-conversation";

        public override string TypeName => ElementTypeName;

        protected BpmnCallConversation() { }

        public BpmnCallConversation(Project project, string name) : base(project, name) { }

        public BpmnCallConversation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The collaboration (conversation) that the call uses.</summary>
        public IIdentifiableProjectItem CalledCollaboration { get => calledCollaboration.Get(Project); set => calledCollaboration.Set(value); }

        /// <summary>
        /// Holder behind CalledCollaboration. Get resolves the item with the element's Project on
        /// each read, and Set stores the new value.
        /// </summary>
        private readonly BpmnItemReference<IIdentifiableProjectItem> calledCollaboration = new BpmnItemReference<IIdentifiableProjectItem>();

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallConversation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCallConversation(this, bounds);

        /// <summary>
        /// The name called is the same one the call choreography uses; each element type writes it
        /// in its own entry, so the two never clash.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => calledCollaboration.Save(xw, "called");

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) => calledCollaboration.Load(elem, "called");
    }

    [Serializable]
    public class ConcreteBpmnCallConversation : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallConversation>
    {
        protected ConcreteBpmnCallConversation() { }

        public ConcreteBpmnCallConversation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallConversation item) : base(item) { }

        public ConcreteBpmnCallConversation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCallConversation item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Category element. Both detail methods are empty, so only the common element details are
    /// kept.
    /// </summary>
    [Serializable]
    public class BpmnCategory : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCategory>
    {
        public const string ElementTypeName = "bpmn-category";

        public override string TypeName => ElementTypeName;

        protected BpmnCategory() { }

        public BpmnCategory(Project project, string name) : base(project, name) { }

        public BpmnCategory(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The new shape takes the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCategory CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnCategory(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBpmnCategory : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnCategory>
    {
        protected ConcreteBpmnCategory() { }

        public ConcreteBpmnCategory(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCategory item) : base(item) { }

        public ConcreteBpmnCategory(global::ElleRen.Core.DiagramItems.Bpmn.BpmnCategory item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Choreography sub-process. Like the choreography task, it keeps its participants and its
    /// initiating participant in a ChoreographyParticipants helper, and it adds a loop type.
    /// </summary>
    [Serializable]
    public class BpmnChoreographySubProcess : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnChoreographySubProcess>
    {
        public const string ElementTypeName = "bpmn-choreography-sub-process";

        public override string TypeName => ElementTypeName;

        protected BpmnChoreographySubProcess() { }

        public BpmnChoreographySubProcess(Project project, string name) : base(project, name) { }

        public BpmnChoreographySubProcess(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnChoreographySubProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnChoreographySubProcess(this, bounds);

        /// <summary>
        /// Participants and Initiating both go through this helper. It is handed Project when read,
        /// and it saves and loads itself together with the element.
        /// </summary>
        private readonly ChoreographyParticipants participants = new ChoreographyParticipants();

        /// <summary>The participants that exchange the messages; the first bands of the shape.</summary>
        public List<BpmnParticipant> Participants
        {
            // The list comes from the helper on each read, resolved with the element's Project.
            get { return participants.GetParticipants(Project); }
            set { participants.SetParticipants(value); }
        }

        /// <summary>The participant that sends the first message.</summary>
        public BpmnParticipant Initiating
        {
            get { return participants.GetInitiating(Project); }
            set { participants.SetInitiating(value); }
        }

        /// <summary>
        /// Loop type. None is the value that is left out of the file.
        /// </summary>
        public ChoreographyLoopType LoopType { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // loop-type is written only when it is not None. It goes before participants.Save so
            // that the attribute comes ahead of anything the helper writes.
            if (LoopType != ChoreographyLoopType.None) xw.WriteAttributeString("loop-type", LoopType.ToString());
            participants.Save(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // A missing or unparsable loop-type gives None, the same value SaveDetail leaves out.
            // The ToString name that SaveDetail writes parses back to the same member. The ?. lets
            // a null element reach that fallback instead of throwing.
            LoopType = Enum.TryParse(SimXmlReader.GetValue(elem?.Attribute("loop-type")), out ChoreographyLoopType loopType) ? loopType : ChoreographyLoopType.None;
            // The helper reads its participants and initiator from the same element.
            participants.Load(elem);
        }
    }

    [Serializable]
    public class ConcreteBpmnChoreographySubProcess : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnChoreographySubProcess>
    {
        protected ConcreteBpmnChoreographySubProcess() { }

        public ConcreteBpmnChoreographySubProcess(global::ElleRen.Core.DiagramItems.Bpmn.BpmnChoreographySubProcess item) : base(item) { }

        public ConcreteBpmnChoreographySubProcess(global::ElleRen.Core.DiagramItems.Bpmn.BpmnChoreographySubProcess item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Choreography task. It handles participants, initiator and loop type the same way as the
    /// choreography sub-process and writes them in the same form.
    /// </summary>
    [Serializable]
    public class BpmnChoreographyTask : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnChoreographyTask>
    {
        public const string ElementTypeName = "bpmn-choreography-task";

        public override string TypeName => ElementTypeName;

        protected BpmnChoreographyTask() { }

        public BpmnChoreographyTask(Project project, string name) : base(project, name) { }

        public BpmnChoreographyTask(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnChoreographyTask CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnChoreographyTask(this, bounds);

        /// <summary>
        /// Per-element helper; each task has its own participants.
        /// </summary>
        private readonly ChoreographyParticipants participants = new ChoreographyParticipants();

        /// <summary>The participants that exchange the messages; the first bands of the shape.</summary>
        public List<BpmnParticipant> Participants
        {
            get { return participants.GetParticipants(Project); }
            set { participants.SetParticipants(value); }
        }

        /// <summary>The participant that sends the first message.</summary>
        public BpmnParticipant Initiating
        {
            get { return participants.GetInitiating(Project); }
            set { participants.SetInitiating(value); }
        }

        public ChoreographyLoopType LoopType { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // As in the sub-process, the attribute comes before the helper's output, and None is
            // not written.
            if (LoopType != ChoreographyLoopType.None) xw.WriteAttributeString("loop-type", LoopType.ToString());
            participants.Save(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // A missing or unknown loop-type falls back to None. Enum.TryParse also accepts a
            // number string and maps it to the member with that value.
            LoopType = Enum.TryParse(SimXmlReader.GetValue(elem?.Attribute("loop-type")), out ChoreographyLoopType loopType) ? loopType : ChoreographyLoopType.None;
            participants.Load(elem);
        }
    }

    [Serializable]
    public class ConcreteBpmnChoreographyTask : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnChoreographyTask>
    {
        protected ConcreteBpmnChoreographyTask() { }

        public ConcreteBpmnChoreographyTask(global::ElleRen.Core.DiagramItems.Bpmn.BpmnChoreographyTask item) : base(item) { }

        public ConcreteBpmnChoreographyTask(global::ElleRen.Core.DiagramItems.Bpmn.BpmnChoreographyTask item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Conditional flow relation with no data of its own; its shape ignores the bounds argument.
    /// </summary>
    [Serializable]
    public class BpmnConditionalFlow : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConditionalFlow>
    {
        public const string ElementTypeName = "bpmn-conditional-flow";

        public override string TypeName => ElementTypeName;

        protected BpmnConditionalFlow() { }

        public BpmnConditionalFlow(Project project, string name) : base(project, name) { }

        public BpmnConditionalFlow(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// bounds is not used; the flow shape is made from the element alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConditionalFlow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConditionalFlow(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteBpmnConditionalFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnConditionalFlow>
    {
        protected ConcreteBpmnConditionalFlow() { }

        public ConcreteBpmnConditionalFlow(global::ElleRen.Core.DiagramItems.Bpmn.BpmnConditionalFlow item) : base(item) { }

        /// <summary>A sequence flow (a solid line with a filled arrowhead at its end) with an open diamond at its start, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // The selection highlight goes underneath everything else.
            DrawSelection(drawer, param);
            // The line is drawn first and the caps after it, so the caps cover its ends.
            DrawRelationLine(drawer, param);
            // The filled arrowhead sits on the end segment from GetEndLine. The diamond on the
            // next line sits on the start segment from GetStartLine, so the two caps never share
            // an end.
            RelationshipCaps.DrawFilledTriangle(drawer, param, style, GetEndLine());
            RelationshipCaps.DrawDiamond(drawer, param, style, GetStartLine());
            // Texts last, on top of the line and caps.
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// Conversation element; it stores nothing beyond the common details.
    /// </summary>
    [Serializable]
    public class BpmnConversation : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConversation>
    {
        public const string ElementTypeName = "bpmn-conversation";

        public override string TypeName => ElementTypeName;

        protected BpmnConversation() { }

        public BpmnConversation(Project project, string name) : base(project, name) { }

        public BpmnConversation(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConversation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConversation(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBpmnConversation : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnConversation>
    {
        protected ConcreteBpmnConversation() { }

        public ConcreteBpmnConversation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnConversation item) : base(item) { }

        public ConcreteBpmnConversation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnConversation item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Conversation link relation; it stores nothing of its own.
    /// </summary>
    [Serializable]
    public class BpmnConversationLink : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConversationLink>
    {
        public const string ElementTypeName = "bpmn-conversation-link";

        public override string TypeName => ElementTypeName;

        protected BpmnConversationLink() { }

        public BpmnConversationLink(Project project, string name) : base(project, name) { }

        public BpmnConversationLink(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConversationLink CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnConversationLink(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteBpmnConversationLink : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnConversationLink>
    {
        protected ConcreteBpmnConversationLink() { }

        public ConcreteBpmnConversationLink(global::ElleRen.Core.DiagramItems.Bpmn.BpmnConversationLink item) : base(item) { }

        /// <summary>A double line, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // The selection highlight is drawn before the double line, so the line stays visible
            // over it.
            DrawSelection(drawer, param);
            // two lines: a wide one in the line's colour with a narrow one in the background colour along its middle
            using (Pen outer = new Pen(style.Border.BorderColor, 3 * style.Border.BorderWidth))
            using (Pen inner = new Pen(style.Background.BackgroundColor, style.Border.BorderWidth))
            {
                // The wide pen goes first, and the narrow background-coloured pen covers its
                // middle. With border width 1, the outer stroke is 3 wide and the inner one 1,
                // leaving two 1-wide lines with a 1-wide gap. Drawn the other way round, the inner
                // stroke would be hidden.
                DrawRelationLine(drawer, param, outer);
                DrawRelationLine(drawer, param, inner);
            }
            // The texts go after both strokes, so the inner stroke does not paint over them.
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// Data association relation; it stores nothing of its own.
    /// </summary>
    [Serializable]
    public class BpmnDataAssociation : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataAssociation>
    {
        public const string ElementTypeName = "bpmn-data-association";

        public override string TypeName => ElementTypeName;

        protected BpmnDataAssociation() { }

        public BpmnDataAssociation(Project project, string name) : base(project, name) { }

        public BpmnDataAssociation(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataAssociation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataAssociation(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteBpmnDataAssociation : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataAssociation>
    {
        protected ConcreteBpmnDataAssociation() { }

        public ConcreteBpmnDataAssociation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataAssociation item) : base(item) { }

        /// <summary>A dotted line with an open arrowhead at its end, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // Selection first, under the line.
            DrawSelection(drawer, param);
            using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                pen.DashStyle = DashStyle.Custom;
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 2, 2 });
                // The same dotted pen as the association uses, built with the same 2-on, 2-off
                // pattern.
                DrawRelationLine(drawer, param, pen);
            }
            // The arrowhead is drawn with the style rather than the dotted pen, which the using
            // block has already disposed at this point.
            RelationshipCaps.DrawArrow(drawer, param, style, GetEndLine());
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// Data input. It has a collection flag and a data state, both written and read by
    /// BpmnDataDetails, which the data object and the data output share.
    /// </summary>
    [Serializable]
    public class BpmnDataInput : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataInput>, IBpmnCollectionAvailable, IBpmnElementWithDataState
    {
        public const string ElementTypeName = "bpmn-data-input";

        public override string TypeName => ElementTypeName;

        protected BpmnDataInput() { }

        public BpmnDataInput(Project project, string name) : base(project, name) { }

        public BpmnDataInput(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Whether the data is a collection of items.</summary>
        public bool IsCollection { get; set; }

        /// <summary>The state the data is in (a data state element of the model).</summary>
        public BpmnDataState State { get => state.Get(Project); set => state.Set(value); }

        /// <summary>
        /// Holder for the referenced state. It is passed to BpmnDataDetails for both save and load,
        /// so the state is written from the same object that State reads.
        /// </summary>
        private readonly BpmnItemReference<BpmnDataState> state = new BpmnItemReference<BpmnDataState>();

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataInput CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataInput(this, bounds);

        /// <summary>
        /// BpmnDataDetails gets the element and its state holder. Input, object and output
        /// therefore share one entry format.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => BpmnDataDetails.Save(xw, this, state);

        /// <summary>
        /// Reading goes through the same helper, with the same holder that SaveDetail wrote from.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) => BpmnDataDetails.Load(elem, this, state);
    }

    [Serializable]
    public class ConcreteBpmnDataInput : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataInput>
    {
        protected ConcreteBpmnDataInput() { }

        public ConcreteBpmnDataInput(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataInput item) : base(item) { }

        public ConcreteBpmnDataInput(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataInput item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Data object. It has the same collection flag and state as the data input and goes through
    /// the same BpmnDataDetails calls.
    /// </summary>
    [Serializable]
    public class BpmnDataObject : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataObject>, IBpmnCollectionAvailable, IBpmnElementWithDataState
    {
        public const string ElementTypeName = "bpmn-data-object";

        public override string TypeName => ElementTypeName;

        protected BpmnDataObject() { }

        public BpmnDataObject(Project project, string name) : base(project, name) { }

        public BpmnDataObject(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Whether the data is a collection of items.</summary>
        public bool IsCollection { get; set; }

        /// <summary>The state the data is in (a data state element of the model).</summary>
        public BpmnDataState State { get => state.Get(Project); set => state.Set(value); }

        /// <summary>
        /// Holder of this object's state; each data object has its own.
        /// </summary>
        private readonly BpmnItemReference<BpmnDataState> state = new BpmnItemReference<BpmnDataState>();

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataObject CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataObject(this, bounds);

        /// <summary>
        /// Written in the shared format of the data elements.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => BpmnDataDetails.Save(xw, this, state);

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) => BpmnDataDetails.Load(elem, this, state);
    }

    [Serializable]
    public class ConcreteBpmnDataObject : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataObject>
    {
        protected ConcreteBpmnDataObject() { }

        public ConcreteBpmnDataObject(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataObject item) : base(item) { }

        public ConcreteBpmnDataObject(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataObject item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Data object reference. It has no IsCollection, because it implements only
    /// IBpmnElementWithDataState, and it saves its two references itself instead of going through
    /// BpmnDataDetails.
    /// </summary>
    [Serializable]
    public class BpmnDataObjectReference : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataObjectReference>, IBpmnElementWithDataState
    {
        public const string ElementTypeName = "bpmn-data-object-reference";

        public override string TypeName => ElementTypeName;

        protected BpmnDataObjectReference() { }

        public BpmnDataObjectReference(Project project, string name) : base(project, name) { }

        public BpmnDataObjectReference(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The state the data is in (a data state element of the model).</summary>
        public BpmnDataState State { get => state.Get(Project); set => state.Set(value); }

        private readonly BpmnItemReference<BpmnDataState> state = new BpmnItemReference<BpmnDataState>();

        /// <summary>The data object that the reference stands for.</summary>
        public BpmnDataObject Reference { get => reference.Get(Project); set => reference.Set(value); }

        /// <summary>
        /// Holder for the referenced data object, kept apart from the state holder, so each has its
        /// own entry name.
        /// </summary>
        private readonly BpmnItemReference<BpmnDataObject> reference = new BpmnItemReference<BpmnDataObject>();

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataObjectReference CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataObjectReference(this, bounds);

        /// <summary>Writes the data object and the state that the properties page sets.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // data-object and state are distinct names, so the two references never overwrite each
            // other in the entry.
            reference.Save(xw, "data-object");
            state.Save(xw, "state");
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Read under the same names that SaveDetail used.
            reference.Load(elem, "data-object");
            state.Load(elem, "state");
        }
    }

    [Serializable]
    public class ConcreteBpmnDataObjectReference : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataObjectReference>
    {
        protected ConcreteBpmnDataObjectReference() { }

        public ConcreteBpmnDataObjectReference(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataObjectReference item) : base(item) { }

        public ConcreteBpmnDataObjectReference(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataObjectReference item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Data output. It has the same collection flag and state handling as the data input.
    /// </summary>
    [Serializable]
    public class BpmnDataOutput : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataOutput>, IBpmnCollectionAvailable, IBpmnElementWithDataState
    {
        public const string ElementTypeName = "bpmn-data-output";

        public override string TypeName => ElementTypeName;

        protected BpmnDataOutput() { }

        public BpmnDataOutput(Project project, string name) : base(project, name) { }

        public BpmnDataOutput(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Whether the data is a collection of items.</summary>
        public bool IsCollection { get; set; }

        /// <summary>The state the data is in (a data state element of the model).</summary>
        public BpmnDataState State { get => state.Get(Project); set => state.Set(value); }

        private readonly BpmnItemReference<BpmnDataState> state = new BpmnItemReference<BpmnDataState>();

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataOutput CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataOutput(this, bounds);

        /// <summary>
        /// The shared data format, the same as for input and object.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => BpmnDataDetails.Save(xw, this, state);

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) => BpmnDataDetails.Load(elem, this, state);
    }

    [Serializable]
    public class ConcreteBpmnDataOutput : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataOutput>
    {
        protected ConcreteBpmnDataOutput() { }

        public ConcreteBpmnDataOutput(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataOutput item) : base(item) { }

        public ConcreteBpmnDataOutput(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataOutput item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Data state element. The data elements point to it through their State property and store it
    /// by reference, not by copy.
    /// </summary>
    [Serializable]
    public class BpmnDataState : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataState>
    {
        public const string ElementTypeName = "bpmn-data-state";

        public override string TypeName => ElementTypeName;

        protected BpmnDataState() { }

        public BpmnDataState(Project project, string name) : base(project, name) { }

        public BpmnDataState(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The shape takes the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataState CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataState(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBpmnDataState : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataState>
    {
        protected ConcreteBpmnDataState() { }

        public ConcreteBpmnDataState(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataState item) : base(item) { }

        public ConcreteBpmnDataState(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataState item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Data store. It has a state reference and a capacity; IsUnlimited set to true means the
    /// capacity is not a limit.
    /// </summary>
    [Serializable]
    public class BpmnDataStore : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataStore>, IBpmnElementWithDataState
    {
        public const string ElementTypeName = "bpmn-data-store";

        public override string TypeName => ElementTypeName;

        protected BpmnDataStore() { }

        public BpmnDataStore(Project project, string name) : base(project, name) { }

        public BpmnDataStore(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The state the data is in (a data state element of the model).</summary>
        public BpmnDataState State { get => state.Get(Project); set => state.Set(value); }

        private readonly BpmnItemReference<BpmnDataState> state = new BpmnItemReference<BpmnDataState>();

        /// <summary>How many items the store holds, unless IsUnlimited.</summary>
        public long Capacity { get; set; }

        /// <summary>
        /// The default is true, so a new store is unlimited and the flag appears in the file only
        /// once it is turned off.
        /// </summary>
        public bool IsUnlimited { get; set; } = true;

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataStore CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataStore(this, bounds);

        /// <summary>Writes the capacity of a limited store, and the state, as the properties page sets them.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Only the non-default false is written; an unlimited store adds no attribute.
            if (!IsUnlimited)
                xw.WriteAttributeString("unlimited", SimXmlWriter.BooleanToString(IsUnlimited));
            // A capacity of 0 is left out. Other values are written with the invariant culture, so
            // the digits read back the same whatever the machine's locale.
            if (Capacity != 0)
                xw.WriteAttributeString("capacity", Capacity.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The state reference comes after the attributes, under the name state.
            state.Save(xw, "state");
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No unlimited attribute means unlimited, the same default that SaveDetail omits.
            IsUnlimited = elem.Attribute("unlimited") == null || SimXmlReader.GetBoolean(elem.Attribute("unlimited"));
            // Parsed with integer style and the invariant culture. Missing or bad text gives 0.
            // For capacity "250", Capacity is 250. For "2.5", "abc" or a number beyond long's
            // range, TryParse fails and Capacity is 0, the value SaveDetail leaves out.
            Capacity = long.TryParse(SimXmlReader.GetValue(elem.Attribute("capacity")), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out long capacity) ? capacity : 0;
            // Read under the same name, state, that SaveDetail used.
            state.Load(elem, "state");
        }
    }

    [Serializable]
    public class ConcreteBpmnDataStore : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataStore>
    {
        protected ConcreteBpmnDataStore() { }

        public ConcreteBpmnDataStore(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataStore item) : base(item) { }

        public ConcreteBpmnDataStore(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataStore item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Data store reference element; unlike the data object reference, it has no data of its own.
    /// </summary>
    [Serializable]
    public class BpmnDataStoreReference : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataStoreReference>
    {
        public const string ElementTypeName = "bpmn-data-store-reference";

        public override string TypeName => ElementTypeName;

        protected BpmnDataStoreReference() { }

        public BpmnDataStoreReference(Project project, string name) : base(project, name) { }

        public BpmnDataStoreReference(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataStoreReference CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDataStoreReference(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBpmnDataStoreReference : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataStoreReference>
    {
        protected ConcreteBpmnDataStoreReference() { }

        public ConcreteBpmnDataStoreReference(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataStoreReference item) : base(item) { }

        public ConcreteBpmnDataStoreReference(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDataStoreReference item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Default flow relation; it stores nothing of its own.
    /// </summary>
    [Serializable]
    public class BpmnDefaultFlow : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDefaultFlow>
    {
        public const string ElementTypeName = "bpmn-default-flow";

        public override string TypeName => ElementTypeName;

        protected BpmnDefaultFlow() { }

        public BpmnDefaultFlow(Project project, string name) : base(project, name) { }

        public BpmnDefaultFlow(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDefaultFlow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnDefaultFlow(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteBpmnDefaultFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnDefaultFlow>
    {
        protected ConcreteBpmnDefaultFlow() { }

        public ConcreteBpmnDefaultFlow(global::ElleRen.Core.DiagramItems.Bpmn.BpmnDefaultFlow item) : base(item) { }

        /// <summary>A sequence flow (a solid line with a filled arrowhead at its end) with a slash across it at its start, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // The selection highlight goes under the line.
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            // The sequence-flow arrowhead on the end segment, drawn over the line.
            RelationshipCaps.DrawFilledTriangle(drawer, param, style, GetEndLine());
            // The start segment is fetched once and used both to find the slash's centre and to
            // turn its two ends.
            var startLine = GetStartLine();
            // The slash's centre lies 12 × CapSize along the start segment. With CapSize 1 it is
            // 12 px from the start.
            PointF slash = startLine.GetPointOfLineAbs(12 * style.CapSize);
            // The two ends lie 7 × CapSize from the centre, at rotations of 60 and -120, which are
            // 180 apart. They join into one straight slash 14 × CapSize long that crosses the line
            // at a slant. With CapSize 1 the slash is 14 px.
            drawer.DrawLine(style.Border.BorderPen, DrawingUtils.MoveWithRotationFromPoint(startLine, slash, 60, 7 * style.CapSize),
                DrawingUtils.MoveWithRotationFromPoint(startLine, slash, -120, 7 * style.CapSize));
            // The texts are drawn last, over the slash.
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// Error element with no shape. It derives from the untyped ModelElement, and
    /// CreateDiagramElement returns null.
    /// </summary>
    [Serializable]
    public class BpmnError : ModelElement
    {
        public const string ElementTypeName = "bpmn-error";

        public override string TypeName => ElementTypeName;

        protected BpmnError() { }

        public BpmnError(Project project, string name) : base(project, name) { }

        public BpmnError(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// There is no diagram element for it; anything that asks for one gets null back.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Escalation element. Like the error, it has no shape and no details of its own.
    /// </summary>
    [Serializable]
    public class BpmnEscalation : ModelElement
    {
        public const string ElementTypeName = "bpmn-escalation";

        public override string TypeName => ElementTypeName;

        protected BpmnEscalation() { }

        public BpmnEscalation(Project project, string name) : base(project, name) { }

        public BpmnEscalation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// null: no diagram element is made for an escalation.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The event element. It holds timing, flags and an ordered list of trigger definitions.
    /// BpmnBoundaryEvent extends it and writes its own attribute before calling this class's
    /// SaveDetail.
    /// </summary>
    [Serializable]
    public class BpmnEvent : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnEvent>
    {
        public const string ElementTypeName = "bpmn-event";

        public override string TypeName => ElementTypeName;

        protected BpmnEvent() { }

        public BpmnEvent(Project project, string name) : base(project, name) { }

        public BpmnEvent(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>Start, intermediate or end event.</summary>
        public EventTimingType TimingType { get; set; } = EventTimingType.Start;

        /// <summary>Whether a start event of an event sub-process interrupts its parent.</summary>
        public bool IsInterrupting { get; set; } = true;

        /// <summary>Whether an intermediate event throws (sends) rather than catches.</summary>
        public bool IsThrow { get; set; }

        /// <summary>Whether all of several triggers must occur (rather than any one).</summary>
        public bool ParallelMultiple { get; set; }

        /// <summary>
        /// Private list behind Definitions. SetDefinitions replaces it whole, and SaveDetail walks
        /// it in order.
        /// </summary>
        private List<EventDefinitions.EventDefinition> definitions = new List<EventDefinitions.EventDefinition>();

        /// <summary>The event's triggers (message, timer, error ...); changed only through SetDefinitions.</summary>
        public IReadOnlyList<EventDefinitions.EventDefinition> Definitions => definitions;

        public void SetDefinitions(IEnumerable<EventDefinitions.EventDefinition> value)
        {
            // ToList copies the given sequence, so later changes to the caller's collection do not
            // reach the event. null gives an empty list, so Definitions is never null.
            definitions = value?.ToList() ?? new List<EventDefinitions.EventDefinition>();
        }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnEvent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnEvent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // timing is always written, even for Start. The flags below are written only when they
            // differ from their defaults: interrupting when false, throw and parallel-multiple
            // when true.
            xw.WriteAttributeString("timing", TimingType.GetValueString());
            if (!IsInterrupting)
                xw.WriteAttributeString("interrupting", SimXmlWriter.BooleanToString(IsInterrupting));
            if (IsThrow)
                xw.WriteAttributeString("throw", SimXmlWriter.BooleanToString(IsThrow));
            if (ParallelMultiple)
                xw.WriteAttributeString("parallel-multiple", SimXmlWriter.BooleanToString(ParallelMultiple));
            // The triggers come after all the attributes, and each definition writes itself. A
            // subclass that adds an attribute must write it before calling this method.
            foreach (EventDefinitions.EventDefinition definition in definitions)
                definition.Save(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // FromString turns the value string that GetValueString wrote back into the timing.
            TimingType = EventTimingType.FromString(SimXmlReader.GetValue(elem.Attribute("timing")));
            // A missing interrupting attribute means true, the default that SaveDetail omits.
            IsInterrupting = elem.Attribute("interrupting") == null || SimXmlReader.GetBoolean(elem.Attribute("interrupting"));
            // throw and parallel-multiple are present only when true. The same GetBoolean call
            // handles both the present and the absent attribute.
            IsThrow = SimXmlReader.GetBoolean(elem.Attribute("throw"));
            ParallelMultiple = SimXmlReader.GetBoolean(elem.Attribute("parallel-multiple"));
            // Each trigger child is loaded by EventDefinition.Load with this event as its owner.
            // Any result that Load returns as null is dropped rather than stored, and
            // SetDefinitions then replaces the whole list.
            SetDefinitions(elem.Elements("trigger").Select(x => EventDefinitions.EventDefinition.Load(this, x)).Where(x => x != null));
        }
    }

    /// <summary>
    /// Forked conversation link relation; it stores nothing of its own.
    /// </summary>
    [Serializable]
    public class BpmnForkedConversationLink : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnForkedConversationLink>
    {
        public const string ElementTypeName = "bpmn-forked-conversation-link";

        public override string TypeName => ElementTypeName;

        protected BpmnForkedConversationLink() { }

        public BpmnForkedConversationLink(Project project, string name) : base(project, name) { }

        public BpmnForkedConversationLink(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnForkedConversationLink CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnForkedConversationLink(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteBpmnForkedConversationLink : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnForkedConversationLink>
    {
        protected ConcreteBpmnForkedConversationLink() { }

        public ConcreteBpmnForkedConversationLink(global::ElleRen.Core.DiagramItems.Bpmn.BpmnForkedConversationLink item) : base(item) { }

        /// <summary>A double line that forks at its end, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // The selection highlight goes under the double line.
            DrawSelection(drawer, param);
            // two lines: a wide one in the line's colour with a narrow one in the background colour along its middle
            using (Pen outer = new Pen(style.Border.BorderColor, 3 * style.Border.BorderWidth))
            using (Pen inner = new Pen(style.Background.BackgroundColor, style.Border.BorderWidth))
            {
                // The same two-pen double line as the plain conversation link. The wide stroke
                // must come first, or the background-coloured stroke would not show.
                DrawRelationLine(drawer, param, outer);
                DrawRelationLine(drawer, param, inner);
            }
            // The fork at the end is drawn by DrawReverseArrow on the end segment, over the double
            // line.
            RelationshipCaps.DrawReverseArrow(drawer, param, style, GetEndLine(), 0, 1, 45);
            // The texts come last, over both the line and the fork.
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// Gateway element. It holds a kind, a direction, an instantiate flag for event-based gateways,
    /// and an activation condition for complex ones.
    /// </summary>
    [Serializable]
    public class BpmnGateway : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnGateway>
    {
        public const string ElementTypeName = "bpmn-gateway";

        public override string TypeName => ElementTypeName;

        protected BpmnGateway() { }

        public BpmnGateway(Project project, string name) : base(project, name) { }

        public BpmnGateway(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnGateway CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnGateway(this, bounds);

        /// <summary>
        /// New gateways are exclusive until their kind is changed.
        /// </summary>
        public GatewayType GatewayType { get; set; } = GatewayType.Exclusive;

        public GatewayDirection Direction { get; set; }

        /// <summary>Whether an event-based gateway starts a new process instance.</summary>
        public bool Instantiate { get; set; }

        /// <summary>The condition of a complex gateway.</summary>
        public string ActivationCondition { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // gateway-type and direction are always written. instantiate is written only when
            // true, and activation-condition only when non-empty.
            xw.WriteAttributeString("gateway-type", GatewayType.GetValueString());
            xw.WriteAttributeString("direction", Direction.ToString());
            if (Instantiate)
                xw.WriteAttributeString("instantiate", SimXmlWriter.BooleanToString(Instantiate));
            if (!string.IsNullOrEmpty(ActivationCondition))
                xw.WriteAttributeString("activation-condition", ActivationCondition);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // FromString turns the value string that GetValueString wrote back into the kind.
            GatewayType = GatewayType.FromString(SimXmlReader.GetValue(elem.Attribute("gateway-type")));
            // A missing or unknown direction gives Unspecified. The ToString name that SaveDetail
            // wrote parses back to the same member.
            Direction = Enum.TryParse(SimXmlReader.GetValue(elem.Attribute("direction")), out GatewayDirection direction) ? direction : GatewayDirection.Unspecified;
            Instantiate = SimXmlReader.GetBoolean(elem.Attribute("instantiate"));
            // The condition is read under the same name it was written with.
            ActivationCondition = SimXmlReader.GetValue(elem.Attribute("activation-condition"));
        }
    }

    /// <summary>
    /// Diamond shape with the name under it. Its layout and outline follow the same rule as the
    /// event circle.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnGateway : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnGateway>
    {
        protected ConcreteBpmnGateway() { }

        public ConcreteBpmnGateway(global::ElleRen.Core.DiagramItems.Bpmn.BpmnGateway item) : base(item) { }

        public ConcreteBpmnGateway(global::ElleRen.Core.DiagramItems.Bpmn.BpmnGateway item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// New gateways are 50 by 50, so the diamond's corners touch the middle of each side of a
        /// square.
        /// </summary>
        public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 50, 50);

        /// <summary>The name stands under the shape, three times as wide as it; the outline takes it in.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // The name box is three widths wide and starts one width to the left, under the
            // diamond. For bounds (0, 0, 50, 50) it is x -50, y 50, width 150.
            var layout = CalculateStandardCenterLayout(drawer, new RectangleF(Bounds.X - Bounds.Width, Bounds.Bottom, Bounds.Width * 3, 0));
            // NameBounds has just moved, and the outline includes it, so the outline has to be
            // worked out again.
            InvalidateOutlineBounds();
            return layout;
        }

        /// <summary>
        /// The name box joins the outline only when it is not empty.
        /// </summary>
        protected override RectangleF CalculateOutlineBounds() => NameBounds.IsEmpty ? base.CalculateOutlineBounds() : RectangleF.Union(base.CalculateOutlineBounds(), NameBounds);

        /// <summary>A diamond, the name under it.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            // The corner points are computed once and shared by the shadow, the fill and the
            // border, so all three line up.
            PointF[] points = ShapeLibrary.GetDiamondShapePoints(Bounds);
            drawer.DrawPolygonShadow(style, points, Bounds);
            drawer.DrawPolygonBackground(style, points, Bounds);
            drawer.DrawPolygonBorder(style, points, Bounds);
            // The name is drawn into the box laid out under the diamond.
            DrawName(drawer, param);
        }

        /// <summary>
        /// The outline path is the diamond itself, not the bounding box.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath() => ShapeLibrary.GetDiamondShape(Bounds);

        /// <summary>
        /// Perimeter positions map onto the diamond of the margin bounds rather than onto the
        /// rectangle, so points on the border lie on the diamond's edges.
        /// </summary>
        protected override Point GetUnrotatedPointOnBorder(double perimeterPosition) => PathUtils.GetPointOnDiamond(GetMarginBounds(), perimeterPosition);

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Group element; it stores nothing beyond the common details.
    /// </summary>
    [Serializable]
    public class BpmnGroup : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnGroup>
    {
        public const string ElementTypeName = "bpmn-group";

        public override string TypeName => ElementTypeName;

        protected BpmnGroup() { }

        public BpmnGroup(Project project, string name) : base(project, name) { }

        public BpmnGroup(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnGroup CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnGroup(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBpmnGroup : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnGroup>
    {
        protected ConcreteBpmnGroup() { }

        public ConcreteBpmnGroup(global::ElleRen.Core.DiagramItems.Bpmn.BpmnGroup item) : base(item) { }

        public ConcreteBpmnGroup(global::ElleRen.Core.DiagramItems.Bpmn.BpmnGroup item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Lane element. Its orientation is kept on the shape, ConcreteBpmnLane, not here.
    /// </summary>
    [Serializable]
    public class BpmnLane : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnLane>
    {
        public const string ElementTypeName = "bpmn-lane";

        public override string TypeName => ElementTypeName;

        protected BpmnLane() { }

        public BpmnLane(Project project, string name) : base(project, name) { }

        public BpmnLane(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnLane CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnLane(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Lane shape. The only thing it saves is whether it is vertical.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnLane : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnLane>
    {
        protected ConcreteBpmnLane() { }

        /// <summary>Whether the lane runs top to bottom (its pool's orientation) rather than left to right.</summary>
        public bool IsVertical { get; set; }

        public ConcreteBpmnLane(global::ElleRen.Core.DiagramItems.Bpmn.BpmnLane item) : base(item) { }

        public ConcreteBpmnLane(global::ElleRen.Core.DiagramItems.Bpmn.BpmnLane item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>Writes the orientation of a vertical lane (a horizontal one writes none).</summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            // Only a vertical lane writes the element, with its single vertical attribute. A
            // horizontal lane adds nothing.
            if (!IsVertical)
                return;
            // The element name matches the one that LoadItemDetails looks up.
            sxw.Writer.WriteStartElement("bpmn-lane");
            sxw.Writer.WriteAttributeString("vertical", SimXmlWriter.BooleanToString(IsVertical));
            sxw.Writer.WriteEndElement();
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // The element may be missing, as it is for a horizontal lane. The ?. then passes null
            // to GetBoolean instead of throwing.
            IsVertical = SimXmlReader.GetBoolean(elem.Element("bpmn-lane")?.Attribute("vertical"));
        }
    }

    /// <summary>A message that the participants exchange, placed as a box (an envelope) by the message tool.</summary>
    [Serializable]
    public class BpmnMessage : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessage>
    {
        public const string ElementTypeName = "bpmn-message";

        public override string TypeName => ElementTypeName;

        protected BpmnMessage() { }

        public BpmnMessage(Project project, string name) : base(project, name) { }

        public BpmnMessage(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessage CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessage(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Message shape: an envelope whose fill can show whether the message is the initiating one.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnMessage : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnMessage>
    {
        protected ConcreteBpmnMessage() { }

        public ConcreteBpmnMessage(global::ElleRen.Core.DiagramItems.Bpmn.BpmnMessage item) : base(item) { }

        public ConcreteBpmnMessage(global::ElleRen.Core.DiagramItems.Bpmn.BpmnMessage item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>Whether the message is shown as the initiating one (a white envelope) or not (a shaded one); null leaves it unspecified, in the element's style.</summary>
        public global::ElleRen.Core.Xmi.Bpmn.Model.MessageVisibleKind? MessageVisibility { get; set; }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            // The bounds are read once, so the path, shadow, fill and border all use the same
            // rectangle.
            RectangleF b = Bounds;
            using System.Drawing.Drawing2D.GraphicsPath path = Shapes.GetEnvelopeShape(b);
            // The shadow goes first, under the fill.
            drawer.DrawPathShadow(style, path, b);
            // With no visibility set, the style's own background fills the envelope path. Once a
            // visibility is set, the whole bounds are filled: white for Initiating, light gray for
            // any other kind. The border is drawn next, on top.
            if (MessageVisibility == null)
                drawer.DrawPathBackground(style, path, b);
            else
            {
                using var brush = new SolidBrush(MessageVisibility == global::ElleRen.Core.Xmi.Bpmn.Model.MessageVisibleKind.Initiating ? Color.White : Color.LightGray);
                drawer.FillRectangle(brush, b);
            }
            // The border comes last, over whichever fill was used. The path is disposed by its
            // using declaration when the method ends.
            drawer.DrawPathBorder(style, path, b);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // Nothing is written while the visibility is unset, so a message in the style's own
            // look adds no element.
            if (MessageVisibility == null)
                return;
            sxw.Writer.WriteStartElement("bpmn-message");
            // ToString of the nullable enum gives the member's name, which LoadItemDetails parses
            // back.
            sxw.Writer.WriteAttributeString("visibility", MessageVisibility.ToString());
            sxw.Writer.WriteEndElement();
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // A value is applied only when it parses. A missing element or attribute leaves
            // MessageVisibility as it was.
            if (Enum.TryParse(SimXmlReader.GetValue(elem.Element("bpmn-message")?.Attribute("visibility")), out global::ElleRen.Core.Xmi.Bpmn.Model.MessageVisibleKind visibility))
                MessageVisibility = visibility;
        }
    }

    /// <summary>
    /// Message connector relation. Its shape has no DrawElement of its own, so it draws as
    /// ConcreteRelation does.
    /// </summary>
    [Serializable]
    public class BpmnMessageConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessageConnector>
    {
        public const string ElementTypeName = "bpmn-message-connector";

        public override string TypeName => ElementTypeName;

        protected BpmnMessageConnector() { }

        public BpmnMessageConnector(Project project, string name) : base(project, name) { }

        public BpmnMessageConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// bounds is not used for the connector shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessageConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessageConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteBpmnMessageConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnMessageConnector>
    {
        protected ConcreteBpmnMessageConnector() { }

        public ConcreteBpmnMessageConnector(global::ElleRen.Core.DiagramItems.Bpmn.BpmnMessageConnector item) : base(item) { }
    }

    /// <summary>
    /// Message flow relation; it stores nothing of its own.
    /// </summary>
    [Serializable]
    public class BpmnMessageFlow : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessageFlow>
    {
        public const string ElementTypeName = "bpmn-message-flow";

        public override string TypeName => ElementTypeName;

        protected BpmnMessageFlow() { }

        public BpmnMessageFlow(Project project, string name) : base(project, name) { }

        public BpmnMessageFlow(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessageFlow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnMessageFlow(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteBpmnMessageFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnMessageFlow>
    {
        protected ConcreteBpmnMessageFlow() { }

        public ConcreteBpmnMessageFlow(global::ElleRen.Core.DiagramItems.Bpmn.BpmnMessageFlow item) : base(item) { }

        /// <summary>A dashed line with an open circle at its start and an open arrowhead at its end, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // The selection highlight goes under the dashed line.
            DrawSelection(drawer, param);
            using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                pen.DashStyle = DashStyle.Custom;
                // 5 on, 4 off gives longer dashes than the dotted 2, 2 lines of the associations,
                // so the two can be told apart.
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 5, 4 });
                DrawRelationLine(drawer, param, pen);
            }
            // The circle scales with CapSize. With CapSize 1 the radius is 5 px, so the circle is
            // 10 wide.
            float radius = 5 * style.CapSize;
            // The centre lies one radius along the start segment, so the circle's edge touches the
            // line's start point.
            PointF center = GetStartLine().GetPointOfLineAbs(radius);
            // The circle is filled with the background colour. The line was drawn earlier, so the
            // fill covers the part of the line inside the circle.
            using (var brush = new SolidBrush(style.Background.BackgroundColor))
                drawer.FillEllipse(brush, new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius));
            // Its border is drawn with the style's border pen, after the fill.
            drawer.DrawCircle(style.Border.BorderPen, center, radius);
            // The open arrowhead sits on the end segment.
            RelationshipCaps.DrawTriangle(drawer, param, style, GetEndLine());
            // Texts last.
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// Operation element with no shape; tasks point to it through their Operation property.
    /// </summary>
    [Serializable]
    public class BpmnOperation : ModelElement
    {
        public const string ElementTypeName = "bpmn-operation";

        public override string TypeName => ElementTypeName;

        protected BpmnOperation() { }

        public BpmnOperation(Project project, string name) : base(project, name) { }

        public BpmnOperation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// null: there is no diagram element for an operation.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Participant element; choreography tasks and sub-processes list it among their participants.
    /// </summary>
    [Serializable]
    public class BpmnParticipant : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnParticipant>
    {
        public const string ElementTypeName = "bpmn-participant";

        public override string TypeName => ElementTypeName;

        protected BpmnParticipant() { }

        public BpmnParticipant(Project project, string name) : base(project, name) { }

        public BpmnParticipant(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnParticipant CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnParticipant(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Participant shape; drawing and layout are ConcreteEntity's.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnParticipant : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnParticipant>
    {
        protected ConcreteBpmnParticipant() { }

        public ConcreteBpmnParticipant(global::ElleRen.Core.DiagramItems.Bpmn.BpmnParticipant item) : base(item) { }

        public ConcreteBpmnParticipant(global::ElleRen.Core.DiagramItems.Bpmn.BpmnParticipant item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Pool element; it stores nothing beyond the common details.
    /// </summary>
    [Serializable]
    public class BpmnPool : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnPool>
    {
        public const string ElementTypeName = "bpmn-pool";

        public override string TypeName => ElementTypeName;

        protected BpmnPool() { }

        public BpmnPool(Project project, string name) : base(project, name) { }

        public BpmnPool(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnPool CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnPool(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Process element with no shape and no details of its own.
    /// </summary>
    [Serializable]
    public class BpmnProcess : ModelElement
    {
        public const string ElementTypeName = "bpmn-process";

        public override string TypeName => ElementTypeName;

        protected BpmnProcess() { }

        public BpmnProcess(Project project, string name) : base(project, name) { }

        public BpmnProcess(Project project, string name, string id) : base(project, name, id) { }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Resource element with no shape. It holds a list of parameters, each with a name, a type and
    /// a required flag.
    /// </summary>
    [Serializable]
    public class BpmnResource : ModelElement
    {
        public const string ElementTypeName = "bpmn-resource";

        public override string TypeName => ElementTypeName;

        protected BpmnResource() { }

        public BpmnResource(Project project, string name) : base(project, name) { }

        public BpmnResource(Project project, string name, string id) : base(project, name, id) { }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        /// <summary>
        /// Private list behind Parameters. It is replaced whole by SetParameters, and SaveDetail
        /// walks it in order.
        /// </summary>
        private List<BpmnResourceParameter> parameters = new List<BpmnResourceParameter>();

        /// <summary>The resource's parameters; changed only through SetParameters.</summary>
        public ReadOnlyCollection<BpmnResourceParameter> Parameters => parameters.AsReadOnly();

        public void SetParameters(IEnumerable<BpmnResourceParameter> value)
        {
            // ToList copies the given sequence, and null gives an empty list, so parameters is
            // never null.
            parameters = value?.ToList() ?? new List<BpmnResourceParameter>();
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // One parameter child per entry, in list order.
            foreach (BpmnResourceParameter parameter in parameters)
            {
                xw.WriteStartElement("parameter");
                // A null name or type is written as an empty string, so both attributes are always
                // present.
                xw.WriteAttributeString("name", parameter.Name ?? "");
                xw.WriteAttributeString("type", parameter.Type ?? "");
                // required is written only when true.
                if (parameter.IsRequired)
                    xw.WriteAttributeString("required", SimXmlWriter.BooleanToString(true));
                xw.WriteEndElement();
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Each parameter child becomes a new BpmnResourceParameter owned by this resource,
            // read from the same three attributes that SaveDetail writes. The whole list is then
            // replaced through SetParameters.
            SetParameters(elem.Elements("parameter").Select(x => new BpmnResourceParameter(this, SimXmlReader.GetValue(x.Attribute("name")),
                SimXmlReader.GetValue(x.Attribute("type")), SimXmlReader.GetBoolean(x.Attribute("required")))));
        }
    }

    /// <summary>
    /// Sequence flow relation. It holds a condition and a flag that marks it as the default flow.
    /// </summary>
    [Serializable]
    public class BpmnSequenceFlow : AbstractRelation<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSequenceFlow>
    {
        public const string ElementTypeName = "bpmn-sequence-flow";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// The condition text. It is written only when non-empty.
        /// </summary>
        public string Condition { get; set; }

        /// <summary>
        /// Written only when true.
        /// </summary>
        public bool IsDefault { get; set; }

        protected BpmnSequenceFlow() { }

        public BpmnSequenceFlow(Project project, string name) : base(project, name) { }

        public BpmnSequenceFlow(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSequenceFlow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSequenceFlow(this);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // An empty or null condition is left out, so an empty condition reads back as null.
            if (!string.IsNullOrEmpty(Condition)) xw.WriteAttributeString("condition", Condition);
            // Only true is written; false is the absence of the attribute.
            if (IsDefault) xw.WriteAttributeString("default", SimXmlWriter.BooleanToString(true));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The explicit cast of XAttribute gives null when the attribute is missing, and the
            // attribute's text when present.
            Condition = (string)elem.Attribute("condition");
            // A missing default attribute reaches GetBoolean as null, the same way absent flags
            // are read elsewhere in this file.
            IsDefault = SimXmlReader.GetBoolean(elem.Attribute("default"));
        }
    }

    [Serializable]
    public class ConcreteBpmnSequenceFlow : ConcreteRelation<global::ElleRen.Core.DiagramItems.Bpmn.BpmnSequenceFlow>
    {
        protected ConcreteBpmnSequenceFlow() { }

        public ConcreteBpmnSequenceFlow(global::ElleRen.Core.DiagramItems.Bpmn.BpmnSequenceFlow item) : base(item) { }

        /// <summary>A solid line with a filled arrowhead at its end, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Selection first, under the line.
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            // The style is resolved inline. Only the arrowhead needs it, because the line uses the
            // relation's own drawing.
            RelationshipCaps.DrawFilledTriangle(drawer, param, param.GetStyle(Style), GetEndLine());
            // Texts last.
            DrawRelationshipTexts(drawer, param);
        }
    }

    /// <summary>
    /// Signal element with no shape and no details of its own.
    /// </summary>
    [Serializable]
    public class BpmnSignal : ModelElement
    {
        public const string ElementTypeName = "bpmn-signal";

        public override string TypeName => ElementTypeName;

        protected BpmnSignal() { }

        public BpmnSignal(Project project, string name) : base(project, name) { }

        public BpmnSignal(Project project, string name, string id) : base(project, name, id) { }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Sub-conversation element; it stores nothing beyond the common details.
    /// </summary>
    [Serializable]
    public class BpmnSubConversation : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSubConversation>
    {
        public const string ElementTypeName = "bpmn-sub-conversation";

        public override string TypeName => ElementTypeName;

        protected BpmnSubConversation() { }

        public BpmnSubConversation(Project project, string name) : base(project, name) { }

        public BpmnSubConversation(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSubConversation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSubConversation(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBpmnSubConversation : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnSubConversation>
    {
        protected ConcreteBpmnSubConversation() { }

        public ConcreteBpmnSubConversation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnSubConversation item) : base(item) { }

        public ConcreteBpmnSubConversation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnSubConversation item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Sub-process element. It holds token quantities, compensation and event-trigger flags, ad-hoc
    /// settings and loop characteristics. BpmnTransaction extends it.
    /// </summary>
    [Serializable]
    public class BpmnSubProcess : BpmnActivity<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSubProcess>, IBpmnActivity
    {
        public const string ElementTypeName = "bpmn-sub-process";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Written only when true.
        /// </summary>
        public bool IsTriggeredByEvent { get; set; }

        protected BpmnSubProcess() { }

        public BpmnSubProcess(Project project, string name) : base(project, name) { }

        public BpmnSubProcess(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSubProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSubProcess(this, bounds);

        /// <summary>How many tokens must arrive before the sub-process starts.</summary>
        public int StartQuantity { get; set; } = 1;

        /// <summary>How many tokens the sub-process sends on when it completes.</summary>
        public int CompletionQuantity { get; set; } = 1;

        /// <summary>
        /// Written only when true.
        /// </summary>
        public bool IsForCompensation { get; set; }

        /// <summary>
        /// Optional. When null, SaveDetail writes nothing for it.
        /// </summary>
        public BpmnLoopCharacteristics LoopCharacteristics { get; set; }

        /// <summary>An ad-hoc sub-process: its activities run in no order the flow gives.</summary>
        public bool IsAdHocProcess { get; set; }

        /// <summary>Whether the activities of an ad-hoc sub-process run in parallel or one after another.</summary>
        public AdHocOrdering Ordering { get; set; }

        /// <summary>Whether the running activities of an ad-hoc sub-process are cancelled when its completion condition holds.</summary>
        public bool CancelRemainingInstances { get; set; } = true;

        /// <summary>The condition that completes an ad-hoc sub-process.</summary>
        public string CompletionCondition { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Both quantities are always written, even when they are 1.
            xw.WriteAttributeString("start-quantity", StartQuantity.ToString());
            xw.WriteAttributeString("completion-quantity", CompletionQuantity.ToString());
            if (IsForCompensation)
                xw.WriteAttributeString("for-compensation", SimXmlWriter.BooleanToString(IsForCompensation));
            if (IsTriggeredByEvent)
                xw.WriteAttributeString("triggered-by-event", SimXmlWriter.BooleanToString(IsTriggeredByEvent));
            // The ad-hoc settings are written only for an ad-hoc sub-process. Ordering and
            // cancel-remaining are written then even when they hold their defaults.
            if (IsAdHocProcess)
            {
                xw.WriteAttributeString("ad-hoc", SimXmlWriter.BooleanToString(IsAdHocProcess));
                xw.WriteAttributeString("ordering", Ordering.ToString());
                xw.WriteAttributeString("cancel-remaining", SimXmlWriter.BooleanToString(CancelRemainingInstances));
                // The completion condition is also left out when it is empty.
                if (!string.IsNullOrEmpty(CompletionCondition))
                    xw.WriteAttributeString("completion-condition", CompletionCondition);
            }
            // Own attributes come first, so they precede any child content that the calls after
            // this one write.
            base.SaveDetail(xw);
            // When null, the ?. skips the call and nothing is written for loops.
            LoopCharacteristics?.Save(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base is read first, then this class's own fields.
            base.SetDetailsFromXElement(reader, elem);
            // Missing or non-numeric quantities fall back to 1, the default. "3" gives 3, and ""
            // or "x" gives 1.
            StartQuantity = int.TryParse(SimXmlReader.GetValue(elem.Attribute("start-quantity")), out int start) ? start : 1;
            // Same fallback to 1 as the start quantity.
            CompletionQuantity = int.TryParse(SimXmlReader.GetValue(elem.Attribute("completion-quantity")), out int completion) ? completion : 1;
            IsForCompensation = SimXmlReader.GetBoolean(elem.Attribute("for-compensation"));
            IsTriggeredByEvent = SimXmlReader.GetBoolean(elem.Attribute("triggered-by-event"));
            IsAdHocProcess = SimXmlReader.GetBoolean(elem.Attribute("ad-hoc"));
            // A missing or unknown ordering gives Parallel, which also covers non-ad-hoc entries
            // that have no ordering attribute.
            Ordering = Enum.TryParse(SimXmlReader.GetValue(elem.Attribute("ordering")), out AdHocOrdering ordering) ? ordering : AdHocOrdering.Parallel;
            // A missing cancel-remaining means true, which matches the property's default.
            CancelRemainingInstances = elem.Attribute("cancel-remaining") == null || SimXmlReader.GetBoolean(elem.Attribute("cancel-remaining"));
            CompletionCondition = SimXmlReader.GetValue(elem.Attribute("completion-condition"));
            // Set from whatever Load returns for this entry, with this sub-process as owner.
            LoopCharacteristics = BpmnLoopCharacteristics.Load(this, elem);
        }
    }

    /// <summary>
    /// Sub-process shape; drawing and layout are ConcreteEntity's.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnSubProcess : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnSubProcess>
    {
        protected ConcreteBpmnSubProcess() { }

        public ConcreteBpmnSubProcess(global::ElleRen.Core.DiagramItems.Bpmn.BpmnSubProcess item) : base(item) { }

        public ConcreteBpmnSubProcess(global::ElleRen.Core.DiagramItems.Bpmn.BpmnSubProcess item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Task element. It holds token quantities, compensation and instantiate flags, implementation
    /// and script texts, message and operation references, and loop characteristics.
    /// </summary>
    [Serializable]
    public class BpmnTask : BpmnActivity<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTask>, IBpmnActivity
    {
        public const string ElementTypeName = "bpmn-task";

        public override string TypeName => ElementTypeName;

        protected BpmnTask() { }

        public BpmnTask(Project project, string name) : base(project, name) { }

        public BpmnTask(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTask CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTask(this, bounds);

        /// <summary>How many tokens must arrive before the task starts.</summary>
        public int StartQuantity { get; set; } = 1;

        /// <summary>How many tokens the task sends on when it completes.</summary>
        public int CompletionQuantity { get; set; } = 1;

        public bool IsForCompensation { get; set; }

        /// <summary>Whether a receive task starts a new process instance.</summary>
        public bool Instantiate { get; set; }

        /// <summary>The technology of a service, send, receive or business rule task (a web service, say).</summary>
        public string Implementation { get; set; }

        /// <summary>A script task's script, in the language that ScriptFormat names.</summary>
        public string Script { get; set; }

        public string ScriptFormat { get; set; }

        public BpmnLoopCharacteristics LoopCharacteristics { get; set; }

        /// <summary>The message that a send or receive task sends or waits for.</summary>
        public BpmnMessage Message { get => message.Get(Project); set => message.Set(value); }

        /// <summary>
        /// Holder for the message reference. It is saved and loaded under the name message.
        /// </summary>
        private readonly BpmnItemReference<BpmnMessage> message = new BpmnItemReference<BpmnMessage>();

        /// <summary>The operation that a service, send or receive task calls.</summary>
        public BpmnOperation Operation { get => operation.Get(Project); set => operation.Set(value); }

        /// <summary>
        /// Holder for the operation reference, under the name operation.
        /// </summary>
        private readonly BpmnItemReference<BpmnOperation> operation = new BpmnItemReference<BpmnOperation>();

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Both quantities are always written; the other attributes only when set.
            xw.WriteAttributeString("start-quantity", StartQuantity.ToString());
            xw.WriteAttributeString("completion-quantity", CompletionQuantity.ToString());
            if (IsForCompensation)
                xw.WriteAttributeString("for-compensation", SimXmlWriter.BooleanToString(IsForCompensation));
            if (Instantiate)
                xw.WriteAttributeString("instantiate", SimXmlWriter.BooleanToString(Instantiate));
            if (!string.IsNullOrEmpty(Implementation))
                xw.WriteAttributeString("implementation", Implementation);
            if (!string.IsNullOrEmpty(ScriptFormat))
                xw.WriteAttributeString("script-format", ScriptFormat);
            // The script is written as an attribute when it is non-empty.
            if (!string.IsNullOrEmpty(Script))
                xw.WriteAttributeString("script", Script);
            // The references are written after all of the task's own attributes, under names that
            // match the Load calls.
            message.Save(xw, "message");
            operation.Save(xw, "operation");
            // The base comes after the task's own entries, and the loop characteristics after the
            // base.
            base.SaveDetail(xw);
            LoopCharacteristics?.Save(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base is read first, then the task's fields.
            base.SetDetailsFromXElement(reader, elem);
            // Missing or non-numeric quantities give 1. "2" gives 2.
            StartQuantity = int.TryParse(SimXmlReader.GetValue(elem.Attribute("start-quantity")), out int start) ? start : 1;
            CompletionQuantity = int.TryParse(SimXmlReader.GetValue(elem.Attribute("completion-quantity")), out int completion) ? completion : 1;
            IsForCompensation = SimXmlReader.GetBoolean(elem.Attribute("for-compensation"));
            Instantiate = SimXmlReader.GetBoolean(elem.Attribute("instantiate"));
            Implementation = SimXmlReader.GetValue(elem.Attribute("implementation"));
            ScriptFormat = SimXmlReader.GetValue(elem.Attribute("script-format"));
            Script = SimXmlReader.GetValue(elem.Attribute("script"));
            // Read under the names that SaveDetail wrote.
            message.Load(elem, "message");
            operation.Load(elem, "operation");
            // Replaced with whatever Load returns for this entry.
            LoopCharacteristics = BpmnLoopCharacteristics.Load(this, elem);
        }
    }

    /// <summary>
    /// Task shape. It derives from ConcreteBpmnActivity, which supplies the marker and task-kind
    /// drawing it uses.
    /// </summary>
    [Serializable]
    public class ConcreteBpmnTask : ConcreteBpmnActivity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnTask>
    {
        protected ConcreteBpmnTask() { }

        public ConcreteBpmnTask(global::ElleRen.Core.DiagramItems.Bpmn.BpmnTask item) : base(item) { }

        public ConcreteBpmnTask(global::ElleRen.Core.DiagramItems.Bpmn.BpmnTask item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The texts stand in the middle, clear of the task's kind and markers.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        /// <summary>A box with its texts, the task's kind at its top left and its markers along its bottom.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The box comes first, and each text or symbol after it is drawn on top.
            DrawRectangle(drawer, param, Bounds);
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawTaggedValues(drawer, param);
            // Markers and the task kind come last, after the texts.
            DrawMarkers(drawer, param);
            DrawTaskTypes(drawer, param);
        }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Text annotation element; it stores nothing beyond the common details.
    /// </summary>
    [Serializable]
    public class BpmnTextAnnotation : ModelElement<global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTextAnnotation>
    {
        public const string ElementTypeName = "bpmn-text-annotation";

        public override string TypeName => ElementTypeName;

        protected BpmnTextAnnotation() { }

        public BpmnTextAnnotation(Project project, string name) : base(project, name) { }

        public BpmnTextAnnotation(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTextAnnotation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTextAnnotation(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBpmnTextAnnotation : ConcreteEntity<global::ElleRen.Core.DiagramItems.Bpmn.BpmnTextAnnotation>
    {
        protected ConcreteBpmnTextAnnotation() { }

        public ConcreteBpmnTextAnnotation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnTextAnnotation item) : base(item) { }

        public ConcreteBpmnTextAnnotation(global::ElleRen.Core.DiagramItems.Bpmn.BpmnTextAnnotation item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Transaction: a sub-process with an undo method. It keeps everything a sub-process writes and
    /// adds two attributes.
    /// </summary>
    [Serializable]
    public class BpmnTransaction : BpmnSubProcess
    {
        public new const string ElementTypeName = "bpmn-transaction";

        public override string TypeName => ElementTypeName;

        protected BpmnTransaction() { }

        public BpmnTransaction(Project project, string name) : base(project, name) { }

        public BpmnTransaction(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>How the transaction is undone: by compensation, from an image or from a log (Method), or by the technique that MethodUrl names.</summary>
        public TransactionMethod Method { get; set; }

        /// <summary>
        /// Written only when non-empty.
        /// </summary>
        public string MethodUrl { get; set; }

        /// <summary>
        /// The return type stays ConcreteBpmnSubProcess to match the override, but the object
        /// returned is the transaction's own shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnSubProcess CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Bpmn.ConcreteBpmnTransaction(this, bounds);

        /// <summary>Writes the method and its technique where set, then what every sub-process writes.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // None is left out, like the loop type of the choreography elements.
            if (Method != TransactionMethod.None)
                xw.WriteAttributeString("method", Method.ToString());
            if (!string.IsNullOrEmpty(MethodUrl))
                xw.WriteAttributeString("method-url", MethodUrl);
            // The transaction's attributes come first, then the sub-process's, so all attributes
            // come before any content that base.SaveDetail writes.
            base.SaveDetail(xw);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The sub-process fields are read first, then the transaction's.
            base.SetDetailsFromXElement(reader, elem);
            // ParseEnum is given None as the fallback for a missing or unmatched method.
            Method = Parsers.ParseEnum(SimXmlReader.GetValue(elem.Attribute("method")), TransactionMethod.None);
            MethodUrl = SimXmlReader.GetValue(elem.Attribute("method-url"));
        }
    }

    /// <summary>A value of a BPMN category, which a group shows.</summary>
    [Serializable]
    public class BpmnCategoryValue : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// Key of a category value. Unlike the other classes here, this is a field derived from
        /// BaseField, not a model element, and it has no shape or detail methods of its own.
        /// </summary>
        public const string ElementTypeName = "bpmn-category-value";

        public override string TypeName => ElementTypeName;
    }
