using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An action of an activity, one step that is carried out, shown on diagrams by elements of
    /// type T.
    /// </summary>
    [Serializable]
    public abstract class UmlAction<T> : UmlRedefinableElement<T>, IUmlAction where T : class, IConcreteDiagramElement
    {
        protected UmlAction() { }

        protected UmlAction(Project project, string name) : base(project, name) { }

        protected UmlAction(Project project, string name, string id) : base(project, name, id) { }

        public bool IsLocallyReentrant { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            if (IsLocallyReentrant) xw.WriteElementString("locally-reentrant", XmlConvert.ToString(true));
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            IsLocallyReentrant = (bool?)elem.Element("locally-reentrant") ?? false;
        }
    }
}
