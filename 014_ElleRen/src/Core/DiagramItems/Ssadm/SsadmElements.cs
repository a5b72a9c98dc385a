// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Ssadm;

    /// <summary>
    /// Model side of the tree connector, saved under the type key "elh-connector"; each diagram
    /// shape of it is a ConcreteConnector, and SubEvents holds the Event elements that the
    /// connector groups under one parent.
    /// </summary>
    [Serializable]
    public class Connector : ModelElement<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteConnector>
    {
        /// <summary>
        /// Key that TypeName returns for every Connector instance.
        /// </summary>
        public const string ElementTypeName = "elh-connector";

        public override string TypeName => ElementTypeName;

        protected Connector() { }

        public Connector(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Takes an explicit id, while the two-argument overload leaves the id to the base class.
        /// </summary>
        public Connector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The events below the connector's parent, in their order.</summary>
        public List<Event> SubEvents { get; } = new List<Event>();

        /// <summary>
        /// Creates a ConcreteConnector bound to this element with the given bounds; the bounds only
        /// place the shape, because DrawElement derives every line from the parent and sub-event
        /// boxes.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Ssadm.ConcreteConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Ssadm.ConcreteConnector(this, bounds);

        /// <summary>
        /// Writes nothing of its own, and SetDetailsFromXElement reads nothing, so SubEvents is
        /// neither saved nor restored here; a field saved later must be added to both methods.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Entity of the ELH kind that can head a tree of events; its model-level link to that tree is
    /// ConnectorToSubEvents.
    /// </summary>
    [Serializable]
    public class ElhEntity : ModelElement<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity>, IEventParent
    {
        public const string ElementTypeName = "elh-entity";

        public override string TypeName => ElementTypeName;

        protected ElhEntity() { }

        public ElhEntity(Project project, string name) : base(project, name) { }

        public ElhEntity(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Filled in through ConcreteElhEntity when a ConcreteConnector's EventParent is set to one
        /// of this element's shapes; it is not written by SaveDetail.
        /// </summary>
        public Connector ConnectorToSubEvents { get; set; }

        public override global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Drawn box of an ElhEntity that acts as an event parent: it keeps its own drawn connector but
    /// forwards the model connector to its ElhEntity.
    /// </summary>
    [Serializable]
    public class ConcreteElhEntity : ConcreteEntity<global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity>, IConcreteEventParent
    {
        /// <summary>
        /// Set by ConcreteConnector.EventParent, together with ConnectorToSubEvents.
        /// </summary>
        public ConcreteConnector ConcreteConnectorToSubEvents { get; set; }

        /// <summary>
        /// Reads and writes the model element's link, so it needs ModelElement set, which the
        /// constructors pass to the base.
        /// </summary>
        public Connector ConnectorToSubEvents { get => ModelElement.ConnectorToSubEvents; set => ModelElement.ConnectorToSubEvents = value; }

        protected ConcreteElhEntity() { }

        public ConcreteElhEntity(global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity item) : base(item) { }

        public ConcreteElhEntity(global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The drawn connector from an event parent (IConcreteEventParent) to its sub-events.
    /// </summary>
    [Serializable]
    public class ConcreteConnector : ConcreteEntity<global::ElleRen.Core.DiagramItems.Ssadm.Connector>
    {
        protected ConcreteConnector() { }

        public ConcreteConnector(global::ElleRen.Core.DiagramItems.Ssadm.Connector item) : base(item) { }

        public ConcreteConnector(global::ElleRen.Core.DiagramItems.Ssadm.Connector item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Backing field for EventParent; DrawElement reads it directly and draws nothing while it
        /// is null.
        /// </summary>
        private IConcreteEventParent eventParent;

        /// <summary>The element above; setting it makes this the element's connector to its sub-events.</summary>
        public IConcreteEventParent EventParent
        {
            get { return eventParent; }
            // Links both ways only for a non-null value; assigning null clears this side alone and
            // leaves the previous parent's two properties as they were.
            set
            {
                eventParent = value;
                if (value != null)
                {
                    // First the drawn link between the two shapes, then the model link between
                    // their elements, so the parent's element knows its Connector as well.
                    value.ConcreteConnectorToSubEvents = this;
                    value.ConnectorToSubEvents = ModelElement;
                }
            }
        }

        /// <summary>The sub-events' boxes, in their order.</summary>
        public List<ConcreteEvent> SubEvents { get; } = new List<ConcreteEvent>();

        /// <summary>Draws the tree lines: down from the parent, across, and down to each sub-event.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (eventParent == null) return;
            Pen pen = param.GetStyle(Style).Border.BorderPen;
            RectangleF parent = eventParent.Bounds;
            float x = parent.X + parent.Width / 2;
            // With no sub-events, the stem ends 20 below the parent. Otherwise it ends midway to
            // the highest sub-event top: parent bottom 100 and tops 160 and 180 give y = (100 +
            // 160) / 2 = 130.
            float y = SubEvents.Count == 0 ? parent.Bottom + 20 : (parent.Bottom + SubEvents.Min(e => e.Bounds.Top)) / 2;
            // Vertical stem from the parent's bottom centre down to the crossbar height y.
            drawer.DrawLine(pen, x, parent.Bottom, x, y);
            foreach (ConcreteEvent subEvent in SubEvents)
            {
                // Centre of the sub-event box: X 200 with width 80 gives subX 240.
                float subX = subEvent.Bounds.X + subEvent.Bounds.Width / 2;
                // The crossbar segment runs from the stem to this sub-event only, so the bar spans
                // from the parent's centre out to the farthest sub-event on each side.
                drawer.DrawLine(pen, x, y, subX, y);
                // Drop from the crossbar to the top of the sub-event box, which ends the branch at
                // its edge.
                drawer.DrawLine(pen, subX, y, subX, subEvent.Bounds.Top);
            }
        }

        /// <summary>
        /// Writes nothing, so EventParent and SubEvents are not part of this shape's saved details.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Drawn box of an Event that can itself be an event parent, which lets a connector hang below
    /// an event and nest the tree. It forwards ConnectorToSubEvents to the Event the same way
    /// ConcreteElhEntity does.
    /// </summary>
    [Serializable]
    public class ConcreteEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.Ssadm.Event>, IConcreteEventParent
    {
        public ConcreteConnector ConcreteConnectorToSubEvents { get; set; }

        public Connector ConnectorToSubEvents { get => ModelElement.ConnectorToSubEvents; set => ModelElement.ConnectorToSubEvents = value; }

        protected ConcreteEvent() { }

        public ConcreteEvent(global::ElleRen.Core.DiagramItems.Ssadm.Event item) : base(item) { }

        public ConcreteEvent(global::ElleRen.Core.DiagramItems.Ssadm.Event item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
