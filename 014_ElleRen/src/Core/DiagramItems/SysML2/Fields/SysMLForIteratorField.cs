/*
 * Shows the iterator of a for-loop action usage as an editable field with the text "name in
 * sequence". The display methods read the loop variable's name and the sequence argument from the
 * wrapped usage. Parsing works the other way: a regex matches the text, the variable element is
 * found or created in the project, and one combined command sets both values. The memento from
 * that command goes back to the caller so the change can be recorded. Every accessor relies on the
 * usage being a SysMLForLoopActionUsage.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.Utils;
using GarreTix.Common.Commands;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLForIteratorField : SysMLUsageField
    {
        public const string FieldTypeName = "sysml2-for-iterator-field";

        public override string TypeName => FieldTypeName;

        #region Direct Access Properties

        /// <summary>
        /// This is a cast view of Usage and is null when Usage holds some other kind of usage.
        /// </summary>
        public SysMLForLoopActionUsage ForLoopAction => Usage as SysMLForLoopActionUsage;

        #endregion Direct Access Properties

        #region Constructors and Initialization

        public SysMLForIteratorField(SysMLForLoopActionUsage usage) : base(usage)
        {
        }

        public SysMLForIteratorField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLForIteratorField()
        {
        }

        #endregion Constructors and Initialization

        #region Texts

        public override string GetFieldDisplayString()
        {
            var sb = new StringBuilder();
            sb.Append(GetFieldPrefix());
            // If there is no loop variable, nothing is appended here, so the result is the prefix
            // followed by " in items".
            sb.Append(ForLoopAction.LoopVariable?.Name);
            sb.Append(" in ");
            sb.Append(ForLoopAction.SeqArgument);
            return sb.ToString();
        }

        public override StructuredString GetFieldText(IConcreteDiagramElement owner)
        {
            var st = new StructuredString();
            // The variable name is tagged as a Name part and the sequence as a Value part, so the
            // two pieces stay distinguishable in the structured text.
            st.Append(ForLoopAction.LoopVariable?.Name, FieldPartType.Name);
            st.Append(" in ");
            st.Append(ForLoopAction.SeqArgument, FieldPartType.Value);
            return st;
        }

        #endregion Texts

        #region Parsing

        private static SysMLField ParseSysMLField(Project project, SysMLForIteratorField field, string definition, out BasicMemento dependantChangeMemento)
        {
                // The variable part is optional. "i : Int in items" gives Name "i", Type "Int" and
                // Seq "items". "in items" gives an empty Name and Type. Seq is matched lazily, so
                // trailing whitespace is dropped.
                var regex = "^\\s*((?<Name>\\w+)(\\s*:\\s*(?<Type>\\w+))?\\s+)?in\\s+(?<Seq>.+?)\\s*$";
                var match = Regex.Match(definition, regex);
                if (match.Success)
                {
                    var variableName = match.Groups["Name"].Value;
                    var variableType = match.Groups["Type"].Value;
                    var seq = match.Groups["Seq"].Value;
 
                    // The lookup first prefers a usage with the given name and a definition named
                    // after the given type, then falls back to any usage with that name. When no
                    // type was typed, variableType is empty, so the first query only matches
                    // definitions whose names are empty.
                    var variable = (project.FindModelElements(x =>
                        x.Name == variableName && x is ISysMLUsage usage && usage.Definitions.Any(d => d.Name == variableType)).FirstOrDefault()
                        ?? project.FindModelElements(x => x.Name == variableName && x is ISysMLUsage).FirstOrDefault()) as ISysMLUsage;
 
                    var commands = new List<Command>();
                    // When no usage matches, a new part usage is created and the command that adds
                    // it is queued ahead of the iterator command in the same combined command.
                    if (variable == null)
                    {
                        variable = new SysMLPartUsage(project, variableName);
                        commands.Add(new AddModelElementsCommand(project, new List<IModelElement>() { variable }));
                    }
                    commands.Add(new SetForIteratorCommand(field.ForLoopAction, seq, variable));
                    var command = new CombinedCommand("SetForIterator", commands);
                    // The combined command runs here, and the memento built from it is handed out
                    // through the out parameter.
                    command.Execute();
                    var memento = new CommandMemento(command, true);
 
                    dependantChangeMemento = memento;
                    return field;
                }
                else
                {
                    // Text the regex rejects changes nothing and yields no memento.
                    dependantChangeMemento = null;
                    return field;
                }
         }

        public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
        {
            ParseSysMLField(project, this, definition, out dependantChangeMemento);
        }

        /// <summary>
        /// Every definition is reported as parseable. Text that does not match is simply left
        /// unapplied by ParseIn.
        /// </summary>
        public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
        {
            return new FieldParsingCheckResult(this, owner, true);
        }

        #endregion Parsing
    }
}
