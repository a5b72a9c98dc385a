using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Projecting;
using ElleRen.DiagramItems;
using ElleRen.Commands;
using ElleRen.Commands.Mementos;
using System.Xml;
using ElleRen.Utils;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Projecting.Styles;
using ElleRen.Diagrams;
using ElleRen.ProjectFactories;
using ElleRen.ProjectFactories.Diagrams;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using ElleRen.Projecting.Searching;
using ValueType = ElleRen.Commands.Mementos.ValueType;

namespace ElleRen.Projecting
{
    /// <summary>
    /// This is the abstraction of all the diagram items. It is used because 
    /// it hides the details of individual details that are not required in the
    /// command framework.
    /// </summary>
    [Serializable()]
    public abstract class AbstractDiagramItem : IProjectItem, IMultiMementoOriginator, IStereotypable
    {
        /// <summary>
        /// The project is not serialized; after deserialization it stays null until AssignToProject
        /// or SetFromXElement sets it, and Style and BindReferences need it.
        /// </summary>
        [NonSerialized()]
        private Project project;

        [NonSerialized()]
        private Model parent;

        /// <summary>
        /// These fields carry no NonSerialized attribute, so binary serialization keeps them,
        /// unlike the project, parent and diagram links.
        /// </summary>
        private bool isAbstract;
        private bool isVirtual;
        private VisibilityModifier visibility;
        private string documentation;
        private string styleClass;
        private ItemStyle style;

        /// <summary>
        /// Contains a list of all diagrams associated with this abstract item.
        /// This structure cannot contain a container, because all diagram items
        /// cannot be contained in this object.
        /// </summary>
        [NonSerialized]
        private List<Diagram> associatedDiagrams = new List<Diagram>();

        /// <summary>
        /// The project to which this object is assigned to. It can be null.
        /// </summary>
        public Project Project
        {
            get { return project; }
            private set { project = value; }
        }

        /// <summary>
        /// The unique identifier of this diagram item. Since this is used to
        /// identify the object at respective times and bind the diagram items
        /// to the abstract item, This value cannot be changed again once set.
        /// </summary>
        public virtual string Uid
        {
            get;
            protected set;
        }

        /// <summary>
        /// The string ID of this object. It is a temporary id to identify the
        /// object and not the unique for each object.
        /// </summary>
        public virtual string CustomID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a name of the item to identify in the UI.
        /// </summary>
        public virtual string Name
        {
            get;
            set;
        }

        #region Settings Properties

        /// <summary>
        /// true if the object can be null, that is it does not have any
        /// instance associated with it, otherwise false.
        /// </summary>
        public virtual bool IsNullObject { get { return false; } }

        /// <summary>
        /// true if the item has general settings and they will be available.
        /// for editing in the UI, otherwise false.
        /// </summary>
        public virtual bool HasGeneralSettings { get { return true; } }

        /// <summary>
        /// true if the item has style settings editable, otherwise false.
        /// </summary>
        public virtual bool HasStyleSettings { get { return true; } }

        /// <summary>
        /// true if the item has a documentation tab, otherwise false.
        /// </summary>
        public virtual bool HasDocumentationSettings { get { return true; } }

        /// <summary>
        /// true if the item has its own modifier options, otherwise false.
        /// </summary>
        public virtual bool HasModifiers { get { return true; } }

        /// <summary>
        /// true if the item has a stereotypes that can be added to it,
        /// otherwise false.
        /// </summary>
        public virtual bool HasStereotypes { get { return true; } }

        #endregion

