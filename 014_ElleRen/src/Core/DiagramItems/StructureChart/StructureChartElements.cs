// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.StructureChart;

    /// <summary>
    /// Model element saved under the type key "structure-condition"; its diagram shape is
    /// ConcreteCondition, and it holds no data beyond what its base class keeps.
    /// </summary>
    [Serializable]
    public class Condition : ModelElement<global::ElleRen.Core.DiagramItems.StructureChart.ConcreteCondition>
    {
        /// <summary>
        /// Key that TypeName returns for every Condition.
        /// </summary>
        public const string ElementTypeName = "structure-condition";

        public override string TypeName => ElementTypeName;

        protected Condition() { }

        public Condition(Project project, string name) : base(project, name) { }

        public Condition(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds the shape at the given bounds, as each module, loop and condition class here
        /// does.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.StructureChart.ConcreteCondition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.StructureChart.ConcreteCondition(this, bounds);

        /// <summary>
        /// Writes nothing, matching the SetDetailsFromXElement below that reads nothing; a new
        /// saved field needs both.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Box of a Condition, placed by its bounds and drawn by ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteCondition : ConcreteEntity<global::ElleRen.Core.DiagramItems.StructureChart.Condition>
    {
        protected ConcreteCondition() { }

        public ConcreteCondition(global::ElleRen.Core.DiagramItems.StructureChart.Condition item) : base(item) { }

        public ConcreteCondition(global::ElleRen.Core.DiagramItems.StructureChart.Condition item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape details; position and size come from what the base class saves, if
        /// anything.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Relation saved under "structure-control-couple"; unlike the modules, it derives from
    /// AbstractRelation and its shape is a ConcreteRelation line.
    /// </summary>
    [Serializable]
    public class ControlCouple : AbstractRelation<global::ElleRen.Core.DiagramItems.StructureChart.ConcreteControlCouple>
    {
        public const string ElementTypeName = "structure-control-couple";

        public override string TypeName => ElementTypeName;

        protected ControlCouple() { }

        public ControlCouple(Project project, string name) : base(project, name) { }

        public ControlCouple(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Ignores bounds: the couple's line is created with the element alone, and its position is
        /// left to ConcreteRelation.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.StructureChart.ConcreteControlCouple CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.StructureChart.ConcreteControlCouple(this);

        /// <summary>
        /// Only SaveDetail is overridden; with no SetDetailsFromXElement here, reading falls to
        /// AbstractRelation.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line of a ControlCouple. It has no bounds overload, so a couple's shape is always created
    /// from its element alone.
    /// </summary>
    [Serializable]
    public class ConcreteControlCouple : ConcreteRelation<global::ElleRen.Core.DiagramItems.StructureChart.ControlCouple>
    {
        protected ConcreteControlCouple() { }

        public ConcreteControlCouple(global::ElleRen.Core.DiagramItems.StructureChart.ControlCouple item) : base(item) { }
    }

    /// <summary>
    /// Module element saved under "structure-control-module", built like Condition with the same
    /// empty save and read pair.
    /// </summary>
    [Serializable]
    public class ControlModule : ModelElement<global::ElleRen.Core.DiagramItems.StructureChart.ConcreteControlModule>
    {
        public const string ElementTypeName = "structure-control-module";

        public override string TypeName => ElementTypeName;

        protected ControlModule() { }

        public ControlModule(Project project, string name) : base(project, name) { }

        public ControlModule(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the module box at the requested bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.StructureChart.ConcreteControlModule CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.StructureChart.ConcreteControlModule(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Box of a ControlModule that adds nothing to ConcreteEntity.
    /// </summary>
    [Serializable]
    public class ConcreteControlModule : ConcreteEntity<global::ElleRen.Core.DiagramItems.StructureChart.ControlModule>
    {
        protected ConcreteControlModule() { }

        public ConcreteControlModule(global::ElleRen.Core.DiagramItems.StructureChart.ControlModule item) : base(item) { }

        public ConcreteControlModule(global::ElleRen.Core.DiagramItems.StructureChart.ControlModule item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Relation saved under "structure-data-couple", built like ControlCouple. Only the type key
    /// and the classes differ, so a data couple and a control couple are told apart by TypeName.
    /// </summary>
    [Serializable]
    public class DataCouple : AbstractRelation<global::ElleRen.Core.DiagramItems.StructureChart.ConcreteDataCouple>
    {
        public const string ElementTypeName = "structure-data-couple";

        public override string TypeName => ElementTypeName;

        protected DataCouple() { }

        public DataCouple(Project project, string name) : base(project, name) { }

        public DataCouple(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Like ControlCouple, the line is created without the bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.StructureChart.ConcreteDataCouple CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.StructureChart.ConcreteDataCouple(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line of a DataCouple, with only the element constructor.
    /// </summary>
    [Serializable]
    public class ConcreteDataCouple : ConcreteRelation<global::ElleRen.Core.DiagramItems.StructureChart.DataCouple>
    {
        protected ConcreteDataCouple() { }

        public ConcreteDataCouple(global::ElleRen.Core.DiagramItems.StructureChart.DataCouple item) : base(item) { }
    }

    /// <summary>
    /// Module element saved under "structure-library-module", laid out like ControlModule.
    /// </summary>
    [Serializable]
    public class LibraryModule : ModelElement<global::ElleRen.Core.DiagramItems.StructureChart.ConcreteLibraryModule>
    {
        public const string ElementTypeName = "structure-library-module";

        public override string TypeName => ElementTypeName;

        protected LibraryModule() { }

        public LibraryModule(Project project, string name) : base(project, name) { }

        public LibraryModule(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the library module box at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.StructureChart.ConcreteLibraryModule CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.StructureChart.ConcreteLibraryModule(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Box of a LibraryModule, with no own drawing or saved fields.
    /// </summary>
    [Serializable]
    public class ConcreteLibraryModule : ConcreteEntity<global::ElleRen.Core.DiagramItems.StructureChart.LibraryModule>
    {
        protected ConcreteLibraryModule() { }

        public ConcreteLibraryModule(global::ElleRen.Core.DiagramItems.StructureChart.LibraryModule item) : base(item) { }

        public ConcreteLibraryModule(global::ElleRen.Core.DiagramItems.StructureChart.LibraryModule item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Element saved under "structure-loop", built like Condition.
    /// </summary>
    [Serializable]
    public class Loop : ModelElement<global::ElleRen.Core.DiagramItems.StructureChart.ConcreteLoop>
    {
        public const string ElementTypeName = "structure-loop";

        public override string TypeName => ElementTypeName;

        protected Loop() { }

        public Loop(Project project, string name) : base(project, name) { }

        public Loop(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates the loop shape at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.StructureChart.ConcreteLoop CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.StructureChart.ConcreteLoop(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of a Loop that uses ConcreteEntity's drawing unchanged.
    /// </summary>
    [Serializable]
    public class ConcreteLoop : ConcreteEntity<global::ElleRen.Core.DiagramItems.StructureChart.Loop>
    {
        protected ConcreteLoop() { }

        public ConcreteLoop(global::ElleRen.Core.DiagramItems.StructureChart.Loop item) : base(item) { }

        public ConcreteLoop(global::ElleRen.Core.DiagramItems.StructureChart.Loop item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing, like every shape in this file that overrides SaveDetails.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
