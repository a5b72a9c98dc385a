/*
 * Turns a template's parts into text. Evaluate stores the context as variables, flattens the parts
 * into an instruction list of literal text and one parsed command per non-blank command line, and
 * pairs block openers with their ends. Execute then walks that list, writing text and dispatching
 * commands. Expressions go through EvaluateCondition for logical and comparison operators, then
 * EvaluateChain, which passes the current value and the rest of the dotted chain to
 * EvaluateCommandOn. That method picks a handler by runtime type, falling back to documentation
 * commands and reflection. Variables, counters and unique names live on the instance and persist
 * across Evaluate calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Types;

namespace ElleRen.Core.Generation.TemplateEvaluating
{
    /// <summary>
    /// Runs a template file: its text parts are written as they are, its commands
    /// (<c>&lt;%==SIM:...==%&gt;</c>, one command a line) are evaluated. Commands: If/ElseIf/Else/EndIf,
    /// ForEach/EndFor, Optional/EndOptional, UserInput, assignments (<c>Name = expression</c>) and
    /// expressions, whose value is written. An expression is a chain of prefixes
    /// (<c>Element.Attributes</c>); its first prefix names a variable, a template setting, a global
    /// value or a command of the element that the file is run for, each further prefix a command of
    /// the value before it.
    /// </summary>
    public abstract partial class TemplateEvaluator
    {
        #region Fields

        private readonly Project project;
        /// <summary>
        /// The project's type set for this language, found once here. It is null when the project,
        /// its type manager or a matching set is absent.
        /// </summary>
        private readonly TypeSet languageTypeSet;
        private readonly string language;
        /// <summary>
        /// Holds the named values that chains start from. It is filled by SetVariable and never
        /// cleared in this code, so values from earlier loops or earlier Evaluate calls stay
        /// visible.
        /// </summary>
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();
        /// <summary>
        /// For each counter name, the numbers that GetNextNumber has already handed out.
        /// </summary>
        private readonly Dictionary<string, HashSet<long>> numberCounterReservedNumbers = new Dictionary<string, HashSet<long>>();
        /// <summary>
        /// Every name that GetUniqueName has returned, shared by all base names.
        /// </summary>
        private readonly HashSet<string> uniqueNames = new HashSet<string>();

        /// <summary>
        /// The index of the command being evaluated in the file's instruction list.
        /// </summary>
        private int position;

        /// <summary>
        /// Each entry is either literal text or a CommandWithParameters; Execute casts every
        /// non-command entry to string on that assumption.
        /// </summary>
        private List<object> instructions = new List<object>();
        /// <summary>
        /// Maps the index of each If, ElseIf, Else, ForEach or Optional to the index of the command
        /// that ends its branch: the next ElseIf or Else, or the closing command.
        /// </summary>
        private Dictionary<int, int> blockEnds = new Dictionary<int, int>();

        #endregion Fields

        protected TemplateEvaluator(Project project, string language)
        {
            this.project = project;
            this.language = language;
            // FirstOrDefault returns the first used type set whose Language equals this language;
            // a missing project or type manager short-circuits to null.
            languageTypeSet = project?.TypeManager?.UsedTypeSets.FirstOrDefault(x => x.Language == language);
        }

        #region Properties

        public Project Project => project;

        public string Language => language;

        /// <summary>
        /// The values that the user gave the template's settings (UserInput, Optional).
        /// </summary>
        public List<TemplateSetting> TemplateSettings { get; set; } = new List<TemplateSetting>();

        /// <summary>
        /// The settings of the file being run (name adjustment).
        /// </summary>
        public TemplateFileSettings FileSettings { get; set; } = new TemplateFileSettings();

        /// <summary>
        /// Evaluate raises this with progress 1 once the whole output has been built.
        /// </summary>
        public event ProgressEventHandler ProgressNotified;

        #endregion Properties

        #region Running a file

        /// <summary>
        /// Sets a variable that the template can name.
        /// </summary>
        public void SetVariable(string identifier, object value)
        {
            // Overwrites any earlier value of the same name. A loop variable therefore hides an
            // outer variable of that name and keeps its last value after the loop.
            variables[identifier] = value;
        }

        /// <summary>
        /// Runs the parts of a template file for <paramref name="context"/> (the project, folder,
        /// diagram or element of the file) and returns the text it writes.
        /// </summary>
        public string Evaluate(IEnumerable<ITemplatePart> parts, object context)
        {
            // Context is set on every run; the type tests below also expose it under a more
            // specific name.
            SetVariable("Context", context);
            if (context is Project)
                SetVariable("Project", context);
            else if (context is Diagram)
                SetVariable("Diagram", context);
            else if (context is Folder)
                SetVariable("Model", context);
            else if (context is IConcreteDiagramElement concrete)
            {
                // For a diagram shape, DiagramElement keeps the shape, and Element is the model
                // element it shows, or the shape itself when it shows none.
                SetVariable("DiagramElement", concrete);
                SetVariable("Element", concrete.ModelElement ?? (object)concrete);
            }
            else
                SetVariable("Element", context);
            // The evaluator's own project is used only when no Project variable exists yet, and
            // that includes one left over from an earlier run.
            if (!variables.ContainsKey("Project"))
                SetVariable("Project", project);

            // The instruction list is rebuilt on each call, so indices and blockEnds refer only to
            // the current file.
            instructions = new List<object>();
            foreach (ITemplatePart part in parts)
            {
                if (part is CommandPart command)
                {
                    // One command part may hold several lines, and each non-blank line becomes its
                    // own instruction. A block opener and its body can therefore sit in one part.
                    foreach (string line in command.Command.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
                    {
                        if (line.Trim().Length > 0)
                            instructions.Add(new CommandWithParameters(line));
                    }
                }
                else
                {
                    // Whatever a non-command part gives here is later appended to the output
                    // verbatim by Execute.
                    instructions.Add(part.GetExpression());
                }
            }
            // Block pairing is computed before anything runs, so an unbalanced block throws before
            // any output is produced.
            blockEnds = FindBlockEnds();

            StringBuilder output = new StringBuilder();
            // The whole list runs as one top-level block.
            Execute(0, instructions.Count, output);
            ProgressNotified?.Invoke(this, new ProgressEventArgs(1));
            return output.ToString();
        }

        /// <summary>
        /// Pairs each If, ElseIf, Else, ForEach and Optional with the command that closes it.
        /// </summary>
        private Dictionary<int, int> FindBlockEnds()
        {
            Dictionary<int, int> ends = new Dictionary<int, int>();
            // Holds the indices of openers whose end is not yet known. ElseIf and Else each close
            // the branch above and open their own, so If, ElseIf, Else and EndIf at 0, 3, 6 and 9
            // give 0→3, 3→6 and 6→9.
            Stack<int> open = new Stack<int>();
            for (int i = 0; i < instructions.Count; i++)
            {
                // Text instructions can neither open nor close a block.
                if (!(instructions[i] is CommandWithParameters command))
                    continue;
                switch (GetBlockKind(command))
                {
                    case "If":
                    case "ForEach":
                    case "Optional":
                        open.Push(i);
                        break;
                    case "ElseIf":
                    case "Else":
                        if (open.Count == 0)
                            throw new TemplateEvaluationException(command.FullCommand + " without If");
                        ends[open.Pop()] = i;
                        open.Push(i);
                        break;
                    case "EndIf":
                    case "EndFor":
                    case "EndOptional":
                        if (open.Count == 0)
                            throw new TemplateEvaluationException(command.FullCommand + " without its opening command");
                        // A closing command pops whatever branch is most recent, whatever its
                        // kind.
                        ends[open.Pop()] = i;
                        break;
                }
            }
            // When something stays open, the message names the most recently opened command left
            // on the stack.
            if (open.Count > 0)
                throw new TemplateEvaluationException(((CommandWithParameters)instructions[open.Peek()]).FullCommand + " is not closed");
            return ends;
        }

        private static string GetBlockKind(CommandWithParameters command)
        {
            // Else and the bare closers are matched against the whole trimmed line, so a line with
            // extra words after EndIf is read as an ordinary expression.
            switch (command.FullCommand)
            {
                case "Else":
                case "EndIf":
                case "EndFor":
                case "EndOptional":
                    return command.FullCommand;
                // EndForEach is accepted as a second spelling of EndFor.
                case "EndForEach":
                    return "EndFor";
            }
            // Openers are recognised by the word before the colon, so "If: x" opens a block while
            // a line of plain If does not.
            switch (command.KeywordPrefix)
            {
                // IfNot: opens an If block whose condition is negated
                case "IfNot":
                    return "If";
                case "If":
                case "ElseIf":
                case "ForEach":
                case "Optional":
                    return command.KeywordPrefix;
            }
            return null;
        }

        private void Execute(int from, int to, StringBuilder output)
        {
            // Runs the instructions in the range [from, to). The block handlers return indices
            // past whole blocks, so nested bodies are run through their own Execute calls.
            int i = from;
            while (i < to)
            {
                // Recorded so that any Iteration built while this command is evaluated carries the
                // index of the command that created it.
                position = i;
                if (!(instructions[i] is CommandWithParameters command))
                {
                    output.Append((string)instructions[i]);
                    i++;
                    continue;
                }
                switch (GetBlockKind(command))
                {
                    case "If":
                        // ExecuteIf returns the index just after the matching EndIf.
                        i = ExecuteIf(i, output);
                        break;
                    case "ForEach":
                        i = ExecuteForEach(i, command, output);
                        break;
                    case "Optional":
                        // The body runs when the setting named by the first prefix after the colon
                        // is on, or when no setting has that name.
                        if (IsSettingOn(command.FirstPrefix))
                            Execute(i + 1, blockEnds[i], output);
                        // Execution continues after EndOptional whether or not the body ran.
                        i = blockEnds[i] + 1;
                        break;
                    case null:
                        ExecuteCommand(command, output);
                        i++;
                        break;
                    default:
                        // a closing command that the caller's block handles
                        i++;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the first branch whose condition holds; returns the index after EndIf.
        /// </summary>
        private int ExecuteIf(int start, StringBuilder output)
        {
            // branch walks the chain If → ElseIf → Else → EndIf through blockEnds. Once done is
            // set, every later branch is skipped.
            int branch = start;
            bool done = false;
            while (true)
            {
                CommandWithParameters command = (CommandWithParameters)instructions[branch];
                string kind = GetBlockKind(command);
                // Reaching EndIf ends the chain, and the returned index is the one after it.
                if (kind == "EndIf")
                    return branch + 1;
                int end = blockEnds[branch];
                // Else runs when nothing ran before it. Other branches run when their condition's
                // truth differs from the IfNot flag: for IfNot with x false, false != true, so the
                // body runs. Once a branch has run, later conditions are not evaluated at all.
                if (!done && (kind == "Else" || IsTrue(EvaluateCondition(GetKeywordArgument(command))) != (command.KeywordPrefix == "IfNot")))
                {
                    Execute(branch + 1, end, output);
                    done = true;
                }
                branch = end;
            }
        }

        private int ExecuteForEach(int start, CommandWithParameters command, StringBuilder output)
        {
            int end = blockEnds[start];
            // Only the text after the first colon is parsed again as its own chain, so an
            // assignment before the keyword, as in Item = ForEach: Element.Attributes, stays out
            // of it.
            CommandWithParameters iterated = new CommandWithParameters(GetKeywordArgument(command));
            object value = EvaluateChain(iterated);
            Iteration iteration = value as Iteration;
            // Any other enumerable except a string is wrapped. A null or scalar value leaves
            // iteration null, and the body is skipped.
            if (iteration == null && value is IEnumerable items && !(value is string))
                iteration = new Iteration(command.AssignmentIdentifier ?? GetItemVariableName(iterated), items, start);
            if (iteration != null)
            {
                // An assigned name overrides even the name that an Iteration already carries.
                string variableName = command.AssignmentIdentifier ?? iteration.VariableName;
                // The items are copied first, so the loop runs over a fixed list and IsLast
                // compares against a fixed count.
                List<object> list = iteration.Items.Cast<object>().ToList();
                for (int index = 0; index < list.Count; index++)
                {
                    SetVariable(variableName, list[index]);
                    // Index is a zero-based int. After the loop, the loop variable, Index, IsFirst
                    // and IsLast keep their last values, and an inner loop overwrites the outer
                    // loop's values.
                    SetVariable("Index", index);
                    SetVariable("IsFirst", index == 0);
                    SetVariable("IsLast", index == list.Count - 1);
                    Execute(start + 1, end, output);
                }
            }
            return end + 1;
        }

        /// <summary>
        /// The loop variable of an iterated list that names none: the last prefix without its
        /// plural ending ("Attributes" gives "Attribute").
        /// </summary>
        private static string GetItemVariableName(CommandWithParameters command)
        {
            // Chains shortened by GetWithoutFirstPrefix keep the original FullCommand, so the name
            // always comes from the end of the whole written expression, split at every '.' and
            // cut at its first '('.
            string name = command.FullCommand.Split('.').Last();
            int bracket = name.IndexOf('(');
            if (bracket >= 0)
                name = name.Substring(0, bracket);
            // Categories gives Category and Attributes gives Attribute. A name without a trailing
            // s, such as Count, falls through to Item.
            if (name.EndsWith("ies"))
                return name.Substring(0, name.Length - 3) + "y";
            if (name.EndsWith("s"))
                return name.Substring(0, name.Length - 1);
            return "Item";
        }

        private void ExecuteCommand(CommandWithParameters command, StringBuilder output)
        {
            // A UserInput line declares a setting. The user's stored value wins; otherwise the
            // last written parameter is used with its quotes removed.
            if (command.KeywordPrefix == "UserInput")
            {
                TemplateSetting setting = TemplateSettings.FirstOrDefault(x => x.Name == command.AssignmentIdentifier);
                // the last parameter of the declaration is its default value
                string value = setting?.Value ?? StripQuotes(command.Parameters.LastOrDefault());
                // For a YesNo input, the text becomes a bool that is true only when it equals
                // TemplateSetting.True; any other kind stays text.
                object typed = command.FirstPrefix == "YesNo" ? (object)(value == TemplateSetting.True) : value;
                // The variable takes the identifier left of '=', the same name used above to look
                // up the setting.
                SetVariable(command.AssignmentIdentifier, typed);
                return;
            }
            // Block keywords were already dispatched by Execute, so any other keyword that reaches
            // this point is rejected.
            if (command.KeywordPrefix != null)
                throw new TemplateEvaluationException("Unknown command " + command.FullCommand);

            string expression = command.FullCommand;
            if (command.AssignmentIdentifier != null)
            {
                // Everything after the first '=' is the expression. AssignmentRegex refuses '='
                // followed by '=', so X == Y is a comparison whose result is written, not an
                // assignment.
                expression = expression.Substring(expression.IndexOf('=') + 1).Trim();
                SetVariable(command.AssignmentIdentifier, EvaluateCondition(expression));
                return;
            }
            object value2 = EvaluateCondition(expression);
            // The value is written through ToText, so null writes nothing and a bool writes its
            // flag text.
            output.Append(ToText(value2));
        }

        private static string GetKeywordArgument(CommandWithParameters command)
        {
            string text = command.FullCommand;
            int colon = text.IndexOf(':');
            // A line without a colon has no argument and gives empty text.
            return colon < 0 ? "" : text.Substring(colon + 1).Trim();
        }

        private bool IsSettingOn(string name)
        {
            TemplateSetting setting = TemplateSettings.FirstOrDefault(x => x.Name == name);
            // An unknown setting counts as on, so an Optional block runs unless a setting of that
            // name says otherwise.
            return setting == null || setting.IsTrue();
        }

        #endregion Running a file

        #region Expressions

        /// <summary>
        /// Evaluates an expression that may join values with ||, &amp;&amp;, == and !=, or negate one
        /// with ! or Not.
        /// </summary>
        public object EvaluateCondition(string expression)
        {
            expression = expression.Trim();
            // Operators are tried from weakest to strongest: ||, then &&, then !=, then ==. So a
            // || b && c splits at || first and reads as a || (b && c).
            List<string> alternatives = SplitTopLevel(expression, "||");
            if (alternatives.Count > 1)
                return alternatives.Any(x => IsTrue(EvaluateCondition(x)));
            List<string> conjunctions = SplitTopLevel(expression, "&&");
            if (conjunctions.Count > 1)
                return conjunctions.All(x => IsTrue(EvaluateCondition(x)));
            List<string> unequal = SplitTopLevel(expression, "!=");
            // Only a split into exactly two parts counts as a comparison.
            if (unequal.Count == 2)
                return !AreEqual(EvaluateCondition(unequal[0]), EvaluateCondition(unequal[1]));
            List<string> equal = SplitTopLevel(expression, "==");
            if (equal.Count == 2)
                return AreEqual(EvaluateCondition(equal[0]), EvaluateCondition(equal[1]));
            // Comparisons were split off before this check, so !a == b compares !a with b.
            if (expression.StartsWith("!"))
                return !IsTrue(EvaluateCondition(expression.Substring(1)));
            if (expression.StartsWith("Not "))
                return !IsTrue(EvaluateCondition(expression.Substring(4)));
            // Enclosing brackets are removed and the inside is evaluated again from the top.
            if (expression.StartsWith("(") && expression.EndsWith(")") && SplitTopLevel(expression.Substring(1, expression.Length - 2), ")").Count == 1)
                return EvaluateCondition(expression.Substring(1, expression.Length - 2));
            // What is left is a single chain such as Element.Name, or a literal.
            return EvaluateChain(new CommandWithParameters(expression));
        }

        /// <summary>
        /// Evaluates a chain of prefixes from its first one on.
        /// </summary>
        public object EvaluateChain(CommandWithParameters command)
        {
            string first = command.FirstPrefix;
            // An empty expression gives null rather than an error.
            if (first == null)
                return null;
            // Literals are checked before variables, and only for a prefix without brackets; a
            // variable named True or 5 is never reached by name.
            if (command.Parameters.Count == 0 && TryGetLiteral(first, out object literal))
                return literal;

            object value;
            CommandWithParameters rest;
            // The first prefix is looked up in order: literal, variable, template setting, global
            // command, and finally a command of Element, or of Context when Element is null or
            // unset.
            if (command.Parameters.Count == 0 && variables.TryGetValue(first, out value))
            {
                rest = command.GetWithoutFirstPrefix();
            }
            else if (command.Parameters.Count == 0 && TemplateSettings.Any(x => x.Name == first))
            {
                // A setting gives its stored value as it is, without converting it.
                value = TemplateSettings.First(x => x.Name == first).Value;
                rest = command.GetWithoutFirstPrefix();
            }
            else
            {
                EvaluationResult result = EvaluateGlobalCommand(command);
                if (!result.IsEvaluated)
                {
                    variables.TryGetValue("Context", out object context);
                    variables.TryGetValue("Element", out object element);
                    // This fallback lets a template write Name in place of Element.Name.
                    result = EvaluateCommandOn(element ?? context, command);
                }
                // Neither the global commands nor the element knew the first prefix, so the whole
                // chain fails.
                if (!result.IsEvaluated)
                    throw new TemplateEvaluationException("Unknown command " + first);
                value = result.Value;
                rest = result.RemainingCommand;
            }

            // Each step consumes one prefix and returns the rest, and the loop ends when the chain
            // is used up. Element.Attributes.Count takes one variable lookup, then two steps here.
            while (rest.FirstPrefix != null)
            {
                EvaluationResult result = EvaluateCommandOn(value, rest);
                if (!result.IsEvaluated)
                    throw new TemplateEvaluationException("Unknown command " + rest.FirstPrefix + " of " + (value?.GetType().Name ?? "null"));
                value = result.Value;
                rest = result.RemainingCommand;
            }
            return value;
        }

        /// <summary>
        /// A parameter's value: a quoted text as it is, anything else evaluated.
        /// </summary>
        public object GetParameterValue(CommandWithParameters command, int index)
        {
            // Returns null when the command has fewer parameters than index + 1.
            string parameter = command.TryGetParameter(index);
            if (parameter == null)
                return null;
            // Length >= 2 excludes a lone quote, which both starts and ends with '"'. Unquoted
            // parameters, including names and numbers, go through EvaluateCondition, so a
            // parameter may be a full expression.
            if (parameter.StartsWith("\"") && parameter.EndsWith("\"") && parameter.Length >= 2)
                return parameter.Substring(1, parameter.Length - 2);
            return EvaluateCondition(parameter);
        }

        private static bool TryGetLiteral(string text, out object value)
        {
            value = null;
            // The only literals are null, True or true, False or false, a quoted text and a whole
            // number. A number becomes a long under the invariant culture, so -7 gives -7L.
            if (text == "null")
                return true;
            if (text == "True" || text == "true")
            {
                value = true;
                return true;
            }
            if (text == "False" || text == "false")
            {
                value = false;
                return true;
            }
            if (text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\""))
            {
                value = text.Substring(1, text.Length - 2);
                return true;
            }
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number))
            {
                value = number;
                return true;
            }
            return false;
        }

        private static string StripQuotes(string text)
        {
            // Removes a single pair of enclosing quotes; null and unquoted text pass through
            // unchanged.
            if (text != null && text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\""))
                return text.Substring(1, text.Length - 2);
            return text;
        }

        /// <summary>
        /// Values that need no element: texts and counters.
        /// </summary>
        private EvaluationResult EvaluateGlobalCommand(CommandWithParameters command)
        {
            // Starting as NotEvaluated lets an unknown name tell EvaluateChain to try the element
            // next.
            object value = NotEvaluated.Value;
            switch (command.FirstPrefix)
            {
                case "NewLine":
                    value = Environment.NewLine;
                    break;
                case "Tab":
                    value = "\t";
                    break;
                case "Date":
                    // Date and Time use the current culture's short formats, so the written text
                    // depends on the machine's settings.
                    value = DateTime.Now.ToShortDateString();
                    break;
                case "Time":
                    value = DateTime.Now.ToShortTimeString();
                    break;
                case "Language":
                    value = language;
                    break;
                case "Concat":
                    // Each parameter is evaluated, with quoted ones taken literally, and the texts
                    // are joined with no separator: Concat(Name, "_", Index) with Name Foo and
                    // Index 2 gives Foo_2.
                    value = string.Concat(command.Parameters.Select((x, i) => ToText(GetParameterValue(command, i))));
                    break;
                case "NextNumber":
                    // The counter name is the first parameter with its quotes removed but not
                    // evaluated. Every call without a parameter shares one default counter.
                    value = GetNextNumber(command.TryGetStringParameter(0) ?? "");
                    break;
                case "UniqueName":
                    value = GetUniqueName(ToText(GetParameterValue(command, 0)));
                    break;
            }
            // The rest of the chain is returned even when the name was unknown.
            return new EvaluationResult(value, command.GetWithoutFirstPrefix());
        }

        /// <summary>
        /// The lowest number of the counter that no one has taken yet; it is taken.
        /// </summary>
        private long GetNextNumber(string counter)
        {
            // A counter is created on first use and keeps its numbers for the evaluator's
            // lifetime.
            if (!numberCounterReservedNumbers.TryGetValue(counter, out HashSet<long> reserved))
            {
                reserved = new HashSet<long>();
                numberCounterReservedNumbers.Add(counter, reserved);
            }
            // The search starts at 1, so the first three calls on one counter give 1, 2 and 3.
            long number = 1;
            while (reserved.Contains(number))
                number++;
            reserved.Add(number);
            return number;
        }

        /// <summary>
        /// The name, or the name with the lowest number after it that no one has taken yet.
        /// </summary>
        private string GetUniqueName(string name)
        {
            string result = name;
            // Tries the name, then name1, name2 and so on, so the third request for Foo gives
            // Foo2.
            for (int i = 1; uniqueNames.Contains(result); i++)
                result = name + i.ToString(CultureInfo.InvariantCulture);
            // Taken names are shared across all base names: once Foo and Foo1 are taken, a request
            // for Foo1 gives Foo11.
            uniqueNames.Add(result);
            return result;
        }

        /// <summary>
        /// Evaluates the first prefix of <paramref name="command"/> on <paramref name="target"/>.
        /// </summary>
        public EvaluationResult EvaluateCommandOn(object target, CommandWithParameters command)
        {
            EvaluationResult result;
            // Cases are tried in order, so specific model types come before the broad IUmlProperty
            // and IEnumerable cases, and string and Iteration are matched before IEnumerable.
            switch (target)
            {
                case null:
                    // A null target returns at once and skips every fallback below.
                    return new EvaluationResult(NotEvaluated.Value, command.GetWithoutFirstPrefix());
                case string text:
                    result = EvaluateStringCommand(text, command);
                    break;
                case Iteration iteration:
                    result = EvaluateListCommand(iteration.Items.Cast<object>().ToList(), command);
                    break;
                case EnumerationItemField enumerationItem:
                    result = EvaluateEnumerationItemCommand(enumerationItem, command);
                    break;
                case ErdEntityAttribute attribute:
                    result = EvaluateAttributeCommand(attribute, command);
                    break;
                case ErdRelation relation:
                    result = EvaluateErdRelationshipCommand(relation, command);
                    break;
                case ErdEntity entity:
                    result = EvaluateBaseErdEntityCommand(entity, command);
                    break;
                case OperationField operation:
                    result = EvaluateOperationCommand(operation, command);
                    break;
                case OperationParameter parameter:
                    result = EvaluateOperationParameterCommand(parameter, command);
                    break;
                case RuleField rule:
                    result = EvaluateRuleCommand(rule, command);
                    break;
                case UmlType type:
                    result = EvaluateTypeCommand(type, command);
                    break;
                case ChosenTypeParameter typeParameter:
                    result = EvaluateTypeParameterCommand(typeParameter, command);
                    break;
                case IUmlProperty property:
                    result = EvaluatePropertyCommand(property, command);
                    break;
                case IEnumerable items:
                    result = EvaluateListCommand(items.Cast<object>().ToList(), command);
                    break;
                default:
                    result = new EvaluationResult(NotEvaluated.Value, command.GetWithoutFirstPrefix());
                    break;
            }
            // The fallbacks run only while nothing has matched: first the documentation commands
            // for any IDocumentable, then reflection on public members.
            if (!result.IsEvaluated && target is IDocumentable documentable)
                result = EvaluateDocumentableCommand(documentable, command);
            if (!result.IsEvaluated)
                result = EvaluateMember(target, command);
            // a class's parts asked of an element that has none (a loop over every element) give nothing
            if (!result.IsEvaluated && target is IModelElement && (command.FirstPrefix == "Attributes" || command.FirstPrefix == "Operations"))
                result = new EvaluationResult(new Iteration(GetItemVariableName(command), new List<object>(), position), command.GetWithoutFirstPrefix());
            return result;
        }

        /// <summary>
        /// An ERD entity answers as any element does; its attributes iterate as "Attribute".
        /// </summary>
        private EvaluationResult EvaluateBaseErdEntityCommand(ErdEntity entity, CommandWithParameters command)
        {
            if (entity == null)
                return new EvaluationResult(NotEvaluated.Value, command.GetWithoutFirstPrefix());
            // The first parameter, as written, renames the loop variable: Attributes(Column) names
            // it Column.
            if (command.FirstPrefix == "Attributes")
                return new EvaluationResult(new Iteration(command.TryGetParameter(0) ?? "Attribute", entity.Attributes, position), command.GetWithoutFirstPrefix());
            // Any other command is answered as any documented item would answer it.
            return EvaluateDocumentableCommand(entity, command);
        }

        /// <summary>
        /// What every documented item answers: its name, ids, documentation, stereotypes and
        /// tagged values.
        /// </summary>
        private EvaluationResult EvaluateDocumentableCommand(IDocumentable item, CommandWithParameters command)
        {
            // Commands that every IDocumentable answers are tried first. Model-element commands
            // are tried only when none of those matched and the item is an IModelElement.
            object value = NotEvaluated.Value;
            CommandWithParameters remainingCommand = command.GetWithoutFirstPrefix();
            switch (command.FirstPrefix)
            {
                case "Name":
                    // Name goes through the file's name adjustment, while OriginalName gives the
                    // raw name.
                    value = AdjustName(item.Name);
                    break;
                case "OriginalName":
                    value = item.Name;
                    break;
                case "Documentation":
                    // An optional first parameter picks a documentation section by name; its
                    // quotes are removed, but it is not evaluated.
                    value = GetDocumentation(item, command.TryGetStringParameter(0));
                    break;
                case "HtmlDocumentation":
                    value = GetHtmlDocumentation(GetDocumentation(item, command.TryGetStringParameter(0)));
                    break;
                case "HasDocumentation":
                    value = EvaluationHelper.HasDocumentation(item, command.TryGetStringParameter(0));
                    break;
                case "DocumentationLines":
                    // In the Lines variants, the first parameter names the loop variable and the
                    // second names the section.
                    value = new Iteration(command.TryGetParameter(0) ?? "DocumentationLine", GetLines(GetDocumentation(item, command.TryGetStringParameter(1))), position);
                    break;
                case "SimpleHtmlDocumentationLines":
                    value = new Iteration(command.TryGetParameter(0) ?? "DocumentationLine", GetLines(GetSimpleHtmlDocumentation(GetDocumentation(item, command.TryGetStringParameter(1)))), position);
                    break;
                case "PreviousState":
                    value = GetPreviousState(item);
                    break;
            }
            if (!(value is NotEvaluated) || !(item is IModelElement element))
                return new EvaluationResult(value, remainingCommand);

            switch (command.FirstPrefix)
            {
                case "Uid":
                    value = element.Uid;
                    break;
                case "CustomID":
                    value = element.CustomID;
                    break;
                case "FullName":
                    value = element.GetFullName();
                    break;
                case "Owner":
                    value = element.Owner;
                    break;
                case "Stereotypes":
                    // Stereotypes and tagged values are read from ModelElement. Another
                    // IModelElement gives an empty iteration, or false for HasStereotype.
                    value = new Iteration(command.TryGetParameter(0) ?? "Stereotype", (element as ModelElement)?.Stereotypes ?? new List<Stereotype>(), position);
                    break;
                case "HasStereotype":
                    value = (element as ModelElement)?.ContainsStereotypeWithName(ToText(GetParameterValue(command, 0))) ?? false;
                    break;
                case "TaggedValues":
                    value = GetTaggedValuesIteration((element as ModelElement)?.TaggedValues ?? new List<TaggedValue>().AsReadOnly(), position, command);
                    break;
                case "TaggedValue":
                    // The first tagged value with that name, or null when there is none.
                    value = element.GetTaggedValues(ToText(GetParameterValue(command, 0))).FirstOrDefault();
                    break;
                case "HasTaggedValue":
                    value = element.GetTaggedValues(ToText(GetParameterValue(command, 0))).Count > 0;
                    break;
                case "OwnedItems":
                    value = new Iteration(command.TryGetParameter(0) ?? "Item", element.OwnedItems, position);
                    break;
                case "Relations":
                    value = new Iteration(command.TryGetParameter(0) ?? "Relation", element.Relations, position);
                    break;
            }
            return new EvaluationResult(value, remainingCommand);
        }

        private EvaluationResult EvaluateStringCommand(string text, CommandWithParameters command)
        {
            object value = NotEvaluated.Value;
            switch (command.FirstPrefix)
            {
                case "Length":
                    // Length is a long, like number literals, so an == comparison against a number
                    // is settled by Equals.
                    value = (long)text.Length;
                    break;
                case "IsEmpty":
                    value = text.Length == 0;
                    break;
                case "ToUpper":
                    value = text.ToUpperInvariant();
                    break;
                case "ToLower":
                    value = text.ToLowerInvariant();
                    break;
                case "Trim":
                    value = text.Trim();
                    break;
                case "FirstToUpper":
                    // Empty text is returned as it is, since it has no first character to change.
                    value = text.Length == 0 ? text : char.ToUpperInvariant(text[0]) + text.Substring(1);
                    break;
                case "FirstToLower":
                    value = text.Length == 0 ? text : char.ToLowerInvariant(text[0]) + text.Substring(1);
                    break;
                case "Replace":
                    // Both arguments are evaluated, and quoted ones are taken literally.
                    value = text.Replace(ToText(GetParameterValue(command, 0)), ToText(GetParameterValue(command, 1)));
                    break;
                case "StartsWith":
                    value = text.StartsWith(ToText(GetParameterValue(command, 0)), StringComparison.Ordinal);
                    break;
                case "EndsWith":
                    value = text.EndsWith(ToText(GetParameterValue(command, 0)), StringComparison.Ordinal);
                    break;
                case "Contains":
                    value = text.Contains(ToText(GetParameterValue(command, 0)));
                    break;
                case "Lines":
                    // The first parameter can rename the loop variable, which defaults to Line.
                    value = new Iteration(command.TryGetParameter(0) ?? "Line", GetLines(text), position);
                    break;
            }
            return new EvaluationResult(value, command.GetWithoutFirstPrefix());
        }

        private EvaluationResult EvaluateListCommand(List<object> items, CommandWithParameters command)
        {
            object value = NotEvaluated.Value;
            switch (command.FirstPrefix)
            {
                case "Count":
                    value = (long)items.Count;
                    break;
                case "IsEmpty":
                    value = items.Count == 0;
                    break;
                case "Any":
                    value = items.Count > 0;
                    break;
                case "First":
                    // First and Last give null when the list is empty.
                    value = items.FirstOrDefault();
                    break;
                case "Last":
                    value = items.LastOrDefault();
                    break;
                case "Join":
                    // The separator is the first parameter's evaluated text, and each item is
                    // written through ToText.
                    value = string.Join(ToText(GetParameterValue(command, 0)) ?? ", ", items.Select(ToText));
                    break;
            }
            return new EvaluationResult(value, command.GetWithoutFirstPrefix());
        }

        /// <summary>
        /// A command that names a public property (or a method without parameters, or with the
        /// Get prefix) of the value; lists come back as iterations.
        /// </summary>
        private EvaluationResult EvaluateMember(object target, CommandWithParameters command)
        {
            // The rest of the chain is computed first, so it comes back whether or not a member is
            // found.
            CommandWithParameters remainingCommand = command.GetWithoutFirstPrefix();
            if (target == null || command.FirstPrefix == null)
                return new EvaluationResult(NotEvaluated.Value, remainingCommand);
            Type type = target.GetType();
            string name = command.FirstPrefix;
            object value = NotEvaluated.Value;
            // A property is used only when the prefix has no parameters and the property is not an
            // indexer.
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.GetIndexParameters().Length == 0 && command.Parameters.Count == 0)
            {
                value = property.GetValue(target);
            }
            else
            {
                // Otherwise, the arguments are evaluated first. The chosen method is the first
                // public, non-generic instance method, in reflection's order, named X or GetX
                // whose parameter count matches and whose parameter types accept each non-null
                // argument; a null argument fits any parameter.
                object[] arguments = command.Parameters.Select((x, i) => GetParameterValue(command, i)).ToArray();
                MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(x => (x.Name == name || x.Name == "Get" + name) && !x.IsGenericMethod &&
                        x.GetParameters().Length == arguments.Length &&
                        x.GetParameters().Zip(arguments, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
                if (method != null)
                    value = method.Invoke(target, arguments);
            }
            // Any enumerable result except text becomes an iteration, so ForEach, Count and truth
            // tests treat it as a list.
            if (value is IEnumerable items && !(value is string) && !(value is Iteration))
                value = new Iteration(GetItemVariableName(command), items, position);
            return new EvaluationResult(value, remainingCommand);
        }

        /// <summary>
        /// Works like the char splitter in CommandWithParameters, but with a multi-character
        /// separator and trimmed pieces. Quotes and brackets hide separators, so a || (b || c)
        /// gives two parts.
        /// </summary>
        private static List<string> SplitTopLevel(string text, string separator)
        {
            List<string> result = new List<string>();
            bool quoted = false;
            int depth = 0;
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == '(')
                    depth++;
                else if (!quoted && c == ')')
                    depth--;
                else if (!quoted && depth == 0 && string.CompareOrdinal(text, i, separator, 0, separator.Length) == 0)
                {
                    result.Add(text.Substring(start, i - start).Trim());
                    start = i + separator.Length;
                    // Jumps over the rest of the separator so none of its characters are examined
                    // again; the loop's i++ adds the last step.
                    i += separator.Length - 1;
                }
            }
            // The last piece is always added, so text without any separator gives a list of one.
            result.Add(text.Substring(start).Trim());
            return result;
        }

        /// <summary>
        /// False, null, an empty text and an empty list are false; everything else is true.
        /// </summary>
        public static bool IsTrue(object value)
        {
            // Number zero, of either long or int type, is false, as is the text False. The text
            // "0" is true, and a Count of 0 from an empty list is false.
            switch (value)
            {
                case null:
                    return false;
                case bool flag:
                    return flag;
                case string text:
                    return text.Length > 0 && text != "False" && text != "false";
                case long number:
                    return number != 0;
                case int number:
                    return number != 0;
                case Iteration iteration:
                    // An iteration is true once it yields at least one item.
                    return iteration.Items.Cast<object>().Any();
                default:
                    // Any other object, an element for example, is true.
                    return true;
            }
        }

        private static bool AreEqual(object left, object right)
        {
            // null equals only null, so an empty text and null are not equal here, although both
            // are written as empty.
            if (left == null || right == null)
                return left == null && right == null;
            // Values that differ by Equals may still match through their written text: an int
            // Index of 0 equals the long literal 0, and 3L equals "3".
            return Equals(left, right) || ToText(left) == ToText(right);
        }

        /// <summary>
        /// How a value is written: a flag as True or False, a list joined by commas.
        /// </summary>
        public static string ToText(object value)
        {
            switch (value)
            {
                case null:
                    return "";
                case string text:
                    return text;
                case bool flag:
                    // true is written as TemplateSetting.True and false as False.
                    return flag ? TemplateSetting.True : "False";
                case IFormattable formattable:
                    // Numbers and other IFormattable values use the invariant culture, so 1.5 is
                    // written with a dot on every machine.
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                case Iteration iteration:
                    // An iteration is written as its items joined by commas, each through ToText,
                    // so nested lists flatten into one text.
                    return string.Join(", ", iteration.Items.Cast<object>().Select(ToText));
                default:
                    return value.ToString();
            }
        }

        #endregion Expressions

        #region Helpers of the command evaluators

        private string AdjustName(string name)
        {
            return FileSettings.AdjustName(name);
        }

        /// <summary>
        /// Type names are written as the language's type set names them.
        /// </summary>
        private string AdjustTypeName(string typeName)
        {
            return typeName ?? "";
        }

        private string GetVisibilityString(VisibilityType visibility)
        {
            // A null visibility is written as empty text.
            return visibility?.Name ?? "";
        }

        /// <summary>
        /// The text of a documentation section (the main one where no section is named).
        /// </summary>
        private static string GetDocumentation(object item, string sectionName)
        {
            // null and empty section names compare as equal, so a null name selects the unnamed
            // main section; the first match wins.
            ItemDocumentation documentation = (item as IDocumentable)?.Documentations?.FirstOrDefault(x => (x.SectionName ?? "") == (sectionName ?? ""));
            // Missing or empty documentation gives empty text, never null.
            return documentation == null || documentation.IsEmpty ? "" : documentation.Documentation.NativeText;
        }

        /// <summary>
        /// The text as HTML: special characters escaped, line breaks as &lt;br/&gt;.
        /// </summary>
        private static string GetHtmlDocumentation(string text)
        {
            // The text is encoded first and then split and joined with <br/>, so the break tags
            // themselves are not escaped.
            return string.Join("<br/>", GetLines(GetSimpleHtmlDocumentation(text)));
        }

        private static string GetSimpleHtmlDocumentation(string text)
        {
            return WebUtility.HtmlEncode(text ?? "");
        }

        private static List<string> GetLines(string text)
        {
            // Null or empty text gives no lines, so a ForEach over it runs zero times.
            if (string.IsNullOrEmpty(text))
                return new List<string>();
            // CRLF and LF both split lines, so "a\r\nb\n" gives a, b and a final empty line.
            return text.Replace("\r\n", "\n").Split('\n').ToList();
        }

        private static object GetPreviousState(object item)
        {
            // Gives null for an item that does not track changes.
            return (item as IChangeTrackable)?.PreviousState;
        }

        private Iteration GetTaggedValuesIteration(IEnumerable<TaggedValue> taggedValues, int iterationPosition, CommandWithParameters command)
        {
            // The first parameter can rename the loop variable, which defaults to TaggedValue.
            return new Iteration(command.TryGetParameter(0) ?? "TaggedValue", taggedValues, iterationPosition);
        }

        #endregion Helpers of the command evaluators
    }

    /// <summary>
    /// A list that a ForEach walks: its items, the name of the loop variable, and where the loop
    /// stands in the file.
    /// </summary>
    public class Iteration
    {
        public string VariableName { get; }

        public IEnumerable Items { get; }

        public int Position { get; }

        public Iteration(string variableName, IEnumerable items, int position)
        {
            VariableName = variableName;
            // A null list becomes an empty one, so Items can always be enumerated.
            Items = items ?? new List<object>();
            Position = position;
        }

        public override string ToString()
        {
            // Written the way ToText writes an iteration: its items joined by commas.
            return TemplateEvaluator.ToText(this);
        }
    }

    /// <summary>
    /// Checks that the command evaluators share.
    /// </summary>
    public static class EvaluationHelper
    {
        /// <summary>
        /// The parameter's value as text: a quoted text as it is, anything else evaluated by the
        /// evaluator; null when there are fewer.
        /// </summary>
        public static string GetEvaluatedStringParameter(this CommandWithParameters command, TemplateEvaluator evaluator, int index)
        {
            // Returns null when the command has too few parameters. Otherwise the value comes from
            // GetParameterValue, which takes quoted text literally and evaluates anything else.
            return index < command.Parameters.Count ? TemplateEvaluator.ToText(evaluator.GetParameterValue(command, index)) : null;
        }

        /// <summary>
        /// True when the named section (the main one where none is named) holds text.
        /// </summary>
        public static bool HasDocumentation(IDocumentable item, string sectionName)
        {
            // True only when a matching section exists and is not empty; a null item or a null
            // documentation list gives false.
            return item?.Documentations != null && item.Documentations.Any(x => (x.SectionName ?? "") == (sectionName ?? "") && !x.IsEmpty);
        }
    }
}
