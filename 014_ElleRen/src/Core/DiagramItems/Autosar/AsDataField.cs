/*
 * Models one named data field owned by an AUTOSAR element, with a role taken from AsDataFieldType,
 * and makes it editable as plain text. The field's whole shown and edited text is its name:
 * GetFieldText wraps it as a single Name part, ParseIn stores the trimmed input, and CheckParsing
 * accepts anything. Changing the role through DataFieldType respects the lock, marks the field
 * changed and invalidates the layout of all instances. Save and GetFromXElement round-trip the id,
 * name, role, custom id, stereotypes, tagged values and documentation through one as-data-field
 * element.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Autosar;

/// <summary>
/// A data field of an AUTOSAR port or runnable entity: a name and the role the field plays
/// (send or receive point, read or write access, data element), shown and edited as its name.
/// </summary>
[Serializable]
public class AsDataField : UmlField, IEditableField
{
    public const string XmlTagName = "as-data-field";

    private AsDataFieldType dataFieldType;

    public AsDataField(string name) : this(name, AsDataFieldType.DataElement)
    {
    }

    public AsDataField(string name, AsDataFieldType dataFieldType)
    {
        // A fresh uid with prefix "d" is made here and VersionedEntityId starts equal to it;
        // GetFromXElement overwrites both when the file carries an id.
        Uid = NewUid("d");
        VersionedEntityId = Uid;
        Name = name;
        this.dataFieldType = dataFieldType;
    }

    public override string TypeName => XmlTagName;

    /// <summary>
    /// Narrows the base owner: the getter gives null when the owner is not an
    /// IElementWithDataFields, and the setter stores null for a value that is not an
    /// IIdentifiableProjectItem.
    /// </summary>
    public new IElementWithDataFields Owner
    {
        get { return base.Owner as IElementWithDataFields; }
        set { base.Owner = value as IIdentifiableProjectItem; }
    }

    public AsDataFieldType DataFieldType
    {
        get { return dataFieldType; }
        set
        {
            // An equal value returns before the lock is checked, so a no-op set on a locked field
            // does nothing; a different value on a locked field is dropped without marking a
            // change.
            if (dataFieldType != value)
            {
                if (IsLocked()) return;
                MarkAsChanged();
                dataFieldType = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
        // Adds the role on top of the base CopyFrom; when other is not an AsDataField the role
        // stays as it was.
        if (other is AsDataField field) dataFieldType = field.dataFieldType;
    }

    public override string ToString()
    {
        // A null name shows as an empty string, while GetMainText below returns Name as it is,
        // null included.
        return Name ?? "";
    }

    #region IEditableField

    public StructuredString GetFieldText(IConcreteDiagramElement owner)
    {
        var text = new StructuredString();
        text.Append(ToString(), FieldPartType.Name);
        return text;
    }

    public string GetMainText()
    {
        return Name;
    }

    public int GetFieldIndex()
    {
        // Gives -1 with no owner; otherwise the owner's GetIndexOf, which in
        // AsElementWithDataFields is also -1 for a field not in its list.
        return Owner?.GetIndexOf(this) ?? -1;
    }

    public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        // A rename touches no other item, so there is no dependent memento; null input becomes an
        // empty name and surrounding whitespace is dropped, so "  speed " becomes "speed".
        dependantChangeMemento = null;
        Name = (definition ?? "").Trim();
    }

    /// <summary>Any text names a data field.</summary>
    public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        return new FieldParsingCheckResult(this, owner, true);
    }

    public IEditableField GetCopy()
    {
        return GetCopy(false);
    }

    public IEditableField GetCopy(bool deepCopy)
    {
        // The copy is filled by CopyFrom with copyId false, so it keeps the fresh uid its own
        // constructor made instead of this field's id.
        var copy = new AsDataField("");
        copy.CopyFrom(this, false);
        return copy;
    }

    public void ClearOwner()
    {
        base.Owner = null;
    }

    #endregion

    #region Project file

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        // The role is written by its enum member name, which GetFromXElement parses back with
        // Enum.TryParse.
        xw.WriteAttributeString("type", dataFieldType.ToString());
        // custom-id is left out when null or empty.
        if (!string.IsNullOrEmpty(CustomID)) xw.WriteAttributeString("custom-id", CustomID);
        FieldNotation.SaveStereotypes(xw, Stereotypes);
        TaggedValue.SaveTaggedValues(xw, this);
        ItemDocumentation.SaveDocumentations(xw, Documentations);
        xw.WriteEndElement();
    }

    /// <summary>An unknown or missing role reads as a data element.</summary>
    public static AsDataField GetFromXElement(Project project, XElement elem)
    {
        // A missing attribute, or numeric text such as "99" that names no member, ends as
        // DataElement; text that fails to parse leaves the enum's default value, which is kept
        // when it is a defined member.
        Enum.TryParse(XmlUtils.GetValue(elem.Attribute("type")), out AsDataFieldType dataFieldType);
        if (!Enum.IsDefined(typeof(AsDataFieldType), dataFieldType) || elem.Attribute("type") == null) dataFieldType = AsDataFieldType.DataElement;
        var field = new AsDataField(XmlUtils.GetValue(elem.Attribute("name")) ?? "", dataFieldType);
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        // Only a non-empty stored id replaces the fresh uid, and it sets Uid and VersionedEntityId
        // together.
        if (!string.IsNullOrEmpty(id)) field.Uid = field.VersionedEntityId = id;
        field.CustomID = XmlUtils.GetValue(elem.Attribute("custom-id"));
        FieldNotation.LoadStereotypes(field, elem);
        field.SetTaggedValues(TaggedValue.GetTaggedValuesFromXElement(project, field, elem.Element("tagged-values")));
        field.Documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);
        return field;
    }

    #endregion
}
