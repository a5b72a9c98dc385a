// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Requirements;

    /// <summary>
    /// RequirementElement is the model side of a requirement; CreateTypedDiagramElement gives it a
    /// ConcreteRequirementElement at the given bounds, and its only data of its own is the
    /// formatted Description.
    /// </summary>
    [Serializable]
    public class RequirementElement : ModelElement<global::ElleRen.Core.DiagramItems.Requirements.ConcreteRequirementElement>
    {
        /// <summary>
        /// TypeName returns this constant, so the type name and this constant cannot drift apart.
        /// </summary>
        public const string ElementTypeName = "requirement";

        public override string TypeName => ElementTypeName;

        protected RequirementElement() { }

        public RequirementElement(Project project, string name) : base(project, name) { }

        public RequirementElement(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>The requirement's formatted text.</summary>
        public global::GarreTix.Common.TextRendering.FormattedText Description { get; set; }

        public override global::ElleRen.Core.DiagramItems.Requirements.ConcreteRequirementElement CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Requirements.ConcreteRequirementElement(this, bounds);

        /// <summary>Writes the requirement's formatted text, where it has one.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // An empty description is treated like a missing one and writes no element at all. On
            // reload, SetDetailsFromXElement then finds nothing and leaves Description as it was.
            if (Description == null || Description.Length == 0)
                return;
            xw.WriteStartElement("requirement-description");
            Description.SaveToXml(xw);
            xw.WriteEndElement();
        }

        /// <summary>Reads what SaveDetail wrote; a file without it leaves no text.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement description = elem.Element("requirement-description");
            // When the element is absent, Description keeps whatever value it already had; it is
            // not reset to null.
            if (description != null)
                Description = SimXmlReader.LoadDocumentation(description);
        }
    }

    /// <summary>
    /// ConcreteRequirementElement is the diagram shape of a requirement and relies on
    /// ConcreteEntity for drawing.
    /// </summary>
    [Serializable]
    public class ConcreteRequirementElement : ConcreteEntity<global::ElleRen.Core.DiagramItems.Requirements.RequirementElement>
    {
        protected ConcreteRequirementElement() { }

        public ConcreteRequirementElement(global::ElleRen.Core.DiagramItems.Requirements.RequirementElement item) : base(item) { }

        public ConcreteRequirementElement(global::ElleRen.Core.DiagramItems.Requirements.RequirementElement item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing: the requirement's text belongs to the model element and is saved by
        /// RequirementElement.SaveDetail.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
