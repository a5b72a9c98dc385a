/*
 * Models an extension relation that owns one UmlAssociationRole for its end, created with the
 * object and never replaced. The role is saved inside an "end-role" element and is loaded from
 * that same element after the base detail.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.EditorTools.EditorPads;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlExtension : AbstractRelation<ConcreteUmlExtension>
    {
        #region Properties

        public override string TypeName
        {
            get { return "extension"; }
        }

        /// <summary>
        /// The end at the extended metaclass; its attribute names the value that refers to the extended element.
        /// </summary>
        public UmlAssociationRole EndRole { get; } = new UmlAssociationRole();
        #endregion

        #region Constructors

        protected UmlExtension() { }

        public UmlExtension(Project project, string name) : base(project, name) { }

        public UmlExtension(Project project, string name, string id) : base(project, name, id) { }

        #endregion

        #region Methods

        /// <summary>
        /// The bounds are not used; the diagram element is built from the model alone.
        /// </summary>
        public override ConcreteUmlExtension CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExtension(this);
        }

        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
            // The wrapper element is opened here and closed after EndRole.Save has written its
            // content, so the role's output sits inside "end-role".
            xw.WriteStartElement("end-role");
            EndRole.Save(xw);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // The element passed to Load is null when the saved entry has no "end-role" child.
            EndRole.Load(Project, elem.Element("end-role"));
        }
        #endregion
    }
}
