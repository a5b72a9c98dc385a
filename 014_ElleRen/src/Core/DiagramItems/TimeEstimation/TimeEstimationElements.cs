// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.TimeEstimation;

    [Serializable]
    public class TedTask : ModelElement<global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTask>
    {
        public const string ElementTypeName = "ted-task";

        public override string TypeName => ElementTypeName;

        /// <summary>The time frame and kind the task tool gives a new task (TaskToolParameters).</summary>
        public TaskTimeFrame TimeFrame { get; set; }

        public TaskKind Kind { get; set; }

        protected TedTask() { }

        public TedTask(Project project, string name) : base(project, name) { }

        public TedTask(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTask CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTask(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteTedTask : ConcreteEntity<global::ElleRen.Core.DiagramItems.TimeEstimation.TedTask>
    {
        protected ConcreteTedTask() { }

        public ConcreteTedTask(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTask item) : base(item) { }

        public ConcreteTedTask(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTask item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class TedTaskType : ModelElement<global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTaskType>
    {
        public const string ElementTypeName = "ted-task-type";

        public override string TypeName => ElementTypeName;

        protected TedTaskType() { }

        public TedTaskType(Project project, string name) : base(project, name) { }

        public TedTaskType(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTaskType CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTaskType(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteTedTaskType : ConcreteEntity<global::ElleRen.Core.DiagramItems.TimeEstimation.TedTaskType>
    {
        protected ConcreteTedTaskType() { }

        public ConcreteTedTaskType(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTaskType item) : base(item) { }

        public ConcreteTedTaskType(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTaskType item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
