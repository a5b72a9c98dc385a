/*
 * Turns a compact text notation for UML diagrams into lists of parsed boxes and relationships with
 * a character-by-character state machine. The abstract base splits the text into lines, skips
 * comment lines, feeds each remaining character to the subclass's ProcessChar, then calls
 * PostProcessElements once at the end. ProcessChar works on shared state: the current state, two
 * text buffers, and the box or relationship being built. The class parser reads bracketed boxes
 * with optional type prefixes and compartments, plus links with end caps, and its post-processing
 * maps those strings onto kinds. The activity parser reads round, angled and barred boxes and
 * bracketed guards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    /// <summary>
    /// Subclasses store the input in text from their constructors and implement ProcessChar. Each
    /// Parse call clears both result lists before filling them again.
    /// </summary>
    public abstract class UmlCodeParser
    {
        protected string text;
        protected List<ParsedBox> parsedBoxes = new List<ParsedBox>();
        protected List<ParsedRelationship> parsedRelationships = new List<ParsedRelationship>();

        /// <summary>
        /// Starts at the enum's default value, and Parse never resets it, so a second Parse
        /// continues from the state the first one ended in.
        /// </summary>
        protected UmlCodeParserState state;

        /// <summary>
        /// Type prefix that the class parser's PostProcessBox compares against, case-sensitively,
        /// to mark a box as a note.
        /// </summary>
        protected static string noteType = "note";

        /// <summary>
        /// Collects plain text such as names, fields, guards and end labels until a delimiter moves
        /// it into the current box or relationship and clears it.
        /// </summary>
        protected StringBuilder word = new StringBuilder();
        /// <summary>
        /// In the class parser, collects the cap characters &lt;, &gt;, + and ^ found beside a
        /// line, so '++' or '&lt;&gt;' arrives as a single cap string.
        /// </summary>
        protected StringBuilder word2 = new StringBuilder();

        /// <summary>
        /// Box being read between its opening and closing delimiter; set to null once it has been
        /// added to parsedBoxes.
        /// </summary>
        protected ParsedBox currentBox;
        /// <summary>
        /// Started with From set when a box closes; it is added to parsedRelationships only when
        /// another box opens while a relationship state is active.
        /// </summary>
        protected ParsedRelationship currentRelationship;

        public List<ParsedBox> ParsedBoxes
        {
            get { return parsedBoxes; }
        }

        public List<ParsedRelationship> ParsedRelationships
        {
            get { return parsedRelationships; }
        }

        /// <summary>
        /// Advances the state machine by one character; line-break characters are never passed in.
        /// </summary>
        abstract protected void ProcessChar(char c);

        public void Parse()
        {
            parsedBoxes.Clear();
            parsedRelationships.Clear();

            // Blank lines disappear here, and text that uses a line ending other than the
            // platform's stays a single line.
            string[] lines = text.Split(new string[] { Environment.NewLine},StringSplitOptions.RemoveEmptyEntries );

            foreach( string line in lines) {
                // TrimStart with an empty array trims leading whitespace, so indented lines that
                // start with # or // are skipped as comments.
                if (line.TrimStart(new char[] { }).StartsWith("#") || line.TrimStart(new char[] { }).StartsWith("//"))
                {
                    continue;
                }

                // No separator is fed between lines, so state and buffers carry straight from the
                // end of one line into the next.
                for (int j = 0; j < line.Length; j++)
                {
                    char c = line[j];
                    ProcessChar(c);
                }
            }

            // Runs after every character has been read, so subclasses see the complete boxes and
            // relationships.
            PostProcessElements();
        }

        public virtual void PostProcessElements()
        {
        }
    }

    public class ParsedBox
    {
        public string TypeString { get; set; }
        public ParsedType Type { get; set; }

        public string Name { get; set; }
        public string Alias { get; set; }
        public string Stereotype { get; set; }
        public string Template { get; set; }
        public string Style { get; set; }
        public string Namespace { get; set; }

        private List<string> fields = new List<string>();

        public List<string> Fields
        {
            get { return fields; }
        }

        public List<ParsedCompartment> Compartments { get; set; }
        public List<string> Parameters { get; set; }


        public BoxType BoxType { get; set; }

        public ParsedBox()
        {
            Compartments = new List<ParsedCompartment>();
            Parameters = new List<string>();
        }

        /// <summary>
        /// Splits a qualified Alias, or Name when Alias is blank, at the last separator. With
        /// separator '.', Name 'a.b.C' becomes Namespace 'a.b' and Name 'C'. An unqualified value
        /// takes inNamespace as its namespace instead.
        /// </summary>
        public void ProcessNamespace(string inNamespace, string namespaceSeparator)
        {
            if (string.IsNullOrWhiteSpace(Alias))
            {
                if (Name.Contains(namespaceSeparator))
                {
                    int lastSeparator = Name.LastIndexOf(namespaceSeparator);

                    Namespace = Name.Substring(0, lastSeparator);
                    Name = Name.Substring(lastSeparator + 1);
                }
                else
                {
                    Namespace = inNamespace;
                }
            }
            else
            {
                if (Alias.Contains(namespaceSeparator))
                {
                    int lastSeparator = Alias.LastIndexOf(namespaceSeparator);

                    Namespace = Alias.Substring(0, lastSeparator);
                    Alias = Alias.Substring(lastSeparator + 1);
                }
                else
                {
                    Namespace = inNamespace;
                }
            }
        }

        /// <summary>
        /// Rejoins the namespace with the alias, or with the name when no alias is set, so 'a.b.C'
        /// split by ProcessNamespace comes back as 'a.b.C'. A null Namespace concatenates as empty,
        /// giving '.C'.
        /// </summary>
        public string GetFullName(string namespaceSeparator = ".")
        {
            if (string.IsNullOrWhiteSpace(Alias))
            {
                return Namespace + namespaceSeparator + Name;
            }
            return Namespace + namespaceSeparator + Alias;
        }

        public ElleRen.Core.Projecting.IConcreteDiagramElement MappedElement { get; set; }
    }

    /// <summary>
    /// One section of a class box; the class parser appends a field each time ';', '|' or ']' ends
    /// one.
    /// </summary>
    public class ParsedCompartment
    {
        private List<ParsedField> fields = new List<ParsedField>();

        public List<ParsedField> Fields
        {
            get { return fields; }
            set { fields = value; }
        }
    }

    /// <summary>
    /// StartText and StartCap come from the text before the line, EndText and EndCap from the text
    /// after it. The kinds and ConnectorKind are filled only by the class parser's post-processing.
    /// </summary>
    public class ParsedRelationship
    {
        public ParsedBox From { get; set; }
        public ParsedBox To { get; set; }

        public string StartText { get; set; }
        public string EndText { get; set; }
	
        public string StartCap { get; set; }
        public string EndCap { get; set; }

        public RelationshipKind StartKind { get; set; }
        public RelationshipKind EndKind { get; set; }

        public string ConnectorTypeString { get; set; }
        public ConnectorKind ConnectorKind { get; set; }

        public string TypeString { get; set; }
        public RelationshipType Type { get; set; }

        public string Guard { get; set; } // activity-related

        public string Text { get; set; }

        public string StartMultiplicity { get; set; }
        public string EndMultiplicity { get; set; }
    }

    /// <summary>
    /// Reads activity notation: '(' opens an action box, '&lt;' a decision and '|' a fork, each
    /// closed by its matching character. Text in '[...]' after a box becomes the guard of the
    /// pending relationship.
    /// </summary>
    public class UmlActivityCodeParser : UmlCodeParser
    {
        public UmlActivityCodeParser(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Branches are tested in order, so '|' opens a fork unless one is already open, in which
        /// case it closes it. Trace of '(A)-&gt;(B)': '(' creates a box, ')' names it A and starts
        /// a relationship from it, '-' and '&gt;' move to the other side, and '(' links the
        /// relationship to a new box that ')' names B.
        /// </summary>
        protected override void ProcessChar(char c)
        {
            if (c == '(')
            {
                // CompleteBox replaces this placeholder name with the text read before ')'.
                CreateBox(BoxType.Box).Name = "Element" + (parsedBoxes.Count + 1);

                state = UmlCodeParserState.BoxNameOrType;
            }
            else if (c == '<')
            {
                CreateBox(BoxType.Decision);
                state = UmlCodeParserState.DecisionName;
            }
            else if (c == '|' && state != UmlCodeParserState.ForkName)
            {
                CreateBox(BoxType.Fork);
                state = UmlCodeParserState.ForkName;
            }
            else if (c == ')' && state == UmlCodeParserState.BoxNameOrType)
            {
                CompleteBox();
            }
            else if (c == '>' && state == UmlCodeParserState.DecisionName)
            {
                CompleteBox();
            }
            else if (c == '[')
            {
                state = UmlCodeParserState.GuardText;
            }
            else if (c == ']')
            {
                currentRelationship.Guard = word.ToString();
                state = UmlCodeParserState.Relationship;
                word.Clear();
            }
            else if (c == '|' && state == UmlCodeParserState.ForkName)
            {
                CompleteBox();
            }
            else if (state == UmlCodeParserState.Relationship && c == ',')
            {
                // Returning to None means the next box opens without a link to the previous one,
                // which lets separate chains be written.
                state = UmlCodeParserState.None;
            }
            else if (state == UmlCodeParserState.Relationship && c == '-')
            {
                currentRelationship.TypeString = "-";
                currentRelationship.StartText = word.ToString();
                currentRelationship.StartCap = word2.ToString();
                word.Clear();
                word2.Clear();
                state = UmlCodeParserState.RelationshipLineStart;
            }
            else if (state == UmlCodeParserState.RelationshipLineStart && c == '>')
            {
                currentRelationship.TypeString = "-";
                state = UmlCodeParserState.RelationshipOtherSide;
            }
            else
            {
                word.Append(c);
            }
        }

        /// <summary>
        /// Closing step shared by all three box shapes. Because it starts a relationship From this
        /// box, a box opened right after it is joined to it even with no line written between them.
        /// </summary>
        private void CompleteBox()
        {
            currentBox.Name = word.ToString();
            word.Clear();
            parsedBoxes.Add(currentBox);
            currentRelationship = new ParsedRelationship();
            currentRelationship.From = currentBox;
            currentBox = null;
            state = UmlCodeParserState.Relationship;
        }

        /// <summary>
        /// Before opening a box, copies pending text onto the relationship's start or end side. If
        /// a relationship state is active, it then completes that relationship with the new box as
        /// To and stores it.
        /// </summary>
        private ParsedBox CreateBox(BoxType boxType)
        {
            if (state == UmlCodeParserState.Relationship)
            {
                currentRelationship.StartText = word.ToString();
                currentRelationship.StartCap = word2.ToString();
            }
            else if (state == UmlCodeParserState.RelationshipOtherSide)
            {
                currentRelationship.EndText = word.ToString();
                currentRelationship.EndCap = word2.ToString();
            }
            word.Clear();
            word2.Clear();
            currentBox = new ParsedBox();

            currentBox.BoxType = boxType;

            if (state == UmlCodeParserState.Relationship ||
                state == UmlCodeParserState.RelationshipLineDot ||
                state == UmlCodeParserState.RelationshipLineStart ||
                state == UmlCodeParserState.RelationshipOtherSide)
            {
                currentRelationship.To = currentBox;
                parsedRelationships.Add(currentRelationship);
                currentRelationship = null;
            }

            return currentBox;
        }
    }

    /// <summary>
    /// Reads class notation such as '[type:Name]' or '[Name|field;field|method]'. Relationships are
    /// written between boxes as caps around a '-' or '-.-' line.
    /// </summary>
    public class UmlClassCodeParser : UmlCodeParser
    {
        public UmlClassCodeParser(string text)
        {
            this.text = text;
        }

        protected override void ProcessChar(char c)
        {
            // Opening a box finishes any pending relationship with the new box as its To, the same
            // way as the activity parser's CreateBox.
            if (c == '[')
            {
                if (state == UmlCodeParserState.Relationship)
                {
                    currentRelationship.StartText = word.ToString();
                    currentRelationship.StartCap = word2.ToString();
                }
                else if (state == UmlCodeParserState.RelationshipOtherSide)
                {
                    currentRelationship.EndText = word.ToString();
                    currentRelationship.EndCap = word2.ToString();
                }
                word.Clear();
                word2.Clear();

                currentBox = new ParsedBox();

                if (state == UmlCodeParserState.Relationship ||
                    state == UmlCodeParserState.RelationshipLineDot ||
                    state == UmlCodeParserState.RelationshipLineStart ||
                    state == UmlCodeParserState.RelationshipOtherSide)
                {
                    currentRelationship.To = currentBox;
                    parsedRelationships.Add(currentRelationship);
                    currentRelationship = null;
                }

                state = UmlCodeParserState.BoxNameOrType;
            }
            else if (c == ']')
            {
                // The name is set here only when no compartment was opened; inside a compartment,
                // the last text becomes that compartment's final field.
                if (state == UmlCodeParserState.BoxNameOrType ||
                    state == UmlCodeParserState.BoxName)
                {
                    currentBox.Name = word.ToString();
                }
                else if (state == UmlCodeParserState.Compartment && c == ']')
                {
                    currentBox.Compartments[currentBox.Compartments.Count - 1].Fields.Add(new ParsedField(word.ToString()));

                }
                word.Clear();
                parsedBoxes.Add(currentBox);
                currentRelationship = new ParsedRelationship();
                currentRelationship.From = currentBox;
                currentBox = null;
                state = UmlCodeParserState.Relationship;
            }
            else if (state == UmlCodeParserState.Relationship && c == ',')
            {
                state = UmlCodeParserState.None;
            }
            else if (state == UmlCodeParserState.BoxNameOrType && c == ':')
            {
                currentBox.TypeString = word.ToString();
                word.Clear();
                state = UmlCodeParserState.BoxName;
            }
            else if (state == UmlCodeParserState.BoxNameOrType && c == '|')
            {
                currentBox.Name = word.ToString();
                currentBox.Compartments.Add(new ParsedCompartment());
                word.Clear();
                state = UmlCodeParserState.Compartment;
            }
            else if (state == UmlCodeParserState.Compartment && c == '|')
            {
                currentBox.Compartments[currentBox.Compartments.Count - 1].Fields.Add(new ParsedField(word.ToString()));
                currentBox.Compartments.Add(new ParsedCompartment());
                word.Clear();
                state = UmlCodeParserState.Compartment;
            }
            else if (state == UmlCodeParserState.Compartment && c == ';')
            {
                currentBox.Compartments[currentBox.Compartments.Count - 1].Fields.Add(new ParsedField(word.ToString()));
                word.Clear();
            }
            else if (state == UmlCodeParserState.Relationship && c=='-')
            {
                currentRelationship.TypeString = "-";
                currentRelationship.StartText = word.ToString();
                currentRelationship.StartCap = word2.ToString();
                word.Clear();
                word2.Clear();
                state = UmlCodeParserState.RelationshipLineStart;
            }
            else if (state == UmlCodeParserState.RelationshipLineStart)
            {
                word.Clear();
                word2.Clear();
                if (c == '.')
                {
                    state = UmlCodeParserState.RelationshipLineDot;
                }
                else
                {
                    currentRelationship.TypeString = "-";
                    state = UmlCodeParserState.RelationshipOtherSide;
                    word.Append(c);
                }
            }
            else if (state == UmlCodeParserState.RelationshipLineDot)
            {
                word.Clear();
                word2.Clear();
                if (c == '-')
                {
                    currentRelationship.TypeString = "-.-";
                }
                else
                {
                    currentRelationship.TypeString = "-";
                    word.Append(".");
                }
                state = UmlCodeParserState.RelationshipOtherSide;
            }
            else if ((state == UmlCodeParserState.Relationship || state == UmlCodeParserState.RelationshipOtherSide) &&
                (c == '<' || c == '>' || c == '+' || c == '^'))
            {
                word2.Append(c);
            }
            else
            {
                word.Append(c);
            }
        }

        /// <summary>
        /// Boxes are processed before relationships because the note check in
        /// PostProcessRelationship reads the Type that PostProcessBox sets on each end.
        /// </summary>
        public override void PostProcessElements()
        {
            foreach (var parsedBox in parsedBoxes)
            {
                PostProcessBox(parsedBox);
            }
            foreach (var parsedRelationship in parsedRelationships)
            {
                PostProcessRelationship(parsedRelationship);
            }
        }

        private void PostProcessBox(ParsedBox box)
        {
            // Any prefix other than exactly 'note', including no prefix at all, makes the box a
            // class.
            if (box.TypeString == UmlCodeParser.noteType)
            {
                box.Type = ParsedType.Note;
            }
            else
            {
                box.Type = ParsedType.Class;
            }
        }

        /// <summary>
        /// Maps cap strings to kinds; '&lt;' counts as navigation only at the start and '&gt;' only
        /// at the end. Example: '[A]-.-[B]' has empty caps and TypeString '-.-', so both kinds are
        /// Default and ConnectorKind is Dashed.
        /// </summary>
        private void PostProcessRelationship(ParsedRelationship relationship)
        {
            if (relationship.StartCap == "^")
            {
                relationship.StartKind = RelationshipKind.Generalization;
            }
            else if (relationship.StartCap == "<")
            {
                relationship.StartKind = RelationshipKind.Navigation;
            }
            else if (relationship.StartCap == "+" || relationship.StartCap =="<>")
            {
                relationship.StartKind = RelationshipKind.Aggregation;
            }
            else if (relationship.StartCap == "++")
            {
                relationship.StartKind = RelationshipKind.Composition;
            }
            else
            {
                relationship.StartKind = RelationshipKind.Default;
            }

            if (relationship.EndCap == "^")
            {
                relationship.EndKind = RelationshipKind.Generalization;
            }
            else if (relationship.EndCap == ">")
            {
                relationship.EndKind = RelationshipKind.Navigation;
            }
            else if (relationship.EndCap == "+" || relationship.EndCap == "<>")
            {
                relationship.EndKind = RelationshipKind.Aggregation;
            }
            else if (relationship.EndCap == "++")
            {
                relationship.EndKind = RelationshipKind.Composition;
            }
            else
            {
                relationship.EndKind = RelationshipKind.Default;
            }

            if (relationship.TypeString == "-")
            {
                relationship.ConnectorKind = ConnectorKind.Default;
            }
            else if (relationship.TypeString == "-.-")
            {
                relationship.ConnectorKind = ConnectorKind.Dashed;
            }
            else
            {
                relationship.ConnectorKind = ConnectorKind.Default;
            }

            // Only links that touch a note get a Type here; other relationships keep whatever Type
            // they already had.
            if (relationship.From.Type == ParsedType.Note || relationship.To.Type == ParsedType.Note)
            {
                relationship.Type = RelationshipType.NoteConnector;
            }
        }
    }
}
