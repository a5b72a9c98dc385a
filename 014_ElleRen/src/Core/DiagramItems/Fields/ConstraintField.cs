/*
 * Keeps a named constraint of a compartment and converts it to and from its edit text and its XML
 * element. Parsing goes through FieldNotation: the constraint part is always replaced, and the
 * name only when the text names one. The compartment is kept in a private field as well as in the
 * base owner, because the base only accepts project items. Changes to the constraint mark that
 * compartment as changed directly. Save and GetFromXElement round-trip the id, the name and the
 * constraint text.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// A constraint in a constraints compartment, written "name {constraint}" (the name may be left
/// out). Text without braces is taken as the constraint itself and keeps the name. It is a rule
/// of its compartment, so the constraints page edits it as one.
/// </summary>
[Serializable]
public class ConstraintField : RuleField, IEditableField, ICompartmentField
{
    public const string XmlTagName = "constraint";

    public ConstraintField(string name, string constraint) : base(name, constraint)
    {
        // The id is "c" followed by a new Guid and the current millisecond, and the versioned id
        // starts out equal to it.
        Uid = NewUid("c");
        VersionedEntityId = Uid;
    }

    public override string TypeName => XmlTagName;

    public override FieldPartType DefaultFieldPart => FieldPartType.Constraint;

    public new IElementWithConstraints Owner
    {
        get { return base.Owner as IElementWithConstraints; }
        // A compartment that is not an IIdentifiableProjectItem makes the base owner null, so only
        // the private field below still reaches it.
        set { ((BaseField)this).Owner = value as IIdentifiableProjectItem; owner = value; }
    }

    /// <summary>The compartment that holds the field (it is no project item, so it is kept here too).</summary>
    [NonSerialized]
    private IElementWithConstraints owner;

    public override Project Project
    {
        // The compartment's project comes first; without a compartment, the base gives the project
        // item owner's project or the field's own.
        get { return owner?.Project ?? base.Project; }
        set { base.Project = value; }
    }

    public new string Constraint
    {
        get { return base.Constraint; }
        set
        {
            if (base.Constraint != value)
            {
                if (IsLocked()) return;
                // Marks the compartment rather than going through BaseField.MarkAsChanged, whose
                // owner may be null for a compartment.
                owner?.MarkAsChanged();
                base.Constraint = value;
            }
        }
    }

    public static ConstraintField ParseConstraint(Project project, string text)
    {
        return ParseConstraintIn(project, new ConstraintField("", ""), text);
    }

    public static ConstraintField ParseConstraintIn(Project project, ConstraintField field, string text)
    {
        // When the text has no named form, the current Name is kept and the constraint is assigned
        // either way.
        if (FieldNotation.ParseNamedConstraint(text, out string name, out string constraint)) field.Name = name;
        field.Constraint = constraint;
        return field;
    }

    public StructuredString GetEditString() => FieldNotation.GetNamedConstraint(Name, Constraint);

    public override string ToString()
    {
        return GetEditString().ToString();
    }

    public new StructuredString GetFieldText(IConcreteDiagramElement owner) => GetEditString();

    public new string GetMainText() => Name;

    /// <summary>
    /// Gives -1 while the field has no compartment.
    /// </summary>
    public new int GetFieldIndex() => owner?.GetIndexOf(this) ?? -1;

    public new void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        dependantChangeMemento = null;
        ParseConstraintIn(project, this, definition);
    }

    public new FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        // Always reports success, because any text can be taken as a constraint.
        return new FieldParsingCheckResult(this, owner, true);
    }

    public new IEditableField GetCopy() => GetCopy(false);

    public new IEditableField GetCopy(bool deepCopy)
    {
        var copy = new ConstraintField(Name, Constraint);
        // With copyId false, the copy keeps the new id its constructor made.
        copy.CopyFrom(this, false);
        return copy;
    }

    public new void ClearOwner()
    {
        Owner = null;
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        // The constraint is written as the element's text, which GetFromXElement reads back
        // through elem.Value.
        xw.WriteString(Constraint ?? "");
        xw.WriteEndElement();
    }

    public static new ConstraintField GetFromXElement(Project project, XElement elem)
    {
        var field = new ConstraintField(XmlUtils.GetValue(elem.Attribute("name")) ?? "", elem.Value);
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        // Without an id attribute, the field keeps the id from its constructor; with one, both ids
        // take it.
        if (!string.IsNullOrEmpty(id)) field.Uid = field.VersionedEntityId = id;
        return field;
    }
}
