/*
 * Stores a set of terms as a character trie: each node maps the next character to a child, and a
 * node whose FinalString is set marks where a complete term ends. The root carries no symbol.
 */
using System.Collections.Generic;

namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public class LexicalTree
    {
        private Dictionary<char, LexicalTree> nodes = new Dictionary<char, LexicalTree>();

        private char symbol;

        private string finalString;

        public Dictionary<char, LexicalTree> Nodes
        {
            get
            {
                return nodes;
            }

            set
            {
                nodes = value;
            }
        }

        public char Symbol
        {
            get
            {
                return symbol;
            }

            set
            {
                symbol = value;
            }
        }

        public string FinalString
        {
            get
            {
                return finalString;
            }

            set
            {
                finalString = value;
            }
        }

        public LexicalTree()
        {
        }

        public LexicalTree(char symbol)
        {
            this.symbol = symbol;
        }

        /// <summary>
        /// Returns null when no child exists for the character.
        /// </summary>
        public LexicalTree GetNodeForChar(char ch)
        {
            if (nodes.ContainsKey(ch))
                return nodes[ch];

            return null;
        }

        public void AddNewTerm(string text)
        {
            if(string.IsNullOrEmpty(text))
                return;

            // Walks from this node, reusing existing children: after adding "ab" then "ac", both
            // share the 'a' node and only the 'b' and 'c' nodes get FinalString. Adding "a" later
            // marks the shared node too, so one node can end a term and prefix others.
            var node = this;
            for (int i = 0; i < text.Length; i++)
            {
                var ch = text[i];

                var newNode = node.GetNodeForChar(ch);
                if (newNode == null)
                {
                    newNode = new LexicalTree(ch);
                    node.Nodes.Add(ch, newNode);
                }

                node = newNode;
            }

            if (node != this)
                node.FinalString = text;
        }
    }
}
