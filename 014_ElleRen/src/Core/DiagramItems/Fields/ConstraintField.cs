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
/// out). Text without braces is taken as the constraint itself and keeps the name.
/// </summary>
[Serializable]
public class ConstraintField : UmlField, IEditableField, ICompartmentField
{
    public const string XmlTagName = "constraint";

    private string constraint;

    public ConstraintField(string name, string constraint)
    {
        Uid = NewUid("c");
        VersionedEntityId = Uid;
        Name = name;
        this.constraint = constraint;
    }

    public override string TypeName => XmlTagName;

    public override FieldPartType DefaultFieldPart => FieldPartType.Constraint;

    public new IElementWithConstraints Owner
    {
        get { return base.Owner as IElementWithConstraints; }
        set { base.Owner = value as IIdentifiableProjectItem; owner = value; }
    }

    /// <summary>The compartment that holds the field (it is no project item, so it is kept here too).</summary>
    [NonSerialized]
    private IElementWithConstraints owner;

    public override Project Project
    {
        get { return owner?.Project ?? base.Project; }
        set { base.Project = value; }
    }

    public string Constraint
    {
        get { return constraint; }
        set
        {
            if (constraint != value)
            {
                if (IsLocked()) return;
                owner?.MarkAsChanged();
                MarkAsChanged();
                constraint = value;
            }
        }
    }

    public static ConstraintField ParseConstraint(Project project, string text)
    {
        return ParseConstraintIn(project, new ConstraintField("", ""), text);
    }

    public static ConstraintField ParseConstraintIn(Project project, ConstraintField field, string text)
    {
        if (FieldNotation.ParseNamedConstraint(text, out string name, out string constraint)) field.Name = name;
        field.Constraint = constraint;
        return field;
    }

    public StructuredString GetEditString() => FieldNotation.GetNamedConstraint(Name, constraint);

    public override string ToString()
    {
        return GetEditString().ToString();
    }

    public StructuredString GetFieldText(IConcreteDiagramElement owner) => GetEditString();

    public string GetMainText() => Name;

    public int GetFieldIndex() => owner?.GetIndexOf(this) ?? -1;

    public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        dependantChangeMemento = null;
        ParseConstraintIn(project, this, definition);
    }

    public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        return new FieldParsingCheckResult(this, owner, true);
    }

    public IEditableField GetCopy() => GetCopy(false);

    public IEditableField GetCopy(bool deepCopy)
    {
        var copy = new ConstraintField(Name, constraint);
        copy.CopyFrom(this, false);
        return copy;
    }

    public void ClearOwner()
    {
        Owner = null;
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
        if (other is ConstraintField field) constraint = field.constraint;
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        xw.WriteString(constraint ?? "");
        xw.WriteEndElement();
    }

    public static ConstraintField GetFromXElement(Project project, XElement elem)
    {
        var field = new ConstraintField(XmlUtils.GetValue(elem.Attribute("name")) ?? "", elem.Value);
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        if (!string.IsNullOrEmpty(id)) field.Uid = field.VersionedEntityId = id;
        return field;
    }
}
