/*
 * Matches a value token such as an identifier: any non-blank text that is not a reserved keyword
 * of the ParserDefinition, optionally limited to letters, digits and a few allowed special
 * characters. Matched text becomes the ParsedPart's value, and the Roles map lets one part be
 * shared by several unit definitions while ParsedUnit.AssignSemantic files its value under a role
 * chosen per definition.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public class ValuePart : DefinitionPart
    {
        List<char> allowedSpecialChars = new List<char>() { '_', '.', '-' };

        bool checkValues = false;

        /// <summary>
        /// Shared instance with a null role and character checking on; roles added through AddRole
        /// are seen by every user.
        /// </summary>
        public static readonly ValuePart Default = new ValuePart(null, true);

        Dictionary<CodeUnitDefinition, string> roles = new Dictionary<CodeUnitDefinition, string>();

        public List<char> AllowedSpecialChars
        {
            get
            {
                return allowedSpecialChars;
            }

            set
            {
                allowedSpecialChars = value;
            }
        }

        public Dictionary<CodeUnitDefinition, string> Roles
        {
            get
            {
                return roles;
            }

            set
            {
                roles = value;
            }
        }

        /// <summary>
        /// Copies base settings and the special-character list, but Roles starts empty rather than
        /// copied.
        /// </summary>
        public ValuePart(ValuePart part)
            : base(part)
        {
            allowedSpecialChars = new List<char>(part.allowedSpecialChars);
            checkValues = part.checkValues;
        }

        public ValuePart(string roleName, bool checkValues)
        {
            this.Role = roleName;
            this.checkValues = checkValues;
        }

        public override bool SyntacticEquals(DefinitionPart part)
        {
            if(!(part is ValuePart))
                return false;

            if(part.IsMultiTermPart != this.IsMultiTermPart)
                return false;

            if(part.MultiTermStart != this.MultiTermStart)
                return false;

            return true;
        }

        public override ParsedPart Matches(ParserDefinition definition, string text)
        {
            if (IsMultiTermPart)
            {
                if (text == MultiTermStart)
                    return new ParsedPart(this, text, text);
                else
                    return null;
            }

            // Blankness is tested on the trimmed text, but the keyword lookup and the value use
            // the untrimmed text.
            if (text.Trim().Length > 0 && !definition.ReservedKeywords.Contains(text))
            {
                if(!checkValues || Check(text))
                    return new ParsedPart(this, text, text);
            }

            return null;
        }

        bool Check(string text)
        {
            // For example, "my_var.x" passes, while "a+b" fails on '+'.
            foreach (var ch in text)
            {
                if (!char.IsLetterOrDigit(ch) && !allowedSpecialChars.Contains(ch))
                    return false;
            }

            return true;
        }

        internal void AddRole(CodeUnitDefinition definition, string role)
        {
            // The first role registered for a definition is kept; later calls for it are ignored.
            if (!Roles.ContainsKey(definition))
                Roles.Add(definition, role);
        }
    }
}
