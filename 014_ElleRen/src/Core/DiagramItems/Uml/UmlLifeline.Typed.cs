using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A lifeline of a sequence diagram: a participant of an interaction, typed by a classifier
    /// and standing for a connectable element (a property, a parameter); shown on diagrams by
    /// elements of type T.
    /// </summary>
    [Serializable]
    public abstract class UmlLifeline<T> : GenericCommunicationLifeline<T>, IUmlLifeline where T : class, IConcreteDiagramElement
    {
        private IUmlConnectableElement represents;
        private string representsRef;

        protected UmlLifeline() { }

        protected UmlLifeline(Project project, string name) : base(project, name) { }

        protected UmlLifeline(Project project, string name, string id) : base(project, name, id) { }

        public IUmlConnectableElement Represents
        {
            get { return represents; }
            set
            {
                if (represents != value) MarkAsChanged();
                represents = value;
            }
        }

        /// <summary>
        /// A lifeline written as "name : Classifier"; the classifier is found by its name.
        /// </summary>
        public override ISyntacticItem GetNewItem(Project project, string definition)
        {
            var match = GetLifeLineRegex().Match(definition);
            string type = match.Groups["Type"].Value;
            return new UmlLifeline(project, match.Groups["Name"].Value)
            {
                ClassifierReference = project.GetModelElementByName(type, typeof(IClassifier)) as IClassifier,
                ClassifierName = type
            };
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            if (represents is IIdentifiable identifiable) xw.WriteElementString("represents-ref", identifiable.Uid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            representsRef = (string)elem.Element("represents-ref");
        }

        public override void ReplacePlaceholders()
        {
            base.ReplacePlaceholders();
            if (represents == null && !string.IsNullOrEmpty(representsRef))
                represents = Project.FindModelElementInAllRepositories(representsRef) as IUmlConnectableElement;
        }
    }
}
