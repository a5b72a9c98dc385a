/*
 * Turns Mermaid diagram text into flat lists of parsed boxes and relationships, covering class,
 * sequence, state, ER and flowchart diagrams. Parse clears all per-run state and normalizes line
 * endings. PreprocessLines then drops frontmatter, comments and blank lines and folds multi-line
 * notes into single entries. DetectDiagramType picks the type from the first header keyword, and
 * ParseLines hands each line to that type's chain of TryParse methods, where the first one that
 * returns true consumes the line. Every box enters the shared parsedBoxes list through AddBox, and
 * boxes requested by name are looked up there first, so repeated names resolve to one object that
 * relationships reference directly. Callers read the outcome through ParsedBoxes and
 * ParsedRelationships once Parse returns.
 */
using GarreTix.Common;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    /// <summary>
    /// Holds all parse state in instance fields that the methods read and write directly, so one
    /// instance must not run two Parse calls at once. Reusing it for sequential runs works because
    /// Parse resets every field first.
    /// </summary>
    public class MermaidParser
    {
        #region Fields

        /// <summary>
        /// Null before the first Parse. Each Parse replaces it with a new, empty group, while the
        /// parsed boxes and relationships are collected in the two list properties.
        /// </summary>
        public ParsedGroup Result => result;

        /// <summary>
        /// The same list instance lives as long as the parser and is cleared at the start of each
        /// Parse, so a reference taken from an earlier run sees its contents replaced.
        /// </summary>
        public List<ParsedBox> ParsedBoxes => parsedBoxes;

        /// <summary>
        /// Each entry references box objects held in ParsedBoxes, including notes and activation
        /// bars, so a caller can match relationship ends by reference rather than by name.
        /// </summary>
        public List<ParsedRelationship> ParsedRelationships => parsedRelationships;

        private ParsedGroup? result;

        /// <summary>
        /// Entries are in creation order. GetBoxByName scans this list linearly and returns the
        /// first match, so when two boxes could match a name, the earlier one wins.
        /// </summary>
        private List<ParsedBox> parsedBoxes = new List<ParsedBox>();
        private List<ParsedRelationship> parsedRelationships = new List<ParsedRelationship>();

        /// <summary>
        /// Holds one of the five strings set by DetectDiagramType. ParseLines switches on it for
        /// every line, so it must be set before any body line is parsed.
        /// </summary>
        private string? diagramType;
        /// <summary>
        /// Set by the header line and by any "direction" statement, and the last one seen wins. A
        /// header without a direction writes an empty string here.
        /// </summary>
        private string? diagramDirection;
        /// <summary>
        /// Passed to GetBoxByName and ProcessNamespace to build and compare qualified names.
        /// Nothing in this class changes it from ".".
        /// </summary>
        private string namespaceSeparator = ".";

        /// <summary>
        /// Both are updated by SetActiveItem for each new non-note box. The state and flowchart
        /// relation parsers also overwrite them directly with the ends of the last edge.
        /// </summary>
        private ParsedBox? previousActiveItem;
        private ParsedBox? activeItem;

        private string? nextLabel;
        private string? nextColor;
        /// <summary>
        /// When set, the next SetActiveItem call links each of this block's flow ends to the new
        /// active box through ConnectSplitted and then clears it.
        /// </summary>
        private FlowBlock? connectToNextActive;

        /// <summary>
        /// Each subgraph line pushes a block for its package box, and each flowchart "end" pops
        /// one; a pop on an empty stack does nothing.
        /// </summary>
        private readonly Stack<FlowBlock> nestedFlowStack = new Stack<FlowBlock>();

        // Mermaid-specific state
        private readonly Dictionary<string, ParsedBox> participants = new Dictionary<string, ParsedBox>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Maps an alias to a box name and is filled by participant declarations and by
        /// EnsureClass. ResolveAlias reads it so later lines can use either spelling; a reused
        /// alias overwrites its earlier target.
        /// </summary>
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> classMemberAccumulators = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// EnsureClass records each requested name here against the name of the box it actually
        /// returned.
        /// </summary>
        private readonly Dictionary<string, string> classNameBySimpleId = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Frames from loop, alt, opt, par, critical, break and rect lines are pushed here, and a
        /// bare "end" pops the innermost one, so nesting follows the order of the text.
        /// </summary>
        private readonly Stack<ParsedBox> sequenceFragmentStack = new Stack<ParsedBox>();
        private readonly List<string> pendingNotes = new List<string>();
        /// <summary>
        /// Pre-incremented whenever a bar is created, so the first bar in a run gets suffix 1.
        /// Reset sets it back to 0, so aliases restart on each Parse.
        /// </summary>
        private int sequenceActivationIndex;
        /// <summary>
        /// Holds one stack of activation bars per participant, with the innermost bar on top. The
        /// bottom bar is never popped, so every participant that has been referenced keeps a base
        /// bar for the rest of the run.
        /// </summary>
        private readonly Dictionary<string, Stack<ParsedBox>> sequenceActivationStacks = new Dictionary<string, Stack<ParsedBox>>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Parse

        /// <summary>
        /// Returns an empty group with both lists emptied when the text is null, empty or
        /// whitespace, because Reset runs before that check.
        /// </summary>
        public ParsedGroup Parse(string text)
        {
            // Must come first: GetOrCreateBox looks up existing boxes in parsedBoxes, so leftovers
            // from an earlier run would be reused as if they had been declared in this text.
            Reset();
            result = new ParsedGroup();

            if (string.IsNullOrWhiteSpace(text))
                return result;

            // Lines are split on '\n' only, so carriage returns are removed beforehand and a CRLF
            // file becomes plain LF. Tabs become four spaces so the indentation kept inside
            // multi-line notes stays consistent.
            text = NormalizeText(text);
            var lines = PreprocessLines(text);

            // Scans the whole preprocessed list before ParseLines runs, because the dispatch
            // switch reads diagramType for every line, including lines that come before the
            // header.
            DetectDiagramType(lines);
            ParseLines(lines);
            FlushPendingClassBodies();
            return result;
        }

        public void BuildBlocks()
        {
        }

        private void Reset()
        {
            result = null;
            parsedBoxes.Clear();
            parsedRelationships.Clear();
            nestedFlowStack.Clear();

            previousActiveItem = null;
            activeItem = null;
            nextLabel = null;
            nextColor = null;
            connectToNextActive = null;

            participants.Clear();
            aliases.Clear();
            classMemberAccumulators.Clear();
            classNameBySimpleId.Clear();
            pendingNotes.Clear();

            diagramType = null;
            diagramDirection = null;
            namespaceSeparator = ".";

            sequenceFragmentStack.Clear();
            sequenceActivationStacks.Clear();
            sequenceActivationIndex = 0;
        }

        /// <summary>
        /// Removing "\r" rather than replacing it also joins the text on either side of a lone
        /// carriage return: "a\rb" becomes "ab".
        /// </summary>
        private string NormalizeText(string text)
        {
            text = text.Replace("\r", "");
            text = text.Replace("\t", "    ");
            return text;
        }

        /// <summary>
        /// Produces trimmed, non-empty statement lines. Frontmatter at the top is skipped and "%%"
        /// directives and comments are dropped. A "note" opened on its own line is gathered with
        /// the lines after it, up to "end note", into one entry joined by '\n'. Example: "note left
        /// of A", "  text" and "end note" become the single entry "note left of A\n  text\nend
        /// note".
        /// </summary>
        private List<string> PreprocessLines(string text)
        {
            var rawLines = text.Split('\n').ToList();
            var result = new List<string>();

            var noteBuffer = "";
            var inNote = false;
            string? noteEndToken = null;

            // Frontmatter is recognized only while allowFrontmatter holds, that is, before any
            // non-blank line appears outside a frontmatter block. A "---" later in the body is
            // kept as an ordinary line.
            var inFrontmatter = false;
            var allowFrontmatter = true;

            foreach (var originalLine in rawLines)
            {
                var line = originalLine.TrimEnd();
                var trimmed = line.Trim();

                // Mermaid YAML frontmatter/config block:
                // ---
                // config:
                //   theme: base
                // ---
                // This must not reach the Mermaid body parser.
                if (allowFrontmatter && trimmed == "---")
                {
                    // Opening a block clears the flag, so a text can hold at most one frontmatter
                    // block.
                    inFrontmatter = true;
                    allowFrontmatter = false;
                    continue;
                }

                if (inFrontmatter)
                {
                    // Either YAML end marker closes the block, and every line from the opening
                    // marker to the closing one is dropped. If the block is never closed, all
                    // remaining lines are dropped.
                    if (trimmed == "---" || trimmed == "...")
                        inFrontmatter = false;

                    continue;
                }

                // Runs before comment filtering, so a "%%" comment as the first line also rules
                // out any later frontmatter.
                if (!string.IsNullOrWhiteSpace(trimmed))
                    allowFrontmatter = false;

                if (inNote)
                {
                    // Inside a note, blank lines and "%%" lines are kept, because this branch runs
                    // before those filters. Each line keeps its leading spaces, since only
                    // trailing spaces were removed.
                    noteBuffer += "\n" + line;

                    // Only the exact lowercase "end note" closes a gathered note here; other
                    // casings are appended as note text.
                    if (trimmed == noteEndToken)
                    {
                        result.Add(noteBuffer.Trim());
                        noteBuffer = "";
                        inNote = false;
                        noteEndToken = null;
                    }

                    continue;
                }

                // Blank lines are dropped only outside notes.
                if (string.IsNullOrWhiteSpace(trimmed))
                    continue;

                // Directives and comments can be skipped in the importer.
                if (trimmed.StartsWith("%%{"))
                    continue;

                // Also matches the "%%{" lines above, so neither kind reaches a diagram parser.
                if (trimmed.StartsWith("%%"))
                    continue;

                // Exit note mode only when this is a standalone closing keyword.
                // Never treat "note ... end note" on one line as an opening note.
                if (trimmed.Equals("end note", StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrWhiteSpace(noteBuffer))
                    {
                        noteBuffer += "\n" + line;
                        result.Add(noteBuffer.Trim());
                        noteBuffer = "";
                    }

                    // A standalone "end note" outside note mode is dropped itself.
                    continue;
                }

                // Detect start of multiline note.
                // Important:
                // Do NOT enter multiline mode for:
                //   note "xxx"
                //   note "xxx" as N1
                //   note for A "text"
                //   Alice->>Bob: ...
                // Those are complete single-line statements.
                if (Regex.IsMatch(trimmed, @"^note\b", RegexOptions.IgnoreCase) &&
                    !trimmed.Contains(":") &&
                    !trimmed.Contains("\""))
                {
                    // A note opens only on a line that starts with the word "note" and contains
                    // neither ':' nor '"'. "note left of A" opens one, while "note left of A: hi"
                    // stays a single line. The opening line becomes the first line of the buffer.
                    noteBuffer = line;
                    inNote = true;
                    noteEndToken = "end note";
                    continue;
                }

                // Lines are trimmed on both sides, so handlers never see indentation.
                result.Add(line.Trim());
            }

            // A note still open at the end of input was never added, so its lines are missing from
            // the output.
            return result;
        }

        /// <summary>
        /// The first line that starts with a known keyword decides the type, compared without case,
        /// and later headers do not change it. Text with no header is treated as a class diagram,
        /// so bare class statements parse without one.
        /// </summary>
        private void DetectDiagramType(List<string> lines)
        {
            foreach (var line in lines)
            {
                var trimmed = line.Trim();

                if (trimmed.StartsWith("classDiagram", StringComparison.OrdinalIgnoreCase))
                {
                    diagramType = "classDiagram";
                    return;
                }

                if (trimmed.StartsWith("sequenceDiagram", StringComparison.OrdinalIgnoreCase))
                {
                    diagramType = "sequenceDiagram";
                    return;
                }

                if (trimmed.StartsWith("stateDiagram-v2", StringComparison.OrdinalIgnoreCase) ||
                    trimmed.StartsWith("stateDiagram", StringComparison.OrdinalIgnoreCase))
                {
                    diagramType = "stateDiagram";
                    return;
                }

                if (trimmed.StartsWith("erDiagram", StringComparison.OrdinalIgnoreCase))
                {
                    diagramType = "erDiagram";
                    return;
                }

                if (trimmed.StartsWith("flowchart", StringComparison.OrdinalIgnoreCase) ||
                    trimmed.StartsWith("graph", StringComparison.OrdinalIgnoreCase))
                {
                    diagramType = "flowchart";
                    return;
                }
            }

            diagramType = "classDiagram";
        }
        #endregion

        #region Diagram dispatch

        /// <summary>
        /// Uses an index instead of foreach so block handlers can take it by ref and advance it
        /// over the lines they consume. The increment at the bottom then moves past the last
        /// consumed line. Example: with "class A {" at 3, members at 4 and 5 and "}" at 6, the
        /// declaration handler leaves i at 6 and the loop continues at 7.
        /// </summary>
        private void ParseLines(List<string> lines)
        {
            var i = 0;

            while (i < lines.Count)
            {
                var line = lines[i].Trim();

                if (string.IsNullOrWhiteSpace(line))
                {
                    i++;
                    continue;
                }

                // Header lines are filtered out before dispatch for every diagram type. A second
                // header in the body therefore changes only the direction, never diagramType.
                if (IsHeaderLine(line))
                {
                    ParseHeader(line);
                    i++;
                    continue;
                }

                // A line that no handler in the chain accepts is skipped without error.
                switch (diagramType)
                {
                    case "classDiagram":
                        ParseClassDiagramLine(line, lines, ref i);
                        break;
                    case "sequenceDiagram":
                        ParseSequenceDiagramLine(line);
                        break;
                    case "stateDiagram":
                        ParseStateDiagramLine(line, lines, ref i);
                        break;
                    case "erDiagram":
                        ParseErDiagramLine(line, lines, ref i);
                        break;
                    case "flowchart":
                        ParseFlowchartLine(line);
                        break;
                    default:
                        ParseClassDiagramLine(line, lines, ref i);
                        break;
                }

                i++;
            }
        }

        /// <summary>
        /// The word boundary keeps an identifier such as "graphs" from being read as a header.
        /// </summary>
        private bool IsHeaderLine(string line)
        {
            return Regex.IsMatch(line,
                @"^(classDiagram|sequenceDiagram|stateDiagram(?:-v2)?|erDiagram|flowchart|graph)\b",
                RegexOptions.IgnoreCase);
        }

        private void ParseHeader(string line)
        {
            // The pattern is anchored at both ends, so "flowchart LR" yields "LR", while
            // "flowchart LR;" does not match and leaves the direction unchanged.
            var match = Regex.Match(line,
                @"^(?<type>classDiagram|sequenceDiagram|stateDiagram(?:-v2)?|erDiagram|flowchart|graph)\s*(?<dir>TB|TD|BT|RL|LR)?$",
                RegexOptions.IgnoreCase);

            if (match.Success)
            {
                // A header without a direction still matches, with an empty group, and that empty
                // string overwrites any earlier direction.
                diagramDirection = match.Groups["dir"].Value;
            }
        }

        #endregion

        #region Class diagram

        /// <summary>
        /// Handlers run in a fixed order and the first one to return true wins. For example, "class
        /// A,B highlight" fails the declaration check because its name is not an identifier, is
        /// neither a member nor a relation, and so reaches the annotation check, which consumes it.
        /// A plain word that no other handler claims becomes a class at the end.
        /// </summary>
        private void ParseClassDiagramLine(string line, List<string> lines, ref int index)
        {
            if (TryParseDirection(line))
                return;

            if (TryParseClassNamespace(line))
                return;

            if (TryParseClassNote(line))
                return;

            if (TryParseClassDeclaration(line, lines, ref index))
                return;

            if (TryParseClassMemberOutsideBlock(line))
                return;

            if (TryParseClassRelation(line))
                return;

            if (TryParseClassAnnotation(line))
                return;

            // Bare class identifier.
            if (Regex.IsMatch(line, @"^[A-Za-z_][A-Za-z0-9_\.<>]*$"))
            {
                // The token is passed as both name and alias, e.g. "Animal" or "List<T>", so later
                // lines can find the box through either.
                EnsureClass(line, line, ParsedType.Class, "");
                return;
            }
        }

        /// <summary>
        /// Shared by the class, state, ER and flowchart handlers. The value is stored as written,
        /// so "direction lr" stores "lr".
        /// </summary>
        private bool TryParseDirection(string line)
        {
            var match = Regex.Match(line, @"^direction\s+(TB|TD|BT|RL|LR)$", RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            diagramDirection = match.Groups[1].Value;
            return true;
        }

        /// <summary>
        /// "namespace Shapes {" only creates a Namespace box. The lines inside the braces are
        /// parsed as ordinary top-level statements, and the lone closing "}" matches no class
        /// handler.
        /// </summary>
        private bool TryParseClassNamespace(string line)
        {
            var match = Regex.Match(line, @"^namespace\s+(?<name>[\w\.]+)\s*\{?$", RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var box = EnsureClass(match.Groups["name"].Value, "", ParsedType.Namespace, "");
            // Set again because EnsureClass keeps an existing box's type unless it is still
            // Default, so a box first created as a class becomes a namespace here.
            box.Type = ParsedType.Namespace;
            return true;
        }

        /// <summary>
        /// Returns true to consume styling and CSS-assignment lines without creating anything. This
        /// stops them from falling through to the bare-identifier rule and becoming classes.
        /// </summary>
        private bool TryParseClassAnnotation(string line)
        {
            // Ignore styling and interaction directives that have no model counterpart.
            if (Regex.IsMatch(line, @"^(classDef|style|linkStyle|click)\b", RegexOptions.IgnoreCase))
                return true;

            // class A,B cssClass
            if (Regex.IsMatch(line, @"^class\s+(?<ids>[A-Za-z_][\w]*(?:\s*,\s*[A-Za-z_][\w]*)*)\s+[A-Za-z_][\w-]*$", RegexOptions.IgnoreCase))
            {
                // CSS class assignment is intentionally ignored.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches a kind keyword, a name and an optional trailing "{". Example "class Animal~T~
        /// &lt;&lt;Entity&gt;&gt; {": the kind is "class", ParseNameAliasStereotypeTemplate turns
        /// the name part into name "Animal", template "T" and stereotype "Entity", and the brace
        /// starts body collection.
        /// </summary>
        private bool TryParseClassDeclaration(string line, List<string> lines, ref int index)
        {
            // Supports:
            // class Animal {
            // class "Long Name" as LongName {
            // interface Serializable {
            // enum CustomerType {
            // annotation Service
            // abstract class Shape
            var match = Regex.Match(line,
                @"^(?<kind>abstract\s+class|class|interface|enum|annotation)\s+(?<name>.+?)\s*(?<open>\{)?\s*$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            // Collapses inner whitespace so "abstract   class" maps to the same element type as
            // "abstract class".
            var kind = Regex.Replace(match.Groups["kind"].Value.Trim(), @"\s+", " ");
            var rawName = match.Groups["name"].Value.Trim();

            ParseNameAliasStereotypeTemplate(rawName,
                out var name,
                out var alias,
                out var stereotype,
                out var template);

            // A quoted raw name is accepted as it is; otherwise the name must be an identifier
            // with optional dots. Returning false lets the later handlers in the chain try the
            // line.
            if (!Regex.IsMatch(rawName, @"^\s*"".*?""") &&
                !Regex.IsMatch(name, @"^[A-Za-z_][\w\.]*$"))
            {
                return false;
            }

            // An alias must be a plain identifier without dots.
            if (!string.IsNullOrWhiteSpace(alias) &&
                !Regex.IsMatch(alias, @"^[A-Za-z_][\w]*$"))
            {
                return false;
            }

            var box = EnsureClass(name,
                alias,
                GetElementType(kind),
                stereotype);

            if (!string.IsNullOrWhiteSpace(template))
                box.Template = template;

            // Depth starts from the braces on the opening line, is updated with each following
            // line's braces, and the loop stops at zero or at the end of input. The lone "}" that
            // closes the block is left out, but any other last line such as "+x }" is kept.
            // Without a closing brace, every remaining line is taken as a member. Braces inside
            // member text also change the depth.
            if (match.Groups["open"].Success)
            {
                var bodyLines = new List<string>();
                var depth = CountChar(line, '{') - CountChar(line, '}');

                while (depth > 0 && index + 1 < lines.Count)
                {
                    index++;
                    var current = lines[index];

                    depth += CountChar(current, '{') - CountChar(current, '}');

                    if (depth > 0 || current.Trim() != "}")
                        bodyLines.Add(current);
                }

                // index now points at the last consumed line, so ParseLines resumes right after
                // the block.
                ParseClassMembers(box, bodyLines);
            }

            return true;
        }

        /// <summary>
        /// Accepts "Name : member" only when the text after the colon passes
        /// LooksLikeMermaidClassMember. "Customer : places" fails that test, returns false and,
        /// matching no later handler, is ignored. The class name goes through ResolveAlias so an
        /// alias reaches the aliased box.
        /// </summary>
        private bool TryParseClassMemberOutsideBlock(string line)
        {
            // Important: do not treat relationship/cardinality labels as class members.
            //
            // Valid:
            //   Customer : +placeOrder()
            //   Customer : +String name
            //   Customer : -id
            //   Customer : +validate() : bool
            //
            // Not valid:
            //   Customer "1" --> "*" Order : places
            //   Slot --> "1" Session : belongs
            //
            // Those are relationships, not member lines.
            var match = Regex.Match(line,
                @"^(?<class>[A-Za-z_][\w\.<>]*)\s*:\s*(?<member>.+)$");

            if (!match.Success)
                return false;

            var className = ResolveAlias(match.Groups["class"].Value.Trim());
            var member = match.Groups["member"].Value.Trim();

            // Passing false keeps type-first text such as "String name" from counting here. Such a
            // line is accepted only with a visibility sign, as in "+String name".
            if (!LooksLikeMermaidClassMember(member, false))
                return false;

            var box = EnsureClass(className, "", ParsedType.Class, "");
            ParseSingleClassMember(box, member);

            return true;
        }

        /// <summary>
        /// Runs a quick shape test on member text, and the first rule that matches returns true.
        /// Accepted forms are the "--" separator, a leading visibility sign, a leading "$", "*",
        /// "abstract" or "static", "name(args)" with an optional ": type", and "name : type".
        /// Type-first text such as "int age" passes only when the flag is set.
        /// </summary>
        private bool LooksLikeMermaidClassMember(string member, bool allowTypeFirstWithoutVisibility)
        {
            if (string.IsNullOrWhiteSpace(member))
                return false;

            member = member.Trim();

            // Mermaid separator inside class block.
            if (member == "--")
                return true;

            // Mermaid attribute/method visibility and modifiers.
            if (Regex.IsMatch(member, @"^[+#\-~]"))
                return true;

            if (Regex.IsMatch(member, @"^(?:\$|\*|abstract\b|static\b)", RegexOptions.IgnoreCase))
                return true;

            // Method without visibility:
            // Animal : eat()
            // Animal : getCustomerById(id) Customer
            if (Regex.IsMatch(member, @"^[A-Za-z_][\w]*\s*\([^)]*\)\s*(?::\s*.+)?$"))
                return true;

            // Attribute without visibility:
            // Animal : int age
            // Customer : String name
            if (Regex.IsMatch(member, @"^[A-Za-z_][\w]*\s*:\s*.+$"))
                return true;

            // Type-first member without visibility:
            // Customer : String name
            // Order : Boolean isPaid = false
            // Payment : float amount
            //
            // This is intentionally only used for class-member fallback parsing,
            // not for relationship parsing and not for general prose.
            if (allowTypeFirstWithoutVisibility &&
                Regex.IsMatch(member,
                    @"^[A-Za-z_][\w<>\[\],\.?]*\s+[A-Za-z_][\w]*(\s*=\s*.+)?$"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// One pattern splits a relation into left name, optional quoted start multiplicity,
        /// connector, optional quoted end multiplicity, right name and optional label. Example
        /// "Customer \"1\" --&gt; \"*\" Order : places" gives left "Customer", start "1", connector
        /// "--&gt;", end "*", right "Order" and label "places". The connector is an optional cap,
        /// then "--" or "..", then another optional cap.
        /// </summary>
        private bool TryParseClassRelation(string line)
        {
            // Mermaid class relation examples:
            // A <|-- B
            // A *-- B
            // A o-- B
            // A --> B
            // A ..> B
            // A ..|> B
            // A "1" --> "*" B : label
            var match = Regex.Match(line,
                @"^(?<left>.+?)(?:\s+""(?<startMult>[^""]+)"")?\s*(?<rel>(?:<\||\|>|[<>\*o])?(?:--|\.\.)(?:<\||\|>|[<>\*o])?)\s*(?:\""(?<endMult>[^\""]+)\""\s+)?(?<right>.+?)(?:\s*:\s*(?<label>.+))?$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var leftRaw = match.Groups["left"].Value.Trim();
            var rightRaw = match.Groups["right"].Value.Trim();
            var rel = match.Groups["rel"].Value.Trim();
            var label = match.Groups["label"].Value.Trim();

            ParseNameAliasStereotypeTemplate(leftRaw, out var leftName, out var leftAlias, out var leftStereo, out var leftTemplate);
            ParseNameAliasStereotypeTemplate(rightRaw, out var rightName, out var rightAlias, out var rightStereo, out var rightTemplate);

            // Both ends are created on demand as classes, so a relation can introduce classes that
            // are never declared elsewhere; an existing box keeps its type.
            var left = EnsureClass(leftName, leftAlias, ParsedType.Class, leftStereo);
            var right = EnsureClass(rightName, rightAlias, ParsedType.Class, rightStereo);

            if (!string.IsNullOrWhiteSpace(leftTemplate))
                left.Template = leftTemplate;

            if (!string.IsNullOrWhiteSpace(rightTemplate))
                right.Template = rightTemplate;

            var rel2 = new ParsedRelationship();
            rel2.From = left;
            rel2.To = right;
            rel2.ConnectorTypeString = rel;
            rel2.ConnectorKind = GetMermaidConnectorKind(rel);
            // An unmatched label group yields an empty string, so Text is never null here.
            rel2.Text = label ?? "";

            // Caps and kinds come from the same connector text. "<|--" gives start cap "<|" with
            // Generalization and no end cap, while "--*" gives end cap "*" with Composition.
            rel2.StartCap = GetStartCap(rel);
            rel2.EndCap = GetEndCap(rel);

            rel2.StartKind = GetMermaidStartKind(rel);
            rel2.EndKind = GetMermaidEndKind(rel);

            // These are empty strings when no quoted multiplicity was written on that side.
            rel2.StartMultiplicity = match.Groups["startMult"].Value.Trim();
            rel2.EndMultiplicity = match.Groups["endMult"].Value.Trim();

            rel2.Type = RelationshipType.Default;

            // Runs before the relationship is stored. It switches the type to NoteConnector when
            // either end is a note box, and turns an end into a lollipop interface box for
            // Interface kinds.
            AdjustRelationship(rel2);
            parsedRelationships.Add(rel2);
            return true;
        }

        /// <summary>
        /// Handles two forms. "note for Duck \"can fly\"" creates a note box, makes Duck a class if
        /// it is unknown (after alias resolution) and links the two with a dotted connector. "note
        /// \"text\"" creates a note with no link. The text group is greedy, so everything between
        /// the first and last quote becomes the note text.
        /// </summary>
        private bool TryParseClassNote(string line)
        {
            var match = Regex.Match(line,
                @"^note\s+for\s+(?<target>[\w\.]+)\s+""(?<text>.*)""$",
                RegexOptions.IgnoreCase);

            if (match.Success)
            {
                var note = CreateNote(match.Groups["text"].Value);
                var target = EnsureClass(ResolveAlias(match.Groups["target"].Value), "", ParsedType.Class, "");
                AddNoteConnector(note, target);
                return true;
            }

            match = Regex.Match(line,
                @"^note\s+""(?<text>.*)""$",
                RegexOptions.IgnoreCase);

            if (match.Success)
            {
                CreateNote(match.Groups["text"].Value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Blank lines and lone "}" lines are skipped, so a closing brace on its own line never
        /// becomes a member.
        /// </summary>
        private void ParseClassMembers(ParsedBox box, IEnumerable<string> bodyLines)
        {
            foreach (var lineRaw in bodyLines)
            {
                var line = lineRaw.Trim();

                if (string.IsNullOrWhiteSpace(line) || line == "}")
                    continue;

                ParseSingleClassMember(box, line);
            }
        }

        /// <summary>
        /// Members go into compartment 0 for attributes or compartment 1 for operations, and
        /// compartments are created on demand. Example: a first member "+eat() : void" adds two
        /// compartments and goes into index 1, leaving index 0 empty; a later "-int age" lands in
        /// index 0. A "--" line only makes sure both compartments exist.
        /// </summary>
        private void ParseSingleClassMember(ParsedBox box, string line)
        {
            // Strips semicolons from both ends before the line is classified.
            line = line.Trim().Trim(';');

            if (string.IsNullOrWhiteSpace(line))
                return;

            if (line == "--")
            {
                while (box.Compartments.Count < 2)
                    box.Compartments.Add(new ParsedCompartment());

                return;
            }

            if (IsOperationLine(line))
            {
                while (box.Compartments.Count < 2)
                    box.Compartments.Add(new ParsedCompartment());

                box.Compartments[1].Fields.Add(ParseOperationField(line));
            }
            else
            {
                while (box.Compartments.Count < 1)
                    box.Compartments.Add(new ParsedCompartment());

                box.Compartments[0].Fields.Add(ParseAttributeField(line));
            }

        }

        /// <summary>
        /// Any line containing both parentheses counts as an operation, wherever they appear.
        /// </summary>
        private bool IsOperationLine(string line)
        {
            return line.Contains("(") && line.Contains(")");
        }

        /// <summary>
        /// Tries a type-first pattern, then a name-first pattern with an optional ": type".
        /// "+String name = x" gives public, type "String", name "name". "-id" fails the first
        /// pattern, which needs two words, and the second gives private, name "id" and an empty
        /// type. "count : int" gives type "int". If neither matches, the field keeps only what its
        /// constructor took from the raw line.
        /// </summary>
        private ParsedField ParseAttributeField(string line)
        {
            var field = new ParsedField(line);

            var match = Regex.Match(line,
                @"^(?<visibility>[+#\-~])?\s*(?<modifier>\$|\*|abstract\s+|static\s+)?(?<type>[A-Za-z_][\w<>\[\],\.?]*)\s+(?<name>[A-Za-z_][\w]*)\s*(?:=\s*(?<default>.+))?$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
            {
                match = Regex.Match(line,
                    @"^(?<visibility>[+#\-~])?\s*(?<modifier>\$|\*|abstract\s+|static\s+)?(?<name>[A-Za-z_][\w]*)\s*(?:\:\s*(?<type>[^=]+?))?\s*(?:=\s*(?<default>.+))?$",
                    RegexOptions.IgnoreCase);
            }

            if (match.Success)
            {
                field.Visibility = MermaidVisibilityToUml(match.Groups["visibility"].Value);
                field.Name = match.Groups["name"].Value.Trim();
                field.Type = match.Groups["type"].Value.Trim();

                // The modifier group may carry trailing space, as in "static ";
                // NormalizeMemberModifier trims it and maps "$" and "*".
                var modifier = NormalizeMemberModifier(match.Groups["modifier"].Value);

                if (!string.IsNullOrWhiteSpace(modifier))
                    field.Modifiers.Add(modifier);
            }

            return field;
        }

        /// <summary>
        /// The return type may come before the name or after the parameter list, and a trailing ":
        /// T" wins. "+int size() : long" gives type "long", and "#calc(a, b)" gives protected with
        /// an empty type. An unmatched line keeps only its raw text.
        /// </summary>
        private ParsedField ParseOperationField(string line)
        {
            var field = new ParsedField(line);

            var match = Regex.Match(line,
                @"^(?<visibility>[+#\-~])?\s*(?<modifier>\$|\*|abstract\s+|static\s+)?(?:(?<type1>[A-Za-z_][\w<>\[\],\.?]*)\s+)?(?<name>[A-Za-z_][\w]*)\s*\((?<params>[^\)]*)\)\s*(?:\:\s*(?<type2>.+))?$",
                RegexOptions.IgnoreCase);

            if (match.Success)
            {
                field.Visibility = MermaidVisibilityToUml(match.Groups["visibility"].Value);
                field.Name = match.Groups["name"].Value.Trim();
                field.Type = !string.IsNullOrWhiteSpace(match.Groups["type2"].Value)
                    ? match.Groups["type2"].Value.Trim()
                    : match.Groups["type1"].Value.Trim();

                var modifier = NormalizeMemberModifier(match.Groups["modifier"].Value);

                if (!string.IsNullOrWhiteSpace(modifier))
                    field.Modifiers.Add(modifier);
            }

            return field;
        }
        #endregion

        #region Sequence diagram

        /// <summary>
        /// Declarations, notes and activation commands are tried before control blocks and
        /// messages. Lines that no handler accepts are ignored.
        /// </summary>
        private void ParseSequenceDiagramLine(string line)
        {
            if (TryParseParticipant(line))
                return;

            if (TryParseSequenceNote(line))
                return;

            if (TryParseSequenceActivation(line))
                return;

            if (TryParseSequenceControlBlock(line))
                return;

            if (TryParseSequenceMessage(line))
                return;
        }

        /// <summary>
        /// Accepts lines such as "participant Bob" and "actor \"Long Name\" as LN". The id used by
        /// messages is the alias when present, otherwise the display text. "participant A as Alice"
        /// creates a box named "A" with alias "Alice", stored under id "Alice", and sets
        /// aliases["Alice"] to "A". "participant" and "collections" both fall to Lifeline.
        /// </summary>
        private bool TryParseParticipant(string line)
        {
            var match = Regex.Match(line,
                @"^(?<kind>participant|actor|boundary|control|entity|database|collections)\s+(?:(?:""(?<display>[^""]+)"")|(?<name>[A-Za-z_][\w]*))(?:\s+as\s+(?<alias>[A-Za-z_][\w]*))?$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var kind = match.Groups["kind"].Value.Trim();
            var display = !string.IsNullOrWhiteSpace(match.Groups["display"].Value)
                ? match.Groups["display"].Value.Trim()
                : match.Groups["name"].Value.Trim();

            var alias = match.Groups["alias"].Value.Trim();
            var id = !string.IsNullOrWhiteSpace(alias) ? alias : display;

            ParsedType type = ParsedType.Lifeline;
            switch (kind.ToLowerInvariant())
            {
                case "actor":
                    type = ParsedType.Actor;
                    break;
                case "boundary":
                    type = ParsedType.Boundary;
                    break;
                case "control":
                    type = ParsedType.Control;
                    break;
                case "entity":
                    type = ParsedType.Entity;
                    break;
                case "database":
                    type = ParsedType.Database;
                    break;
                default:
                    type = ParsedType.Lifeline;
                    break;
            }

            // The box is reused when one with this name or alias already exists, and its type is
            // then overwritten with the declared kind.
            var box = GetOrCreateBox(display, alias, "", "", true);
            box.Type = type;
            participants[id] = box;

            if (!string.IsNullOrWhiteSpace(alias))
                aliases[alias] = display;

            return true;
        }

        /// <summary>
        /// The pattern splits a message into sender, arrow, an optional "+" or "-" activation
        /// marker, receiver and text. The text goes through AdjustText, so "\n" and &lt;br&gt;
        /// become line breaks. Example: "Alice-&gt;&gt;+John: Hi" gives from "Alice", rel
        /// "-&gt;&gt;", suffix "+", to "John" and text "Hi".
        /// </summary>
        private bool TryParseSequenceMessage(string line)
        {
            // Examples:
            // Alice->>Bob: Hello
            // Bob-->>Alice: Hi
            // Alice->Bob: Does not reply
            // Alice-->Bob: Reply
            // Alice->>+Bob: Activate receiver
            // Bob-->>-Alice: Deactivate receiver
            // Alice--xBob: Lost
            // Alice-)Bob: Async
            var match = Regex.Match(line,
                @"^(?<from>[A-Za-z_][\w]*)\s*(?<rel>-->>|->>|-->|->|--x|->x|--\)|-\))(?<suffix>[+-])?\s*(?<to>[A-Za-z_][\w]*)\s*:\s*(?<text>.+)$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var fromId = match.Groups["from"].Value.Trim();
            var toId = match.Groups["to"].Value.Trim();
            var rel = match.Groups["rel"].Value.Trim();
            var suffix = match.Groups["suffix"].Value.Trim();
            var text = AdjustText(match.Groups["text"].Value.Trim());

            ParsedBox from;
            ParsedBox to;

            // Ids are compared without case, so "alice" and "Alice" count as the same participant.
            var selfMessage = string.Equals(fromId, toId, StringComparison.OrdinalIgnoreCase);

            // Important:
            // activation markers apply only to destination participant.
            //
            // Example:
            // Alice->>+John
            //   source = Alice, no activation
            //   target = John, next activation bar starts here
            //
            // Self message with activation:
            // Alice-->>+Alice
            // Alice-->>-Alice
            //
            // Practical Mermaid behavior: one lifeline, but a message can occupy
            // an activation bar and another nested activation can be created.
            if (selfMessage)
            {
                // The self message starts from the current activation bar and
                // ends on a new nested bar, which is closed right away.
                from = GetCurrentSequenceActivationBar(fromId);
                // In a self message the marker has no effect. The pushed bar is popped at once, so
                // each self message gets its own short bar, and the lifeline's current bar is
                // unchanged afterwards.
                to = PushSequenceActivationBar(toId);

                PopSequenceActivationBar(toId);
            }
            else
            {
                from = GetCurrentSequenceActivationBar(fromId);

                // Example: "Alice->>+John: Hi" pushes a new bar on John, and the message ends on
                // it. A later "John-->>-Alice: Ok" starts from that bar, ends on Alice's current
                // bar, and then pops John's bar.
                if (suffix == "+")
                    to = PushSequenceActivationBar(toId);
                else
                    to = GetCurrentSequenceActivationBar(toId);
            }

            var rel2 = new ParsedRelationship();
            rel2.From = from;
            rel2.To = to;
            rel2.Text = text;
            rel2.ConnectorTypeString = rel;
            // Any arrow containing "--" is dashed, as in "-->>", "-->", "--x" and "--)";
            // single-dash arrows stay solid.
            rel2.ConnectorKind = rel.Contains("--") ? ConnectorLineKind.Dashed : ConnectorLineKind.Default;
            rel2.StartKind = RelationshipKind.Default;
            rel2.EndKind = RelationshipKind.Navigation;
            rel2.Type = RelationshipType.Default;

            parsedRelationships.Add(rel2);

            // The pop happens after the relationship is built, so the message still starts from
            // the sender's inner bar. Pop keeps the base bar, so a "-" with no matching "+" leaves
            // the stack unchanged.
            if (!selfMessage && suffix == "-")
                PopSequenceActivationBar(fromId);

            return true;
        }

        /// <summary>
        /// "note over Alice,Bob: text" creates one note with a dotted connector to each named
        /// participant. The placement words are matched but not stored, and unknown names become
        /// lifelines.
        /// </summary>
        private bool TryParseSequenceNote(string line)
        {
            var match = Regex.Match(line,
                @"^note\s+(left of|right of|over)\s+(?<a>[A-Za-z_][\w]*)(?:\s*,\s*(?<b>[A-Za-z_][\w]*))?\s*:\s*(?<text>.+)$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var note = CreateNote(AdjustText(match.Groups["text"].Value.Trim()));

            var a = GetOrCreateSequenceParticipant(match.Groups["a"].Value);
            AddNoteConnector(note, a);

            if (!string.IsNullOrWhiteSpace(match.Groups["b"].Value))
            {
                var b = GetOrCreateSequenceParticipant(match.Groups["b"].Value);
                AddNoteConnector(note, b);
            }

            return true;
        }

        /// <summary>
        /// "activate" always pushes a new bar, while "deactivate" and "destroy" both pop one but
        /// never the base bar. Example: "activate Bob" on a participant with no bars yet makes that
        /// first bar the base, so the following "deactivate Bob" leaves it in place.
        /// </summary>
        private bool TryParseSequenceActivation(string line)
        {
            // Mermaid directives:
            // activate Alice
            // deactivate Alice
            // destroy Alice
            var match = Regex.Match(line, @"^activate\s+(?<id>[A-Za-z_][\w]*)$", RegexOptions.IgnoreCase);

            if (match.Success)
            {
                PushSequenceActivationBar(match.Groups["id"].Value);
                return true;
            }

            match = Regex.Match(line, @"^deactivate\s+(?<id>[A-Za-z_][\w]*)$", RegexOptions.IgnoreCase);

            if (match.Success)
            {
                PopSequenceActivationBar(match.Groups["id"].Value);
                return true;
            }

            match = Regex.Match(line, @"^destroy\s+(?<id>[A-Za-z_][\w]*)$", RegexOptions.IgnoreCase);

            if (match.Success)
            {
                PopSequenceActivationBar(match.Groups["id"].Value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A fragment keyword opens a frame box named from the keyword and the label, e.g. "loop
        /// Every minute" becomes "loop: Every minute". The frame is added as a box and pushed on
        /// the fragment stack. "else" and "and" lines are consumed without effect, and "end" pops
        /// the innermost frame if there is one.
        /// </summary>
        private bool TryParseSequenceControlBlock(string line)
        {
            var match = Regex.Match(line,
                @"^(?<kind>loop|alt|opt|par|critical|break|rect)\b(?:\s+(?<label>.+))?$",
                RegexOptions.IgnoreCase);

            if (match.Success)
            {
                var kind = match.Groups["kind"].Value.Trim();
                var label = match.Groups["label"].Value.Trim();

                var frame = new ParsedBox();
                frame.Name = string.IsNullOrWhiteSpace(label) ? kind : kind + ": " + label;
                frame.Type = ParsedType.Frame;
                AddBox(frame);
                sequenceFragmentStack.Push(frame);

                return true;
            }

            if (Regex.IsMatch(line, @"^(else|and)\b", RegexOptions.IgnoreCase))
            {
                // Branch markers are acknowledged but not represented as separate blocks.
                return true;
            }

            if (Regex.IsMatch(line, @"^end$", RegexOptions.IgnoreCase))
            {
                if (sequenceFragmentStack.Count > 0)
                    sequenceFragmentStack.Pop();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves a participant id to its lifeline and creates it on first use. Cached ids return
        /// at once; otherwise the id goes through ResolveAlias, and the box is found or created
        /// with the id as its alias when the two differ. Boxes still typed Default, Class or
        /// Participant become Lifelines, while actors and other declared kinds keep their type.
        /// </summary>
        private ParsedBox GetOrCreateSequenceParticipant(string id)
        {
            id = id.Trim();

            if (participants.TryGetValue(id, out var existing))
                return existing;

            var name = ResolveAlias(id);

            var box = GetOrCreateBox(
                name,
                id == name ? "" : id,
                "",
                "",
                true);

            if (box.Type == ParsedType.Default ||
                box.Type == ParsedType.Class ||
                box.Type == ParsedType.Participant)
            {
                box.Type = ParsedType.Lifeline;
            }

            // Stored under the trimmed id as written, so later lookups with the same spelling skip
            // the box search.
            participants[id] = box;
            return box;
        }

        /// <summary>
        /// Every caller in this class passes a non-empty id matched by a pattern. The alias and
        /// name fallbacks supply a key only when the id is blank.
        /// </summary>
        private string GetSequenceKey(string id, ParsedBox lifeline)
        {
            if (!string.IsNullOrWhiteSpace(id))
                return id.Trim();

            if (!string.IsNullOrWhiteSpace(lifeline.Alias))
                return lifeline.Alias;

            return lifeline.Name;
        }

        /// <summary>
        /// Returns the innermost bar, creating the stack and a base bar on demand. Any participant
        /// used in a message therefore gets at least one bar, even without "activate".
        /// </summary>
        private ParsedBox GetCurrentSequenceActivationBar(string participantId)
        {
            var lifeline = GetOrCreateSequenceParticipant(participantId);
            var key = GetSequenceKey(participantId, lifeline);

            if (!sequenceActivationStacks.TryGetValue(key, out var stack))
            {
                stack = new Stack<ParsedBox>();
                sequenceActivationStacks[key] = stack;
            }

            if (stack.Count == 0)
                stack.Push(CreateSequenceActivationBar(lifeline));

            return stack.Peek();
        }

        /// <summary>
        /// Always creates a new bar and puts it on top. When the stack was empty, the new bar
        /// becomes the base that Pop will never remove.
        /// </summary>
        private ParsedBox PushSequenceActivationBar(string participantId)
        {
            var lifeline = GetOrCreateSequenceParticipant(participantId);
            var key = GetSequenceKey(participantId, lifeline);

            if (!sequenceActivationStacks.TryGetValue(key, out var stack))
            {
                stack = new Stack<ParsedBox>();
                sequenceActivationStacks[key] = stack;
            }

            var bar = CreateSequenceActivationBar(lifeline);
            stack.Push(bar);

            return bar;
        }

        /// <summary>
        /// Does nothing when the participant has no stack yet or holds only its base bar.
        /// </summary>
        private void PopSequenceActivationBar(string participantId)
        {
            var lifeline = GetOrCreateSequenceParticipant(participantId);
            var key = GetSequenceKey(participantId, lifeline);

            if (!sequenceActivationStacks.TryGetValue(key, out var stack))
                return;

            // Keep the base bar alive for the participant.
            // This avoids creating a fake zero-size bar right after returns.
            if (stack.Count > 1)
                stack.Pop();
        }

        /// <summary>
        /// Bars get an empty name and a unique alias "__seq_activation_N" built from the run
        /// counter, and Owner links each bar to its lifeline. Because they are added directly
        /// instead of through GetOrCreateBox, each call yields a distinct box, which AddBox also
        /// makes the active item.
        /// </summary>
        private ParsedBox CreateSequenceActivationBar(ParsedBox lifeline)
        {
            var bar = new ParsedBox();
            bar.Name = "";
            bar.Alias = "__seq_activation_" + (++sequenceActivationIndex);
            bar.Type = ParsedType.ActivationBar;

            bar.Owner = lifeline;

            AddBox(bar);
            return bar;
        }
        #endregion

        #region Other diagrams

        /// <summary>
        /// Direction, notes, declarations and transitions are tried in that order, and unmatched
        /// lines are ignored. TryParseStateDeclaration also calls this method recursively for the
        /// body of a composite state.
        /// </summary>
        private void ParseStateDiagramLine(string line, List<string> lines, ref int index)
        {
            if (TryParseDirection(line))
                return;

            if (TryParseStateNote(line))
                return;

            if (TryParseStateDeclaration(line, lines, ref index))
                return;

            if (TryParseStateRelation(line))
                return;
        }

        /// <summary>
        /// The name is unquoted, so "state \"In Review\" as Review" gives name "In Review" and
        /// alias "Review". The type comes from the stereotype on every declaration and replaces any
        /// earlier type: "state SomeFork &lt;&lt;fork&gt;&gt;" gives Fork, and no stereotype gives
        /// State.
        /// </summary>
        private bool TryParseStateDeclaration(string line, List<string> lines, ref int index)
        {
            // state Idle
            // state "In Review" as Review
            // state SomeFork <<fork>>
            // state A { ... }
            var match = Regex.Match(line,
                @"^state\s+(?<name>.+?)(?:\s+as\s+(?<alias>[A-Za-z_][\w]*))?(?:\s+<<(?<stereo>[^>]+)>>)?\s*(?<open>\{)?$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var name = AdjustQuoted(match.Groups["name"].Value.Trim());
            var alias = match.Groups["alias"].Value.Trim();
            var stereotype = match.Groups["stereo"].Value.Trim();

            var box = GetOrCreateBox(name, alias, stereotype, "", true);
            box.Type = GetStateTypeByStereotype(stereotype);

            // For "state A {", each inner line is parsed by a recursive call that shares the
            // index, so a nested "state B {" consumes its own body before this loop continues.
            // Only lines that are exactly "{" or "}" change the depth. The closing "}" brings the
            // depth to zero and is not parsed, and a missing "}" consumes the rest of the input.
            if (match.Groups["open"].Success)
            {
                var depth = 1;

                while (depth > 0 && index + 1 < lines.Count)
                {
                    index++;
                    var current = lines[index].Trim();

                    if (current == "{") depth++;
                    if (current == "}") depth--;

                    if (depth > 0)
                    {
                        ParseStateDiagramLine(current, lines, ref index);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Splits "left arrow right : label". Example "[*] --&gt; Idle : boot": the left "[*]"
        /// becomes the start pseudo-state, the right "Idle" a State, and the label is "boot". An
        /// arrow starting with "&lt;" swaps From and To. EndKind is Other when the arrow has an
        /// arrowhead and Default for a plain "--".
        /// </summary>
        private bool TryParseStateRelation(string line)
        {
            var match = Regex.Match(line,
                @"^(?<left>.+?)\s*(?<rel>-->|--|<-|<--)\s*(?<right>.+?)(?:\s*:\s*(?<label>.+))?$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var rel = match.Groups["rel"].Value.Trim();

            var leftToken = match.Groups["left"].Value.Trim();
            var rightToken = match.Groups["right"].Value.Trim();

            var left = GetOrCreateStateNode(leftToken, true);
            var right = GetOrCreateStateNode(rightToken, false);

            var reversed = rel.StartsWith("<");

            var rel2 = new ParsedRelationship();
            rel2.From = reversed ? right : left;
            rel2.To = reversed ? left : right;
            rel2.Text = match.Groups["label"].Value.Trim();
            rel2.ConnectorTypeString = rel;
            rel2.ConnectorKind = ConnectorLineKind.Default;
            rel2.Type = RelationshipType.StateTransition;
            rel2.StartKind = reversed ? RelationshipKind.Default : RelationshipKind.Default;
            rel2.EndKind = (rel.Contains(">") || rel.Contains("<")) ? RelationshipKind.Other : RelationshipKind.Default;

            parsedRelationships.Add(rel2);

            // Overwritten after the add, so the ends of the last transition form the active pair.
            previousActiveItem = rel2.From;
            activeItem = rel2.To;
            return true;
        }

        /// <summary>
        /// The target may contain spaces or be quoted, and "top of" and "bottom of" are accepted
        /// besides left and right. The note gets a dotted connector to the target, which is created
        /// if needed; the placement is not stored.
        /// </summary>
        private bool TryParseStateNote(string line)
        {
            // note left of A: text
            // note right of A: text
            var match = Regex.Match(line,
                @"^note\s+(left of|right of|top of|bottom of)\s+(?<target>.+?)\s*:\s*(?<text>.+)$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var note = CreateNote(match.Groups["text"].Value.Trim());
            var target = GetOrCreateStateNode(match.Groups["target"].Value.Trim(), false);
            AddNoteConnector(note, target);
            return true;
        }

        /// <summary>
        /// Returns the box for a state token. "[*]" is created with the side flag and typed
        /// StartState on the left or EndState on the right each time it appears. Other tokens are
        /// unquoted, found or created, and typed State only while still Default, so a fork or
        /// choice declared earlier keeps its type.
        /// </summary>
        private ParsedBox GetOrCreateStateNode(string token, bool isLeft)
        {
            token = token.Trim();

            if (token == "[*]")
            {
                // Use the side so start and end states do not collide.
                var box = GetOrCreateBox(token, "", "", "", isLeft);
                box.Type = isLeft ? ParsedType.StartState : ParsedType.EndState;
                return box;
            }

            token = AdjustQuoted(token);

            var normal = GetOrCreateBox(token, "", "", "", true);

            if (normal.Type == ParsedType.Default)
                normal.Type = ParsedType.State;

            return normal;
        }

        /// <summary>
        /// The match ignores case and treats null as empty; an unknown or empty stereotype gives
        /// State.
        /// </summary>
        private ParsedType GetStateTypeByStereotype(string stereotype)
        {
            switch ((stereotype ?? "").Trim().ToLowerInvariant())
            {
                case "choice":
                    return ParsedType.Decision;
                case "fork":
                    return ParsedType.Fork;
                case "join":
                    return ParsedType.Join;
                default:
                    return ParsedType.State;
            }
        }

        /// <summary>
        /// Entity blocks are tried first so that "CUSTOMER {" is never read as anything else.
        /// Unmatched lines are ignored.
        /// </summary>
        private void ParseErDiagramLine(string line, List<string> lines, ref int index)
        {
            // ER relationship direction/layout metadata is not model-critical for the importer.
            // Example: direction RL
            if (TryParseErEntityBlock(line, lines, ref index))
                return;

            if (TryParseErRelationship(line))
                return;

            if (TryParseErDirectionOrMeta(line))
                return;

            return;
        }

        /// <summary>
        /// Consumes direction lines and title or accessibility lines without creating boxes.
        /// </summary>
        private bool TryParseErDirectionOrMeta(string line)
        {
            if (TryParseDirection(line)) return true;

            // ER metadata/accessibility lines are safe to ignore.
            if (Regex.IsMatch(line, @"^(title|accTitle|accDescr)\b", RegexOptions.IgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        /// "CUSTOMER {" finds or creates an Entity box, then consumes lines until one that is
        /// exactly "}" or the end of input. Each non-blank line becomes a field in compartment 0.
        /// Braces are not counted, so the first lone "}" always ends the block.
        /// </summary>
        private bool TryParseErEntityBlock(string line, List<string> lines, ref int index)
        {
            var match = Regex.Match(line, @"^(?<name>[A-Za-z_][\w]*)\s*\{$");

            if (!match.Success)
                return false;

            var entity = EnsureClass(match.Groups["name"].Value, "", ParsedType.Entity, "");
            entity.Type = ParsedType.Entity;

            while (index + 1 < lines.Count)
            {
                index++;
                var fieldLine = lines[index].Trim();

                if (fieldLine == "}")
                    break;

                if (string.IsNullOrWhiteSpace(fieldLine))
                    continue;

                while (entity.Compartments.Count < 1)
                    entity.Compartments.Add(new ParsedCompartment());

                entity.Compartments[0].Fields.Add(ParseErField(fieldLine));
            }

            return true;
        }

        /// <summary>
        /// Reads "type name [keys] [\"comment\"]". Example "string id PK, FK \"main key\"" gives
        /// type "string", name "id" and keys "PK, FK", and the comment is not stored. Keys are kept
        /// as one modifier string with whitespace collapsed. A line that does not match keeps only
        /// its raw text.
        /// </summary>
        private ParsedField ParseErField(string line)
        {
            var field = new ParsedField(line);

            // Supported Mermaid ER shape:
            // CUSTOMER {
            //   string name
            //   string custNumber
            //   string sector
            // }
            //
            // Keys/comments may appear after the name:
            // INVOICE {
            //   string invNumber PK
            //   date invDate FK "comment"
            // }
            //
            // Not supported:
            // - keyword types, e.g. "bigint amount"
            // - array types, e.g. "string[] choices"
            // - generic types, e.g. "list~string~ choices"
            // - attribute names starting with digits, e.g. "9digitPostcode"
            var match = Regex.Match(line,
                @"^(?<type>[A-Za-z_][\w<>\[\]]*)\s+(?<name>[A-Za-z_][\w]*)\s*(?<keys>(?:PK|FK|UK|,|\s)*)\s*(?<comment>\"".*\"")?$",
                RegexOptions.IgnoreCase);

            if (match.Success)
            {
                field.Name = match.Groups["name"].Value.Trim();
                field.Type = match.Groups["type"].Value.Trim();
                field.Text = line;

                var keys = Regex.Replace(match.Groups["keys"].Value, @"\s+", " ").Trim();

                if (!string.IsNullOrWhiteSpace(keys))
                    field.Modifiers.Add(keys);
            }

            return field;
        }

        /// <summary>
        /// Example "CUSTOMER ||--o{ ORDER : places" gives left "CUSTOMER", marker "||--o{", right
        /// "ORDER" and label "places", with start multiplicity "1" and end multiplicity "0..*".
        /// Each side marker is one or two of "|", "o", "}" and "{", joined by "--". Both ends are
        /// forced to Entity.
        /// </summary>
        private bool TryParseErRelationship(string line)
        {
            var match = Regex.Match(line,
                @"^(?<left>[A-Za-z_][\w]*)\s+(?<rel>[|o}{]{1,2}--[|o}{]{1,2})\s+(?<right>[A-Za-z_][\w]*)(?:\s*:\s*(?<label>.+))?$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var leftName = match.Groups["left"].Value;
            var rightName = match.Groups["right"].Value;
            var rel = match.Groups["rel"].Value;

            var left = EnsureClass(leftName, "", ParsedType.Entity, "");
            var right = EnsureClass(rightName, "", ParsedType.Entity, "");
            left.Type = ParsedType.Entity;
            right.Type = ParsedType.Entity;

            var rel2 = new ParsedRelationship();
            rel2.From = left;
            rel2.To = right;
            rel2.Type = RelationshipType.Default;
            rel2.ConnectorTypeString = rel;
            rel2.ConnectorKind = ConnectorLineKind.Default;
            rel2.Text = match.Groups["label"].Value.Trim();

            rel2.StartKind = RelationshipKind.Default;
            rel2.EndKind = RelationshipKind.Default;

            rel2.StartMultiplicity = DecodeErCardinalityLeft(rel);
            rel2.EndMultiplicity = DecodeErCardinalityRight(rel);

            parsedRelationships.Add(rel2);
            return true;
        }

        /// <summary>
        /// The pattern allows exactly one "--" with markers on both sides, so the split always
        /// yields indexes 0 and 1.
        /// </summary>
        private string DecodeErCardinalityLeft(string rel)
        {
            var leftPart = rel.Split(new[] { "--" }, StringSplitOptions.None)[0];
            return DecodeErCardinality(leftPart);
        }

        private string DecodeErCardinalityRight(string rel)
        {
            var rightPart = rel.Split(new[] { "--" }, StringSplitOptions.None)[1];
            return DecodeErCardinality(rightPart);
        }

        /// <summary>
        /// Maps a one- or two-character marker to a multiplicity. An unrecognized marker, such as a
        /// single "|", is returned unchanged.
        /// </summary>
        private string DecodeErCardinality(string token)
        {
            token = token.Trim();

            // More specific first. Otherwise "|{" would match as "{" too.

            if (token == "||")
                return "1";

            if (token == "|o" || token == "o|")
                return "0..1";

            if (token == "|{" || token == "{|")
                return "1..*";

            if (token == "o{" || token == "{o")
                return "0..*";

            if (token == "}|" || token == "|}")
                return "1..*";

            if (token == "}o" || token == "o}")
                return "0..*";

            return token;
        }
        #endregion

        #region UML Flowchart

        /// <summary>
        /// "end" has to be caught before node parsing, or it would become a node. Click lines and
        /// "@{ }" shape lines are handled before the link scanner, and a line with no edge falls
        /// through to a plain node declaration last.
        /// </summary>
        private void ParseFlowchartLine(string line)
        {
            if (TryParseDirection(line))
                return;

            if (TryParseFlowchartSubgraph(line))
                return;

            if (TryParseFlowchartEnd(line))
                return;

            if (TryParseFlowchartNote(line))
                return;

            if (TryParseFlowchartClick(line))
                return;

            if (TryParseStandaloneFlowchartShapeObjectNode(line))
                return;

            if (TryParseFlowchartLink(line))
                return;

            if (TryParseFlowchartNodeOnly(line))
                return;
        }

        /// <summary>
        /// "click A \"url\"", optionally with "href", a tooltip and a target, stores the url on A's
        /// box and creates A if needed. Any other "click" line, such as a callback binding, returns
        /// true so it is consumed without effect.
        /// </summary>
        private bool TryParseFlowchartClick(string line)
        {
            // Mermaid click directive:
            // click A "https://example.com"
            // click A "https://example.com" "optional tooltip"
            // click A "https://example.com" "optional tooltip" _blank
            //
            // The URL is stored in ParsedBox.HyperLink.
            var match = Regex.Match(line,
                @"^click\s+(?<id>[A-Za-z_][\w]*)\s+(?:href\s+)?""(?<url>[^""]+)""(?:\s+""(?<tooltip>[^""]*)"")?(?:\s+(?<target>_(?:self|blank|parent|top)))?\s*$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
            {
                // Tooltip-only click or callback click: not model-bound.
                return Regex.IsMatch(line, @"^click\s+", RegexOptions.IgnoreCase);
            }

            var id = match.Groups["id"].Value.Trim();
            var url = match.Groups["url"].Value.Trim();

            // The id is passed as both alias and name, so the lookup finds a node declared as
            // "A[Text]" (name "Text", alias "A") as well as a bare "A".
            var box = GetBoxByName(id, id, "");

            if (box == null)
                box = GetOrCreateFlowchartNode(id, false, true);

            if (box == null)
                return true;

            box.HyperLink = url;
            return true;
        }

        /// <summary>
        /// "A@{ shape: cyl, label: \"Orders\" }" yields a box named "Orders" with alias "A" and
        /// type FlowchartDatabase. The type is applied only while the box is Default, Class or
        /// Action, so a more specific type from an earlier line stays.
        /// </summary>
        private bool TryParseStandaloneFlowchartShapeObjectNode(string line)
        {
            if (!TryParseFlowchartShapeObjectNode(line, out var id, out var label, out var type))
                return false;

            var box = GetOrCreateBox(label, id, "", "", false);

            if (box.Type == ParsedType.Default ||
                box.Type == ParsedType.Class ||
                box.Type == ParsedType.Action)
            {
                box.Type = type;
            }

            return true;
        }
        #region Mermaid flowchart link parsing

        /// <summary>
        /// Finds the first top-level edge, reads the node list on its left, then walks the rest of
        /// the line as a chain. Example "A &amp; B --&gt; C --&gt;|yes| D" gives A→C and B→C, then
        /// C→D labelled "yes". Relationships from earlier links are kept when a later segment has
        /// no valid node and the method returns false.
        /// </summary>
        private bool TryParseFlowchartLink(string line)
        {
            if (!TryFindNextFlowchartEdge(line, 0, out var edgeIndex, out var edgeLength, out var edge))
                return false;

            var leftExpression = line.Substring(0, edgeIndex).Trim();

            if (string.IsNullOrWhiteSpace(leftExpression))
                return false;

            var fromBoxes = GetOrCreateFlowchartNodes(leftExpression, true);

            if (fromBoxes.Count == 0)
                return false;

            var rightExpression = line.Substring(edgeIndex + edgeLength).Trim();

            while (true)
            {
                var hasNextEdge = TryFindNextFlowchartEdge(rightExpression, 0, out var nextEdgeIndex, out var nextEdgeLength, out var nextEdge);
                var toText = hasNextEdge
                    ? rightExpression.Substring(0, nextEdgeIndex).Trim()
                    : rightExpression.Trim();

                var toBoxes = GetOrCreateFlowchartNodes(toText, false);

                if (toBoxes.Count == 0)
                    return false;

                AddFlowchartRelationships(fromBoxes, toBoxes, edge);

                // After each link, the previous and active items are the last source and target
                // nodes.
                previousActiveItem = fromBoxes.LastOrDefault();
                activeItem = toBoxes.LastOrDefault();

                if (!hasNextEdge)
                    break;

                // The targets of this link become the sources of the next, so chains connect end
                // to end.
                fromBoxes = toBoxes;
                edge = nextEdge;
                rightExpression = rightExpression.Substring(nextEdgeIndex + nextEdgeLength).Trim();
            }

            return true;
        }

        /// <summary>
        /// Joins every source to every target with the same edge spec, so 2 sources and 2 targets
        /// give 4 relationships. Dotted connectors become Dashed lines. "&lt;" and "&gt;" caps give
        /// Navigation kinds, while "o" and "x" caps are stored only as cap text with Default kinds.
        /// </summary>
        private void AddFlowchartRelationships(List<ParsedBox> fromNodes, List<ParsedBox> toNodes, FlowchartEdgeSpec edge)
        {
            // Mermaid fan-out/fan-in:
            // A & B --> C & D
            // becomes A --> C, A --> D, B --> C, B --> D
            foreach (var from in fromNodes)
            {
                foreach (var to in toNodes)
                {
                    var relationship = new ParsedRelationship();
                    relationship.From = from;
                    relationship.To = to;
                    relationship.Text = edge.Label ?? "";
                    relationship.ConnectorTypeString = edge.Connector ?? "";
                    relationship.ConnectorKind = IsDottedFlowchartConnector(edge.Connector)
                        ? ConnectorLineKind.Dashed
                        : ConnectorLineKind.Default;
                    relationship.Type = RelationshipType.ControlFlow;
                    relationship.StartCap = edge.StartCap ?? "";
                    relationship.EndCap = edge.EndCap ?? "";
                    relationship.StartKind = FlowchartCapToRelationshipKind(edge.StartCap);
                    relationship.EndKind = FlowchartCapToRelationshipKind(edge.EndCap);

                    // Important: Mermaid arrays [A & B] and chains must keep the exact
                    // connector semantics. NEVER convert -- to -.- at parse time.
                    parsedRelationships.Add(relationship);
                }
            }
        }

        /// <summary>
        /// Scans left to right, skipping quoted text and anything inside [], () or {}, and returns
        /// the first position where an edge can be read. In "A[a --&gt; b] --&gt; B" the bracketed
        /// arrow is skipped and the second one is found. A backslash before a quote keeps the
        /// string open, and unmatched closers never push a depth below zero.
        /// </summary>
        private bool TryFindNextFlowchartEdge(
            string text,
            int startIndex,
            out int edgeIndex,
            out int edgeLength,
            out FlowchartEdgeSpec edge)
        {
            edgeIndex = -1;
            edgeLength = 0;
            edge = null!;

            var inString = false;
            var stringQuote = '\0';
            var bracketDepth = 0;
            var parenDepth = 0;
            var braceDepth = 0;

            for (var i = startIndex; i < text.Length; i++)
            {
                var c = text[i];

                if (inString)
                {
                    if (c == stringQuote && (i == 0 || text[i - 1] != '\\'))
                    {
                        inString = false;
                        stringQuote = '\0';
                    }

                    continue;
                }

                if (c == '"' || c == '\'')
                {
                    inString = true;
                    stringQuote = c;
                    continue;
                }

                if (c == '[')
                {
                    bracketDepth++;
                    continue;
                }

                if (c == ']')
                {
                    bracketDepth = Math.Max(0, bracketDepth - 1);
                    continue;
                }

                if (c == '(')
                {
                    parenDepth++;
                    continue;
                }

                if (c == ')')
                {
                    parenDepth = Math.Max(0, parenDepth - 1);
                    continue;
                }

                if (c == '{')
                {
                    braceDepth++;
                    continue;
                }

                if (c == '}')
                {
                    braceDepth = Math.Max(0, braceDepth - 1);
                    continue;
                }

                // Inside any kind of bracket, no character can start an edge, so arrows in node
                // labels stay part of the node.
                if (bracketDepth > 0 || parenDepth > 0 || braceDepth > 0)
                    continue;

                if (TryReadFlowchartEdgeAt(text, i, out var length, out var candidate))
                {
                    edgeIndex = i;
                    edgeLength = length;
                    edge = candidate;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries the inline-text form first, then a plain connector followed by an optional
        /// "|label|". For "--&gt;|yes| B" at the arrow, the connector is "--&gt;", the label "yes",
        /// and the length runs through the closing pipe. Without a closing pipe the label stays
        /// empty and the length covers only the connector.
        /// </summary>
        private bool TryReadFlowchartEdgeAt(string text, int index, out int length, out FlowchartEdgeSpec edge)
        {
            length = 0;
            edge = null!;

            if (TryReadFlowchartInlineTextEdgeAt(text, index, out length, out edge))
                return true;

            if (!TryReadPlainFlowchartConnectorAt(text, index, out var connector))
                return false;

            length = connector.Length;

            var label = "";
            var cursor = index + length;
            var afterConnector = SkipWhiteSpace(text, cursor);

            if (afterConnector < text.Length && text[afterConnector] == '|')
            {
                var close = text.IndexOf('|', afterConnector + 1);

                if (close > afterConnector)
                {
                    label = text.Substring(afterConnector + 1, close - afterConnector - 1);
                    length = close - index + 1;
                }
            }

            edge = CreateFlowchartEdgeSpec(connector, label);
            return true;
        }

        /// <summary>
        /// Matches "-- text --&gt;" or "== text ==&gt;" starting at index. The suffix must itself
        /// be a valid plain connector, so a bare "--" at the end is rejected. The returned length
        /// spans prefix, label and suffix, so the caller's right side starts after the arrow.
        /// </summary>
        private bool TryReadFlowchartInlineTextEdgeAt(string text, int index, out int length, out FlowchartEdgeSpec edge)
        {
            length = 0;
            edge = null!;

            var remaining = text.Substring(index);

            // Mermaid inline-label syntax:
            //
            // A -- text --> B
            // A -- text --- B
            // A == text ==> B
            // A-. text .-> B
            //
            // This is not a normal plain connector followed by |label|.
            var match = Regex.Match(
                remaining,
                @"^(?<prefix>-{2}|={2})\s+(?<label>.+?)\s+(?<suffix>(?:-{2,}|={2,})[>ox]?)",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var suffixConnector = match.Groups["suffix"].Value.Trim();

            if (!IsValidPlainFlowchartConnector(suffixConnector))
                return false;

            length = match.Length;
            edge = CreateFlowchartEdgeSpec(suffixConnector, match.Groups["label"].Value.Trim());
            return true;
        }

        /// <summary>
        /// Reads the longest run of connector characters from index and accepts it only if
        /// IsValidPlainFlowchartConnector does. The run is never shortened, so a run with extra
        /// characters on the end fails as a whole.
        /// </summary>
        private bool TryReadPlainFlowchartConnectorAt(string text, int index, out string connector)
        {
            connector = "";

            if (index < 0 || index >= text.Length)
                return false;

            var c = text[index];

            if (!IsFlowchartConnectorChar(c))
                return false;

            var i = index;

            while (i < text.Length && IsFlowchartConnectorChar(text[i]))
                i++;

            connector = text.Substring(index, i - index).Trim();

            if (!IsValidPlainFlowchartConnector(connector))
            {
                connector = "";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Includes the letters 'o' and 'x' because Mermaid uses them as circle and cross arrow
        /// ends.
        /// </summary>
        private bool IsFlowchartConnectorChar(char c)
        {
            return
                c == '<' ||
                c == '>' ||
                c == '-' ||
                c == '=' ||
                c == '.' ||
                c == '~' ||
                c == 'o' ||
                c == 'x';
        }

        /// <summary>
        /// Accepts "~~~"; dotted forms such as "-.-&gt;" and "-.-"; thick forms "==&gt;", "===" and
        /// "&lt;==&gt;"; and solid forms with at least three dashes or a cap, such as "---",
        /// "--&gt;", "&lt;--&gt;" or "o--o". Two bare dashes are refused, and anything else returns
        /// false.
        /// </summary>
        private bool IsValidPlainFlowchartConnector(string connector)
        {
            if (string.IsNullOrWhiteSpace(connector))
                return false;

            connector = connector.Trim();

            // Mermaid invisible edge:
            // A ~~~ B
            if (connector == "~~~")
                return true;

            var dashCount = connector.Count(ch => ch == '-');
            var equalCount = connector.Count(ch => ch == '=');
            var hasEndCap = connector.Contains(">") || connector.Contains("<") || connector.Contains("o") || connector.Contains("x");

            // Dotted link:
            // -.->, -.-, x-.-x, o-.-o
            if (connector.Contains("."))
            {
                return Regex.IsMatch(
                    connector,
                    @"^[ox<]?-\.+-?[>ox]?$",
                    RegexOptions.IgnoreCase);
            }

            // Thick link:
            // ==>, ===, <==>, o==o
            if (equalCount >= 2)
            {
                return Regex.IsMatch(
                    connector,
                    @"^<?={2,}>?$",
                    RegexOptions.IgnoreCase);
            }

            // Solid link:
            // -->, ---, <-->, x---x, o---o
            //
            // Important:
            // Do not accept ordinary "--", because it is normal label separator:
            // A -- text --> B
            if (dashCount >= 2)
            {
                if (hasEndCap || dashCount >= 3)
                {
                    return Regex.IsMatch(
                        connector,
                        @"^[ox<]?-{2,}[>ox]?$",
                        RegexOptions.IgnoreCase);
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Whitespace is removed from the connector before the caps are read, and the label goes
        /// through AdjustText for line breaks.
        /// </summary>
        private FlowchartEdgeSpec CreateFlowchartEdgeSpec(string connector, string label)
        {
            connector = Regex.Replace(connector ?? "", @"\s+", "");

            var spec = new FlowchartEdgeSpec();
            spec.Connector = connector;
            spec.Label = AdjustText(label ?? "");
            spec.StartCap = GetFlowchartStartCap(connector);
            spec.EndCap = GetFlowchartEndCap(connector);

            return spec;
        }

        /// <summary>
        /// Splits on top-level "&amp;" and keeps only the tokens that resolve to boxes. A token
        /// that is neither node syntax nor an identifier is dropped, so the result may be shorter
        /// than the split.
        /// </summary>
        private List<ParsedBox> GetOrCreateFlowchartNodes(string expression, bool isLeft)
        {
            var result = new List<ParsedBox>();

            foreach (var split in SplitFlowchartNodeList(expression))
            {
                var token = split.Trim();

                if (string.IsNullOrWhiteSpace(token))
                    continue;

                var box = GetOrCreateFlowchartNode(token, isLeft, true);

                if (box != null)
                    result.Add(box);
            }

            return result;
        }

        /// <summary>
        /// Splits on "&amp;" only outside quotes and brackets, so "A[x &amp; y] &amp; B" gives "A[x
        /// &amp; y]" and "B". Quotes and brackets stay in the pieces.
        /// </summary>
        private IEnumerable<string> SplitFlowchartNodeList(string expression)
        {
            var result = new List<string>();
            var current = "";
            var inString = false;
            var stringQuote = '\0';

            var bracketDepth = 0;
            var parenDepth = 0;
            var braceDepth = 0;

            for (var i = 0; i < expression.Length; i++)
            {
                var c = expression[i];

                if (inString)
                {
                    current += c;

                    if (c == stringQuote && (i == 0 || expression[i - 1] != '\\'))
                    {
                        inString = false;
                        stringQuote = '\0';
                    }

                    continue;
                }

                if (c == '"' || c == '\'')
                {
                    inString = true;
                    stringQuote = c;
                    current += c;
                    continue;
                }

                if (c == '[') bracketDepth++;
                else if (c == ']') bracketDepth = Math.Max(0, bracketDepth - 1);
                else if (c == '(') parenDepth++;
                else if (c == ')') parenDepth = Math.Max(0, parenDepth - 1);
                else if (c == '{') braceDepth++;
                else if (c == '}') braceDepth = Math.Max(0, braceDepth - 1);

                if (c == '&' && bracketDepth == 0 && parenDepth == 0 && braceDepth == 0)
                {
                    if (!string.IsNullOrWhiteSpace(current))
                        result.Add(current.Trim());

                    current = "";
                    continue;
                }

                current += c;
            }

            if (!string.IsNullOrWhiteSpace(current))
                result.Add(current.Trim());

            return result;
        }

        /// <summary>
        /// The first character decides: "&lt;", or "o" or "x" in either case; anything else gives
        /// an empty cap.
        /// </summary>
        private string GetFlowchartStartCap(string connector)
        {
            connector = connector ?? "";

            if (connector.StartsWith("<"))
                return "<";

            if (connector.StartsWith("o", StringComparison.OrdinalIgnoreCase))
                return "o";

            if (connector.StartsWith("x", StringComparison.OrdinalIgnoreCase))
                return "x";

            return "";
        }

        /// <summary>
        /// The last character decides: "--o" gives "o", "-.-&gt;" gives "&gt;", and "---" gives an
        /// empty cap.
        /// </summary>
        private string GetFlowchartEndCap(string connector)
        {
            connector = connector ?? "";

            if (connector.EndsWith(">"))
                return ">";

            if (connector.EndsWith("o", StringComparison.OrdinalIgnoreCase))
                return "o";

            if (connector.EndsWith("x", StringComparison.OrdinalIgnoreCase))
                return "x";

            return "";
        }

        /// <summary>
        /// Returns text.Length when only whitespace remains, which the caller's bounds check treats
        /// as no label.
        /// </summary>
        private int SkipWhiteSpace(string text, int index)
        {
            while (index < text.Length && char.IsWhiteSpace(text[index]))
                index++;

            return index;
        }

        private RelationshipKind FlowchartCapToRelationshipKind(string cap)
        {
            switch ((cap ?? "").Trim())
            {
                case "<":
                case ">":
                    return RelationshipKind.Navigation;
                default:
                    return RelationshipKind.Default;
            }
        }

        /// <summary>
        /// Any "." marks a dotted connector, as in "-.-&gt;".
        /// </summary>
        private bool IsDottedFlowchartConnector(string connector)
        {
            return !string.IsNullOrWhiteSpace(connector) && connector.Contains(".");
        }
        #endregion

        /// <summary>
        /// "subgraph one [Title]" gives a Package box named "Title" with alias "one"; without a
        /// label, the id becomes the name. When both are blank, the name comes from the box count,
        /// e.g. "Subgraph5" when four boxes exist. The box is pushed as a flow block until its
        /// "end".
        /// </summary>
        private bool TryParseFlowchartSubgraph(string line)
        {
            // Mermaid:
            // subgraph One
            // subgraph title [Displayed Title]
            var match = Regex.Match(line, @"^subgraph\s+(?<id>[A-Za-z_][\w]*)?(?:\s*\[(?<label>.+)\])?$", RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            var id = match.Groups["id"].Value.Trim();
            var label = match.Groups["label"].Value.Trim();
            var name = string.IsNullOrWhiteSpace(label) ? id : label;

            if (string.IsNullOrWhiteSpace(name))
                name = "Subgraph" + (parsedBoxes.Count + 1);

            var box = GetOrCreateBox(name, id, "", "", true);
            box.Type = ParsedType.Package;

            nestedFlowStack.Push(new FlowBlock(box));
            SetActiveItem(box);

            return true;
        }

        /// <summary>
        /// A lone "end" is always consumed here, popping the innermost subgraph if there is one, so
        /// no node can be declared as "end" on its own line.
        /// </summary>
        private bool TryParseFlowchartEnd(string line)
        {
            // Mermaid:
            // end
            if (!line.Equals("end", StringComparison.OrdinalIgnoreCase))
                return false;

            if (nestedFlowStack.Count > 0)
                nestedFlowStack.Pop();

            return true;
        }

        private bool TryParseFlowchartNote(string line)
        {
            // Mermaid flowchart comments:
            // %% comment
            if (Regex.IsMatch(line, @"^%%"))
                return true;

            return false;
        }

        /// <summary>
        /// Handles a line with no edge, such as "A[Start]" or a bare "A". Anything else returns
        /// false and the line is ignored.
        /// </summary>
        private bool TryParseFlowchartNodeOnly(string line)
        {
            var box = GetOrCreateFlowchartNode(line, false, true);
            return box != null;
        }

        /// <summary>
        /// A declared shape gives a box named by its label with the id as alias. A bare identifier,
        /// when allowed, gives a box named by the id and typed Action if new; other text then
        /// returns null. An existing box takes the parsed shape type only while it is Default or
        /// Class.
        /// </summary>
        private ParsedBox? GetOrCreateFlowchartNode(string token, bool isLeft, bool allowBareDeclaration = false)
        {
            if (!TryParseFlowchartNodeToken(token, out var id, out var label, out var type))
            {
                if (!allowBareDeclaration)
                    return GetOrCreateBox(token, "", "", "", isLeft);

                if (Regex.IsMatch(token, @"^[A-Za-z_][\w]*$"))
                {
                    var bareBox = GetOrCreateBox(token, "", "", "", isLeft);

                    if (bareBox.Type == ParsedType.Default)
                        bareBox.Type = ParsedType.Action;

                    return bareBox;
                }

                return null;
            }

            var box = GetOrCreateBox(label, id, "", "", isLeft);

            if (box.Type == ParsedType.Default || box.Type == ParsedType.Class)
                box.Type = type;

            return box;
        }

        /// <summary>
        /// Tries the "@{ }" form first, then an id followed by a bracket shape. Multi-character
        /// openers come first in the alternation, so "((" and "[(" win over "(" and "[". Opener and
        /// closer are joined to pick the type, and an odd pair such as "[" with ")" falls to
        /// FlowchartProcess. An empty label becomes the id.
        /// </summary>
        private bool TryParseFlowchartNodeToken(string token, out string id, out string label, out ParsedType type)
        {
            id = null!;
            label = null!;
            type = ParsedType.FlowchartProcess;

            token = token.Trim();

            if (TryParseFlowchartShapeObjectNode(token, out id, out label, out type))
                return true;

            // Supports:
            // A
            // A[Text]
            // A(Text)
            // A{Decision}
            // A((Text))
            // A[(DB)]
            // A[/Text/]
            // A>Text]
            var match = Regex.Match(token,
                @"^(?<id>[A-Za-z_][\w]*)\s*(?<shape>\(\(|\[\(|\[\/|\[|\(|\{|>)(?<label>.*?)(?<end>\)\)|\)\]|\/\]|\]|\)|\})$");

            if (!match.Success)
                return false;

            id = match.Groups["id"].Value.Trim();
            // Quoted labels lose their quotes, so "A[\"Go\"]" gives the label "Go".
            label = AdjustQuoted(match.Groups["label"].Value.Trim());

            var shape = match.Groups["shape"].Value;
            var end = match.Groups["end"].Value;

            switch (shape + end)
            {
                case "[]":
                    type = ParsedType.FlowchartProcess;
                    break;

                case "()":
                    type = ParsedType.FlowchartAlternateProcess;
                    break;

                case "{}":
                    type = ParsedType.FlowchartDecision;
                    break;

                case "(())":
                    type = ParsedType.FlowchartStartEnd;
                    break;

                case "[()]":
                    type = ParsedType.FlowchartDatabase;
                    break;

                case "[//]":
                    type = ParsedType.FlowchartData;
                    break;

                case ">]":
                    type = ParsedType.FlowchartDocument;
                    break;

                default:
                    type = ParsedType.FlowchartProcess;
                    break;
            }

            if (string.IsNullOrWhiteSpace(label))
                label = id;

            return true;
        }

        /// <summary>
        /// Matches "id@{ body }" on one line and reads the body as comma-separated key: value
        /// pairs. Without a shape key, the shape is "image" if an img key exists, "icon" if an icon
        /// key exists, else "rect". The label falls back to the id, and the shape is then mapped to
        /// a ParsedType.
        /// </summary>
        private bool TryParseFlowchartShapeObjectNode(string token, out string id, out string label, out ParsedType type)
        {
            id = null!;
            label = null!;
            type = ParsedType.FlowchartProcess;

            // Mermaid shape syntax:
            //
            // id@{ shape: rect }
            // id@{ shape: rect, label: "Important" }
            // id@{ shape: "notch-rect", label: "Card" }
            // id@{ shape: database, label: "Old shape" }
            //
            // This intentionally does NOT try to match:
            //
            // id -->
            // id -- text -->
            // id[text]
            // id(text)
            // id{text}
            //
            // Important:
            // - Ignore case is fine here because this parser handles single-line
            //   "@{ ... }" node declarations only.
            // - Do not use Singleline here because shape declarations are one line.
            var match = Regex.Match(
                token,
                @"^(?<id>[A-Za-z_][\w]*)\s*@\s*\{\s*(?<body>.*)\s*\}\s*$",
                RegexOptions.IgnoreCase);

            if (!match.Success)
                return false;

            id = match.Groups["id"].Value.Trim();

            var body = match.Groups["body"].Value.Trim();
            var properties = ParseMermaidObjectProperties(body);

            string shape;

            if (!properties.TryGetValue("shape", out shape))
            {
                // Defensive fallback:
                // If a file is hand-written and shape is omitted but img/icon exists,
                // Mermaid uses image.
                if (properties.ContainsKey("img"))
                    shape = "image";
                else if (properties.ContainsKey("icon"))
                    shape = "icon";
                else
                    shape = "rect";
            }

            if (!properties.TryGetValue("label", out label))
                label = id;

            label = AdjustQuoted(label);
            type = GetParsedTypeForMermaidFlowchartShape(shape);

            return true;
        }

        /// <summary>
        /// Maps a normalized Mermaid shape name or alias to the closest ParsedType, with several
        /// shape families sharing one type. An unknown name returns FlowchartProcess, so an
        /// unrecognized shape still yields a process box.
        /// </summary>
        private ParsedType GetParsedTypeForMermaidFlowchartShape(string shape)
        {
            if (string.IsNullOrWhiteSpace(shape))
                return ParsedType.FlowchartProcess;

            switch (NormalizeMermaidShapeName(shape))
            {
                // Rectangle family
                case "rect":
                case "rectangle":
                case "process":
                case "proc":

                case "tag-rect":
                case "tagged-process":
                case "tagged-rectangle":
                case "tag-proc":

                case "lin-rect":
                case "lined-process":
                case "lined-rectangle":
                case "shaded-process":
                case "lin-proc":

                // Shapes without an exact counterpart are kept as
                // rectangular process boxes to avoid data loss.
                case "odd":
                case "bang":
                case "text":
                case "icon":
                case "image":
                    return ParsedType.FlowchartProcess;

                // Terminal/rounded family
                case "rounded":
                case "event":
                    return ParsedType.FlowchartAlternateProcess;

                // Card
                case "notch-rect":
                case "card":
                case "notched-rectangle":
                    return ParsedType.FlowchartCard;

                // Cloud
                case "cloud":
                    return ParsedType.Cloud;

                // Collate
                case "hourglass":
                case "collate":
                    return ParsedType.FlowchartCollate;

                // Com link / transfer
                case "bolt":
                case "com-link":
                case "lightning-bolt":
                    return ParsedType.FlowchartTransfer;

                // Annotation-family shapes are imported as notes.
                case "brace":
                case "brace-l":
                case "brace-r":
                case "braces":
                case "comment":
                    return ParsedType.Note;

                // Data / IO parallelogram
                case "lean-r":
                case "lean-right":
                case "in-out":
                    return ParsedType.FlowchartData;

                case "lean-l":
                case "lean-left":
                case "out-in":
                    return ParsedType.FlowchartData;

                // Cylinder / database
                case "cyl":
                case "cylinder":
                case "database":
                case "db":
                    return ParsedType.FlowchartDatabase;

                // Horizontal cylinder / direct access storage
                case "h-cyl":
                case "das":
                case "horizontal-cylinder":
                    return ParsedType.FlowchartDirectData;

                case "lin-cyl":
                case "disk":
                case "lined-cylinder":
                    return ParsedType.FlowchartDatabase;

                // Bow tie / stored data
                case "bow-rect":
                case "bow-tie-rectangle":
                case "stored-data":
                    return ParsedType.FlowchartStoredData;

                // Window pane / internal storage
                case "win-pane":
                case "internal-storage":
                case "window-pane":
                    return ParsedType.FlowchartInternalStorage;

                // Decision
                case "diam":
                case "diamond":
                case "decision":
                case "question":
                    return ParsedType.FlowchartDecision;

                // Delay
                case "delay":
                case "half-rounded-rectangle":
                    return ParsedType.FlowchartDelay;

                // Display
                //
                // Mermaid classifies curv-trap as Display.
                case "curv-trap":
                case "curved-trapezoid":
                case "display":
                    return ParsedType.FlowchartDisplay;

                // Framed rectangle / predefined process
                case "fr-rect":
                case "framed-rectangle":
                case "subproc":
                case "subprocess":
                case "subroutine":
                case "div-rect":
                case "div-proc":
                case "divided-process":
                case "divided-rectangle":
                    return ParsedType.FlowchartPredefinedProcess;

                // Document
                case "doc":
                case "document":
                case "lin-doc":
                case "lined-document":
                case "tag-doc":
                case "tagged-document":
                    return ParsedType.FlowchartDocument;

                // Multi-document
                case "docs":
                case "documents":
                case "st-doc":
                case "stacked-document":
                    return ParsedType.FlowchartMultiDocument;

                // Extract / triangle
                case "tri":
                case "triangle":
                case "extract":
                    return ParsedType.FlowchartExtract;

                // Offline storage
                case "flip-tri":
                case "flipped-triangle":
                case "manual-file":
                    return ParsedType.FlowchartOfflineStorage;

                // User input
                case "sl-rect":
                case "sloped-rectangle":
                case "manual-input":
                    return ParsedType.FlowchartUserInput;

                // User operation
                //
                // Mermaid classifies trap-t as Manual Operation / User Operation.
                case "trap-t":
                case "inv-trapezoid":
                case "manual":
                case "manual-operation":
                case "trapezoid-top":
                    return ParsedType.FlowchartUserOperation;

                // Other trapezoids are kept as process boxes.
                case "trap-b":
                case "priority":
                case "trapezoid":
                case "trapezoid-bottom":
                    return ParsedType.FlowchartProcess;

                // Stacked rectangle
                case "st-rect":
                case "processes":
                case "procs":
                case "stacked-rectangle":
                    return ParsedType.FlowchartPredefinedProcess;

                // Paper tape
                case "flag":
                case "paper-tape":
                    return ParsedType.FlowchartSequentialAccess;

                // Hexagon / prepare conditional
                case "hex":
                case "hexagon":
                case "prepare":
                case "preparation":
                case "notch-pent":
                case "loop-limit":
                case "notched-pentagon":
                    return ParsedType.FlowchartPreparation;

                // Terminal point
                case "stadium":
                case "pill":
                case "terminal":
                case "circle":
                case "circ":
                case "sm-circ":
                case "small-circle":
                case "start":
                    return ParsedType.FlowchartStartEnd;

                // Double / framed circle
                case "dbl-circ":
                case "double-circle":
                case "fr-circ":
                case "framed-circle":
                case "stop":
                    return ParsedType.FlowchartStartEnd;

                // Filled circle / junction
                case "f-circ":
                case "filled-circle":
                case "junction":
                    return ParsedType.FlowchartOrJunction;

                // Crossed circle / summary
                case "cross-circ":
                case "crossed-circle":
                case "summary":
                    return ParsedType.FlowchartSummingJunction;

                // Fork / join
                case "fork":
                case "join":
                    return ParsedType.Fork;
            }

            // Unknown/unsupported shape:
            // keep a normal Mermaid-like flowchart box rather than failing the whole import.
            return ParsedType.FlowchartProcess;
        }

        /// <summary>
        /// Trims spaces and outer quotes and lowercases, so "\"Notch-Rect\"" becomes "notch-rect".
        /// </summary>
        private string NormalizeMermaidShapeName(string shape)
        {
            return (shape ?? "")
                .Trim()
                .Trim('"')
                .Trim('\'')
                .ToLowerInvariant();
        }

        /// <summary>
        /// The body "shape: rect, label: \"A, B\"" gives shape "rect" and label "A, B". Keys
        /// compare without case, a repeated key keeps its last value, and parts without a colon are
        /// skipped.
        /// </summary>
        private Dictionary<string, string> ParseMermaidObjectProperties(string body)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var part in SplitMermaidObjectProperties(body))
            {
                var match = Regex.Match(part,
                    @"^\s*(?<key>[A-Za-z_][\w-]*)\s*:\s*(?<value>.*?)\s*$",
                    RegexOptions.IgnoreCase);

                if (!match.Success)
                    continue;

                var key = match.Groups["key"].Value.Trim();
                var value = match.Groups["value"].Value.Trim();

                result[key] = AdjustQuoted(value);
            }

            return result;
        }

        /// <summary>
        /// Commas inside quotes do not split. A quote of the other kind inside a string does not
        /// close it, and quote characters stay in the parts for AdjustQuoted to strip later.
        /// </summary>
        private IEnumerable<string> SplitMermaidObjectProperties(string body)
        {
            var result = new List<string>();
            var current = "";

            var inString = false;
            var stringQuote = '\0';

            for (var i = 0; i < body.Length; i++)
            {
                var c = body[i];

                if ((c == '"' || c == '\'') &&
                    (i == 0 || body[i - 1] != '\\'))
                {
                    if (!inString)
                    {
                        inString = true;
                        stringQuote = c;
                    }
                    else if (stringQuote == c)
                    {
                        inString = false;
                        stringQuote = '\0';
                    }

                    current += c;
                    continue;
                }

                if (c == ',' && !inString)
                {
                    if (!string.IsNullOrWhiteSpace(current))
                        result.Add(current.Trim());

                    current = "";
                    continue;
                }

                current += c;
            }

            if (!string.IsNullOrWhiteSpace(current))
                result.Add(current.Trim());

            return result;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Gets or creates the box, then fills in only what is missing: the type while still
        /// Default and the stereotype while blank. It also maps the alias to the stored box name,
        /// which can differ from the requested name when an existing box was found.
        /// </summary>
        private ParsedBox EnsureClass(string name, string alias, ParsedType type, string stereotype)
        {
            var box = GetOrCreateBox(name, alias, stereotype, "", true);

            if (box.Type == ParsedType.Default)
                box.Type = type;

            if (!string.IsNullOrWhiteSpace(stereotype) &&
                string.IsNullOrWhiteSpace(box.Stereotype))
            {
                box.Stereotype = stereotype;
            }

            classNameBySimpleId[name] = box.Name;

            if (!string.IsNullOrWhiteSpace(alias))
                aliases[alias] = box.Name;

            return box;
        }

        /// <summary>
        /// Each call adds a new note box, even for repeated text, and the name is the text after
        /// AdjustText. SetActiveItem skips notes, so a note never becomes the active item.
        /// </summary>
        private ParsedBox CreateNote(string text)
        {
            var box = new ParsedBox();
            box.Name = AdjustText(text);
            box.Type = ParsedType.Note;
            AddBox(box);
            return box;
        }

        /// <summary>
        /// Connectors point from the note to its target.
        /// </summary>
        private void AddNoteConnector(ParsedBox note, ParsedBox target)
        {
            var relationship = new ParsedRelationship();
            relationship.From = note;
            relationship.To = target;
            relationship.Type = RelationshipType.NoteConnector;
            relationship.ConnectorKind = ConnectorLineKind.Dotted;
            parsedRelationships.Add(relationship);
        }

        private void FlushPendingClassBodies()
        {
            // Class members are processed immediately.
        }

        /// <summary>
        /// Unquotes the token, then returns the mapped box name, or the unquoted token when no
        /// alias is known.
        /// </summary>
        private string ResolveAlias(string token)
        {
            token = AdjustQuoted(token);

            if (aliases.TryGetValue(token, out var resolved))
                return resolved;

            return token;
        }

        /// <summary>
        /// Null gives an empty string. A literal "\n" and the three spellings of &lt;br&gt; become
        /// line breaks, and the result is trimmed. The tag match is case-sensitive.
        /// </summary>
        private string AdjustText(string text)
        {
            if (text == null)
                return "";

            return text
                .Replace("\\n", Environment.NewLine)
                .Replace("<br>", Environment.NewLine)
                .Replace("<br/>", Environment.NewLine)
                .Replace("<br />", Environment.NewLine)
                .Trim();
        }

        /// <summary>
        /// Trims the text, then drops the outer characters when StringUtils reports it as quoted.
        /// </summary>
        private string AdjustQuoted(string text)
        {
            text = text.Trim();

            if (StringUtils.IsQuoted(text))
                return StringUtils.RemoveFirstAndLastChar(text);

            return text;
        }

        /// <summary>
        /// Strips parts in a fixed order: stereotype, then " as alias", then "~template~", then
        /// quotes. "\"Long Name\" as LN &lt;&lt;Entity&gt;&gt;" gives stereotype "Entity", alias
        /// "LN" and name "Long Name". The template form needs a plain identifier in front of it, so
        /// "Map~K,V~" gives name "Map" and template "K,V".
        /// </summary>
        private void ParseNameAliasStereotypeTemplate(
            string raw,
            out string name,
            out string alias,
            out string stereotype,
            out string template)
        {
            name = raw.Trim();
            alias = "";
            stereotype = "";
            template = "";

            // Stereotype can be appended after name:
            // class Service <<Service>>
            var stereotypeMatch = Regex.Match(name, @"<<(?<stereo>[^>]+)>>");

            if (stereotypeMatch.Success)
            {
                stereotype = stereotypeMatch.Groups["stereo"].Value.Trim();
                name = Regex.Replace(name, @"\s*<<[^>]+>>\s*", " ").Trim();
            }

            // class "Long Name" as LongName
            var aliasMatch = Regex.Match(name, @"^(?<n>.+?)\s+as\s+(?<a>[A-Za-z_][\w]*)$", RegexOptions.IgnoreCase);

            if (aliasMatch.Success)
            {
                name = aliasMatch.Groups["n"].Value.Trim();
                alias = aliasMatch.Groups["a"].Value.Trim();
            }

            // Simple template:
            // class List~T~
            var templateMatch = Regex.Match(name, @"^(?<n>[A-Za-z_][\w]*)~(?<t>.+)~$");

            if (templateMatch.Success)
            {
                name = templateMatch.Groups["n"].Value.Trim();
                template = templateMatch.Groups["t"].Value.Trim();
            }

            name = AdjustQuoted(name);
        }

        /// <summary>
        /// Counts plainly with no awareness of quotes, so braces inside member text also change the
        /// block depth.
        /// </summary>
        private int CountChar(string text, char c)
        {
            var count = 0;

            foreach (var ch in text)
            {
                if (ch == c)
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Maps Mermaid visibility signs to UML words; no sign gives an empty string.
        /// </summary>
        private string MermaidVisibilityToUml(string value)
        {
            switch (value)
            {
                case "+": return "public";
                case "-": return "private";
                case "#": return "protected";
                case "~": return "package";
                default: return "";
            }
        }

        /// <summary>
        /// Lowercases and trims, then maps "$" to "static" and "*" to "abstract"; other values pass
        /// through unchanged.
        /// </summary>
        private string NormalizeMemberModifier(string modifier)
        {
            modifier = (modifier ?? "").Trim().ToLowerInvariant();

            switch (modifier)
            {
                case "$":
                case "static":
                    return "static";

                case "*":
                case "abstract":
                    return "abstract";

                default:
                    return modifier;
            }
        }

        /// <summary>
        /// A note at either end forces NoteConnector, and other relationships become Default unless
        /// they are already ControlFlow. An Interface kind turns the box at that end into a
        /// lollipop interface.
        /// </summary>
        private void AdjustRelationship(ParsedRelationship relationship)
        {
            if (relationship.From.Type == ParsedType.Note || relationship.To.Type == ParsedType.Note)
                relationship.Type = RelationshipType.NoteConnector;
            else if (relationship.Type != RelationshipType.ControlFlow)
                relationship.Type = RelationshipType.Default;

            if (relationship.StartKind == RelationshipKind.Interface)
                relationship.From.Type = ParsedType.LolipopInterface;

            if (relationship.EndKind == RelationshipKind.Interface)
                relationship.To.Type = ParsedType.LolipopInterface;
        }

        /// <summary>
        /// Two-character caps are checked before single characters, so "&lt;|--" gives "&lt;|"
        /// rather than "&lt;"; "o" matches in either case.
        /// </summary>
        private string GetStartCap(string connector)
        {
            connector = (connector ?? "").Trim();

            if (connector.StartsWith("<|")) return "<|";
            if (connector.StartsWith("|>")) return "|>";
            if (connector.StartsWith("*")) return "*";
            if (connector.StartsWith("o", StringComparison.OrdinalIgnoreCase)) return "o";
            if (connector.StartsWith("<")) return "<";
            if (connector.StartsWith(">")) return ">";

            return "";
        }

        /// <summary>
        /// Checks in the same order from the end: "--|&gt;" gives "|&gt;", "--o" gives "o" and
        /// "--&gt;" gives "&gt;".
        /// </summary>
        private string GetEndCap(string connector)
        {
            connector = (connector ?? "").Trim();

            if (connector.EndsWith("<|")) return "<|";
            if (connector.EndsWith("|>")) return "|>";
            if (connector.EndsWith("*")) return "*";
            if (connector.EndsWith("o", StringComparison.OrdinalIgnoreCase)) return "o";
            if (connector.EndsWith("<")) return "<";
            if (connector.EndsWith(">")) return ">";

            return "";
        }

        /// <summary>
        /// Any dot gives Dashed, so ".." and "..|&gt;" are dashed, while "--" forms stay Default.
        /// </summary>
        private ConnectorLineKind GetMermaidConnectorKind(string connector)
        {
            if (connector.Contains(".")) return ConnectorLineKind.Dashed;

            // In this app, ConnectorLineKind.Dotted means manually selected dots.
            // ConnectorLineKind.Default means none, which currently gives a straight line.
            return ConnectorLineKind.Default;
        }

        /// <summary>
        /// Maps the start cap: "&lt;|" or "|&gt;" gives Generalization, "*" Composition, "o"
        /// Aggregation, an arrowhead Navigation, and no cap Default.
        /// </summary>
        private RelationshipKind GetMermaidStartKind(string connector)
        {
            var cap = GetStartCap(connector);

            switch (cap)
            {
                case "<|":
                case "|>":
                    return RelationshipKind.Generalization;
                case "*":
                    return RelationshipKind.Composition;
                case "o":
                    return RelationshipKind.Aggregation;
                case "<":
                case ">":
                    return RelationshipKind.Navigation;
                default:
                    return RelationshipKind.Default;
            }
        }

        /// <summary>
        /// Uses the same mapping for the end cap, so "--*" gives Composition at the end.
        /// </summary>
        private RelationshipKind GetMermaidEndKind(string connector)
        {
            var cap = GetEndCap(connector);

            switch (cap)
            {
                case "<|":
                case "|>":
                    return RelationshipKind.Generalization;
                case "*":
                    return RelationshipKind.Composition;
                case "o":
                    return RelationshipKind.Aggregation;
                case "<":
                case ">":
                    return RelationshipKind.Navigation;
                default:
                    return RelationshipKind.Default;
            }
        }
        #endregion

        #region UXF-compatible-ish box / relationship helpers

        /// <summary>
        /// Normalizes the request, derives a type from wrapper markers, then returns an existing
        /// match or adds the new box. A quoted alias is swapped with the name, so the quoted text
        /// becomes the name. Wrappers set a type and are removed: colons give Actor, braces
        /// Decision, parentheses UseCase and brackets Component, while "(*)" and "[*]" become
        /// initial/final nodes or start/end states by side. An existing box only gains a type while
        /// still Default and a stereotype while blank; its name and alias stay.
        /// </summary>
        private ParsedBox GetOrCreateBox(string name, string alias, string stereotype, string inNamespace, bool isLeftSide = true)
        {
            name = AdjustText(name);
            alias = AdjustText(alias);

            if (StringUtils.IsQuoted(alias))
            {
                ObjectUtils.Swap(ref name, ref alias);
            }

            name = StringUtils.RemoveStarEndQuotes(name);
            alias = StringUtils.RemoveStarEndQuotes(alias);

            var box = new ParsedBox();
            box.Name = name;
            box.Alias = alias;
            box.Stereotype = stereotype;

            if (StringUtils.IsBetweenColons(box.Name))
            {
                box.Name = StringUtils.RemoveFirstAndLastChar(box.Name);
                box.Type = ParsedType.Actor;
            }
            else if (StringUtils.IsInBraces(box.Name))
            {
                box.Name = StringUtils.RemoveFirstAndLastChar(box.Name);
                box.Type = ParsedType.Decision;
            }
            else if (StringUtils.IsInParentheses(box.Name))
            {
                if (box.Name == "(*)")
                {
                    box.Name = isLeftSide ? "InitialActivityNode" : "FinalActivityNode";
                    box.Type = isLeftSide ? ParsedType.InitialActivityNode : ParsedType.FinalActivityNode;
                }
                else
                {
                    box.Name = StringUtils.RemoveFirstAndLastChar(box.Name);
                    box.Type = ParsedType.UseCase;
                }
            }
            else if (StringUtils.IsInBrackets(box.Name))
            {
                if (box.Name == "[*]")
                {
                    box.Name = isLeftSide ? "InitialState" : "FinalState";
                    box.Type = isLeftSide ? ParsedType.StartState : ParsedType.EndState;
                }
                else
                {
                    box.Name = StringUtils.RemoveFirstAndLastChar(box.Name);
                    box.Type = ParsedType.Component;
                }
            }

            // Every caller in this class passes an empty namespace.
            box.ProcessNamespace(inNamespace, namespaceSeparator);

            // The lookup uses the name and alias after the rewriting above, not the raw request.
            var existing = GetBoxByName(box.Alias, box.Name, inNamespace);

            if (existing == null)
            {
                AddBox(box);
                return box;
            }

            if (existing.Type == ParsedType.Default && box.Type != ParsedType.Default)
                existing.Type = box.Type;

            if (string.IsNullOrWhiteSpace(existing.Stereotype) && !string.IsNullOrWhiteSpace(box.Stereotype))
                existing.Stereotype = box.Stereotype;

            return existing;
        }

        /// <summary>
        /// Every new box passes through here, so adding a box also moves the active-item pair and
        /// may fire a pending split connection.
        /// </summary>
        private void AddBox(ParsedBox box)
        {
            parsedBoxes.Add(box);
            SetActiveItem(box);
        }

        /// <summary>
        /// A null box clears the active item, and note boxes leave the pair unchanged. A pending
        /// split connection is resolved on every call, including calls for notes.
        /// </summary>
        private void SetActiveItem(ParsedBox? box)
        {
            if (box == null || box.Type != ParsedType.Note)
            {
                previousActiveItem = activeItem;
                activeItem = box;
            }

            if (connectToNextActive != null)
                ConnectSplitted();
        }

        /// <summary>
        /// Links each flow end, except final activity nodes, to the current active item with a
        /// ControlFlow relationship. It then clears the pending block so the connection fires only
        /// once.
        /// </summary>
        private void ConnectSplitted()
        {
            if (connectToNextActive == null)
                return;

            foreach (var box in connectToNextActive.FlowEnds)
            {
                if (box.Type != ParsedType.FinalActivityNode)
                {
                    AddRelationship(box, activeItem!, RelationshipType.ControlFlow);
                }
            }

            connectToNextActive = null;
        }

        /// <summary>
        /// Builds a relationship with empty text and stores it; caps and kinds are left as
        /// constructed.
        /// </summary>
        private ParsedRelationship AddRelationship(ParsedBox from, ParsedBox to, RelationshipType type)
        {
            var relationship = new ParsedRelationship();
            relationship.From = from;
            relationship.To = to;
            relationship.Type = type;
            relationship.Text = "";
            parsedRelationships.Add(relationship);
            return relationship;
        }

        /// <summary>
        /// Returns null when both name and alias are blank. Otherwise it tries, in order: a box
        /// whose full name equals the searched name, a box whose name equals the name, a box whose
        /// alias equals the alias, and a box whose alias equals the name. The last three ignore
        /// case, and the first match in list order wins.
        /// </summary>
        private ParsedBox? GetBoxByName(string elementAlias, string elementName, string inNamespace)
        {
            if (string.IsNullOrWhiteSpace(elementName) && string.IsNullOrWhiteSpace(elementAlias))
                return null;

            string searchedName;

            if (!string.IsNullOrWhiteSpace(elementAlias))
            {
                // The alias takes precedence in the full-name search. When the name already
                // contains the separator, e.g. "Shapes.Circle", the chosen text is searched as
                // written; otherwise the namespace and separator are prefixed.
                searchedName = string.IsNullOrWhiteSpace(elementName) || !elementName.Contains(namespaceSeparator)
                    ? inNamespace + namespaceSeparator + elementAlias
                    : elementAlias;
            }
            else
            {
                searchedName = string.IsNullOrWhiteSpace(elementName) || !elementName.Contains(namespaceSeparator)
                    ? inNamespace + namespaceSeparator + elementName
                    : elementName;
            }

            var result = parsedBoxes.FirstOrDefault(x => x.GetFullName(namespaceSeparator) == searchedName);

            if (result != null)
                return result;

            if (!string.IsNullOrWhiteSpace(elementName))
            {
                result = parsedBoxes.FirstOrDefault(x => string.Equals(x.Name, elementName, StringComparison.OrdinalIgnoreCase));

                if (result != null)
                    return result;
            }

            if (!string.IsNullOrWhiteSpace(elementAlias))
            {
                result = parsedBoxes.FirstOrDefault(x => string.Equals(x.Alias, elementAlias, StringComparison.OrdinalIgnoreCase));

                if (result != null)
                    return result;
            }

            if (!string.IsNullOrWhiteSpace(elementName))
            {
                result = parsedBoxes.FirstOrDefault(x => string.Equals(x.Alias, elementName, StringComparison.OrdinalIgnoreCase));
            }

            return result;
        }

        /// <summary>
        /// Maps declaration keywords, without case, to element types. An unknown keyword gives
        /// Default, so EnsureClass leaves a new box untyped.
        /// </summary>
        private ParsedType GetElementType(string typeName)
        {
            switch ((typeName ?? "").Trim().ToLowerInvariant())
            {
                case "abstract class": return ParsedType.AbstractClass;
                case "actor": return ParsedType.Actor;
                case "annotation": return ParsedType.Annotation;
                case "boundary": return ParsedType.Boundary;
                case "class": return ParsedType.Class;
                case "cloud": return ParsedType.Cloud;
                case "component": return ParsedType.Component;
                case "control": return ParsedType.Control;
                case "database": return ParsedType.Database;
                case "entity": return ParsedType.Entity;
                case "enum": return ParsedType.Enum;
                case "folder": return ParsedType.Folder;
                case "frame": return ParsedType.Frame;
                case "interface": return ParsedType.Interface;
                case "namespace": return ParsedType.Namespace;
                case "node": return ParsedType.Node;
                case "note": return ParsedType.Note;
                case "object": return ParsedType.Object;
                case "package": return ParsedType.Package;
                case "participant": return ParsedType.Participant;
                case "rectangle": return ParsedType.Rectangle;
                case "state": return ParsedType.State;
                case "usecase": return ParsedType.UseCase;
                default: return ParsedType.Default;
            }
        }
        #endregion
    }
}
