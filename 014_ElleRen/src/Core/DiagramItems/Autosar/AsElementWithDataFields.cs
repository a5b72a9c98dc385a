/*
 * Keeps an AUTOSAR element's ordered data fields in one private list that callers see only as a
 * read-only view. Each add or insert sets the field's owner to this element, places it in the list
 * and registers it with the project, while removal clears the owner. Calls that alter the list
 * call MarkAsChanged first. SaveDetail writes the fields in list order inside one data-fields
 * element, and SetDetailsFromXElement reads them back in the same order through AddDataField.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Autosar;

/// <summary>
/// An AUTOSAR model element (port or runnable entity) holding an ordered list of data fields,
/// saved inside one data-fields element.
/// </summary>
[Serializable]
public abstract class AsElementWithDataFields<T> : ModelElement<T>, IElementWithDataFields where T : IConcreteDiagramElement
{
    private readonly List<AsDataField> dataFields = new List<AsDataField>();

    protected AsElementWithDataFields() { }

    protected AsElementWithDataFields(Project project, string name) : base(project, name) { }

    protected AsElementWithDataFields(Project project, string name, string id) : base(project, name, id) { }

    [Comparable(SetMethod = "SetDataFields")]
    public ReadOnlyCollection<AsDataField> DataFields => dataFields.AsReadOnly();

    public int GetIndexOf(AsDataField dataField)
    {
        return dataFields.IndexOf(dataField);
    }

    /// <summary>
    /// Duplicates are not checked: adding the same field twice lists it twice.
    /// </summary>
    public void AddDataField(AsDataField dataField)
    {
        MarkAsChanged();
        dataField.Owner = this;
        dataFields.Add(dataField);
        Project.RegisterField(dataField);
    }

    public void AddDataFields(IEnumerable<AsDataField> newDataFields)
    {
        foreach (var dataField in newDataFields)
            AddDataField(dataField);
    }

    /// <summary>A field that is not in the list is ignored.</summary>
    public void RemoveDataField(AsDataField dataField)
    {
        if (dataFields.Remove(dataField))
        {
            MarkAsChanged();
            dataField.Owner = null;
        }
    }

    public bool InsertDataField(int index, AsDataField dataField)
    {
        // index may equal Count, which appends; with 3 fields, index 3 appends while 4 or -1
        // returns false and changes nothing.
        if (index < 0 || index > dataFields.Count) return false;
        MarkAsChanged();
        dataField.Owner = this;
        dataFields.Insert(index, dataField);
        Project.RegisterField(dataField);
        return true;
    }

    public void SetDataFields(IEnumerable<AsDataField> newDataFields)
    {
        // An already empty list is not marked changed here; AddDataField then marks a change for
        // each new field, so setting an empty list to nothing changes nothing.
        if (dataFields.Count > 0)
        {
            MarkAsChanged();
            dataFields.Clear();
        }
        AddDataFields(newDataFields);
    }

    /// <summary>Nothing is written for an empty list.</summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
        if (dataFields.Count == 0) return;
        xw.WriteStartElement("data-fields");
        foreach (var dataField in dataFields)
            dataField.Save(xw);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var fieldsElem = elem.Element("data-fields");
        // A missing data-fields element leaves the list as it is, and loaded fields are appended
        // after any already present.
        if (fieldsElem != null)
            foreach (XElement fieldElem in fieldsElem.Elements(AsDataField.XmlTagName))
                AddDataField(AsDataField.GetFromXElement(Project, fieldElem));
    }
}
