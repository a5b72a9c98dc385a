/*
 * Describes one named unit of a parser grammar: its unit type, its nesting kind, the blocks it may
 * appear in, the definitions allowed before and after it, and an ordered GroupPart holding the
 * parts that make up its syntax. Parts reach that group only through AddPart and RemovePart, since
 * Parts has no setter; the list properties, by contrast, can be replaced wholesale.
 */
using System.Collections.Generic;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;

namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public class CodeUnitDefinition
    {
        List<string> allowedBlocks = new List<string>();

        List<CodeUnitDefinition> precedingBy = new List<CodeUnitDefinition>();

        List<CodeUnitDefinition> followedWith = new List<CodeUnitDefinition>();

        /// <summary>
        /// Owned by this definition; AddPart appends, so the parts keep insertion order, and
        /// GroupPart.SyntacticEquals compares them position by position.
        /// </summary>
        GroupPart parts = new GroupPart();

        string name;

        CodeUnitType type;

        NestingType nesting;

        string followedWithBlock;

        CodeUnitDefinition nestingClosing;

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public CodeUnitType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public NestingType Nesting
        {
            get
            {
                return nesting;
            }

            set
            {
                nesting = value;
            }
        }

        public string FollowedWithBlock
        {
            get
            {
                return followedWithBlock;
            }

            set
            {
                followedWithBlock = value;
            }
        }

        /// <summary>
        /// The list setters here swap the reference itself, so anyone still holding the previous
        /// list no longer sees this definition's contents.
        /// </summary>
        public List<string> AllowedBlocks
        {
            get
            {
                return allowedBlocks;
            }

            set
            {
                allowedBlocks = value;
            }
        }

        public List<CodeUnitDefinition> PrecedingBy
        {
            get
            {
                return precedingBy;
            }

            set
            {
                precedingBy = value;
            }
        }

        public List<CodeUnitDefinition> FollowedWith
        {
            get
            {
                return followedWith;
            }

            set
            {
                followedWith = value;
            }
        }

        public GroupPart Parts
        {
            get
            {
                return parts;
            }
        }

        public CodeUnitDefinition NestingClosing
        {
            get
            {
                return nestingClosing;
            }

            set
            {
                nestingClosing = value;
            }
        }

        /// <summary>
        /// Leaves name null and type at its default value, so both must be set through the
        /// properties; a null name prints as empty in ToString.
        /// </summary>
        public CodeUnitDefinition()
        {
        }

        public CodeUnitDefinition(string name, CodeUnitType type)
        {
            this.name = name;
            this.type = type;
        }

        public void AddPart(DefinitionPart part)
        {
            parts.AddPart(part);
        }

        public void RemovePart(DefinitionPart part)
        {
            parts.RemovePart(part);
        }

        /// <summary>
        /// For a definition named "Method", gives "Method (" plus the type's enum name plus ")".
        /// </summary>
        public override string ToString()
        {
            return name + " (" + type + ")";
        }
    }
}
