/*
 * Represents one matched code unit: the definition that matched it, the ordered token matches, and
 * a map from role names to the values those matches carry. Callers add parsed parts, then call
 * AssignSemantic to fill the map, and only then query it through GetFirstValueFor or HasValueFor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;

namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public class ParsedUnit
    {
        Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();

        List<ParsedPart> parsedParts = new List<ParsedPart>();

        CodeUnitDefinition parsedBy;

        string parsedFrom;

        public CodeUnitDefinition ParsedBy
        {
            get
            {
                return parsedBy;
            }

            set
            {
                parsedBy = value;
            }
        }

        public string ParsedFrom
        {
            get
            {
                // An explicitly set text wins; otherwise the parts' raw texts are joined in order,
                // e.g. "public", " ", "Foo" give "public Foo". Setting null brings back the
                // computed form.
                if (parsedFrom != null)
                    return parsedFrom;

                StringBuilder builder = new StringBuilder();
                foreach (var p in parsedParts)
                {
                    builder.Append(p.ParsedFrom);
                }

                return builder.ToString();
            }

            set
            {
                parsedFrom = value;
            }
        }

        public Dictionary<string, List<string>> Values
        {
            get
            {
                return values;
            }

            set
            {
                values = value;
            }
        }

        public List<ParsedPart> ParsedParts
        {
            get
            {
                return parsedParts;
            }

            set
            {
                parsedParts = value;
            }
        }

        public void AddParsedPart(ParsedPart parsed)
        {
            parsedParts.Add(parsed);
        }

        public void AssignSemantic()
        {
            // Without a definition nothing is assigned. Calling this twice appends every value
            // again, as the lists are not cleared.
            if (ParsedBy != null)
            {
                foreach (var a in parsedParts)
                {
                    if (a.Value != null)
                    {
                        string role = "";

                        // A ValuePart takes its role from its Roles entry for this unit's
                        // definition, otherwise keeps the initial role; other parts use their own
                        // Role, which must not be null since it becomes a dictionary key.
                        if (a.ParsedBy is ValuePart)
                        {
                            ValuePart valuePart = a.ParsedBy as ValuePart;
                            if (valuePart.Roles.ContainsKey(parsedBy))
                                role = valuePart.Roles[parsedBy];
                        }
                        else
                        {
                            role = a.ParsedBy.Role;
                        }

                        if (!values.ContainsKey(role))
                        {
                            values.Add(role, new List<string>());
                        }
                        // E.g. a ValuePart with role "name" matching "Foo" and a KeywordPart with
                        // role "modifier" and value "public" yield name: [Foo] and modifier:
                        // [public].
                        values[role].Add(a.Value);
                    }
                }
            }
        }

        public string GetFirstValueFor(string name)
        {
            // A missing role and an empty list both give null.
            if (!values.ContainsKey(name) || values[name].Count == 0)
                return null;

            return Values[name].FirstOrDefault();
        }

        public bool HasValueFor(string name, string value)
        {
            if (!values.ContainsKey(name) || values[name].Count == 0)
                return false;

            return Values[name].Contains(value);
        }

        public override string ToString()
        {
            return parsedBy.ToString();
        }
    }
}
