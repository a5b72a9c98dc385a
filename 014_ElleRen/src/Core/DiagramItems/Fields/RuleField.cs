/*
 * Keeps a named rule with its constraint text and constraint type, edits it by parsing a "name
 * {constraint}" line, and saves it as an XML element whose text is the constraint. The shown text
 * and the parsed text both go through FieldNotation, which builds and splits the named-constraint
 * notation.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// A rule of an element: its name, its constraint and the kind of constraint (the language it is
/// written in), written "name {constraint}".
/// </summary>
[Serializable]
public class RuleField : UmlField, IEditableField, INamedField
{
    public const string XmlTagName = "rule";

    private string constraint;
    private string constraintType;

    public RuleField(string name) : this(name, null)
    {
    }

    public RuleField(string name, string constraint)
    {
        Uid = NewUid("r");
        VersionedEntityId = Uid;
        Name = name;
        this.constraint = constraint;
    }

    /// <summary>A copy with the same identity.</summary>
    public RuleField(RuleField rule)
    {
        CopyFrom(rule, true);
    }

    public override string TypeName => "rule-field";

    public override FieldPartType DefaultFieldPart => FieldPartType.Name;

    public new IElementWithRules Owner
    {
        get { return base.Owner as IElementWithRules; }
        set { base.Owner = value; }
    }

    public string Constraint
    {
        get { return constraint; }
        // Only the constraint relayouts the shown field, since the shown text holds the name and
        // constraint but not the constraint type.
        set { if (constraint != value) { MarkAsChanged(); constraint = value; InvalidateLayoutOfAllInstances(); } }
    }

    public string ConstraintType
    {
        get { return constraintType; }
        set { if (constraintType != value) { MarkAsChanged(); constraintType = value; } }
    }

    public static RuleField ParseRuleIn(Project project, RuleField rule, string text)
    {
        // The name changes only when the text parses; the constraint is assigned whatever the
        // parser put out, parsed or not.
        if (FieldNotation.ParseNamedConstraint(text, out string name, out string constraint)) rule.Name = name;
        rule.Constraint = constraint;
        return rule;
    }

    public override string ToString() => FieldNotation.GetNamedConstraint(Name, constraint).ToString();

    public StructuredString GetFieldText(IConcreteDiagramElement owner) => FieldNotation.GetNamedConstraint(Name, constraint);

    public string GetMainText() => Name;

    /// <summary>
    /// Gives -1 when the rule has no owner.
    /// </summary>
    public int GetFieldIndex() => Owner?.GetIndexOf(this) ?? -1;

    public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        // Editing a rule touches no other item, so there is no dependent memento.
        dependantChangeMemento = null;
        ParseRuleIn(project, this, definition);
    }

    public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        // Every definition is reported as parsable, since ParseIn takes any text.
        return new FieldParsingCheckResult(this, owner, true);
    }

    public IEditableField GetCopy() => GetCopy(false);

    public IEditableField GetCopy(bool deepCopy)
    {
        // The constructor gives the copy a new id and copyId false keeps it, so the copy is a
        // separate rule with the same values.
        var copy = new RuleField(Name, constraint);
        copy.CopyFrom(this, false);
        return copy;
    }

    public void ClearOwner()
    {
        // Sets the base owner directly, bypassing the typed Owner property.
        base.Owner = null;
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
        if (other is RuleField rule)
        {
            constraint = rule.constraint;
            constraintType = rule.constraintType;
        }
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        if (!string.IsNullOrEmpty(constraintType)) xw.WriteAttributeString("constraint-type", constraintType);
        // The constraint is written as the element's text, not as an attribute, and is reloaded
        // from elem.Value.
        xw.WriteString(constraint ?? "");
        xw.WriteEndElement();
    }

    public static RuleField GetFromXElement(Project project, XElement elem)
    {
        // elem.Value is the element's whole text content, so an element with no text gives an
        // empty constraint.
        var rule = new RuleField(XmlUtils.GetValue(elem.Attribute("name")) ?? "", elem.Value);
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        if (!string.IsNullOrEmpty(id)) rule.Uid = rule.VersionedEntityId = id;
        rule.constraintType = XmlUtils.GetValue(elem.Attribute("constraint-type"));
        return rule;
    }
}
