// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.GanttChart;

    [Serializable]
    public class GcActivity : ModelElement<global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcActivity>
    {
        public const string ElementTypeName = "gc-activity";

        public override string TypeName => ElementTypeName;

        protected GcActivity() { }

        public GcActivity(Project project, string name) : base(project, name) { }

        public GcActivity(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The person who carries the activity out.</summary>
        public global::ElleRen.Core.Projecting.Management.Person Assignee { get; set; }

        /// <summary>The first time unit (day) of the activity on the chart.</summary>
        public int FromIndex { get; set; }

        /// <summary>How many time units the activity lasts.</summary>
        public int Length { get; set; }

        /// <summary>How many time units the activity keeps its assignee from other activities.</summary>
        public int BlockingLength { get; set; }

        public override global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcActivity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcActivity(this, bounds);

        /// <summary>Writes the first time unit and the lengths that the chart's builder gave the activity, where set.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            GanttChartDetails.Save(xw, "from", FromIndex);
            GanttChartDetails.Save(xw, "length", Length);
            GanttChartDetails.Save(xw, "blocking-length", BlockingLength);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            FromIndex = GanttChartDetails.Load(elem, "from");
            Length = GanttChartDetails.Load(elem, "length");
            BlockingLength = GanttChartDetails.Load(elem, "blocking-length");
        }
    }

    [Serializable]
    public class ConcreteGcActivity : ConcreteEntity<global::ElleRen.Core.DiagramItems.GanttChart.GcActivity>
    {
        protected ConcreteGcActivity() { }

        public ConcreteGcActivity(global::ElleRen.Core.DiagramItems.GanttChart.GcActivity item) : base(item) { }

        public ConcreteGcActivity(global::ElleRen.Core.DiagramItems.GanttChart.GcActivity item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }

        /// <summary>The bar as the task view's Gantt cell draws it: grey, its row's task's progress in blue from the left.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            drawer.FillRectangle(Brushes.LightGray, Bounds);
            drawer.DrawRectangle(Pens.Gray, Bounds);
            int progress = (Container as ConcreteGcTask)?.ModelElement.Task?.Progress ?? 0;
            var done = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width * progress / 100f, Bounds.Height);
            drawer.FillRectangle(Brushes.SkyBlue, done);
            drawer.DrawRectangle(Pens.DodgerBlue, done);
        }
    }

    [Serializable]
    public class GcDependency : AbstractRelation<global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcDependency>
    {
        public const string ElementTypeName = "gc-dependency";

        public override string TypeName => ElementTypeName;

        protected GcDependency() { }

        public GcDependency(Project project, string name) : base(project, name) { }

        public GcDependency(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcDependency CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcDependency(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteGcDependency : ConcreteRelation<global::ElleRen.Core.DiagramItems.GanttChart.GcDependency>
    {
        protected ConcreteGcDependency() { }

        public ConcreteGcDependency(global::ElleRen.Core.DiagramItems.GanttChart.GcDependency item) : base(item) { }

        /// <summary>A line with a filled arrowhead at the task that depends on the other, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            RelationshipCaps.DrawFilledTriangle(drawer, param, param.GetStyle(Style), GetEndLine());
            DrawRelationshipTexts(drawer, param);
        }
    }

    [Serializable]
    public class GcTask : ModelElement<global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcTask>
    {
        public const string ElementTypeName = "gc-task";

        public override string TypeName => ElementTypeName;

        protected GcTask() { }

        public GcTask(Project project, string name) : base(project, name) { }

        public GcTask(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The project task that the row shows.</summary>
        public global::ElleRen.Core.Projecting.Management.Task Task { get; set; }

        public override global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcTask CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcTask(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteGcTask : ConcreteEntity<global::ElleRen.Core.DiagramItems.GanttChart.GcTask>
    {
        protected ConcreteGcTask() { }

        public ConcreteGcTask(global::ElleRen.Core.DiagramItems.GanttChart.GcTask item) : base(item) { }

        public ConcreteGcTask(global::ElleRen.Core.DiagramItems.GanttChart.GcTask item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }

        /// <summary>The row as the task view's Gantt cell draws it: white, outlined in light grey, with the task's name; its bar draws itself.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            drawer.FillRectangle(Brushes.White, Bounds);
            drawer.DrawRectangle(Pens.LightGray, Bounds);
            DrawTexts(drawer, param);
        }
    }

    [Serializable]
    public class GcTaskTable : ModelElement<global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcTaskTable>
    {
        public const string ElementTypeName = "gc-task-table";

        public override string TypeName => ElementTypeName;

        protected GcTaskTable() { }

        public GcTaskTable(Project project, string name) : base(project, name) { }

        public GcTaskTable(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The last time unit that the chart shows.</summary>
        public int ToIndex { get; set; }

        public override global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcTaskTable CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.GanttChart.ConcreteGcTaskTable(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) => GanttChartDetails.Save(xw, "to", ToIndex);

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            ToIndex = GanttChartDetails.Load(elem, "to");
        }
    }

    [Serializable]
    public class ConcreteGcTaskTable : ConcreteEntity<global::ElleRen.Core.DiagramItems.GanttChart.GcTaskTable>
    {
        protected ConcreteGcTaskTable() { }

        /// <summary>The width of the column with the tasks' names, left of the time units.</summary>
        public int TaskPartWidth { get; set; }

        public ConcreteGcTaskTable(global::ElleRen.Core.DiagramItems.GanttChart.GcTaskTable item) : base(item) { }

        public ConcreteGcTaskTable(global::ElleRen.Core.DiagramItems.GanttChart.GcTaskTable item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>Writes the width of the names' column where set.</summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            if (TaskPartWidth == 0)
                return;
            sxw.Writer.WriteStartElement("gc-task-table");
            GanttChartDetails.Save(sxw.Writer, "task-part-width", TaskPartWidth);
            sxw.Writer.WriteEndElement();
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            TaskPartWidth = GanttChartDetails.Load(elem.Element("gc-task-table"), "task-part-width");
        }
    }

    /// <summary>The time units and widths of a Gantt chart's elements, saved as attributes where they are not 0.</summary>
    internal static class GanttChartDetails
    {
        internal static void Save(XmlTextWriter xw, string name, int value)
        {
            if (value != 0)
                xw.WriteAttributeString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The value of the attribute, or 0 where the file has none.</summary>
        internal static int Load(XElement elem, string name)
        {
            return Parsers.ParseNullableIntInvariant(SimXmlReader.GetValue(elem?.Attribute(name))) ?? 0;
        }
    }
