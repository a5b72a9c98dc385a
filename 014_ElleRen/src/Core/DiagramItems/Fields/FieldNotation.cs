using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting.Stereotypes;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// What the attribute, operation, parameter and enumeration-item fields share: how their
/// stereotypes are written in their text ("«a, b» "), read from it ("«a, b»" or "&lt;&lt;a; b&gt;&gt;")
/// and kept in the project file.
/// </summary>
internal static class FieldNotation
{
    public static void AppendStereotypes(StructuredString text, IReadOnlyList<Stereotype> stereotypes)
    {
        if (stereotypes.Count == 0) return;
        text.Append("«");
        foreach (Stereotype stereotype in stereotypes)
        {
            text.Append(stereotype.Name, FieldPartType.Stereotype);
            text.Append(", ");
        }
        text.RemoveLast();
        text.Append("» ");
    }

    /// <summary>The stereotypes that a text names between its guillemets, split at "," or ";".</summary>
    public static IEnumerable<Stereotype> ParseStereotypes(string text)
    {
        return text.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim()).Where(x => x.Length > 0).Select(x => (Stereotype)x).ToList();
    }

    public static void SaveStereotypes(XmlTextWriter xw, IReadOnlyList<Stereotype> stereotypes)
    {
        if (stereotypes.Count == 0) return;
        xw.WriteStartElement("stereotypes");
        foreach (Stereotype stereotype in stereotypes) xw.WriteElementString("stereotype", stereotype.Name);
        xw.WriteEndElement();
    }

    public static void LoadStereotypes(UmlField field, XElement elem)
    {
        XElement stereotypes = elem.Element("stereotypes");
        if (stereotypes == null) return;
        foreach (XElement stereotype in stereotypes.Elements("stereotype"))
            field.AddStereotype((Stereotype)XmlUtils.GetValue(stereotype));
    }

    private static readonly Regex namedConstraintRegex = new Regex(@"^\s*(?<Name>[^{]*?)\s*\{(?<Constraint>.*)\}\s*$");

    /// <summary>
    /// Reads "name {constraint}" (the name may be left out); false for text without braces,
    /// which is then the constraint itself.
    /// </summary>
    public static bool ParseNamedConstraint(string text, out string name, out string constraint)
    {
        Match match = namedConstraintRegex.Match(text ?? "");
        name = match.Groups["Name"].Value.Trim();
        constraint = match.Success ? match.Groups["Constraint"].Value.Trim() : (text ?? "").Trim();
        return match.Success;
    }

    public static StructuredString GetNamedConstraint(string name, string constraint)
    {
        var text = new StructuredString();
        if (!string.IsNullOrEmpty(name))
        {
            text.Append(name, FieldPartType.Name);
            text.Append(" ");
        }
        text.Append("{");
        text.Append(constraint, FieldPartType.Constraint);
        text.Append("}");
        return text;
    }
}
