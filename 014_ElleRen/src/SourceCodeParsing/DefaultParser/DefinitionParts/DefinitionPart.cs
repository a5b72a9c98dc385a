/*
 * Abstract base for the pieces of a parser grammar: each subclass decides syntactic equality
 * between definitions and whether one token matches, returning a ParsedPart or null. The shared
 * settings cover the role under which a matched value is stored by ParsedUnit.AssignSemantic,
 * optionality, repetition, block closing, multi-term delimiters and consumption. MultiTermNesting
 * and Consume start true, the rest false or null, and the copy constructor carries all nine
 * settings across.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public abstract class DefinitionPart
    {
        string role;
        bool isOptional;
        PartRepeatType repeatType;
        bool closeBlock;
        bool isMultiTermPart;
        string multiTermStart;
        string multiTermEnd;
        bool multiTermNesting = true;
        bool consume = true;

        /// <summary>
        /// Compares grammar shape, not a token; implementations differ in strictness, from
        /// type-only checks to position-by-position comparison.
        /// </summary>
        public abstract bool SyntacticEquals(DefinitionPart part);

        /// <summary>
        /// Null means no match; a non-null result with a null Value is kept as a part but adds
        /// nothing to ParsedUnit.Values.
        /// </summary>
        public abstract ParsedPart Matches(ParserDefinition definition, string text);

        public string Role
        {
            get
            {
                return role;
            }

            set
            {
                role = value;
            }
        }

        public bool IsOptional
        {
            get
            {
                return isOptional;
            }

            set
            {
                isOptional = value;
            }
        }

        public PartRepeatType RepeatType
        {
            get
            {
                return repeatType;
            }

            set
            {
                repeatType = value;
            }
        }

        public bool CloseBlock
        {
            get
            {
                return closeBlock;
            }

            set
            {
                closeBlock = value;
            }
        }

        /// <summary>
        /// Read by ValuePart.Matches, which then accepts only the exact MultiTermStart text.
        /// </summary>
        public bool IsMultiTermPart
        {
            get
            {
                return isMultiTermPart;
            }

            set
            {
                isMultiTermPart = value;
            }
        }

        public string MultiTermStart
        {
            get
            {
                return multiTermStart;
            }

            set
            {
                multiTermStart = value;
            }
        }

        public string MultiTermEnd
        {
            get
            {
                return multiTermEnd;
            }

            set
            {
                multiTermEnd = value;
            }
        }

        public bool MultiTermNesting
        {
            get
            {
                return multiTermNesting;
            }

            set
            {
                multiTermNesting = value;
            }
        }

        public bool Consume
        {
            get
            {
                return consume;
            }

            set
            {
                consume = value;
            }
        }

        public DefinitionPart()
        {
        }

        /// <summary>
        /// Copies only base settings; subclasses copy their own fields, as the ValuePart copy
        /// constructor does.
        /// </summary>
        public DefinitionPart(DefinitionPart part)
        {
            closeBlock = part.closeBlock;
            consume = part.consume;
            isMultiTermPart = part.isMultiTermPart;
            isOptional = part.isOptional;
            multiTermEnd = part.multiTermEnd;
            multiTermNesting = part.multiTermNesting;
            multiTermStart = part.multiTermStart;
            repeatType = part.repeatType;
            role = part.role;
        }
    }
}
