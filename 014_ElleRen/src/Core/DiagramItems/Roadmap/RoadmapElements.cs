// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Roadmap;

    [Serializable]
    public class Roadmap : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmap>
    {
        public const string ElementTypeName = "roadmap-container";

        public override string TypeName => ElementTypeName;

        protected Roadmap() { }

        public Roadmap(Project project, string name) : base(project, name) { }

        public Roadmap(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The period as dates (FromDate..ToDate) or, for a roadmap in stages, as stage indexes (FromIndex..ToIndex); the other pair is null.</summary>
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public int? FromIndex { get; set; }

        public int? ToIndex { get; set; }

        /// <summary>The unit of the timeline's main, second and third row (the second and third are 0 when not shown).</summary>
        public TimelineUnit TimelineUnit { get; set; }

        public TimelineUnit SecondaryTimelineUnit { get; set; }

        public TimelineUnit TertiaryTimelineUnit { get; set; }

        /// <summary>The date formats of the three timeline rows.</summary>
        public string Format { get; set; }

        public string SecondaryFormat { get; set; }

        public string TertiaryFormat { get; set; }

        public TimelinePosition TimelinePosition { get; set; }

        public bool MarkNow { get; set; }

        public bool MarkWeekends { get; set; }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmap CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmap(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteRoadmap : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.Roadmap>
    {
        protected ConcreteRoadmap() { }

        public ConcreteRoadmap(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item) : base(item) { }

        public ConcreteRoadmap(global::ElleRen.Core.DiagramItems.Roadmap.Roadmap item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class RoadmapLabel : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapLabel>
    {
        public const string ElementTypeName = "roadmap-label";

        public override string TypeName => ElementTypeName;

        protected RoadmapLabel() { }

        public RoadmapLabel(Project project, string name) : base(project, name) { }

        public RoadmapLabel(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapLabel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapLabel(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteRoadmapLabel : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.RoadmapLabel>
    {
        protected ConcreteRoadmapLabel() { }

        public ConcreteRoadmapLabel(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapLabel item) : base(item) { }

        public ConcreteRoadmapLabel(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapLabel item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class RoadmapMilestone : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapMilestone>
    {
        public const string ElementTypeName = "roadmap-milestone";

        public override string TypeName => ElementTypeName;

        protected RoadmapMilestone() { }

        public RoadmapMilestone(Project project, string name) : base(project, name) { }

        public RoadmapMilestone(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The period as dates (FromDate..ToDate) or, for a roadmap in stages, as stage indexes (FromIndex..ToIndex); the other pair is null.</summary>
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public int? FromIndex { get; set; }

        public int? ToIndex { get; set; }

        public string Description { get; set; }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapMilestone CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapMilestone(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteRoadmapMilestone : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.RoadmapMilestone>
    {
        protected ConcreteRoadmapMilestone() { }

        public ConcreteRoadmapMilestone(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapMilestone item) : base(item) { }

        public ConcreteRoadmapMilestone(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapMilestone item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class RoadmapPartition : ModelElement<global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapPartition>
    {
        public const string ElementTypeName = "roadmap-partition";

        public override string TypeName => ElementTypeName;

        protected RoadmapPartition() { }

        public RoadmapPartition(Project project, string name) : base(project, name) { }

        public RoadmapPartition(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapPartition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Roadmap.ConcreteRoadmapPartition(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteRoadmapPartition : ConcreteEntity<global::ElleRen.Core.DiagramItems.Roadmap.RoadmapPartition>
    {
        protected ConcreteRoadmapPartition() { }

        public ConcreteRoadmapPartition(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapPartition item) : base(item) { }

        public ConcreteRoadmapPartition(global::ElleRen.Core.DiagramItems.Roadmap.RoadmapPartition item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
