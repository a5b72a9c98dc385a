/*
 * Defines the model-level item that diagram shapes display. It holds a name per alias group,
 * modifier flags, stereotypes, tagged values, documentation and style, plus links to the shapes
 * showing it, the diagrams it sits on and the items it owns. Save writes one XML item element, and
 * SetFromXElement reads the same data back. On reading, diagrams and owned items are only
 * placeholders until ReplacePlaceholders resolves them through the Project once everything is
 * loaded. After binary deserialization, UpdateAfterDeserialization must rebuild the non-serialized
 * collections, and the add, insert, remove and clear methods for stereotypes and tagged values
 * report edits through MarkAsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using ElleRen.CodeGeneration.Data;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Utils;
using GarreTix.Common.Utils;
using ElleRen.Types;
using ElleRen.Core.Searching;
using GarreTix.Common.TextRendering;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming;
using ElleRen.Diagrams;
using System.Linq;
using ElleRen.Core.Projecting.Cooperation;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.ChangeTracking;
using ElleRen.Synchro.Synchronization;
using ValueType = ElleRen.Core.Commands.Mementos.ValueType;

namespace ElleRen.Core.Projecting
{
    [Serializable]
    public abstract class AbstractDiagramItem : IIdentifiableProjectItem, IMultiMementoOriginator, IStereotypable, IDocumentable, ITaggedValuable
    {
        #region Fields

        [NonSerialized]
        Project project;
        [NonSerialized]
        IElementRepository repository;

        /// <summary>
        /// Stores one name per alias group. Name reads and writes the entry for the project's
        /// current alias group, so the same item can show different names under different groups.
        /// </summary>
        AliasCollection nameAliases = new AliasCollection();



        /// <summary>
        /// New items start with automatic project visibility switched on.
        /// </summary>
        bool autoProjectVisibility = true;

        ElementProjectVisibility projectVisibility;



        [NonSerialized]
        Folder parent;

        /// <summary>
        /// Shapes on diagrams that display this item, each held once. It is not serialized, so
        /// UpdateAfterDeserialization creates a new empty set.
        /// </summary>
        [NonSerialized]
        HashSet<ConcreteDiagramItem> concreteItems = new HashSet<ConcreteDiagramItem>();

        /// <summary>
        /// Back-reference set by AddOwnedItem and cleared by RemoveOwnedItem and ClearOwnedItems.
        /// Save writes only the owner's list of owned item ids, not this field.
        /// </summary>
        AbstractDiagramItem owner;

        /// <summary>
        /// Diagrams the item is placed on. After SetFromXElement it holds DiagramPlaceholder
        /// entries until ReplacePlaceholders swaps in the real diagrams or drops them.
        /// </summary>
        [NonSerialized]
        List<Diagram> associatedDiagrams = new List<Diagram>();
        /// <summary>
        /// After SetFromXElement this holds ItemReference entries that carry an id.
        /// ReplacePlaceholders replaces them with the real items or removes them.
        /// </summary>
        List<AbstractDiagramItem> ownedItems = new List<AbstractDiagramItem>();

        bool isAbstract;
        bool isRoot;
        bool isLeaf;
        bool isActive;
        bool isVirtual;

        VisibilityType visibility = VisibilityTypes.Package;
        FormattedText documentation;

        /// <summary>
        /// An item has the default style only while both this class name and the style field below
        /// are unset; see HasDefaultStyle.
        /// </summary>
        string styleClass;
        ItemStyle style;
        List<string> stereotypes = new List<string>();

        Person creator;

        /// <summary>
        /// Empty and read-only, so by default no item types may be nested; subclasses override
        /// AllowedNestedItems to allow some.
        /// </summary>
        readonly ReadOnlyCollection<Type> allowedAllNestedItems = new List<Type>().AsReadOnly();

        /// <summary>
        /// Not serialized; UpdateAfterDeserialization gives it a new empty list.
        /// </summary>
        [NonSerialized]
        List<AbstractRelation> relations = new List<AbstractRelation>();

        List<TaggedValue> taggedValues = new List<TaggedValue>();

        CooperationData cooperationData;
        DateTime creationDate;
        #endregion

        #region Constructors

        /// <summary>
        /// Every public constructor runs this first. Name is assigned before any project is
        /// attached, so the empty name is stored under the null alias group. The creation date is
        /// the local time of construction.
        /// </summary>
        protected AbstractDiagramItem()
        {
            Name = "";
            creationDate = DateTime.Now;
        }

        /// <summary>
        /// A null name is stored as an empty string. The creator is the project's current person,
        /// and a default custom ID is requested from the project; with a null project both stay
        /// unset. Name is assigned after the project field, so it goes under the project's current
        /// alias group.
        /// </summary>
        public AbstractDiagramItem(Project project, string name)
            : this()
        {
            if (name == null) name = "";
            this.project = project;
            Name = name;
            if (project != null) creator = project.CurrentPerson;
            SetDefaultCustomID(project);
        }

		/// <summary>
		/// Uid first takes the given id. When a project is present, Uid becomes whatever
		/// RegisterItem returns, which need not equal the id passed in.
		/// </summary>
		public AbstractDiagramItem(Project project, string name, string id)
            : this(project, name)
		{
            this.Uid = id;
            if (this.project != null) Uid = this.project.RegisterItem(this);
        }

		#endregion

        #region Methods

        private void SetDefaultCustomID(Project project)
        {
            if (project != null) CustomID = project.GetDefaultCustomID(this);
        }
        
		/// <summary>
		/// Hook for subclasses; it does nothing here.
		/// </summary>
		public virtual void SetSettings()
		{
		}

        /// <summary>
        /// A new id is issued when Uid is empty, or, with newIfExists, when another item in the
        /// project already uses it. The project is dereferenced in both checks, so it must not be
        /// null.
        /// </summary>
        public void UpdateItemId(Project project, bool newIfExists)
        {
            //// When creating a new instance of a diagaram item that was that was just copied, or when adding a item to diagram
            //// that was copied, then we need to
            //// give new id.
            if (string.IsNullOrEmpty(Uid) || (newIfExists && project.ExistsOtherItemWithID(this, Uid)))
            {
                Uid = project.GenerateUniqueIdForAbstractItem();
                // RegisterItem's return value replaces the generated id, as in the constructor
                // that takes an id.
                Uid = project.RegisterItem(this);
            }
        }

        #endregion

        #region Memento Originator

        /// <summary>
        /// Only DocumentationCommand is supported: the memento stores FormattedText.Copy of the
        /// current documentation, tagged as ValueType.Documentation. Any other command throws
        /// ArgumentException.
        /// </summary>
        public Memento GetMementoFor(Command command)
        {
            if (command is DocumentationCommand)
            {
                return new OneValueMemento(FormattedText.Copy(this.Documentation), ValueType.Documentation);
            }
            else
            {
                throw new ArgumentException("Cannot create a memento object for this object type.");
            }
        }

        /// <summary>
        /// For a OneValueMemento holding documentation, Documentation is set to FormattedText.Copy
        /// of the stored value. Any other memento class throws ArgumentException.
        /// </summary>
        public void SetMemento(Memento memento)
        {
            if (memento is OneValueMemento)
            {
                OneValueMemento m = (OneValueMemento)memento;
                switch (m.ValueType)
                {
                    case ValueType.Documentation:
                        this.Documentation = FormattedText.Copy((FormattedText)m.Value);
                        break;
                    default:
                        //// Unsupported memento values are ignored.
                        break;
                }
            }
            else
            {
                throw new ArgumentException("Cannot set this memento object.");
            }
        }

        /// <summary>
        /// Group mementos are not supported: this overload and SetGroupMemento both always throw
        /// ArgumentException.
        /// </summary>
        public void SetMemento(IGroupMemento memento)
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        public void SetGroupMemento<T>(GroupMemento<T> memento) where T : Memento
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        #endregion

        #region Else

        /// <summary>
        /// Hook for subclasses; it does nothing here.
        /// </summary>
        public virtual void RemoveChildrenFromDiagram(Diagram diagram)
        {
        }

        #region Factory

        /// <summary>
        /// Maps each shape to its DiagramItem, keeping order and duplicates.
        /// </summary>
        public static List<AbstractDiagramItem> GetItems(List<ConcreteDiagramItem> items)
        {
            return items.Select(x => x.DiagramItem).ToList();
        }

        /// <summary>
        /// Subclasses create the shape that displays this item within the given bounds.
        /// </summary>
        public abstract ConcreteDiagramItem GetConcreteItem(RectangleF bounds);
        
		/// <summary>
		/// Creates a shape with empty bounds, then lets the shape set its own default size.
		/// </summary>
		public virtual ConcreteDiagramItem GetConcreteItem()
		{
			var retVal = GetConcreteItem(Rectangle.Empty);
			retVal.SetDefaultSize();
			return retVal;
		}

        /// <summary>
        /// The type argument is ignored here; a subclass can override this method to choose a shape
        /// by type.
        /// </summary>
        public virtual ConcreteDiagramItem GetConcreteItem(string type, RectangleF bounds)
        {
            return GetConcreteItem(bounds);
        }


        #endregion

        #region Properties

        /// <summary>
        /// Builds the custom ID, two spaces, the parent name with "::" when a parent exists, then
        /// the name. For example, CustomID "C1", parent "Pkg" and Name "Order" give "C1
        /// Pkg::Order"; without a parent the result is "C1  Order".
        /// </summary>
        public string GetFullName()
        {
            string name = "";
            name += CustomID + "  ";
            if (parent != null) name += Parent.Name + "::";
            name += Name;
            return name;
        }

        /// <summary>
        /// Assigns this item to another project.
        /// </summary>
        /// <param name="project">The project.</param>
        public void AssignToProject(Project project)
        {
            // Writes the field directly, so unlike the Project setter it can replace a project
            // that is already set.
            this.project = project;
        }

        #endregion

        /// <summary>
        /// Both flags give the runtime type with the first stereotype. Only withBasicType gives the
        /// type with a null stereotype. Only withStereotype gives a null type with the first
        /// stereotype. Neither flag returns null. When the item has no stereotypes, the stereotype
        /// part is null.
        /// </summary>
        public StereotypedType GetItemType(bool withBasicType, bool withStereotype)
        {
            if (withBasicType)
            {
                //// Return only type and stereotype.
                if (withStereotype)
                {
                    return new StereotypedType(this.GetType(), stereotypes.FirstOrDefault());
                }
            }

            //// Return only basic type.
            if (withBasicType)
            {
                return new StereotypedType(this.GetType(), null);
            }

            //// Return only stereotype.
            if (withStereotype)
            {
                return new StereotypedType(null, stereotypes.FirstOrDefault());
            }

            //// return nothing.
            return null;
        }
        
		#region XML Serialização

		/// <summary>
		/// XmlTextWriter accepts attributes only before an element's child content, so
		/// SaveItemAttributes must run right after WriteStartElement. The child elements follow,
		/// and SaveDetail runs last, so a subclass's content is written inside the same item
		/// element before it is closed.
		/// </summary>
		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("item");
            SaveItemAttributes(xw);
			SaveStereotypes(xw);
			TaggedValue.SaveTaggedValues(xw, taggedValues);
			SaveDocumentation(xw);
            SaveCooperationData(xw);
            SaveAssociatedDiagrams(xw);
            SaveOwnedItems(xw);

			SimXmlWriter.SaveStyle(xw, this);
			SaveDetail(xw);
			xw.WriteEndElement();
		}

        public abstract void SaveDetail(XmlTextWriter xw);

		/// <summary>
		/// No element is written when there is no cooperation data; LoadCooperationData then reads
		/// the missing element back as null.
		/// </summary>
		private void SaveCooperationData(XmlTextWriter xw)
		{
			if (cooperationData != null)
			{
				cooperationData.Save(xw);
			}
		}

        /// <summary>
        /// Only each owned item's Uid is written, as a ref attribute. The owned-items element is
        /// written even when the list is empty.
        /// </summary>
        private void SaveOwnedItems(XmlTextWriter xw)
        {
            xw.WriteStartElement("owned-items");
            foreach (var item in ownedItems)
            {
                xw.WriteStartElement("owned-item");
                xw.WriteAttributeString("ref", item.Uid);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Saves the diagrams the item has been placed on.
        /// </summary>
        /// <param name="xw"></param>
        private void SaveAssociatedDiagrams(XmlTextWriter xw)
        {
            // Null entries in the list are skipped.
            xw.WriteStartElement("associated-diagrams");
            foreach (var d in AssociatedDiagrams)
            {
                if (d != null)
                {
                    xw.WriteStartElement("diagram");
                    xw.WriteAttributeString("id", d.Uid);
                    xw.WriteEndElement();
                }
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Flags go through SimXmlWriter.BooleanToString. The creation date uses the invariant
        /// culture, so SetFromXElement, which parses with the same culture, reads it back
        /// regardless of the machine's settings. The creator attribute is left out when there is no
        /// creator.
        /// </summary>
        private void SaveItemAttributes(XmlTextWriter xw)
        {
            xw.WriteAttributeString("id", Uid);
            xw.WriteAttributeString("cid", CustomID);
            xw.WriteAttributeString("type", TypeName);
            xw.WriteAttributeString("name", Name);
            xw.WriteAttributeString("style-class", StyleClass);
            xw.WriteAttributeString("is-abstract", SimXmlWriter.BooleanToString(IsAbstract));
            xw.WriteAttributeString("is-root", SimXmlWriter.BooleanToString(IsRoot));
            xw.WriteAttributeString("is-leaf", SimXmlWriter.BooleanToString(IsLeaf));
            xw.WriteAttributeString("is-active", SimXmlWriter.BooleanToString(IsActive));
            if (creator != null) xw.WriteAttributeString("creator", creator.Uid);
            xw.WriteAttributeString("creation-date", CreationDate.ToString(DateTimeFormatInfo.InvariantInfo));
        }

		private void SaveStereotypes(XmlTextWriter xw)
		{
			xw.WriteStartElement("stereotypes");
			foreach (var s in Stereotypes) 
			{
				xw.WriteStartElement("stereotype");
				xw.WriteAttributeString("name", s);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
		}

		private void SaveDocumentation(XmlTextWriter xw)
		{
			// The documentation element is written only when documentation is set.
			if (documentation != null)
			{
				xw.WriteStartElement("documentation");
				documentation.SaveToXml(xw);
				xw.WriteEndElement();
			}
        }
        
		#endregion

		#region XML Deserialization

		/// <summary>
		/// The project field is set directly, bypassing the Project setter's set-once check, and
		/// Name is assigned afterwards so it lands under the project's current alias group. The
		/// project must not be null because the creator lookup goes through it. Diagrams and owned
		/// items come back as placeholders, so ReplacePlaceholders must be called once the items
		/// and diagrams they name are loaded. SetDetailsFromXElement runs last, so subclass parsing
		/// finds the base fields already filled.
		/// </summary>
		public void SetFromXElement(Project project, XElement item)
		{
			this.project = project;
			Uid = item.Attribute("id").GetValue();
			CustomID = item.Attribute("cid").GetValue();
			Name = item.Attribute("name").GetValue();
			isAbstract = item.Attribute("is-abstract").GetBoolean();

            isRoot = item.Attribute("is-root").GetBoolean();
            isLeaf = item.Attribute("is-leaf").GetBoolean(); ;
            isActive = item.Attribute("is-active").GetBoolean(); ;

            visibility = SimXmlReader.GetVisibility(item.Attribute("visibility").GetValue());
			styleClass = item.Attribute("style-class").GetValue();
			documentation = LoadDocumentation(item.Element("documentation"));
            // The creation date is optional; when it is absent, the time set by the constructor
            // stays.
            if (item.Attribute("creation-date") != null)
            {
                creationDate = DateTime.Parse(item.Attribute("creation-date").GetValue(), DateTimeFormatInfo.InvariantInfo);
            }

			string creatorId = item.Attribute("creator").GetValue();
            // Creator is null when no person in the project's management data has the stored id.
            creator = project.ManagementData.Persons.FirstOrDefault(x => x.Uid == creatorId);
			LoadStyle(item.Element("style"));
			LoadStereotypes(item.Element("stereotypes"));
			LoadTaggedValues(item.Element("tagged-values"));
            LoadCooperationData(item.Element("cooperation"));
            LoadAssociatedDiagrams(item.Element("associated-diagrams"));
            LoadOwnedItems(item.Element("owned-items"));
            SetDetailsFromXElement(item);
		}

        /// <summary>
        /// Subclasses read back what their SaveDetail wrote.
        /// </summary>
        protected abstract void SetDetailsFromXElement(XElement elem);

		private FormattedText LoadDocumentation(XElement xElement)
		{
			return SimXmlReader.LoadDocumentation(xElement);
		}

		private void LoadCooperationData(XElement xElement)
		{
			if (xElement == null)
			{
				cooperationData = null;
				return;
			}
			cooperationData = CooperationData.Load(project, xElement);
		}

        /// <summary>
        /// Each ref becomes an ItemReference that holds the id, appended after any entries already
        /// in the list.
        /// </summary>
        private void LoadOwnedItems(XElement elem)
        {
            if (elem != null)
            {
                var items = elem.Elements("owned-item");
                foreach (var item in items)
                {
                    var id = item.Attribute("ref").GetValue();
                    ownedItems.Add(new ItemReference(id));
                }
            }
        }

        /// <summary>
        /// Loads the diagrams.
        /// </summary>
        /// <param name="xElem">The diagrams element.</param>
		private void LoadAssociatedDiagrams(XElement xElem)
		{
            if (xElem == null) return;

            foreach (var item in xElem.Elements("diagram"))
			{
                var id = item.Attribute("id").GetValue();
                // Each placeholder is built from the current Parent and the stored diagram id.
                associatedDiagrams.Add(new DiagramPlaceholder(Parent,id));
			}
		}

		private void LoadTaggedValues(XElement elem)
		{
			// Replaces the whole list with the parsed result instead of adding to it.
			taggedValues = TaggedValue.TaggedValuesFromXElement(elem);
		}

		/// <summary>
		/// Names already in the list are skipped, so a name repeated in the file ends up as one
		/// entry.
		/// </summary>
		private void LoadStereotypes(XElement elem)
		{
			if(elem == null) return;
			foreach (var item in elem.Elements("stereotype"))
			{
				string name = item.Attribute("name").GetValue();
				if(!Stereotypes.Contains(name)) Stereotypes.Add(name);
			}
		}

		/// <summary>
		/// When the class attribute yields no value, the element is parsed as a custom style named
		/// "Custom Style" and assigned to Style. Otherwise only the style class name is kept, and
		/// the style field stays as it was.
		/// </summary>
		public void LoadStyle(XElement elem)
		{
			if(elem == null) return;
			if(elem.Attribute("class").GetValue() == null)
			{
                ItemStyle style = ItemStyle.FromXElement(elem,"Custom Style");
                this.Style = style;
            }
			else
			{
				styleClass = elem.Attribute("class").GetValue();
            }
		}
		
		#endregion

        /// <summary>
        /// Starts from an unsuccessful result and adds the outcome of each check. Name and custom
        /// ID are always checked; stereotypes, tagged value names and values, and documentation
        /// text are checked only when the request asks for them. A null documentation is skipped.
        /// </summary>
        public virtual SearchInfo Search(SearchRequest request)
        {
            SearchInfo info = SearchInfo.Unsuccessful;
            info.Add(request.EvaluateName(Name));
            info.Add(request.EvaluateCustomID(CustomID));
            if (request.SearchInStereotypes)
            {
                foreach (var st in Stereotypes) info.Add(request.EvaluateStereotype(st));
            }
            if (request.SearchInTaggedValues)
            {
                foreach (var tv in TaggedValues)
                {
                    info.Add(request.EvaluateTaggedValueName(tv));
                    info.Add(request.EvaluateTaggedValueValue(tv));
                }
            }
            if (request.SearchInDocumentation)
            {
                if (documentation != null) info.Add(request.EvaluateDocumentation(documentation.Text));
            }

            return info;
        }

        /// <summary>
        /// Replaces the placeholders with proper AssociatedDiagrams and OwnedElements.
        /// </summary>
        public virtual void ReplacePlaceholders()
        {
            // The loop walks backwards so that RemoveAt shifts only entries already visited. For
            // example, with three entries, removing index 2 leaves indices 1 and 0 where the loop
            // expects them. Diagrams that are found get this item through AddAssociation; ids that
            // match no diagram are dropped.
            for (int i = associatedDiagrams.Count - 1; i >= 0; i--)
            {
                if (associatedDiagrams[i] is DiagramPlaceholder)
                {
                    var diag = Project.GetDiagramById(((DiagramPlaceholder)associatedDiagrams[i]).Uid);
                    associatedDiagrams[i] = diag;
                    //// If we fail on locating a diagram then we have an orphant and we should destroy it.
                    if (diag == null) 
                    {
                        associatedDiagrams.RemoveAt(i);
                    }
                    else
                    {
                        diag.AddAssociation(this);
                    }

                }
            }

            for (int i = ownedItems.Count - 1; i >= 0; i--)
            {
                if (ownedItems[i] is ItemReference)
                {
                    // The id is looked up across all repositories. A found item resolves its own
                    // placeholders in turn, so a chain of owned items is resolved from its top; an
                    // id with no match is removed.
                    ownedItems[i] = Project.FindAbstratItemInAllRepositories(ownedItems[i].Uid);
                    if (ownedItems[i] != null)
                    {
                        ownedItems[i].ReplacePlaceholders();
                    }
                    else
                    {
                        ownedItems.RemoveAt(i);
                    }
                }
            }
        }

        #region Associated Diagrams

        /// <summary>
        /// Adds the diagram to the associated diagrams list.
        /// </summary>
        /// <remarks>Call this method in order to ensure that associations between diagram and item are established.</remarks>
        /// <param name="diagram">The diagram.</param>
        public void AddAssociatedDiagram(Diagram diagram)
        {
            // Keeps both sides in step by also adding the association on the diagram. There is no
            // duplicate check, so adding the same diagram twice lists it twice.
            associatedDiagrams.Add(diagram);
            diagram.AddAssociation(this);
        }

        /// <summary>
        /// Adds the diagram to the associated diagrams list.
        /// </summary>
        /// <remarks>Call this method in order to ensure that associations between diagram and item are established.</remarks>
        /// <param name="diagrams">The diagram.</param>
        public void AddAssociatedDiagrams(ReadOnlyCollection<Diagram> diagrams)
        {
            associatedDiagrams.AddRange(diagrams);
            foreach (var diagram in diagrams)
            {
                diagram.AddAssociation(this);
            }
        }

        /// <summary>
        /// Removes the diagram from the associated diagrams list.
        /// </summary>
        /// <remarks>Call this method in order to ensure that associations between diagram and item are removed.</remarks>
        /// <param name="diagram">The diagram.</param>
        public void RemoveAssociatedDiagram(Diagram diagram)
        {
            // List.Remove removes only the first matching entry, and the diagram's association is
            // removed either way.
            associatedDiagrams.Remove(diagram);
            diagram.RemoveAssociation(this);
        }

        /// <summary>
        /// Clears list of associated diagrams.
        /// </summary>
        /// <remarks>Call this method in order to ensure that all associations between diagrams and item are removed.</remarks>
        public void ClearAssociatedDiagrams()
        {
            // Every diagram drops its association with this item before the list is emptied.
            foreach (var diagram in associatedDiagrams)
            {
                diagram.RemoveAssociation(this);
            }
            associatedDiagrams.Clear();
        }


        #endregion

        #region Concrete Items

        /// <summary>
        /// Registers the concrete item that is an abstract diagram item to this abstract item.
        /// </summary>
        /// <remarks>Call this method in order to ensure that associations between item and its concrete item are established.</remarks>
        /// <param name="item">The concrete item.</param>
        public void RegisterConcreteItem(ConcreteDiagramItem item)
        {
            // A shape that is already registered is ignored.
            if(!concreteItems.Contains(item)) concreteItems.Add(item);
        }

        /// <summary>
        /// Unregisters the concrete item that is an abstract diagram item to this abstract item.
        /// </summary>
        /// <remarks>Call this method in order to ensure that associations between item and its concrete item are removed.</remarks>
        /// <param name="item">The concrete item.</param>
        public void UnregisterConcreteItem(ConcreteDiagramItem item)
        {
            if (concreteItems.Contains(item)) concreteItems.Remove(item);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Binary deserialization does not run field initializers or constructors, so the
        /// NonSerialized relation, shape and diagram collections come back null and are recreated
        /// empty here. Visibility is replaced by the instance that ParseVisibilityByName returns
        /// for the stored name, and AddReferences then lets subclasses re-link.
        /// </summary>
        public virtual void UpdateAfterDeserialization(List<ConcreteDiagramItem> items)
        {
            relations = new List<AbstractRelation>();
            concreteItems = new HashSet<ConcreteDiagramItem>();
            associatedDiagrams = new List<Diagram>();

            visibility = VisibilityTypes.ParseVisibilityByName(visibility.Name);

            AddReferences();
        }

        /// <summary>
        /// Hook for subclasses; it does nothing here.
        /// </summary>
        public virtual void RemoveReferences()
        {
        }

        /// <summary>
        /// Hook called at the end of UpdateAfterDeserialization; it does nothing here.
        /// </summary>
        public virtual void AddReferences()
        {
        }

        #endregion

        /// <summary>
        /// Compares name, custom ID, the abstract and virtual flags, documentation, style and style
        /// class, then tagged values position by position on name and value, then stereotypes by
        /// position. The same entries in a different order therefore count as unequal.
        /// Documentation and style are compared with their types' != operator, and item must not be
        /// null.
        /// </summary>
        public virtual bool IsEqual(AbstractDiagramItem item)
        {
            if (this.Name != item.Name) return false;
            if (this.CustomID != item.CustomID) return false;
            if (this.isAbstract != item.isAbstract) return false;
            if (this.isVirtual != item.isVirtual) return false;
            if (this.documentation != item.documentation) return false;
            if (this.style != item.style) return false;
            if (this.styleClass != item.styleClass) return false;
            if (this.taggedValues.Count != item.taggedValues.Count) return false;
            for (int i = 0; i < this.taggedValues.Count; i++)
            {
                if (this.taggedValues[i].Name != item.taggedValues[i].Name) return false;
                if (this.taggedValues[i].Value != item.taggedValues[i].Value) return false;
            }
            if (this.stereotypes.Count != item.stereotypes.Count) return false;
            for (int i = 0; i < stereotypes.Count; i++)
            {
                if (this.stereotypes[i] != item.stereotypes[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the back-reference and appends, without checking for duplicates or for an earlier
        /// owner.
        /// </summary>
        public void AddOwnedItem(AbstractDiagramItem item)
        {
            item.owner = this;
            this.ownedItems.Add(item);
        }

        /// <summary>
        /// Clears the back-reference even if the item was not in this list.
        /// </summary>
        public void RemoveOwnedItem(AbstractDiagramItem item)
        {
            item.owner = null;
            this.ownedItems.Remove(item);
        }

        public void ClearOwnedItems()
        {
            foreach (var item in ownedItems)
            {
                item.owner = null;
            }
            this.ownedItems.Clear();
        }

        #endregion

		public abstract string TypeName { get; }

        #region Properties

        /// <summary>
        /// Can be set only once: a second assignment throws InvalidOperationException, even with
        /// the same value.
        /// </summary>
        public Project Project
        {
            get { return project; }
            set
            {
                if (project == null)
                    project = value;
                else
                {
                    throw new InvalidOperationException("Project has been already set.");
                }
            }
        }

        public IElementRepository Repository
        {
            get { return repository; }
            set { repository = value; }
        }

        public virtual String Uid { get; protected set; }

        public virtual String CustomID { get; set; }

        /// <summary>
        /// Null without a project, which makes Name read and write the null-group entry.
        /// </summary>
        public AliasGroup CurrentAliasGroup
        {
            get
            {
                if (project == null) return null;
                return project.CurrentAliasGroup;
            }
        }

        public virtual String Name
        {
            get { return nameAliases.GetValue(CurrentAliasGroup); }
            set { nameAliases.SetValue(CurrentAliasGroup, value); }
        }

        public virtual String FullName
        {
            get;
            set;
        }

        public virtual bool IsNullObject
        {
            get { return false; }
        }

        public virtual bool IsSubElement
        {
            get { return false; }
        }

        public ElementProjectVisibility ProjectVisibility
        {
            get { return projectVisibility; }
            set { projectVisibility = value; }
        }

        public bool AutoProjectVisibility
        {
            get { return autoProjectVisibility; }
            set { autoProjectVisibility = value; }
        }

        public virtual bool HasGeneralSettings
        {
            get { return true; }
        }

        public virtual bool HasStyleSettings
        {
            get { return true; }
        }

        public virtual bool HasDocumentationSettings
        {
            get { return true; }
        }

        public virtual bool HasModifiers
        {
            get
            {
                return true;
            }
        }

        public virtual bool HasStereotypes
        {
			get { return true; }
        }


        /// <summary>
        /// Gets list of concrete items that correspond to this abstract item.
        /// </summary>
        public IEnumerable<ConcreteDiagramItem> ConcreteItems
        {
            get { return concreteItems.AsEnumerable(); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is used (it means does it correspond to any concrete diagram item).
        /// </summary>
        public bool IsUsed
        {
            get { return concreteItems.Count != 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has multiple usage (it means it corresponds to more that one concrete diagram items).
        /// </summary>
        public bool HasMultipleUsage
        {
            get { return concreteItems.Count > 1; }
        }

        public Folder Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

		/// <summary>
		/// Gets the diagrams this item has been placed on. 
		/// </summary>
		/// <value>The associated diagrams.</value>
        /// <remarks> 
		/// <c>null</c> are also placed on the list when diagram has not be loaded yet.<br/>
		/// This list is handled when adding/removing diagram.
        /// With this list, it is possible to search for all occurrences of an item within the project.
        /// </remarks>
        public virtual ReadOnlyCollection<Diagram> AssociatedDiagrams
        {
            get { return associatedDiagrams.AsReadOnly(); }
        }

        public AbstractDiagramItem Owner
        {
            get { return owner; }
        }

        public ReadOnlyCollection<AbstractDiagramItem> OwnedItems
        {
            get { return ownedItems.AsReadOnly(); }
        }


        public bool IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        public bool IsRoot
        {
            get { return isRoot; }
            set { isRoot = value; }
        }

        public bool IsLeaf
        {
            get { return isLeaf; }
            set { isLeaf = value; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is virtual.
        /// </summary>
        /// <value><c>true</c> if it is virtual; otherwise, <c>false</c>.</value>
        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        public VisibilityType Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        public virtual List<String> Stereotypes
        {
            get { return stereotypes; }
        }
        
        public virtual FormattedText Documentation
        {
            get { return documentation; }
            set { documentation = value;}
        }

        /// <summary>
        /// Gets a value indicating whether this instance has the default style or uses a custom one.
        /// </summary>
        /// <value>True if has the default style. Otherwise false.</value>
        public bool HasDefaultStyle
        {
            // Checks the style field, not the Style getter, which always falls back to a style set
            // when nothing is assigned.
            get { return this.style == null && string.IsNullOrEmpty(this.styleClass); }
        }

        public string StyleClass
        {
            get {return styleClass; }
            set { styleClass = value; }
        }

        public ItemStyle Style
        {
            get
            {
                // With no style of its own, the item takes the style from the project's style set,
                // or from StyleSet.Default when there is no project or the project has no style
                // set. Setting null returns to this fallback.
                if (style == null)
                {
                    if (project == null || project.StyleSet == null)
                    {
                        return StyleSet.Default.GetStyleFor(this);
                    }
                    else
                    {
                        return this.Project.StyleSet.GetStyleFor(this);
                    }
                }
                else
                {
                    return style;
                }
            }
            set { style = value; }
        }

        public virtual bool IsContainer
        {
            get { return false; }
        }

        public virtual bool AllowContainerChange
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a collection of item types that can be a container of this item.
        /// </summary>
        /// <remarks>Items in the collection can also have a value <c>null</c>. Null in this collection means 'any item type' (or 'unspecified').</remarks>
        public virtual Type[] AllowedContainers
        {
            // Null here; subclasses override this to restrict containers.
            get { return null; }
        }

        /// <summary>
        /// Gets a collection of item types that can be nested directly in the item.
        /// </summary>
        /// <remarks>Nested items are for example direct children of a Model.</remarks>
        public virtual ReadOnlyCollection<Type> AllowedNestedItems
        {
            get { return allowedAllNestedItems; }
        }

		public List<AbstractRelation> Relations
		{
			get { return relations; }
			private set { relations = value; }
		}

        public List<TaggedValue> TaggedValues
        {
            get { return taggedValues; }
            set { taggedValues = value; }
        }

        #region Tagged values, stereotypes, documentation sections

        ReadOnlyCollection<TaggedValue> ITaggedValuable.TaggedValues
        {
            get { return taggedValues.AsReadOnly(); }
        }

        public void AddTaggedValue(TaggedValue taggedValue)
        {
            InsertTaggedValue(taggedValues.Count, taggedValue);
        }

        public void InsertTaggedValue(int index, TaggedValue taggedValue)
        {
            if (taggedValue == null) return;
            // The index is clamped to the end, so index 10 with 3 values inserts at position 3. A
            // negative index is not clamped and makes List.Insert throw. A null value is ignored,
            // and no change is marked.
            taggedValues.Insert(Math.Min(index, taggedValues.Count), taggedValue);
            MarkAsChanged();
        }

        public void AddTaggedValues(IEnumerable<TaggedValue> taggedValues)
        {
            foreach (TaggedValue taggedValue in taggedValues) AddTaggedValue(taggedValue);
        }

        /// <summary>
        /// Clears the list, then adds the values one by one; each add marks a change. With empty
        /// input, the list is cleared without a call to MarkAsChanged.
        /// </summary>
        public void SetTaggedValues(IEnumerable<TaggedValue> taggedValues)
        {
            this.taggedValues.Clear();
            AddTaggedValues(taggedValues);
        }

        public void RemoveTaggedValue(TaggedValue taggedValue)
        {
            // A change is marked only when a value was actually removed.
            if (taggedValues.Remove(taggedValue)) MarkAsChanged();
        }

        public void ClearTaggedValues()
        {
            taggedValues.Clear();
            MarkAsChanged();
        }

        public string GetTaggedValueText(string tag)
        {
            // Returns the text of the first tagged value with that name, or null when there is
            // none.
            return taggedValues.FirstOrDefault(x => x.Name == tag)?.Text;
        }

        public bool HasTaggedValue(string tag)
        {
            return taggedValues.Any(x => x.Name == tag);
        }

        ReadOnlyCollection<string> IStereotypable.Stereotypes
        {
            get { return stereotypes.AsReadOnly(); }
        }

        public void AddStereotype(string stereotype)
        {
            // Goes through InsertStreotype, so null, empty and duplicate names are skipped here as
            // well.
            InsertStreotype(stereotypes.Count, stereotype);
        }

        public void AddStereotypes(IEnumerable<string> stereotypes)
        {
            foreach (string stereotype in stereotypes) AddStereotype(stereotype);
        }

        public void InsertStreotype(int index, string stereotype)
        {
            // Null, empty and already present names are ignored. The index is clamped to the end
            // as in InsertTaggedValue.
            if (string.IsNullOrEmpty(stereotype) || stereotypes.Contains(stereotype)) return;
            stereotypes.Insert(Math.Min(index, stereotypes.Count), stereotype);
            MarkAsChanged();
        }

        public void RemoveStereotype(string stereotype)
        {
            if (stereotypes.Remove(stereotype)) MarkAsChanged();
        }

        public void ClearStereotypes()
        {
            stereotypes.Clear();
            MarkAsChanged();
        }

        public NotifyingList<ItemDocumentation> Documentations { get; set; } = new NotifyingList<ItemDocumentation>(null, nameof(Documentations));

        public virtual IList<string> GetPredefinedDocumentationSections()
        {
            return new List<string>();
        }

        #endregion

        #region Change tracking and references

        public ChangeTrackingState ChangeTrackingState { get; set; }

        public IChangeTrackingPrincipal PreviousState { get; set; }

        /// <summary>
        /// Moves the state from Unchanged to Changed only; any other state is kept. The project's
        /// IsChanged flag is set whenever a project exists.
        /// </summary>
        public void MarkAsChanged()
        {
            if (ChangeTrackingState == ChangeTrackingState.Unchanged) ChangeTrackingState = ChangeTrackingState.Changed;
            if (project != null) project.IsChanged = true;
        }

        public bool IsChangeOf(IChangeTrackable item)
        {
            // Any AbstractDiagramItem with the same Uid counts as a change of this one, whatever
            // its other fields hold.
            return item is AbstractDiagramItem other && other.Uid == Uid;
        }

        public void InvalidateLayoutOfAllInstances()
        {
            // Asks every registered shape to lay itself out again.
            foreach (ConcreteDiagramItem item in concreteItems) item.InvalidateLayout();
        }

        public virtual void RegisterReferences()
        {
        }

        public virtual void UnregisterReferences()
        {
        }

        /// <summary>
        /// Always false at this level.
        /// </summary>
        public bool IsIdentifyingReference(IIdentifiableProjectItem item)
        {
            return false;
        }

        #endregion

        public Person Creator
        {
            get
            {
                return creator;
            }
            set
            {
                creator = value;
            }
        }

        public CooperationData CooperationData
        {
            get { return cooperationData; }
            set { cooperationData = value; }
        }

        public DateTime CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

		#endregion
    }
}
