/*
 * Base for the line-by-line parsing: each part parser handles one line and returns the parser for
 * the next, possibly itself. Derived parsers share the owning element parser and a line counter,
 * and can test for partition separators.
 */
using ElleRen.Core.Projecting.Stereotypes;
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.FastEditor.ElementParsers
{
    public abstract class PartParser
    {
        private int counter;
        /// <summary>
        /// Raised by subclasses for each line they keep.
        /// </summary>
        public int Counter { get { return counter; } protected set { counter = value; } }

        private ElementParser parser;
        internal ElementParser Parser { get { return parser; } private set { parser = value; } }

        internal PartParser(ElementParser parser)
        {
            this.parser = parser;
        }

        internal abstract PartParser Parse(string text, bool isLastLine);

        /// <summary>
        /// A line is a separator when it is blank, or when after trimming it is made entirely of
        /// "-" or entirely of "_"; "---" and "_" qualify, while "-_" and "--x" do not.
        /// </summary>
        protected bool IsSeparator(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Trim() == "")
            {
                return true;
            }

            text = text.Trim();
            if (text[0] == '-')
            {
                for (int i = 1; i < text.Length; i++)
                {
                    if (text[i] != '-')
                    {
                        return false;
                    }
                }
                return true;
            }
            else if (text[0] == '_')
            {
                for (int i = 1; i < text.Length; i++)
                {
                    if (text[i] != '_')
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
