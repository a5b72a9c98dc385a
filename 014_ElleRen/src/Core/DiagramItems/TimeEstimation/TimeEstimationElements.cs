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

namespace ElleRen.Core.DiagramItems.TimeEstimation;

    /// <summary>
    /// Task of a time estimate with four enum settings. SaveDetail writes them as attributes of one
    /// "ted-task" child, SetDetailsFromXElement reads them back, and ConcreteTedTask shows them
    /// under the name.
    /// </summary>
    [Serializable]
    public class TedTask : ModelElement<global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTask>
    {
        /// <summary>
        /// TypeName returns this constant, so code can use the type key without an instance.
        /// </summary>
        public const string ElementTypeName = "ted-task";

        public override string TypeName => ElementTypeName;

        /// <summary>The time frame and kind the task tool gives a new task (TaskToolParameters).</summary>
        public TaskTimeFrame TimeFrame { get; set; }

        public TaskKind Kind { get; set; }

        /// <summary>How uncertain the estimate is, and how far the task has come.</summary>
        public UncertaintyLevel Uncertainty { get; set; }

        public TaskStatus Status { get; set; }

        /// <summary>
        /// Leaves project and name unset and can be called only from this class and its subclasses.
        /// </summary>
        protected TedTask() { }

        public TedTask(Project project, string name) : base(project, name) { }

        public TedTask(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTask CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.TimeEstimation.ConcreteTedTask(this, bounds);

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Each enum is saved by its name (ToString), the same text SetDetailsFromXElement
            // hands to Parsers.ParseEnum when loading.
            xw.WriteStartElement("ted-task");
            xw.WriteAttributeString("time-frame", TimeFrame.ToString());
            xw.WriteAttributeString("kind", Kind.ToString());
            xw.WriteAttributeString("uncertainty", Uncertainty.ToString());
            xw.WriteAttributeString("status", Status.ToString());
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // When the "ted-task" child is missing, task is null and the ?. operator gives null
            // for every attribute. Each property's current value is passed to ParseEnum together
            // with the text.
            XElement task = elem.Element("ted-task");
            TimeFrame = Parsers.ParseEnum(SimXmlReader.GetValue(task?.Attribute("time-frame")), TimeFrame);
            Kind = Parsers.ParseEnum(SimXmlReader.GetValue(task?.Attribute("kind")), Kind);
            Uncertainty = Parsers.ParseEnum(SimXmlReader.GetValue(task?.Attribute("uncertainty")), Uncertainty);
            Status = Parsers.ParseEnum(SimXmlReader.GetValue(task?.Attribute("status")), Status);
        }
    }

    /// <summary>
    /// Diagram shape of a TedTask; it saves no details of its own and reads the four settings from
    /// its model element each time it draws.
    /// </summary>
    [Serializable]
    public class ConcreteTedTask : ConcreteEntity<global::ElleRen.Core.DiagramItems.TimeEstimation.TedTask>
    {
        protected ConcreteTedTask() { }

        public ConcreteTedTask(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTask item) : base(item) { }

        public ConcreteTedTask(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTask item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }

        /// <summary>A rounded box with the name, the task's estimate in its lower third.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Example: bounds at (0, 0), 120 wide and 60 high, give an estimate strip from y 40 to
            // 60 and a name area of height 40 above it.
            RectangleF b = Bounds;
            DrawRectangle(drawer, param, b, 8);
            var estimate = new RectangleF(b.X, b.Bottom - b.Height / 3, b.Width, b.Height / 3);
            DrawOtherTextInNameStyle(drawer, param, GetDisplayedName(), new RectangleF(b.X, b.Y, b.Width, b.Height - estimate.Height), DiagramDrawer.CenterAlignmentFormat);
            drawer.DrawString(GetEstimateText(), param.GetStyle(Style).TextStyle, estimate, DiagramDrawer.CenterAlignmentFormat);
        }

        /// <summary>The time frame, kind, uncertainty and status that are set, as a line of text.</summary>
        private string GetEstimateText()
        {
            TedTask task = ModelElement;
            var parts = new System.Collections.Generic.List<string>();
            // Settings still at Unknown, Unspecified or None are left out. Status is always added,
            // so the text is never empty. Example: TimeFrame and Kind unset, an uncertainty whose
            // number is 10 and a status S give "±10%, S".
            if (task.TimeFrame != TaskTimeFrame.Unknown)
                parts.Add(task.TimeFrame.ToString());
            if (task.Kind != TaskKind.Unspecified)
                parts.Add(task.Kind.ToString());
            if (task.Uncertainty != UncertaintyLevel.None)
                parts.Add("±" + (int)task.Uncertainty + "%");
            parts.Add(task.Status.ToString());
            return string.Join(", ", parts);
        }
    }

    /// <summary>
    /// Task type element with no details: SaveDetail writes nothing and SetDetailsFromXElement
    /// reads nothing.
    /// </summary>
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

    /// <summary>
    /// Shape of a TedTaskType; it overrides no drawing, so ConcreteEntity decides how it looks.
    /// </summary>
    [Serializable]
    public class ConcreteTedTaskType : ConcreteEntity<global::ElleRen.Core.DiagramItems.TimeEstimation.TedTaskType>
    {
        protected ConcreteTedTaskType() { }

        public ConcreteTedTaskType(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTaskType item) : base(item) { }

        public ConcreteTedTaskType(global::ElleRen.Core.DiagramItems.TimeEstimation.TedTaskType item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
