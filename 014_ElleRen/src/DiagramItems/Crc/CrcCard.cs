using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Searching;
using System.Xml;
using GarreTix.Common.Utils;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Crc
{
    /// <summary>
    /// A model for a CRC card.
    /// </summary>
    [Serializable()]
    public class CrcCard : ModelElement<ConcreteCrcCard>
    {
        /// <summary>
        /// The card has no name of its own; its name is the name of this classifier.
        /// </summary>
        private IClassifier forClass;
        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        public override string Name
        {
            // Without a classifier the name reads as empty and writes are dropped.
            get
            {
                if (forClass != null)
                    return ForClass.Name;

                return "";
            }
            set
            {
                if (forClass != null)
                    ForClass.Name = value;
            }
        }

        public IClassifier ForClass
        {
            get { return forClass; }
            set { forClass = value; }
        }


        /// <summary>
        /// Gets the type name of the item.
        /// </summary>
        public override string TypeName
        {
            get { return "crc-card"; }
        }

        /// <summary>
        /// Gets or sets the responsibilities.
        /// </summary>
        /// <value>The responsibilities.</value>
        public List<CrcResponsibility> Responsibilities
        {
            get { return responsibilities; }
            set { responsibilities = value; }
        }

        /// <summary>
        /// Gets or sets the collaborators.
        /// </summary>
        /// <value>The collaborators.</value>
        public List<CrcCollaborator> Collaborators
        {
            get { return collaborators; }
            set { collaborators = value; }
        }

        /// <summary>
        /// Gets or sets the super class.
        /// </summary>
        /// <value>The super class.</value>
        public CrcCollaborator SuperClass
        {
            get { return superClass; }
            set { superClass = value; }
        }

        /// <summary>
        /// Gets or sets the sub classes.
        /// </summary>
        /// <value>The sub classes.</value>
        public List<CrcCollaborator> SubClasses
        {
            get { return subClasses; }
            set { subClasses = value; }
        }
        List<CrcResponsibility> responsibilities = new List<CrcResponsibility>();

        List<CrcCollaborator> collaborators = new List<CrcCollaborator>();

        /// <summary>
        /// The superclass always starts as a collaborator with an empty name, so it is never null
        /// before loading.
        /// </summary>
        CrcCollaborator superClass = new CrcCollaborator("");

        List<CrcCollaborator> subClasses = new List<CrcCollaborator>();

        public void SetResponsibilities(List<CrcResponsibility> newResponsibilities)
        {
            MarkAsChanged();
            responsibilities = new List<CrcResponsibility>(newResponsibilities);
        }

        public void SetCollaborators(List<CrcCollaborator> newCollaborators)
        {
            MarkAsChanged();
            collaborators = new List<CrcCollaborator>(newCollaborators);
        }

        public void SetSubClasses(List<CrcCollaborator> newSubClasses)
        {
            MarkAsChanged();
            subClasses = new List<CrcCollaborator>(newSubClasses);
        }

        public void ClearResponsibilities() => SetResponsibilities(new List<CrcResponsibility>());

        public void ClearCollaborators() => SetCollaborators(new List<CrcCollaborator>());

        public void ClearSubClasses() => SetSubClasses(new List<CrcCollaborator>());

        string description;
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        protected CrcCard() { }

        /// <summary>
        /// Creates a new instance of a CrcCard.
        /// </summary>
        /// <param name="project">Project for the item.</param>
        /// <param name="name">The name of the item.</param>
        public CrcCard(Project project, string name) : base(project, name)
        {
            AddClassForCard(project, name);
        }

        /// <summary>
        /// Creates a new instance of a CrcCard.
        /// </summary>
        /// <param name="project">Project to which the diagram item belongs.</param>
        /// <param name="name">Name of the item.</param>
        /// <param name="id">Id of the item.</param>
        public CrcCard(Project project, string name, string id) : base(project, name, id)
        {
            AddClassForCard(project, name);
        }

        /// <summary>
        /// Each new card creates its own UML class and adds it to the project, so constructing a
        /// card changes the project.
        /// </summary>
        private void AddClassForCard(Project project, string name)
        {
            UmlClass aClass = new UmlClass(project, name);
            project.AddElement(aClass);
            ForClass = aClass;
        }

        /// <summary>
        /// Gets the concrete item.
        /// </summary>
        /// <param name="bounds">Bounds of the concrete item data.</param>
        /// <returns>Concrete item of the item.</returns>
        public override ConcreteCrcCard CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteCrcCard(this, bounds);
        }

        /// <summary>
        /// Saves the detail for this item.  This method is overridden by 
        /// derived classes.
        /// </summary>
        /// <param name="xw">The xw.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("crc-card");

            xw.WriteStartElement("class-ref");
            // Only the class uid is stored; loading turns it back into the classifier via a
            // placeholder and BindEntities.
            xw.WriteString(forClass.Uid);
            xw.WriteEndElement();

            xw.WriteStartElement("description");
            xw.WriteString(description);
            xw.WriteEndElement();

            // Written in this order: class reference, description, superclass, subclasses,
            // responsibilities, collaborators; the loader reads them by element name.
            superClass.Save(xw, "superclass");

            xw.WriteStartElement("subclasses");
            foreach (var cc in subClasses)
            {
                cc.Save(xw, "subclass");
            }
            xw.WriteEndElement();

            xw.WriteStartElement("responsibilities");
            foreach (var r in responsibilities)
            {
                xw.WriteStartElement("responsibility");
                xw.WriteString(r.Text);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();


            xw.WriteStartElement("collaborators");
            foreach (var cc in collaborators)
            {
                cc.Save(xw, "collaborator");
            }
            xw.WriteEndElement();


            xw.WriteEndElement();
        }

        /// <summary>
        /// Sets details from the supplied XML element.
        /// </summary>
        /// <param name="xElem">XML element to be used to extract details.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            if (xElem == null)
                return;

            XElement elem = xElem.Element("crc-card");
            // The placeholder only carries the uid until BindEntities swaps in the real
            // classifier.
            forClass = new ClassifierPlaceholder(XmlUtils.GetValue(elem.Element("class-ref")), "");

            description = XmlUtils.GetValue(elem.Element("description"));

            superClass = CrcCollaborator.FromXElement(elem.Element("superclass"));

            // The subclasses element is required here, unlike responsibilities and collaborators,
            // which may be absent.
            foreach (var col in elem.Element("subclasses").Elements("subclass"))
            {
                // Loaded items are added to the existing lists, so loading twice into one card
                // duplicates entries.
                subClasses.Add(CrcCollaborator.FromXElement(col));
            }
            if (elem.Element("responsibilities") != null)
            {
                foreach (var col in elem.Element("responsibilities").Elements("responsibility"))
                {
                    responsibilities.Add(new CrcResponsibility(this, XmlUtils.GetValue(col)));
                }
            }

            if (elem.Element("collaborators") != null)
            {
                foreach (var col in elem.Element("collaborators").Elements("collaborator"))
                {
                    collaborators.Add(CrcCollaborator.FromXElement(col));
                }
            }
        }

        /// <summary>The card's class and collaborators, read by their ids, are bound when the project binds its elements.</summary>
        public override void ReplacePlaceholders()
        {
            base.ReplacePlaceholders();
            BindEntities(Project);
        }

        /// <summary>
        /// Binds the entities.
        /// </summary>
        /// <param name="project">The project.</param>
        public void BindEntities(Project project)
        {
            forClass = project.GetModelElementById(forClass.Uid, false) as IClassifier;
            if (superClass.Reference != null)
                superClass.Reference = project.GetModelElementById(superClass.Reference.Uid, false) as IClassifier;

            foreach (var item in collaborators)
            {
                if (item.Reference != null)
                    item.Reference = project.GetModelElementById(item.Reference.Uid, false) as IClassifier;
            }

            foreach (var item in subClasses)
            {
                if (item.Reference != null)
                    item.Reference = project.GetModelElementById(item.Reference.Uid, false) as IClassifier;
            }
        }

        /// <summary>
        /// Searches the diagram item for the search request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Search informations.</returns>
        public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null)
        {
            // The base search runs first; the card's own texts are only checked when it fails and
            // other texts are searched.
            SearchInfo si = base.Search(request, parentDiagramElement);
            if (si.Successful)
                return si;

            // Checks description, class name, superclass, responsibilities and collaborators in
            // that order and returns the first match. Subclasses are not searched.
            if (request.SearchInOtherTexts)
            {
                si = request.EvaluateOther(parentDiagramElement, this, description, PartType.CrcDescription);
                if (si.Successful) return si;

                si = request.EvaluateOther(parentDiagramElement, ForClass, ForClass.Name, PartType.CrcClass);
                if (si.Successful) return si;

                si = request.EvaluateOther(parentDiagramElement, superClass, superClass.Name, PartType.CrcSuperClass);
                if (si.Successful) return si;

                foreach (var item in responsibilities)
                {
                    si = request.EvaluateOther(parentDiagramElement, item, item.Text, PartType.CrcResponsibility);
                    if (si.Successful) return si;
                }

                foreach (var item in collaborators)
                {
                    si = request.EvaluateOther(parentDiagramElement, item, item.Name, PartType.CrcCollaborator);
                    if (si.Successful) return si;
                }
            }

            return SearchInfo.Unsuccessful;
        }
    }
}