        /// <summary>
        /// The parent of the item.
        /// This is optional, but in case when needed it needs to be 
        /// explicitly set.
        /// </summary>
        public Model Parent {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Collection of diagram that associates with this diagram item.
        /// </summary>
        public virtual ReadOnlyCollection<Diagram> AssociatedDiagrams
        {
            get { return associatedDiagrams.AsReadOnly(); }
        }

        /// <summary>
        /// true if the abstract item is abstract (only the child can be generate)
        /// false if it can be instantiated itself.
        /// </summary>
        public bool IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        /// <summary>
        /// true if the abstract item has a virtual method, otherwise false.
        /// </summary>
        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        /// <summary>
        /// Gets a value representing the visibility of the abstract item.
        /// </summary>
        public VisibilityModifier Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        /// <summary>
        /// A list containing the stereotypes associated with this diagram item.
        /// A null value indicates that it has no stereotype names, whereas
        /// an empty string indicates no stereotype but has the property with
        /// empty value.
        /// </summary>
        public virtual List<string> Stereotypes
        {
            get { return stereotypes; }
        }

        public virtual string Documentation
        {
            get {
                return documentation;
            }
            set {
                documentation = value;
            }
        }

        /// <summary>
        /// This returns false if the item has the style set to deafult style class.
        /// This returns true if the item has style assigned to custom object.
        /// NOTE: this method does not create the new style if one does not exist.
        /// </summary>
        public bool HasDefaultStyle
        {
            // True only when there is neither an own style object nor a class name; an empty class
            // name counts the same as none.
            get { return style == null && String.IsNullOrEmpty(styleClass); }
        }

        /// <summary>
        /// Gets or sets a value that tells which style this diagram item
        /// is using. If the return value is not null, the items style is
        /// referred from the project style set, otherwise it has its own
        /// unique style.
        /// This does not create a new style by itself, so do not
        /// use this value by itself. This needs to be set to other
        /// styles for it to take or use for the items.
        /// </summary>
        public string StyleClass
        {
            get {
                return styleClass;
            }
            set {
                styleClass = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that tells the style of the object.
        /// If this is null, the style class must refer to a style in the project,
        /// which has its own global style.
        /// </summary>
        public ItemStyle  Style
        {
            get {
                // Without an own style the project's style set is used, falling back to the
                // default set when the project has none; a null Project throws here.
                if(style == null) {
                    if(this.Project.StyleSet == null) {
                        return StyleSet.Default.GetStyleFor(this);
                    }
                    return this.Project.StyleSet.GetStyleFor(this);
                }
                return style;
            }
            set {
                style = value;
            }
        }

        /// <summary>
        /// True if the diagram item that dirives from this class is a container.
        /// If it is a container, it can hold other containers.
        /// </summary>
        public virtual bool IsContainer
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true if the container can be changed by a user. Otherwise false.
        /// For example, if this object is a state change object created from a 
        /// composite state which is drawn with a similar shape, the state change object
        /// can no longer denied being drawn over the composite state. 
        /// So this value is false in this case.
        /// </summary>
        public virtual bool AllowContainerChange
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value to indicate which type of container this item can be
        /// set to. If this value is null, this cannot be put inside any containers
        /// (and all other containers will have this in their AllowedNestedItems list).
        /// If this value is not null, then the item can be nested within this 
        /// specific type of container (and its derribatives).
        /// </summary>
        public virtual Type AllowedContainer
        {
            get { return null; }
        }

        /// <summary>
        /// Gets a set of classes (types of items) allowed to nest within this type
        /// of item. If this is null, the object will allow all items to nest in itself.
        /// If this has the container object, then the object only accepts specific type
        /// of containers (and/or its derribatives) to nest inside itself.
        /// </summary>
        public virtual ReadOnlyCollection<Type> AllowedNestedItems
        {
            // The default is an empty read-only list shared by every instance, so callers cannot
            // add types to it.
            get { return allowedAllNestedItems; }
        }

        /// <summary>
        /// Gets or sets relations of this item. This will contain null value if
        /// this item cannot be used to set the relations (UML Entity) or
        /// empty when this does not have a relation. Once the relation is created
        /// , the relation is automatically added to the relation list.
        /// </summary>
        public List<AbstractRelation> Relations
        {
            get { return relations; }
            private set { relations = value; }
        }

        /// <summary>
        /// Gets a list of a collection that holds a name/value pair for tagged values
        /// for this item.
        /// </summary>
        public Dictionary<string, string> TaggedValues
        {
            get { return taggedValues; }
            set { taggedValues = value; }
        }

        /// <summary>
        /// Gets the type name in this object. The type name is refered in the file saving/loading these objects.
        /// The type name is identified by name reflection for various types of UML.
        /// </summary>
        public abstract string TypeName
        {
            get;
        }

        /// <summary>
        /// This returns the default type of object, which will represent this
        /// abstract objects.
        /// </summary>
        /// <returns>A concrete object, which can be drawn.</returns>
        public abstract ConcreteDiagramItem GetConcreteItem(RectangleF bounds);


        #region Creation Methods

        /// <summary>
        /// Parameter-less constructor that is required for XMLSerializer.
        /// </summary>
        protected AbstractDiagramItem()
        {
        }


        /// <summary>
        /// Constructor that takes name as parameter.
        /// This is the post-requisite for XML deserialization.
        /// After this, the Uid should be set.
        /// </summary>
        /// <param name="project">Project that this object is associated with.</param>
        /// <param name="name">The name of this object.</param>
        public AbstractDiagramItem(Project project, string name)
        {
            this.project = project;
            this.Name = name;
            // The custom id is taken from the project only when a project is given; otherwise it
            // stays null.
            SetDefaultCustomID(project);
        }

        /// <summary>
        /// Sets a cusom id to the item.
        /// </summary>
        /// <param name="project">Project with which this item is associated.</param>
        private void SetDefaultCustomID(Project project) {
            if(project != null) {
                CustomID = project.GetDefaultCustomID(this);
            }
        }

        /// <summary>
        /// Constructor that takes name and ID as parameter.
        /// </summary>
        /// <param name="project">Project that this object is associated with.</param>
        /// <param name="name">The name of the object held by this concrete diagram item.</param>
        /// <param name="id">The id of the object held by this concrete diagram item.</param>
        public AbstractDiagramItem(Project project, string name, string id)
            : this(project, name)
        {
            // The name and custom id are set before the Uid is assigned.
            this.Uid = id;
        }

        #endregion // Creation Methods

        #region Default Setting Calls

        /// <summary>
        /// Gets the default bounds for the drawing diagram item.
        /// </summary>
        public virtual RectangleF GetDefaultBounds()
        {
            return new RectangleF(50, 50, 150, 170);
        }

        /// <summary>
        /// Sets the settings for the object properties.
        /// </summary>
        public virtual void SetSettings()
        {
        }

        #endregion // Default Setting Calls

        #region IProjectItem Members

        /// <summary>
        /// Updates the id of the item. If the id is explicitely set to be changed,
        /// then only the enforceNewId can be set to true, otherwise the id will not
        /// be changed once it is set.
        /// </summary>
        /// <param name="project">Project with which this item is associated with.</param>
        /// <param name="enforceNewId">
        /// true if id is to be changed even when one is already set.
        /// false if the id is not set and only then set the id. Otherwise this is ignored.
        /// </param>
        public void UpdateItemId(Project project, bool enforceNewId)
        {
            // An existing id is kept unless enforceNewId is true, because diagram items are bound
            // to the item through this id.
            if (String.IsNullOrEmpty(this.Uid) || enforceNewId)
            {
                Uid = project.GenerateUniqueId(true);
            }
        }

        #endregion

        #region IMultiMementoOriginator Members

        /// <summary>
        /// Gets the instance of a memento for a particular command (depending on what is supported).
        /// </summary>
        /// <param name="command">The command with which you need the memento instance for.</param>
        /// <exception cref="ArgumentException">If the command is not suported for this object.</exception>
        /// <returns>The memento instance of the command with the state stored.</returns>
        /// <remarks>
        /// Different command must support different type of data for the memento
        /// object.
        /// </remarks>
        public Memento GetMementoFor(Command command)
        {
            // Only documentation changes can be undone through this originator; any other command
            // throws.
            if (command is DocumentationCommand)
            {
                return new OneValueMemento(Documentation, ValueType.Documentation);
            }
            throw new ArgumentException("Cannot create a memento object for this object type.");
        }

        /// <summary>
        /// Sets the memento and updates the property of the object to the memento
        /// instance.
        /// </summary>
        /// <param name="memento">The memento that holds the state to be re-established.</param>
        /// <exception cref="ArgumentException">If the command is not suported for this object..</exception>
        /// <remarks>
        /// Different command must support different type of data for the memento
        /// object. The implementation should be aware of the type of command
        /// that is being executed so that it can modify the data properly.
        /// </remarks>
        public void SetMemento(Memento memento)
        {
            if (memento is OneValueMemento)
            {
                OneValueMemento ovMemento = (OneValueMemento)memento;
                // Value types other than documentation are silently ignored rather than rejected.
                switch (ovMemento.ValueType)
                {
                    case ValueType.Documentation:
                        Documentation = (string)ovMemento.Value;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                throw new ArgumentException("Cannot set this memento object.");
            }
        }

        /// <summary>
        /// Sets the group memento which holds collection of mementos.
        /// The overload of this class accepts any memento type. Since,
        /// there cannot be any memento with memento as generic type.
        /// </summary>
        /// <param name="memento">The memento to be re-established.</param>
        /// <exception cref="ArgumentException">If the command is not suported for this object.</exception>
        public void SetMemento(IGroupMemento memento)
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        /// <summary>
        /// Sets the group memento which holds collection of mementos.
        /// </summary>
        /// <typeparam name="T">
        /// Must be of type Memento class type. This constraint is established
        /// since the group memento is a collection of type T. So to re-establish
        /// in the state, it needs to be casted to the original type.
        /// </typeparam>
        /// <param name="memento">The memento to be re-established.</param>
        /// <exception cref="ArgumentException">If the command is not suported for this object..</exception>
        public void SetGroupMemento<T>(GroupMemento<T> memento)
            where T : Memento
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        #endregion

        /// <summary>
        /// Remove children before removing this item from the diagram deliberatly.
        /// </summary>
        /// <param name="diagram">The diagram from where items are to be deleted.</param>
        public virtual void RemoveChildrenFromDiagram(Diagram diagram)
        {
        }

        /// <summary>
        /// Gets a list of abstract items based on the incoming concrete items.
        /// </summary>
        /// <param name="items">The source concrete items.</param>
        /// <returns>Items representing the diagram items passed from the argument.</returns>
        public static List<AbstractDiagramItem> GetItems(List<ConcreteDiagramItem> items)
        {
            // Keeps the order and count of the input; a null list throws from Select.
            return items.Select(x => x.DiagramItem).ToList<AbstractDiagramItem>();
        }

        #region Method to apply constraints to the sizes of the rectangle.

        /// <summary>
        /// This is the required method (not abstract method) to constain the bounds of the
        /// rectangle into an appropriate shape or size.
        /// An e.g. is the exit point, which needs to be a square.
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public virtual RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            return bounds;
        }

        #endregion

        /// <summary>
        /// Gets the full description of the object. The returned string is 
        /// the custom id with the name. The custom string may have the parent object
        /// name also part of it if the parent is assigned.
        /// </summary>
        /// <returns>A readable name for the object by the user.</returns>
        public string GetFullName()
        {
            // Two spaces separate the custom id from the name; with custom id "C1", parent "Pkg"
            // and name "A" the result is "C1  Pkg::A".
            string fullName = "";
            fullName += CustomID + "  ";
            if (parent != null)
            {
                fullName += this.Parent.Name + "::";
            }
            fullName += Name;
            return fullName;
        }

        /// <summary>
        /// Assigns the specific project to this item.
        /// </summary>
        /// <param name="project"></param>
        public void AssignToProject(Project project)
        {
            this.project = project;
        }

        /// <summary>
        /// Returns the item type with this item. To get an item-type,
        /// the object can be browsed through the stereotype and/or the basic
        /// type as per the requirement.
        /// </summary>
        /// <param name="withBasicType">true if to include the basic type in the item-type</param>
        /// <param name="withStereotype">true if to include the stereotype in the item-type.</param>
        /// <returns>
        /// An item-type with the basic type, stereotype or both, otherwise null to indicate
        /// that neither type, nor the stereotype is selected.
        /// </returns>
        public ItemType GetItemType(bool withBasicType, bool withStereotype)
        {
            // Only the first stereotype is used; with no stereotypes the stereotype part is null.
            if (withBasicType && withStereotype)
            {
                return new ItemType(this.GetType(), stereotypes.FirstOrDefault());
            }
            if (withBasicType)
            {
                return new ItemType(this.GetType(), null);
            }
            if (withStereotype)
            {
                return new ItemType(null, stereotypes.FirstOrDefault());
            }
            return null;
        }

        /// <summary>
        /// Element order must match SetFromXElement, which reads child elements by name; style and
        /// subclass details are written after the common parts.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("item");
            SaveItemAttributes(xw);
            SaveStereotypes(xw);
            SaveTaggedValues(xw);
            SaveDocumentation(xw);
            SaveAssociatedDiagrams(xw);
            SimXmlWriter.SaveStyle(xw, this);
            this.SaveDetail(xw);
            xw.WriteEndElement();
        }

        private void SaveAssociatedDiagrams(XmlTextWriter xw)
        {
            xw.WriteStartElement("associated-diagrams");
            foreach (Diagram diagram in AssociatedDiagrams)
            {
                // Null entries are skipped; a null Diagram can be stored in the list by
                // BindReferences before it is removed again.
                if (diagram != null)
                {
                    xw.WriteStartElement("diagram");
                    xw.WriteAttributeString("id", diagram.Uid);
                    xw.WriteEndElement();
                }
            }
            xw.WriteEndElement();
        }

        private void SaveItemAttributes(XmlTextWriter xw)
        {
            // Visibility and virtual flags are not written here, although visibility is read back
            // on load.
            xw.WriteAttributeString("id", Uid);
            xw.WriteAttributeString("cid", CustomID);
            xw.WriteAttributeString("type", TypeName);
            xw.WriteAttributeString("name", Name);
            xw.WriteAttributeString("style-class", StyleClass);
            xw.WriteAttributeString("is-abstract", SimXmlWriter.BooleanToString(IsAbstract));
        }

        private void SaveStereotypes(XmlTextWriter xw)
        {
            xw.WriteStartElement("stereotypes");
            foreach (string stereotype in this.Stereotypes)
            {
                xw.WriteStartElement("stereotype");
                xw.WriteAttributeString("name", stereotype);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        private void SaveTaggedValues(XmlTextWriter xw)
        {
            xw.WriteStartElement("tagged-values");
            foreach (var taggedValue in this.TaggedValues)
            {
                xw.WriteStartElement("tagged-value");
                xw.WriteAttributeString("name", taggedValue.Key);
                xw.WriteAttributeString("type", "text");
                xw.WriteAttributeString("value", taggedValue.Value);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        private void SaveDocumentation(XmlTextWriter xw)
        {
            xw.WriteStartElement("documentation");
            // Documentation holds RTF text, which Search parses back with a RichTextBox.
            xw.WriteString(Documentation);
            xw.WriteEndElement();
        }

        public abstract void SaveDetail(XmlTextWriter xw);


        public void SetFromXElement(Project project, XElement item)
        {
            // The project is set first because later loading steps and BindReferences depend on
            // it.
            this.project = project;

            Uid = XmlUtils.GetValue(item.Attribute("id"));
            CustomID = XmlUtils.GetValue(item.Attribute("cid"));
            Name = XmlUtils.GetValue(item.Attribute("name"));
            isAbstract = SimXmlReader.GetBoolean(item.Attribute("is-abstract"));
            visibility = SimXmlReader.GetVisibility(XmlUtils.GetValue(item.Attribute("visibility")));
            styleClass = XmlUtils.GetValue(item.Attribute("style-class"));
            // Style, stereotypes and tagged values are loaded after the attributes and before
            // subclass details, the same order Save writes them.
            documentation = XmlUtils.GetValue(item.Element("documentation"));

            LoadStyle(item.Element("style"));
            LoadStereotypes(item.Element("stereotypes"));
            LoadTaggedValues(item.Element("tagged-values"));
            LoadAssociatedDiagrams(item.Element("associated-diagrams"));
            this.SetDetailsFromXElement(item);
        }

        protected abstract void SetDetailsFromXElement(XElement elem);

        private void LoadAssociatedDiagrams(XElement xElem)
        {
            if (xElem == null)
            {
                return;
            }

            foreach (XElement diagram in xElem.Elements("diagram"))
            {
                string uid = XmlUtils.GetValue(diagram.Attribute("id"));
                // Diagrams may not exist yet while loading, so a placeholder holding only the id
                // stands in until BindReferences resolves it.
                this.associatedDiagrams.Add(new DiagramPlaceholder(this.Parent, uid));
            }
        }

        private void LoadTaggedValues(XElement elem)
        {
            if (elem == null)
            {
                return;
            }
            foreach (XElement taggedValue in elem.Elements("tagged-value"))
            {
                string name = XmlUtils.GetValue(taggedValue.Attribute("name"));
                string value = XmlUtils.GetValue(taggedValue.Attribute("value"));
                // Dictionary.Add throws on a duplicate tagged-value name in the file.
                this.taggedValues.Add(name, value);
            }
        }

        private void LoadStereotypes(XElement elem)
        {
            if (elem == null)
            {
                return;
            }
            foreach (XElement stereotype in elem.Elements("stereotype"))
            {
                string name = XmlUtils.GetValue(stereotype.Attribute("name"));
                // Duplicate stereotype names in the file are dropped so each appears once.
                if (!this.Stereotypes.Contains(name))
                {
                    this.Stereotypes.Add(name);
                }
            }
        }

        public void LoadStyle(XElement elem)
        {
            if (elem == null)
            {
                return;
            }

            // Only a style without a class attribute is loaded as the item's own style; a
            // class-based style is resolved through StyleClass.
            if (XmlUtils.GetValue(elem.Attribute("class")) == null)
            {
                var newStyle = ItemStyle.FromXElement(elem, "Custom Style");
                Style = newStyle;
            }
        }

        #region Searching Methods and Members

        private List<string>  stereotypes = new List<string>();
        private readonly ReadOnlyCollection<Type> allowedAllNestedItems = new List<Type>().AsReadOnly();
        private List<AbstractRelation> relations = new List<AbstractRelation>();
        private Dictionary<string, string> taggedValues = new Dictionary<string, string>();

        public virtual SearchInfo Search(SearchRequest request)
        {
            SearchInfo info = SearchInfo.Unsuccessful;
            // Search based on name
            info = request.EvaluateName(Name);
            if(info.Successful) {
                return info;
            }

            // Search based on stereotypes
            if (request.SearchInStereotypes) {
                foreach (string stereotype in Stereotypes) {
                    info = request.EvaluateStereotype(stereotype);
                    if (info.Successful) return info;
                }
            }

            // Search based on documentation
            if (request.SearchInDocumentation) {
                // Documentation is stored as RTF, so it is converted to plain text before matching
                // to keep markup out of the search.
                RichTextBox docs = new RichTextBox();
                docs.Rtf = this.Documentation;
                info = request.EvaluateStereotype(docs.Text);
                if (info.Successful) return info;
            }

            // Couldn't find any match
            return SearchInfo.Unsuccessful;
        }

        #endregion

        #region Loading and saving methods.

        /// <summary>
        /// This method is called after the deserialization of all abstract diagram items.
        /// This method is called during the load time when the project is opened,
        /// for which the placeholders are used as identifier. Which are to be replaced
        /// during the repair method call.
        /// </summary>
        public virtual void BindReferences() {
            // The loop runs backwards so RemoveAt does not shift entries still to be visited.
            for (int i = associatedDiagrams.Count - 1; i >= 0; i--) {
                if(associatedDiagrams[i] is DiagramPlaceholder) {
                    // Requires Project to be set; placeholders whose diagram cannot be found are
                    // removed.
                    Diagram diagram = this.Project.GetDiagramById((associatedDiagrams[i] as DiagramPlaceholder).Uid);
                    associatedDiagrams[i] = diagram;
                    if(diagram == null) {
                        associatedDiagrams.RemoveAt(i);
                    } else {
                        // The link is made in both directions so the diagram also knows this item.
                        diagram.AddAssociation(this);
                    }
                }
            }
        }

        #endregion

        #region Associated Diagram Handler

        /// <summary>
        /// Adding or removing updates both sides, keeping this item and the diagram in step.
        /// </summary>
        public void AddAssociatedDiagram(Diagram diagram) {
            associatedDiagrams.Add(diagram);
            diagram.AddAssociation(this);
        }
        public void RemoveAssociatedDiagram(Diagram diagram) {
            associatedDiagrams.Remove(diagram);
            diagram.RemoveAssociation(this);
        }
        public void ClearAssociatedDiagrams() {
            // Only this side is cleared; the diagrams still hold their association with this item.
            associatedDiagrams.Clear();
        }

        internal void InitializeAfterDeserialization() {
            // The list is NonSerialized and comes back null after binary deserialization, so it
            // must be recreated before use.
            associatedDiagrams = new List<Diagram>();
        }

        #endregion
    }
}
