/*
 * Holds one operation parameter and turns it into its UML text, into a project-file XML element
 * and back again. The property setters call MarkAsChanged only when the value really differs,
 * while CopyFrom and GetFromXElement write the private fields directly, so copying and loading
 * mark nothing as changed. GetParameterStructuredString builds the tagged text that
 * GetParameterString, GetParametersString and ToString flatten to plain strings. ChangeType
 * returns a TypedFieldMemento taken before the change, so restoring that memento brings back the
 * earlier type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// A parameter of an operation, written "direction name : Type[multiplicity] = default" (the
/// direction only when it is out, inout or return).
/// </summary>
[Serializable]
public class OperationParameter : UmlField, ITypedField
{
    /// <summary>
    /// Element name that Save writes for each parameter.
    /// </summary>
    public const string XmlTagName = "parameter";

    private UmlType type = UmlType.Void;
    private ParameterDirectionType direction = ParameterDirectionType.NotSpecified;
    private string defaultValue;
    private EnumerationItemField defaultValueReference;
    private string multiplicity;
    private string typeSize;

    public OperationParameter(string name)
    {
        // The new identity is also used as the versioned entity id, so both start equal;
        // GetFromXElement overwrites both together when the file gives an id.
        Uid = NewUid("p");
        VersionedEntityId = Uid;
        Name = name;
    }

    public OperationParameter(string name, UmlType type) : this(name)
    {
        Type = type;
    }

    /// <summary>A copy with the same identity.</summary>
    public OperationParameter(OperationParameter parameter)
    {
        // Passing true makes CopyFrom take over the source's identity as well as its values.
        CopyFrom(parameter, true);
    }

    public override string TypeName => "operation-parameter";

    public override FieldPartType DefaultFieldPart => FieldPartType.Name;

    public string Id
    {
        get { return Uid; }
        set { Uid = value; }
    }

    public UmlType Type
    {
        get { return type; }
        set
        {
            if (type != value)
            {
                MarkAsChanged();
                // A null type is stored as Void, the no-type value that the text notation leaves
                // out, so setting null clears the type rather than storing null.
                type = value ?? UmlType.Void;
            }
        }
    }

    public string TypeSize
    {
        get { return typeSize; }
        set { typeSize = value; }
    }

    /// <summary>
    /// False, so a TypedFieldMemento restores only the type of a parameter and never its size.
    /// </summary>
    public bool TypeSizeSupported => false;

    public ParameterDirectionType Direction
    {
        get { return direction; }
        set
        {
            if (direction != value)
            {
                MarkAsChanged();
                direction = value;
            }
        }
    }

    public string DefaultValue
    {
        get { return defaultValue; }
        set
        {
            if (defaultValue != value)
            {
                MarkAsChanged();
                defaultValue = value;
            }
        }
    }

    /// <summary>The enumeration item that is the default value, when the type is an enumeration.</summary>
    public EnumerationItemField DefaultValueReference
    {
        get { return defaultValueReference; }
        set
        {
            if (defaultValueReference != value)
            {
                MarkAsChanged();
                defaultValueReference = value;
            }
        }
    }

    public string Multiplicity
    {
        get { return multiplicity; }
        set
        {
            if (multiplicity != value)
            {
                MarkAsChanged();
                multiplicity = value;
            }
        }
    }

    /// <summary>The upper bound of the multiplicity ("0..5" gives 5, "*" gives int.MaxValue, none gives 1).</summary>
    public int GetMaxMultiplicity()
    {
        return GetMaxMultiplicity(multiplicity);
    }

    internal static int GetMaxMultiplicity(string multiplicity)
    {
        // Null, empty or blank text counts as a single value.
        if (string.IsNullOrWhiteSpace(multiplicity)) return 1;
        // Only the part after the last ".." is read: "1..3" gives "3", and "4" with no range gives
        // "4".
        string upper = multiplicity.Split(new[] { ".." }, StringSplitOptions.None).Last().Trim();
        if (upper == "*" || upper == "n") return int.MaxValue;
        // Text that is not a number, such as "1..many", falls back to 1.
        return int.TryParse(upper, out int value) ? value : 1;
    }

    /// <summary>True when the named documentation section of the parameter holds text.</summary>
    public bool HasDocumentation(string sectionName)
    {
        // A null section name and an empty one match each other, and empty documentation entries
        // do not count.
        return Documentations != null && Documentations.Any(x => (x.SectionName ?? "") == (sectionName ?? "") && !x.IsEmpty);
    }

    public BasicMemento ChangeType(UmlType newType, string size = null)
    {
        // The memento must be taken before the assignment so that it records the old type and
        // size.
        var memento = new TypedFieldMemento(this);
        Type = newType;
        return memento;
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
        if (other is OperationParameter parameter)
        {
            // Fields are set directly, bypassing the setters, so the copy is not marked as changed
            // by them.
            type = parameter.type;
            direction = parameter.direction;
            defaultValue = parameter.defaultValue;
            defaultValueReference = parameter.defaultValueReference;
            multiplicity = parameter.multiplicity;
            typeSize = parameter.typeSize;
        }
    }

    #region Text notation

    public static string DirectionToText(ParameterDirectionType direction)
    {
        switch (direction)
        {
            case ParameterDirectionType.In: return "in";
            case ParameterDirectionType.Out: return "out";
            case ParameterDirectionType.InOut: return "inout";
            case ParameterDirectionType.Return: return "return";
            default: return null;
        }
    }

    public StructuredString GetParameterStructuredString()
    {
        var text = new StructuredString();
        // "in" is what a parameter is when nothing is said, so it is not written.
        if (direction != ParameterDirectionType.In && direction != ParameterDirectionType.NotSpecified)
        {
            // NotSpecified is skipped too, so only out, inout and return reach DirectionToText,
            // and it never returns null here.
            text.Append(DirectionToText(direction), FieldPartType.Kind);
            text.Append(" ");
        }
        text.Append(Name, FieldPartType.Name);
        // A null or Void type leaves out the " : Type" part, so an untyped parameter shows only
        // its name.
        if (type != null && type != UmlType.Void)
        {
            text.Append(" : ", FieldPartType.TypeSeparator);
            text.Append(type.Name, FieldPartType.Type);
        }
        if (!string.IsNullOrEmpty(multiplicity))
        {
            text.Append("[");
            text.Append(multiplicity, FieldPartType.Multiplicity);
            text.Append("]");
        }
        // A referenced enumeration item wins over the typed-in text. Example: direction Out, name
        // count, type int, multiplicity 0..*, default 1 gives "out count : int[0..*] = 1".
        string value = defaultValueReference?.Name ?? defaultValue;
        if (!string.IsNullOrEmpty(value))
        {
            text.Append(" = ", FieldPartType.AssignmentSymbol);
            text.Append(value, FieldPartType.DefaultValue);
        }
        return text;
    }

    public string GetParameterString()
    {
        return GetParameterStructuredString().ToString();
    }

    /// <summary>The parameters as an operation writes them between its brackets, ", " apart.</summary>
    public static string GetParametersString(IEnumerable<OperationParameter> parameters)
    {
        // A null sequence gives the empty string; parameters "a : int" and "b" give "a : int, b".
        return string.Join(", ", (parameters ?? Enumerable.Empty<OperationParameter>()).Select(x => x.GetParameterString()));
    }

    public override string ToString()
    {
        return GetParameterString();
    }

    #endregion

    #region Project file

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        // Name, type and type id are always written, as empty strings when missing; the other
        // attributes appear only when set.
        xw.WriteAttributeString("type", type?.Name ?? "");
        xw.WriteAttributeString("type-id", type?.Id ?? "");
        // The direction is saved as the enum member name, such as Out, not as the lowercase
        // keyword from DirectionToText.
        if (direction != ParameterDirectionType.NotSpecified) xw.WriteAttributeString("direction", direction.ToString());
        if (!string.IsNullOrEmpty(defaultValue)) xw.WriteAttributeString("default-value", defaultValue);
        if (defaultValueReference != null) xw.WriteAttributeString("default-value-ref", defaultValueReference.Uid);
        if (!string.IsNullOrEmpty(multiplicity)) xw.WriteAttributeString("multiplicity", multiplicity);
        FieldNotation.SaveStereotypes(xw, Stereotypes);
        TaggedValue.SaveTaggedValues(xw, this);
        ItemDocumentation.SaveDocumentations(xw, Documentations);
        xw.WriteEndElement();
    }

    public static OperationParameter GetFromXElement(Project project, XElement elem)
    {
        // A missing name becomes the empty string; the constructor's fresh id stays unless the
        // element carries one.
        var parameter = new OperationParameter(XmlUtils.GetValue(elem.Attribute("name")) ?? "");
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        if (!string.IsNullOrEmpty(id)) parameter.Uid = parameter.VersionedEntityId = id;
        // The type is looked up by id and name through the project's type manager; with no
        // project, or a null result, it is Void.
        parameter.type = project?.TypeManager.GetTypeOrCreateNew(XmlUtils.GetValue(elem.Attribute("type-id")), XmlUtils.GetValue(elem.Attribute("type"))) ?? UmlType.Void;
        // An absent attribute is passed as the empty string, with NotSpecified as the fallback
        // value.
        parameter.direction = Parsers.ParseEnum(XmlUtils.GetValue(elem.Attribute("direction")) ?? "", ParameterDirectionType.NotSpecified);
        parameter.defaultValue = XmlUtils.GetValue(elem.Attribute("default-value"));
        parameter.multiplicity = XmlUtils.GetValue(elem.Attribute("multiplicity"));
        FieldNotation.LoadStereotypes(parameter, elem);
        parameter.SetTaggedValues(TaggedValue.GetTaggedValuesFromXElement(project, parameter, elem.Element("tagged-values")));
        parameter.Documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);
        return parameter;
    }

    #endregion
}
