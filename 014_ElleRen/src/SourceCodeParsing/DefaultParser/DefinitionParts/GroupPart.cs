/*
 * Holds an ordered sequence of definition parts, used as the body of a CodeUnitDefinition, with
 * AddPart and RemovePart editing it in place.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class GroupPart : DefinitionPart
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

        public int PartsCount
        {
            get
            {
                return parts.Count;
            }
        }

        public GroupPart()
        {
        }

        public GroupPart(params DefinitionPart[] parts)
        {
            this.parts.AddRange(parts);
        }

        public override bool SyntacticEquals(DefinitionPart part)
        {
            if(!(part is GroupPart))
                return false;

            GroupPart g = (GroupPart)part;
            // Different lengths fail fast; otherwise parts are compared by position, so the same
            // parts in another order are not equal.
            if(g.parts.Count != parts.Count)
                return false;

            for (int i = 0; i < g.parts.Count; i++)
            {
                // The other group's part is the receiver here, which matters for parts whose
                // equality is one-directional, such as AlternativePart.
                if (!g.parts[i].SyntacticEquals(parts[i]))
                    return false;
            }

            return true;
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            return null;
        }

        public void AddPart(DefinitionPart part)
        {
            parts.Add(part);
        }

        public void RemovePart(DefinitionPart part)
        {
            // Removes only the first occurrence and does nothing if the part is absent.
            parts.Remove(part);
        }
    }
}
