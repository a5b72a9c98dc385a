using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Commands.Mementos;
using ElleRen.Commands;
using ElleRen.Utils;

namespace ElleRen.Projecting
{
    /// <summary>
    /// Base class for diagram items. This is project based, not diagram based, so
    /// one item (like a class) can participate in many diagrams. That means that
    /// the properties of this class describe properties of project items, not their
    /// appearance in diagrams (see <see cref="ConcreteDiagramItem"/> class for
    /// settings of appearance settings in diagrams).
    /// </summary>
    [Serializable]
    public abstract class AbstractDiagramItem : IProjectItem, IMultiMementoOriginator,
        DiagramItems.IStereotypable
    {
        #region Private properties
        /// <summary>
        /// Project containing this item.
        /// </summary>
        [NonSerialized]
        private Project project;

        /// <summary>
        /// This item's parent item. (It can be a namespace or package or whatever.)
        /// </summary>
        [NonSerialized]
        private Model parent;

        /// <summary>
        /// Stereotypes keep their order; the first one is taken as the item's type stereotype in
        /// GetItemType.
        /// </summary>
        private List<string> stereotypes = new List<string>();
        private bool isAbstract;
        private bool isVirtual;
        private VisibilityModifier visibility;

        private string documentation;

        /// <summary>
        /// The base type allows no nested items; container types override AllowedNestedItems.
        /// </summary>
        private readonly System.Collections.ObjectModel.ReadOnlyCollection<Type> allowedAllNestedItems =
            new List<Type>().AsReadOnly();

        /// <summary>
        /// Relations to other items.
        /// </summary>
        private List<DiagramItems.AbstractRelation> relations = new List<DiagramItems.AbstractRelation>();
        #endregion

        #region Public properties
        /// <summary>
        /// Project containing this item. The item cannot be in more than one project
        /// at a time.
        /// </summary>
        /// <value>Project containing this item.</value>
        public Project Project
        {
            get { return this.project; }

            private set { this.project = value; }
        }

        /// <summary>
        /// Gets unique identifier of this item. This is not to be confused with
        /// custom identifier which can be seen by the user.
        /// </summary>
        /// <value>The unique identifier.</value>
        public virtual string Uid { get; protected set; }

        /// <summary>
        /// Gets custom identifier set by the user. User can change the identifier which
        /// must be unique within the project.
        /// </summary>
        /// <value>The custom identifier.</value>
        public virtual string CustomID { get; set; }

        /// <summary>
        /// Gets or sets the name of the item (without namespace prefixes).
        /// </summary>
        /// <value>The name of the item.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="AbstractDiagramItem"/>
        /// is a null object.
        /// </summary>
        /// <value>
        /// <c>true</c> if null object; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsNullObject { get { return false; } }

        /// <summary>
        /// Gets a value indicating whether the item has general settings.
        /// </summary>
        /// <value>
        /// <c>true</c> if the item has general settings; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HasGeneralSettings { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether the item has style settings.
        /// </summary>
        /// <value>
        /// <c>true</c> if the item has style settings; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HasStyleSettings { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether the item has documentation settings.
        /// </summary>
        /// <value>
        /// <c>true</c> if the item has documentation settings; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HasDocumentationSettings { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether the item has modifiers.
        /// </summary>
        /// <value><c>true</c> if the item has modifiers; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HasModifiers { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether the item has stereotypes.
        /// </summary>
        /// <value>
        /// <c>true</c> if the item has stereotypes; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HasStereotypes { get { return true; } }

        /// <summary>
        /// Gets or sets this item's parent item. (It can be a namespace or package or whatever.)
        /// </summary>
        /// <value>This item's parent item.</value>
        public Model Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        /// <summary>
        /// Gets or sets diagram associated with this item.
        /// </summary>
        /// <value>Diagram associated with this item.</value>
        public virtual Diagram AssociatedDiagram { get; set; }

        /// <summary>
        /// Gets a value indicating whether this item is abstract.
        /// </summary>
        /// <value><c>true</c> if this item is abstract; otherwise, <c>false</c>.
        /// </value>
        public bool IsAbstract
        {
            get { return this.isAbstract; }
            set { this.isAbstract = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this item is virtual.
        /// </summary>
        /// <value><c>true</c> if this item is virtual; otherwise, <c>false</c>.
        /// </value>
        public bool IsVirtual
        {
            get { return this.isVirtual; }
            set { this.isVirtual = value; }
        }

        /// <summary>
        /// Gets the visibility modifier of this item.
        /// </summary>
        /// <value>The visibility.</value>
        public VisibilityModifier Visibility
        {
            get { return this.visibility; }
            set { this.visibility = value; }
        }

        /// <summary>
        /// Gets the stereotypes associated with this item.
        /// </summary>
        /// <value>The stereotypes.</value>
        public virtual List<string> Stereotypes
        {
            get { return this.stereotypes; }
        }

        /// <summary>
        /// Gets or sets item documentation.
        /// </summary>
        /// <value>Item documentation.</value>
        public virtual string Documentation
        {
            get { return this.documentation; }

            set { this.documentation = value; }
        }
        #endregion

        public abstract string TypeName { get; }

        #region Style properties
        /// <summary>
        /// Gets a value indicating whether this item has default style.
        /// </summary>
        /// <value><c>true</c> if the item has default style; otherwise, <c>false</c>.
        /// </value>
        public bool HasDefaultStyle
        {
            // An item counts as default-styled only when it has neither an explicit style nor a
            // style class.
            get { return this.style == null && String.IsNullOrEmpty(this.styleClass); }
        }

        private string styleClass;

        /// <summary>
        /// Gets or sets the style class of this item.
        /// </summary>
        /// <value>The style class.</value>
        public string StyleClass
        {
            get { return this.styleClass; }
            set { this.styleClass = value; }
        }

        private ItemStyle style;

        /// <summary>
        /// Gets or sets the style of this item.
        /// </summary>
        /// <value>The style.</value>
        public ItemStyle Style
        {
            get
            {
                // With no explicit style, the style comes from the project's style set, or from
                // the default set if the project has none. This getter needs Project to be
                // non-null.
                if (this.style == null)
                {
                    if (this.Project.StyleSet == null)
                    {
                        return Styles.StyleSet.Default.GetStyleFor(this);
                    }
                    else
                    {
                        return this.Project.StyleSet.GetStyleFor(this);
                    }
                }
                return this.style;
            }

            set { this.style = value; }
        }
        #endregion

        public virtual bool IsContainer { get { return false; } }

        public virtual bool AllowContainerChange { get { return true; } }

        public virtual Type AllowedContainer { get { return null; } }

        public virtual System.Collections.ObjectModel.ReadOnlyCollection<Type> AllowedNestedItems
        {
            get { return this.allowedAllNestedItems; }
        }

        public List<DiagramItems.AbstractRelation> Relations
        {
            get { return this.relations; }
            private set { this.relations = value; }
        }
        private Dictionary<string, string> taggedValues = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the tagged values.
        /// </summary>
        /// <value>The tagged values.</value>
        public Dictionary<string, string> TaggedValues
        {
            get { return this.taggedValues; }
            set { this.taggedValues = value; }
        }

        #region Construction
        protected AbstractDiagramItem()
        {
        }

        public AbstractDiagramItem(Project project, string name)
        {
            this.project = project;
            this.Name = name;
            // The custom ID is only assigned when a project is given; for a null project, CustomID
            // stays null.
            this.SetDefaultCustomID(project);
        }

        public AbstractDiagramItem(Project project, string name, string id)
            : this(project, name)
        {
            // Set after the chained constructor, so the given id is applied to an item whose name
            // and custom ID are already set.
            this.Uid = id;
        }

        private void SetDefaultCustomID(Project project)
        {
            if (project != null)
            {
                this.CustomID = project.GetDefaultCustomID(this);
            }
        }
        #endregion

        public virtual System.Drawing.RectangleF GetDefaultBounds()
        {
            // Example default bounds: 150 by 170, placed at (50,50).
            return new System.Drawing.RectangleF(50.0f, 50.0f, 150.0f, 170.0f);
        }

        public virtual void SetSettings()
        { }

        public void UpdateItemId(Project project, bool enforceNewId)
        {
            // A new id is only made when the item has none or the caller forces one, for example
            // for copies.
            if (String.IsNullOrEmpty(this.Uid) || enforceNewId)
            {
                this.Uid = project.GenerateUniqueId(true);
            }
        }

        #region Save / load
        public void Save(System.Xml.XmlTextWriter xw)
        {
            // Child order: attributes, stereotypes, tagged values, documentation, style, then the
            // subclass detail last.
            xw.WriteStartElement("item");

            SaveItemAttributes(xw);
            SaveStereotypes(xw);
            SaveTaggedValues(xw);
            SaveDocumentation(xw);
            ProjectXml.SimXmlWriter.SaveStyle(xw, this);
            SaveDetail(xw);

            xw.WriteEndElement();
        }

        public abstract void SaveDetail(System.Xml.XmlTextWriter xw);

        private void SaveItemAttributes(System.Xml.XmlTextWriter xw)
        {
            // Visibility and IsVirtual are not written, though SetFromXElement reads a
            // "visibility" attribute.
            xw.WriteAttributeString("id", this.Uid);
            xw.WriteAttributeString("cid", this.CustomID);
            xw.WriteAttributeString("type", this.TypeName);
            xw.WriteAttributeString("name", this.Name);
            xw.WriteAttributeString("style-class", this.styleClass);
            xw.WriteAttributeString("is-abstract",
                ProjectXml.SimXmlWriter.BooleanToString(this.IsAbstract));
        }

        private void SaveStereotypes(System.Xml.XmlTextWriter xw)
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

        private void SaveTaggedValues(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("tagged-values");
            foreach (KeyValuePair<string, string> val in this.TaggedValues)
            {
                xw.WriteStartElement("tagged-value");
                xw.WriteAttributeString("name", val.Key);
                xw.WriteAttributeString("type", "text");
                xw.WriteAttributeString("value", val.Value);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        private void SaveDocumentation(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("documentation");
            // Documentation is written as the raw stored string; Search reads it as RTF.
            xw.WriteString(this.Documentation);
            xw.WriteEndElement();
        }

        public virtual void RemoveChildrenFromDiagram(Diagram diagram)
        { }

        static internal List<AbstractDiagramItem> GetItems(List<ConcreteDiagramItem> items)
        {
            return items.Select(x => x.DiagramItem).ToList();
        }

        internal void SetFromXElement(Project project, System.Xml.Linq.XElement item)
        {
            this.project = project;
            this.Uid = Utils.XmlUtils.GetValue(item.Attribute("id"));
            this.CustomID = Utils.XmlUtils.GetValue(item.Attribute("cid"));
            this.Name = Utils.XmlUtils.GetValue(item.Attribute("name"));
            // Reads the same attribute names that SaveItemAttributes writes. An attribute that is
            // missing comes back through the XmlUtils and SimXmlReader helpers.
            this.isAbstract = ProjectXml.SimXmlReader.GetBoolean(item.Attribute("is-abstract"));
            this.visibility = ProjectXml.SimXmlReader.GetVisibility(
                Utils.XmlUtils.GetValue(item.Attribute("visibility")));
            this.styleClass = Utils.XmlUtils.GetValue(item.Attribute("style-class"));
            this.documentation = Utils.XmlUtils.GetValue(item.Element("documentation"));

            LoadStyle(item.Element("style"));
            LoadStereotypes(item.Element("stereotypes"));
            LoadTaggedValues(item.Element("tagged-values"));

            // Subclass details are read last, after the common fields and style.
            SetDetailsFromXElement(item);
        }

        private void LoadTaggedValues(System.Xml.Linq.XElement elem)
        {
            if (elem == null) return;

            foreach (System.Xml.Linq.XElement singleValue in elem.Elements("tagged-value"))
            {
                string name = XmlUtils.GetValue(singleValue.Attribute("name"));
                string value = XmlUtils.GetValue(singleValue.Attribute("value"));

                // Dictionary.Add throws on a repeated tag name, and the item is then left partly
                // loaded.
                this.taggedValues.Add(name, value);
            }
        }

        private void LoadStereotypes(System.Xml.Linq.XElement elem)
        {
            if (elem == null) return;

            foreach (System.Xml.Linq.XElement stereotype in elem.Elements("stereotype"))
            {
                string name = XmlUtils.GetValue(stereotype.Attribute("name"));

                // Duplicate stereotype names in the file are collapsed into one.
                if (!this.Stereotypes.Contains(name))
                {
                    this.Stereotypes.Add(name);
                }
            }
        }

        protected abstract void SetDetailsFromXElement(System.Xml.Linq.XElement elem);

        public void LoadStyle(System.Xml.Linq.XElement elem)
        {
            if (elem == null) return;

            // A style element carrying a class attribute, such as class="default", leaves Style
            // unset, so it falls back to the style set.
            if (XmlUtils.GetValue(elem.Attribute("class")) == null)
            {
                ItemStyle loadedStyle = Projecting.ItemStyle.FromXElement(elem);
                loadedStyle.Name = "Custom Style";
                this.Style = loadedStyle;
            }
        }

        internal virtual Searching.SearchInfo Search(Searching.SearchRequest request)
        {
            Searching.SearchInfo result = Searching.SearchInfo.Unsuccessful;

            // Checks in order: name, then stereotypes, then documentation; the first success is
            // returned.
            result = request.EvaluateName(this.Name);

            if (result.Successful)
            {
                return result;
            }

            if (request.SearchInStereotypes)
            {
                foreach (string stereotype in this.Stereotypes)
                {
                    result = request.EvaluateStereotype(stereotype);

                    if (result.Successful)
                    {
                        return result;
                    }
                }
            }

            if (request.SearchInDocumentation)
            {
                // A RichTextBox turns the stored RTF into plain text before matching, which needs
                // a Windows Forms control.
                System.Windows.Forms.RichTextBox tmp = new System.Windows.Forms.RichTextBox();

                tmp.Rtf = this.Documentation;
                // The documentation text is checked with EvaluateStereotype.
                result = request.EvaluateStereotype(tmp.Text);

                if (result.Successful)
                {
                    return result;
                }
            }

            return Searching.SearchInfo.Unsuccessful;
        }
        #endregion

        #region Memento
        /// <summary>
        /// Only DocumentationCommand is supported; any other command throws.
        /// </summary>
        public Memento GetMementoFor(Command command)
        {
            if (command is DocumentationCommand)
            {
                return new OneValueMemento(this.Documentation, Commands.Mementos.ValueType.Documentation);
            }
            else
            {
                throw new ArgumentException("Cannot create a memento object for this object type.");
            }
        }

        public void SetMemento(Memento memento)
        {
            if (memento is OneValueMemento)
            {
                OneValueMemento mem = (OneValueMemento)memento;
                switch (mem.ValueType)
                {
                    case Commands.Mementos.ValueType.Documentation:
                        this.Documentation = (string)mem.Value;
                        break;
                    // Other value types in a OneValueMemento are ignored without an error.
                    default: break;
                }
            }
            else
            {
                throw new ArgumentException("Cannot set this memento object.");
            }
        }

        public void SetMemento(IGroupMemento memento)
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        public void SetGroupMemento<T>(GroupMemento<T> memento) where T : Memento
        {
            throw new ArgumentException("Cannot set this memento object.");
        }
        #endregion

        public virtual System.Drawing.RectangleF ApplyBoundsConstraints(System.Drawing.RectangleF bounds)
        {
            return bounds;
        }

        public string GetFullName()
        {
            string name = "";

            // Example: with CustomID "C1", parent "pkg" and name "Foo", the result is "C1
            // pkg::Foo", with two spaces after the ID.
            name += this.CustomID + "  ";

            if (this.parent != null)
            {
                name += this.Parent.Name + "::";
            }

            name += this.Name;

            return name;
        }

        internal void AssignToProject(Project project)
        {
            this.project = project;
        }

        public abstract Projecting.ConcreteDiagramItem GetConcreteItem(System.Drawing.RectangleF bounds);

        /// <summary>
        /// Returns null when both flags are false. The stereotype part is the first stereotype, or
        /// null if there is none.
        /// </summary>
        internal DiagramItems.ItemType GetItemType(bool withBasicType, bool withStereotype)
        {
            if (withBasicType && withStereotype)
            {
                return new DiagramItems.ItemType(this.GetType(), this.stereotypes.FirstOrDefault());
            }
            else
            {
                if (withBasicType)
                {
                    return new DiagramItems.ItemType(this.GetType(), null);
                }
                else if (withStereotype)
                {
                    return new DiagramItems.ItemType(null, this.stereotypes.FirstOrDefault());
                }
            }

            return null;
        }
    }
}
