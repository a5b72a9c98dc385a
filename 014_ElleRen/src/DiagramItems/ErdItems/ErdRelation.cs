/*
 * Stores an entity-relationship relation as a model element. It has a relation type and two
 * free-text multiplicities, one for each end. SaveDetail writes these as attributes of a single
 * "erd-relation" element. SetDetailsFromXElement reads that element back and turns the type text
 * into the enum again through GetErdRelationType. Drawing is left to ConcreteErdRelation, which
 * GetConcreteItem builds around this element.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.DiagramItems.Concrete;
using System.Drawing.Drawing2D;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.ErdItems
{
    /// <summary>
    /// Erd relation diagram item.
    /// </summary>
    [Serializable]
    public class ErdRelation : AbstractRelation
    {
        public override string TypeName
        {
            // This is the type name, which is not the same text as the "erd-relation" detail
            // element written by SaveDetail.
            get { return "erd-relationship"; }
        }

        private ErdRelationType relationType;
        /// <summary>
        /// Type of this relation.
        /// </summary>
        public ErdRelationType RelationType
        {
            get { return this.relationType; }
            set { this.relationType = value; }
        }

        /// <summary>
        /// Multiplicity that shal be shown next to start point.
        /// </summary>
        public string StartMultiplicity
        {
            get { return this.startMultiplicity; }
            set { this.startMultiplicity = value; }
        }
        private string startMultiplicity;

        /// <summary>
        /// Multiplicity that shal be shown next to end point.
        /// </summary>
        public string EndMultiplicity
        {
            get { return this.endMultiplicity; }
            set { this.endMultiplicity = value; }
        }
        private string endMultiplicity;

        protected ErdRelation()
        {
        }

        public ErdRelation(Project project, string name)
            : base(project, name)
        {

        }

        public ErdRelation(Project project, string name, string id)
            : base(project, name, id)
        {

        }        

        #region Overrides

        /// <summary>
        /// The bounds are not used. The concrete relation takes its geometry from elsewhere, not
        /// from a rectangle.
        /// </summary>
        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteErdRelation(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("erd-relation");
            // The enum's name is written, e.g. "Identifying", and GetErdRelationType matches that
            // same text when loading.
            xw.WriteAttributeString("type", this.RelationType.ToString());
            xw.WriteAttributeString("multiplicity-from", this.StartMultiplicity);
            xw.WriteAttributeString("multiplicity-to", this.EndMultiplicity);
            xw.WriteEndElement();
        }

        protected override void SetDetailsFromXElement(XElement xElem)
        {
            var erdRelationElement = xElem.Element("erd-relation");
            // This expects the "erd-relation" child that SaveDetail writes. If that child is
            // absent, erdRelationElement is null and this line throws.
            this.RelationType = GetErdRelationType(SimXmlReader.GetValue(erdRelationElement.Attribute("type")));
            this.StartMultiplicity = SimXmlReader.GetValue(erdRelationElement.Attribute("multiplicity-from"));
            this.EndMultiplicity = SimXmlReader.GetValue(erdRelationElement.Attribute("multiplicity-to"));
        }

        #endregion

        /// <summary>
        /// The comparison is exact and case-sensitive. Any text other than the Association or
        /// Identifying names, including "custom" in lower case or a missing value, maps to Custom.
        /// </summary>
        private ErdRelationType GetErdRelationType(string type)
        {
            if (ErdRelationType.Association.ToString() == type)
                return ErdRelationType.Association;
            if (ErdRelationType.Identifying.ToString() == type)
                return ErdRelationType.Identifying;
            return ErdRelationType.Custom;
        }

    }
}
