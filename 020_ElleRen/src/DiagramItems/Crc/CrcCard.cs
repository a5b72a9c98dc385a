/*
 * Models a CRC card whose name lives on a UML class that each public constructor creates and adds
 * to the project. The card also holds a description, responsibilities, collaborators, a superclass
 * and subclasses. It writes these as nested XML and reads them back. Loading leaves references
 * that hold only Uids, and BindEntities swaps them for the project's real classifiers. Search
 * tries the base item first and then, when asked, the card's other texts in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using ElleRen.DiagramItems.CrcCards;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using ElleRen.Projecting.Searching;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.Crc
{
    [Serializable]
    public class CrcCard : AbstractDiagramItem
    {
        /// <summary>
        /// Supplies the card's name. After loading, it is a placeholder that holds only a Uid until
        /// BindEntities resolves it.
        /// </summary>
        private IClassifier forClass;
        private List<string> responsibilities = new List<string>();
        private List<CrcCollaborator> collaborators = new List<CrcCollaborator>();
        /// <summary>
        /// Set up front so that a new card's superclass is never null, because SaveDetail and
        /// Search use it without checking.
        /// </summary>
        private CrcCollaborator superClass = new CrcCollaborator("");
        private List<CrcCollaborator> subClasses = new List<CrcCollaborator>();
        private string description;

        /// <summary>
        /// Creates no class, so Name reads as empty, and writes to it are dropped, until ForClass
        /// is set.
        /// </summary>
        protected CrcCard() { }
        public CrcCard(Project project, string name)
            : base(project, name)
        {
            AddClassForCard(project, name);
        }

        public CrcCard(Project project, string name, string id)
            : base(project, name, id)
        {
            AddClassForCard(project, name);
        }


        /// <summary>
        /// Each call makes a new UmlClass, so two cards with the same name get two separate classes
        /// in the project.
        /// </summary>
        private void AddClassForCard(Project project, string name)
        {
            UmlClass umlClass = new UmlClass(project, name);
            project.AddItem(umlClass);
            ForClass = umlClass;
        }

        /// <summary>
        /// Reading with no class gives an empty string, and setting with no class changes nothing.
        /// </summary>
        public override string Name
        {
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

        public override string TypeName
        {
            get { return "crc-card"; }
        }

        public List<string> Responsibilities
        {
            get { return responsibilities; }
            set { responsibilities = value; }
        }

        public List<CrcCollaborator> Collaborators
        {
            get { return collaborators; }
            set { collaborators = value; }
        }

        public CrcCollaborator SuperClass
        {
            get { return superClass; }
            set { superClass = value; }
        }

        public List<CrcCollaborator> SubClasses
        {
            get { return subClasses; }
            set { subClasses = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteCrcCard(this, bounds);
        }
        
        /// <summary>
        /// Writes one element named by TypeName that contains class-ref (the class's Uid),
        /// description, superclass, subclasses, responsibilities and collaborators, in that order.
        /// forClass must be non-null, or reading its Uid throws.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement(TypeName);
            xw.WriteStartElement("class-ref");
            xw.WriteString(forClass.Uid);
            xw.WriteEndElement();
            xw.WriteStartElement("description");
            xw.WriteString(description);
            xw.WriteEndElement();
            superClass.Save(xw, "superclass");
            xw.WriteStartElement("subclasses");
            foreach (CrcCollaborator subClass in subClasses)
                subClass.Save(xw, "subclass");
            xw.WriteEndElement();
            xw.WriteStartElement("responsibilities");
            foreach (string item in responsibilities)
            {
                xw.WriteStartElement("responsibility");
                xw.WriteString(item);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
			xw.WriteStartElement("collaborators");
            foreach (CrcCollaborator collab in collaborators)
                collab.Save(xw, "collaborator");
            xw.WriteEndElement();
            xw.WriteEndElement();
        }


        /// <summary>
        /// Reads what SaveDetail wrote. A null element is ignored. A missing crc-card or subclasses
        /// child throws, while missing responsibilities or collaborators are tolerated.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement xElem)
        {
            if (xElem == null)
                return;

            XElement dElem = xElem.Element(TypeName);
            
            // Only the Uid is known at this point, so the class is held as a placeholder with an
            // empty name.
            this.forClass = new ClassifierPlaceholder(XmlUtils.GetValue(dElem.Element("class-ref")), "");
            this.description = XmlUtils.GetValue(dElem.Element("description"));
            this.superClass = CrcCollaborator.FromXElement(dElem.Element("superclass"));
            // Entries are appended to the current lists rather than replacing them.
            foreach (XElement subClass in dElem.Element("subclasses").Elements("subclass"))
                this.subClasses.Add(CrcCollaborator.FromXElement(subClass));
            if (dElem.Element("responsibilities") != null)
                foreach (XElement item in dElem.Element("responsibilities").Elements("responsibility"))
                    this.responsibilities.Add(XmlUtils.GetValue(item));
            if (dElem.Element("collaborators") != null)
                foreach (XElement item in dElem.Element("collaborators").Elements("collaborator"))
                    this.collaborators.Add(CrcCollaborator.FromXElement(item));
        }

        /// <summary>
        /// Each reference is replaced by the project item with the same Uid, cast to IClassifier.
        /// If no item is found, or the item is not a classifier, the reference becomes null.
        /// Collaborators that have no reference are left untouched.
        /// </summary>
        public void BindEntities(Project project)
        {
            forClass = project.GetDiagramItemById(forClass.Uid) as IClassifier;
            if (superClass.Reference != null)
                superClass.Reference = project.GetDiagramItemById(superClass.Reference.Uid) as IClassifier;
            foreach (CrcCollaborator collab in this.collaborators)
            {
                if (collab.Reference != null)
                    collab.Reference = project.GetDiagramItemById(collab.Reference.Uid) as IClassifier;
            }
            foreach (CrcCollaborator subClass in this.SubClasses)
            {
                if (subClass.Reference != null)
                    subClass.Reference =  project.GetDiagramItemById(subClass.Reference.Uid) as IClassifier;
            }
        }


        #region Searching
        /// <summary>
        /// Returns the first successful match. The order is the base item, then (only with
        /// SearchInOtherTexts) the description, the class name, the superclass name, each
        /// responsibility and each collaborator name. Subclasses are not searched.
        /// </summary>
        internal override SearchInfo Search(SearchRequest request)
        {
            SearchInfo baseInfo = base.Search(request);
            if (baseInfo.Successful)
                return baseInfo;

            if (request.SearchInOtherTexts)
            {
                baseInfo = request.EvaluateOther(this.description);
                if (baseInfo.Successful)
                    return baseInfo;

                baseInfo = request.EvaluateOther(this.forClass.Name);
                if (baseInfo.Successful)
                    return baseInfo;

                baseInfo = request.EvaluateOther(this.superClass.Name);
                if (baseInfo.Successful)
                    return baseInfo;

                foreach (string item in this.responsibilities)
                {
                    baseInfo = request.EvaluateOther(item);
                    if (baseInfo.Successful)
                        return baseInfo;
                }

                foreach (CrcCollaborator item in this.collaborators)
                {
                    baseInfo = request.EvaluateOther(item.Name);
                    if (baseInfo.Successful)
                        return baseInfo;
                }
            }

            return SearchInfo.Unsuccessful;
        }
        #endregion
    }
}
