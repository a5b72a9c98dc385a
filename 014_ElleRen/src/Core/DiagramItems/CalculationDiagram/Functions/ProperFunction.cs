/*
 * Capitalises the first letter of each word in an argument's text form and lower-cases the other
 * letters. Whether a letter starts a word depends on the character just before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class ProperFunction : IFunctionDefinition
    {
        public string Name { get { return "PROPER"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 1; } }

        public int MaxArgs { get { return 1; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            if (args[0] is FunctionError) return args[0];

            string text = ArgHelpers.CoerceToString(args[0]);
            if (string.IsNullOrEmpty(text)) return "";

            char[] chars = text.ToCharArray();
            // True when the next letter should be upper-cased. It starts true, so the first letter
            // of the text is capitalised.
            bool newWord = true;

            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];

                // A letter uses the flag and then clears it, so the rest of the word is lowered:
                // "hELLO" becomes "Hello".
                if (char.IsLetter(c))
                {
                    if (newWord)
                    {
                        chars[i] = char.ToUpperInvariant(c);
                        newWord = false;
                    }
                    else
                    {
                        chars[i] = char.ToLowerInvariant(c);
                    }
                }
                else
                {
                    // Whitespace, punctuation and separators start a new word; digits and other symbols do not.
                    if (char.IsWhiteSpace(c) || char.IsPunctuation(c) || char.IsSeparator(c) || c == '\'')
                    {
                        newWord = true;
                    }
                    else
                    {
                        // "2nd" stays "2nd" because the digit keeps "n" inside the word. The
                        // apostrophe restarts the word, so "o'neil" becomes "O'Neil".
                        newWord = false;
                    }
                }
            }

            return new string(chars);
        }
    }
}
