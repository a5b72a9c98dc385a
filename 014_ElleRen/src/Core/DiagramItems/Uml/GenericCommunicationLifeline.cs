using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text.RegularExpressions;

using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;

using GarreTix;
using ElleRen.Core.Commands.Mementos;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Generic Communication Lifeline Class.
    /// </summary>
    [Serializable]
    public abstract class GenericCommunicationLifeline<T> : ModelElement<T>, IBindableFromProject, IUmlEntity, ISyntacticItem where T : IConcreteDiagramElement
    {
        #region Properties
        /// <summary>
        /// The Type Name.
        /// </summary>
        public override string TypeName
        {
            get { return "communication-lifeline"; }
        }
        IClassifier classifierReference;
        /// <summary>
        /// The Reference to the ClassifierReference.
        /// </summary>
        public IClassifier ClassifierReference
        {
            get { return classifierReference; }
            set { if (classifierReference != value) MarkAsChanged(); classifierReference = value; }
        }
        string classifierName;
        /// <summary>
        /// The Name of the Classifier.
        /// </summary>
        public string ClassifierName
        {
            get { return classifierName; }
            set { if (classifierName != value) MarkAsChanged(); classifierName = value; }
        }
        bool isActive;
        /// <summary>
        /// Whether the lifeline stands for an active object, one with its own thread of control
        /// (drawn with double vertical sides).
        /// </summary>
        public bool IsActive
        {
            get { return isActive; }
            set { if (isActive != value) MarkAsChanged(); isActive = value; }
        }
        bool isMultiObject;
        /// <summary>
        /// Whether this is a MultiObject Lifeline.
        /// </summary>
        public bool IsMultiObject
        {
            get { return isMultiObject; }
            set { if (isMultiObject != value) MarkAsChanged(); isMultiObject = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor for deserialize.
        /// </summary>
        protected GenericCommunicationLifeline() { }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="project">The project to which the Entity belongs.</param>
        /// <param name="name">The name.</param>
        public GenericCommunicationLifeline(Project project, string name) : base(project, name) { }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="project">The project to which the Entity belongs.</param>
        /// <param name="name">The name.</param>
        /// <param name="id">The What Id to Set.</param>
        public GenericCommunicationLifeline(Project project, string name, string id) : base(project, name, id) { }
        #endregion
        /// <summary>
        /// Creates a new syntactic item from a definition.
        /// </summary>
        /// <param name="project">The Project</param>
        /// <param name="definition">The Definition</param>
        /// <returns>The new Syntactic Entity</returns>
        public abstract ISyntacticItem GetNewItem(Project project, string definition);
        #region Save details
        /// <summary>
        /// Saves the Detail.
        /// </summary>
        /// <param name="xw">The xml writer.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("communication-lifeline");
            xw.WriteAttributeString("classifier-name", ClassifierName);
            if (ClassifierReference != null)
                xw.WriteAttributeString("classifier-ref", ClassifierReference.Uid);
            xw.WriteAttributeString("is-active", SimXmlWriter.BooleanToString(IsActive));
            xw.WriteAttributeString("is-multi-object", SimXmlWriter.BooleanToString(IsMultiObject));
            xw.WriteEndElement();
        }
        #endregion
        #region Load details
        /// <summary>
        /// Sets the Details From an XElement.
        /// </summary>
        /// <param name="reader">The SimXmlReader.</param>
        /// <param name="xElem">The xElement.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement xElem)
        {
            System.Xml.Linq.XElement compartmentElem = xElem.Element("communication-lifeline");
            if (compartmentElem == null) return;
            this.ClassifierName = SimXmlReader.GetValue(compartmentElem.Attribute("classifier-name"));
            if (SimXmlReader.GetValue(compartmentElem.Attribute("classifier-ref")) != null) this.ClassifierReference = new ClassifierPlaceholder(SimXmlReader.GetValue(compartmentElem.Attribute("classifier-ref")), "");
            this.IsActive = SimXmlReader.GetBoolean(compartmentElem.Attribute("is-active"));
            this.IsMultiObject = SimXmlReader.GetBoolean(compartmentElem.Attribute("is-multi-object"));
        }
        #endregion
        #region IBindableFromProject implementation

        /// <summary>
        /// Binds the Lifeline to Entities.
        /// </summary>
        /// <param name="project">The Project.</param>
        /// <returns>true - if successful.</returns>
        public bool BindToEntities(Project project)
        {
            if (ClassifierReference != null)
            {
                IClassifier entity = (IClassifier)project.FindModelElementInAllRepositories(ClassifierReference.Uid);
                if (entity == null)
                    return false;
                this.ClassifierReference = entity;
            }
            return true;
        }
        #endregion
        #region Fields

        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            string fieldName = field.Name;
            switch (fieldName)
            {
                case "Name":
                    int pivot = newValue.IndexOf(':');
                    string name = "";
                    string type = "";
                    if (pivot < 0)
                        name = newValue;
                    else
                    {
                        name = newValue.Substring(0, pivot).Trim();
                        type = newValue.Substring(pivot + 1).Trim();
                    }
                    Name = name;
                    ClassifierReference = Project.GetModelElementByName(type, typeof(IClassifier)) as IClassifier;
                    ClassifierName = type;
                    dependantChangeMemento = null;
                    return true;
            }
            return base.SetField(field, newValue, out dependantChangeMemento);
        }

        #endregion
        #region ISyntacticItem implementation
        #region Syntax highlighter
        /// <summary>
        /// Gets the Lifeline Regex
        /// </summary>
        /// <returns>TheRegex</returns>
        public static Regex GetLifeLineRegex()
        {
            return new Regex(@"(?<Name>[^:]*)(:(?<Type>.*))?");
        }
        public Regex GetRegex(string part = null)
        {
            return GetLifeLineRegex();
        }
        /// <summary>
        /// The Sub-Text Types.
        /// </summary>
        /// <returns>The Sub-text types.</returns>
        public Dictionary<string,FieldSubText> GetSubTextTypes()
        {
            Dictionary<string, FieldSubText> values = new Dictionary<string, FieldSubText>();
            values.Add("Type", FieldSubText.Type);
            return values;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Placeholder for the ClassifierReference. This Is In Case it is set before the master model can be loaded.
    /// </summary>
    public class ClassifierPlaceholder : IClassifier
    {
        string uid, name;
        /// <summary>
        /// The UId
        /// </summary>
        public string Uid { get { return uid; } }
        /// <summary>
        /// The Name
        /// </summary>
        public string Name { get { return name; } set { } }
        private ClassifierPlaceholder() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uid">The UId</param>
        /// <param name="name">The Name</param>
        public ClassifierPlaceholder(string uid, string name)
        {
            this.uid = uid;
            this.name = name;
        }
        /// <summary>
        /// The type name
        /// </summary>
        public string TypeName
        {
            get { return "classifier-placeholder"; }
        }
        /// <summary>
        /// Always Returns Null
        /// </summary>
        public Project Project
        {
            get { return null; }
        }
    }
}
