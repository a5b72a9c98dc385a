using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A note that shows the details of another model element, kept up to date with it.
    /// </summary>
    [Serializable]
    public class UmlElementDetail : ModelElement<ConcreteUmlElementDetail>
    {
        private string modelRef;

        protected UmlElementDetail()
        {
        }

        public UmlElementDetail(Project project, string name) : base(project, name)
        {
        }

        public UmlElementDetail(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "element-detail"; }
        }

        /// <summary>
        /// The model element whose details the note shows.
        /// </summary>
        public IModelElement Model { get; set; }

        /// <summary>
        /// The text of the note: the described element's name with its type, e.g. "Order (Class)";
        /// empty while it describes nothing.
        /// </summary>
        public string GetDetailString()
        {
            return Model == null ? "" : Model.GetDescribedName();
        }

        public override ConcreteUmlElementDetail CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlElementDetail(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            if (Model != null) xw.WriteElementString("model-ref", Model.Uid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            modelRef = (string)elem.Element("model-ref");
        }

        public override void ReplacePlaceholders()
        {
            base.ReplacePlaceholders();
            if (Model == null && !string.IsNullOrEmpty(modelRef))
                Model = Project.FindModelElementInAllRepositories(modelRef);
        }
    }
}
