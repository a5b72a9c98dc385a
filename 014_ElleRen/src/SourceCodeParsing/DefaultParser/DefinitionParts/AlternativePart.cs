/*
 * Matches a token against a list of child parts and accepts the first one that matches, so list
 * order sets priority. SyntacticEquals is a one-way check that every child of this alternative has
 * a syntactic equal among the other's children; an empty alternative thus equals any
 * AlternativePart.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class AlternativePart : DefinitionPart
    {
        List<DefinitionPart> parts = new List<DefinitionPart>();

        public List<DefinitionPart> Parts
        {
            get
            {
                return parts;
            }

            set
            {
                parts = value;
            }
        }

        public AlternativePart()
        {
        }

        /// <summary>
        /// Copies the child list into a new list but shares the child parts; optionality and repeat
        /// type come from the prototype, the role from roleName, and other base settings keep their
        /// defaults.
        /// </summary>
        public AlternativePart(string roleName, AlternativePart prototype)
        {
            this.Role = roleName;
            IsOptional = prototype.IsOptional;
            parts = new List<DefinitionPart>(prototype.parts);
            RepeatType = prototype.RepeatType;
        }

        public AlternativePart(params DefinitionPart[] parts)
        {
            this.parts.AddRange(parts);
        }

        public override bool SyntacticEquals(DefinitionPart part)
        {
            if(!(part is AlternativePart))
                return false;

            AlternativePart g = (AlternativePart)part;
            foreach (var p in parts)
            {
                if (!g.SyntacticContains(p))
                    return false;
            }

            return true;
        }

        bool SyntacticContains(DefinitionPart p)
        {
            foreach (var pp in parts)
            {
                if (pp.SyntacticEquals(p))
                    return true;
            }

            return false;
        }

        public override string ToString()
        {
            return "[" + string.Join(",", parts.Select(x => x.ToString()).ToArray()) + "]";
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            foreach (var part in parts)
            {
                // The child's ParsedPart is returned as is, so its ParsedBy names the child, not
                // this alternative; null means no child matched or the list was empty.
                var parsed = part.Matches(definition, text);
                if (parsed != null)
                    return parsed;
            }

            return null;
        }
    }
}
