/*
 * Holds the shared state for character-driven UML text parsers. Parse splits the text into lines,
 * skips comment lines, feeds every remaining character to the subclass's ProcessChar, and then
 * calls PostProcessElements. The two properties expose the resulting lists.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public abstract class UmlCodeParser
    {
        protected List<ParsedBox> parsedBoxes = new List<ParsedBox>();
        protected List<ParsedRelationship> parsedRelationships = new List<ParsedRelationship>();
        protected string text = null;
        protected static string noteType = "note";

        /// <summary>
        /// Parse does not reset these fields, so a box or relationship still open at the end of one
        /// line continues on the next.
        /// </summary>
        protected StringBuilder word = new StringBuilder();
        protected StringBuilder word2 = new StringBuilder();
        protected UmlCodeParserState state = UmlCodeParserState.None;
        protected ParsedBox currentBox = null;
        protected ParsedRelationship currentRelationship = null;

        protected abstract void ProcessChar(char c);
        public List<ParsedBox> ParsedBoxes { get { return parsedBoxes; } }
        public List<ParsedRelationship> ParsedRelationships { get { return parsedRelationships; } }

        public void Parse()
        {
            parsedBoxes.Clear();
            parsedRelationships.Clear();
            // This splits only on Environment.NewLine and drops blank lines. A null text makes
            // Split throw, so a subclass must set text before Parse runs.
            string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                if (!line.TrimStart().StartsWith("#") && !line.TrimStart().StartsWith("//"))
                {
                    for (int i = 0; i < line.Length; i++)
                    {
                        char c = line[i];
                        this.ProcessChar(c);
                    }
                }
            }
            this.PostProcessElements();
            return;
        }

        public virtual void PostProcessElements()
        {
            return;
        }
    }
}
