/*
 * Models one literal of an enumeration element: a name, an optional value and stereotypes.
 * GetEnumerationItemString builds the text notation, and the display, edit and ToString members
 * all reuse it. ParseEnumerationItemIn reads that notation back into an existing item through its
 * property setters, so parsing marks changes like any edit. Save writes the item as an
 * "enumeration-item" element and GetFromXElement reads it back, restoring the saved id. Moving and
 * removing are handed to command objects built around the item.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Stereotypes;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// An item (literal) of an enumeration, shown as "«stereotype» Name = value" and parsed back from
/// the same notation; an item without a value shows its name alone.
/// </summary>
[Serializable]
public class EnumerationItemField : UmlField, Projecting.IIdentifiableProjectItem, IEditableField, IMovableField, IRemovableField, INamedField, ICompartmentField
{
    public const string XmlTagName = "enumeration-item";

    /// <summary>
    /// Null means the item has no value: Save then leaves out the "value" attribute, and the
    /// display leaves out " = " for both null and empty text.
    /// </summary>
    private string value;

    public EnumerationItemField(string name) : this(name, null)
    {
    }

    public EnumerationItemField(string name, string value)
    {
        // NewUid makes a fresh id with the prefix "e", and the versioned entity id starts equal to
        // it; GetFromXElement later replaces both with the saved id.
        Uid = NewUid("e");
        VersionedEntityId = Uid;
        Name = name;
        this.value = value;
    }

    /// <summary>A copy with the same identity.</summary>
    public EnumerationItemField(EnumerationItemField enumerationItem)
    {
        // copyId true keeps the source's id here, whereas GetCopy passes false.
        CopyFrom(enumerationItem, true);
    }

    public override string TypeName => XmlTagName;

    public new IElementWithEnumerationItems Owner
    {
        // Null when the base owner is not an element with enumeration items. The setter likewise
        // stores null for an owner that is not an identifiable project item, since both directions
        // use "as".
        get { return base.Owner as IElementWithEnumerationItems; }
        set { base.Owner = value as IIdentifiableProjectItem; }
    }

    public string Value
    {
        get { return value; }
        set
        {
            if (this.value != value)
            {
                // A locked item ignores the new value silently, before anything is marked as
                // changed.
                if (IsLocked()) return;
                // The change is marked while the old value is still in place. Then the layout of
                // every instance is invalidated, because the value is part of the shown text.
                MarkAsChanged();
                this.value = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
        // Assigned to the field rather than the property, so copying marks no change, skips the
        // lock check and leaves layouts alone.
        if (other is EnumerationItemField item) value = item.value;
    }

    #region Text notation

    /// <summary>Stereotypes, the name up to "=" and the value after it; every part may be left out.</summary>
    private static readonly Regex enumerationItemRegex = new Regex(@"^\s*(?:(?:<<|«)(?<Stereotypes>[^>»]*)(?:>>|»))?\s*(?<Name>[^=]*?)\s*(?:=\s*(?<Value>.*?))?\s*$");

    public static EnumerationItemField ParseEnumerationItem(Project project, string text)
    {
        return ParseEnumerationItemIn(project, new EnumerationItemField(""), text);
    }

    /// <summary>Sets name, stereotypes and value from the notation; text without "=" leaves no value.</summary>
    public static EnumerationItemField ParseEnumerationItemIn(Project project, EnumerationItemField enumerationItem, string text)
    {
        // Null text is read as empty. Example: "«flag» Red = 2" gives the stereotype "flag", the
        // name "Red" and the value "2"; "Red" alone gives no value. If the pattern fails, every
        // group is empty, so the name becomes empty text.
        Match match = enumerationItemRegex.Match(text ?? "");
        enumerationItem.Name = match.Groups["Name"].Value.Trim();
        enumerationItem.SetStereotypes(FieldNotation.ParseStereotypes(match.Groups["Stereotypes"].Value));
        string value = match.Groups["Value"].Value.Trim();
        // "Red =" also ends with no value, so parsing agrees with GetEnumerationItemString, which
        // never shows " = " for an empty value.
        enumerationItem.Value = value.Length == 0 ? null : value;
        return enumerationItem;
    }

    public StructuredString GetEnumerationItemString()
    {
        var text = new StructuredString();
        FieldNotation.AppendStereotypes(text, Stereotypes);
        text.Append(Name, FieldPartType.Name);
        if (!string.IsNullOrEmpty(value))
        {
            text.Append(" = ", FieldPartType.AssignmentSymbol);
            text.Append(value, FieldPartType.DefaultValue);
        }
        return text;
    }

    public override string ToString()
    {
        return GetEnumerationItemString().ToString();
    }

    #endregion

    #region IEditableField

    public StructuredString GetFieldText(IConcreteDiagramElement owner)
    {
        return GetEnumerationItemString();
    }

    public StructuredString GetEditString()
    {
        return GetEnumerationItemString();
    }

    public string GetMainText()
    {
        return Name;
    }

    public int GetFieldIndex()
    {
        // -1 while the item has no owner, or while its owner is not an element with enumeration
        // items.
        return Owner?.GetIndexOf(this) ?? -1;
    }

    public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        // Parsing changes only this item, so there is no dependent memento.
        dependantChangeMemento = null;
        ParseEnumerationItemIn(project, this, definition);
    }

    /// <summary>Any text names an item.</summary>
    public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        // No error is ever added, so the editor has nothing to offer to resolve.
        return new FieldParsingCheckResult(this, owner, true);
    }

    public IEditableField GetCopy()
    {
        return GetCopy(false);
    }

    public IEditableField GetCopy(bool deepCopy)
    {
        // The name-only constructor gives the copy a fresh id, and CopyFrom with false keeps that
        // id, so the copy is a new item carrying this item's value and whatever the base copy
        // takes over.
        var copy = new EnumerationItemField("");
        copy.CopyFrom(this, false);
        return copy;
    }

    public void ClearOwner()
    {
        base.Owner = null;
    }

    public GarreTix.Common.Commands.Command GetMoveUpCommand()
    {
        return new MoveEnumerationItemUpCommand(this);
    }

    public GarreTix.Common.Commands.Command GetMoveDownCommand()
    {
        return new MoveEnumerationItemDownCommand(this);
    }

    public GarreTix.Common.Commands.Command GetRemoveCommand(bool allowDeleteFromProject)
    {
        return new RemoveEnumerationItemCommand(this);
    }

    #endregion

    #region Project file

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        // The value is written only when it is not null, whereas the name is always written, as
        // empty text when it is null.
        if (value != null) xw.WriteAttributeString("value", value);
        if (!string.IsNullOrEmpty(CustomID)) xw.WriteAttributeString("custom-id", CustomID);
        if (!string.IsNullOrEmpty(HyperLink)) xw.WriteAttributeString("hyperlink", HyperLink);
        FieldNotation.SaveStereotypes(xw, Stereotypes);
        TaggedValue.SaveTaggedValues(xw, this);
        ItemDocumentation.SaveDocumentations(xw, Documentations);
        xw.WriteEndElement();
    }

    public static EnumerationItemField GetFromXElement(Project project, XElement elem)
    {
        // Built through the constructor, so a missing name becomes empty text and the value
        // attribute is passed on as read.
        var item = new EnumerationItemField(XmlUtils.GetValue(elem.Attribute("name")) ?? "", XmlUtils.GetValue(elem.Attribute("value")));
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        // A saved id replaces the fresh one in both Uid and VersionedEntityId; without a saved id,
        // the item keeps the new one.
        if (!string.IsNullOrEmpty(id)) item.Uid = item.VersionedEntityId = id;
        item.CustomID = XmlUtils.GetValue(elem.Attribute("custom-id"));
        item.HyperLink = XmlUtils.GetValue(elem.Attribute("hyperlink"));
        FieldNotation.LoadStereotypes(item, elem);
        item.SetTaggedValues(TaggedValue.GetTaggedValuesFromXElement(project, item, elem.Element("tagged-values")));
        item.Documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);
        return item;
    }

    #endregion
}
