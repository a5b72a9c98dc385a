/*
 * Models an enumeration classifier whose literals are kept as an ordered list of
 * EnumerationItemField objects. Every add, insert, remove or clear marks the element changed. Adds
 * and inserts also set the item's owner and register the item with the project. On save, the items
 * follow the base detail inside an "enumeration-items" element. On load, each "enumeration-item"
 * child is rebuilt and passed through AddEnumerationItem, so loaded items get the same owner and
 * registration as new ones. The generic field and named-field methods send EnumerationItemField
 * instances to this list and hand other field types to the base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.ModelRelationship;
using ElleRen.Core.ModelRelationship.NodeContainment;
using ElleRen.Core.Searching;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlEnumeration : UmlClassifier<ConcreteUmlEnumeration>, IClassifier, IElementWithEnumerationItems, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "enumeration"; }
        }

        /// <summary>
        /// The Comparable attribute names SetEnumerationItems as a string, so renaming that method
        /// means changing this string as well.
        /// </summary>
        [Comparable(SetMethod = "SetEnumerationItems")]
        public ReadOnlyCollection<EnumerationItemField> EnumerationItems
        {
            // AsReadOnly wraps the live list rather than copying it. A caller sees later adds and
            // removes but cannot change the list through this view.
            get { return enumerationItems.AsReadOnly(); }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The order of this list is the order in which items are saved, and InsertEnumerationItem
        /// and GetIndexOf work on positions in it.
        /// </summary>
        private readonly List<EnumerationItemField> enumerationItems = new List<EnumerationItemField>();

        #endregion

        #region Constructors

        protected UmlEnumeration() { }

        public UmlEnumeration(Project project, string name)
            : base(project, name) { }

        public UmlEnumeration(Project project, string name, string id)
            : base(project, name, id) { }

        #endregion

        #region Methods

        public override ConcreteUmlEnumeration CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlEnumeration(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // The base detail is written first, then the items inside one wrapping element. An
            // enumeration with no items still writes an empty "enumeration-items" element.
            base.SaveDetail(xw);
            xw.WriteStartElement("enumeration-items");
            foreach (EnumerationItemField enumerationItem in enumerationItems)
                enumerationItem.Save(xw);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // A missing "enumeration-items" element is allowed and leaves the list as it was.
            // Items that are found are appended in document order after any items already present.
            base.SetDetailsFromXElement(reader, elem);
            if (elem.Element("enumeration-items") != null)
                foreach (XElement xEnumerationItem in elem
                    .Element("enumeration-items")
                    .Elements("enumeration-item"))
                {
                    var enumerationItem = EnumerationItemField.GetFromXElement(
                        Project, xEnumerationItem);
                    AddEnumerationItem(enumerationItem);
                }
        }

        public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null)
        {
            var info = base.Search(request, parentDiagramElement);
            // Items are searched only when attribute search is on. With rendered-content search,
            // each item is matched once by its ToString text. Otherwise it is matched twice, by
            // name and by value, so one item adds two results to info.
            if (request.SearchInAttributes == true)
                foreach (EnumerationItemField enumerationItem in EnumerationItems)
                    if (request.SearchInRenderedContent == true)
                        info.Add(request.EvaluateAttribute(parentDiagramElement, enumerationItem, enumerationItem.ToString()));
                    else
                    {
                        info.Add(request.EvaluateAttributeName(parentDiagramElement, enumerationItem, enumerationItem.Name));
                        info.Add(request.EvaluateAttributeDefaultValue(parentDiagramElement, enumerationItem, enumerationItem.Value));
                    }
            return info;
        }

        #region Field methods

        /// <summary>
        /// Marks the change, makes this enumeration the item's owner, appends the item and
        /// registers it with the project. Nothing here checks whether the item is already in the
        /// list, so adding the same item twice stores it twice.
        /// </summary>
        public void AddEnumerationItem(EnumerationItemField enumerationItem)
        {
            MarkAsChanged();
            enumerationItem.Owner = this;
            enumerationItems.Add(enumerationItem);
            Project.RegisterField(enumerationItem);
        }

        /// <summary>
        /// Adds each item in turn through AddEnumerationItem, so each one is marked, owned and
        /// registered the same way.
        /// </summary>
        public void AddEnumerationItems(IEnumerable<EnumerationItemField> enumerationItems)
        {
            foreach (var enumerationItem in enumerationItems)
                AddEnumerationItem(enumerationItem);
        }

        /// <summary>
        /// Replaces the whole list by clearing it and then adding the given items in their given
        /// order.
        /// </summary>
        public void SetEnumerationItems(IEnumerable<EnumerationItemField> enumerationItems)
        {
            ClearEnumerationItems();
            AddEnumerationItems(enumerationItems);
        }

        public void RemoveEnumerationItem(EnumerationItemField enumerationItem)
        {
            // An item that is not in the list is ignored and nothing is marked changed. Otherwise
            // the item's owner is cleared before the item is removed.
            if (enumerationItems.Contains(enumerationItem))
            {
                MarkAsChanged();
                enumerationItem.Owner = null;
                enumerationItems.Remove(enumerationItem);
            }
        }

        /// <summary>
        /// The index must lie between 0 and the current count. For example, with three items, index
        /// 3 appends and index 4 makes List.Insert throw. The method returns true whenever it gets
        /// past the insert.
        /// </summary>
        public bool InsertEnumerationItem(int index, EnumerationItemField enumerationItem)
        {
            MarkAsChanged();
            enumerationItem.Owner = this;
            enumerationItems.Insert(index, enumerationItem);
            Project.RegisterField(enumerationItem);
            return true;
        }

        public void ClearEnumerationItems()
        {
            // An already empty list is left alone and is not marked changed.
            if (enumerationItems.Count > 0)
            {
                MarkAsChanged();
                enumerationItems.Clear();
            }
        }

        /// <summary>
        /// Returns -1 when the item is not in the list, as List.IndexOf does.
        /// </summary>
        public int GetIndexOf(EnumerationItemField enumerationItem)
        {
            return enumerationItems.IndexOf(enumerationItem);
        }

        #endregion

        #region ICompositeElement Members
        /// <summary>
        /// Returns a new list, so callers may change it without touching the enumeration's own
        /// items.
        /// </summary>
        public override List<INamedField> GetAllNamedFields()
        {
            var newFields = new List<INamedField>(enumerationItems.Count);
            foreach (EnumerationItemField enumerationItem in enumerationItems)
                newFields.Add(enumerationItem);
            return newFields;
        }

        /// <summary>
        /// Unlike ClearEnumerationItems, this marks the change even when both the current list and
        /// the new list are empty.
        /// </summary>
        public override void SetNamedFields(List<INamedField> fields)
        {
            MarkAsChanged();
            enumerationItems.Clear();
            AddNamedFields(fields);
        }

        /// <summary>
        /// Only EnumerationItemField entries are taken, and other field types in the list are
        /// skipped without notice. Each field that is taken marks the change and is registered with
        /// the project.
        /// </summary>
        public override void AddNamedFields(List<INamedField> fields)
        {
            foreach (var field in fields)
                if (field is EnumerationItemField)
                {
                    MarkAsChanged();
                    enumerationItems.Add((EnumerationItemField)field);
                    Project.RegisterField((EnumerationItemField)field);
                }
        }

        /// <summary>
        /// Removes the first item whose Uid equals id. If nothing matches, the list and the change
        /// state stay as they were.
        /// </summary>
        public override void RemoveNamedFieldById(string id)
        {
            var namedField = enumerationItems.FirstOrDefault(x => x.Uid == id);
            if (namedField != null)
            {
                MarkAsChanged();
                enumerationItems.Remove(namedField);
            }
        }
        #endregion

        #region ICompositeElement Members

        /// <summary>
        /// Enumeration items go through RemoveEnumerationItem; any other field type is left to the
        /// base class.
        /// </summary>
        public override void RemoveField(IEditableField field)
        {
            if (field is EnumerationItemField)
                RemoveEnumerationItem((EnumerationItemField)field);
            else
                base.RemoveField(field);
        }

        public override IEnumerable<IEditableField> GetFields(Type type)
        {
            // Asking for EnumerationItemField returns the live read-only view of the items; any
            // other type is answered by the base class.
            if (type == typeof(EnumerationItemField))
                return EnumerationItems;
            return base.GetFields(type);
        }

        public override void AddField(IEditableField field, IElementCompartment compartment)
        {
            // The compartment argument is not used for enumeration items, which always go to the
            // end of this list.
            if (field is EnumerationItemField)
                AddEnumerationItem((EnumerationItemField)field);
            else
                base.AddField(field, compartment);
        }

        public override bool InsertField(int index, IEditableField field, IElementCompartment compartment)
        {
            // As in AddField, enumeration items go into this list at the given index, and other
            // fields go to the base class with their compartment.
            return field is EnumerationItemField ?
                InsertEnumerationItem(index, (EnumerationItemField)field) :
                base.InsertField(index, field, compartment);
        }


        #endregion

        #endregion
    }
}
