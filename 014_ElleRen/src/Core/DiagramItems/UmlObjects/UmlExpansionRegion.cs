/*
 * Models an expansion region, a container with the type name "expansion-region" whose one setting
 * is its expansion kind. The kind is saved as the enum member name in the "mode" attribute of a
 * "region" element. It is read back from that element with Enum.Parse.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlExpansionRegion : ModelElement<ConcreteUmlExpansionRegion>, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "expansion-region"; }
        }

        [Comparable]
        public UmlExpansionKind Mode
        {
            get { return mode; }
            // The change mark is raised only when the new kind differs from the current one.
            set
            {
                if (mode != value)
                    MarkAsChanged();
                mode = value;
            }
        }

        /// <summary>
        /// Returning true lets other elements, such as expansion nodes, be nested inside the
        /// region.
        /// </summary>
        public override bool IsContainer
        {
            get { return true; }
        }

        #endregion

        #region Fields

        private UmlExpansionKind mode;

        #endregion

        #region Constructors

        protected UmlExpansionRegion() { }

        public UmlExpansionRegion(Project project, string name)
            : base(project, name)
        {
        }

        public UmlExpansionRegion(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        #region Methods

        public override ConcreteUmlExpansionRegion CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExpansionRegion(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("region");
            xw.WriteAttributeString("mode", mode.ToString());
            xw.WriteEndElement();
        }

        /// <summary>
        /// A missing "region" element leaves the kind unchanged. The field is set directly, so
        /// loading does not mark the region changed.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            var xEntry = xElem.Element("region");
            if (xEntry != null)
                mode = GetExpansionKind(SimXmlReader.GetValue(xEntry.Attribute("mode")));
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive and throws for null or for a name that is not a member
        /// of UmlExpansionKind.
        /// </summary>
        UmlExpansionKind GetExpansionKind(string value)
        {
            return (UmlExpansionKind)Enum.Parse(typeof(UmlExpansionKind), value);
        }
        #endregion
    }
}
