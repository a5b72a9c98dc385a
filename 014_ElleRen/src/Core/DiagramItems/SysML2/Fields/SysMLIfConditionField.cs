/*
 * Shows the condition of an if-then action as a field whose text is the condition string itself.
 * Both display methods read IfCondition from the wrapped usage. Parsing writes the entered text
 * back verbatim, without validation and without a memento. IfThenAction is a cast that yields null
 * for any other kind of usage, so the field relies on Usage being a SysMLIfThenAction.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Enums;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Utils;
using System.Text;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLIfConditionField : SysMLUsageField
    {
        public const string FieldTypeName = "sysml2-if-condition-field";

        public override string TypeName => FieldTypeName;

        #region Direct Access Properties

        /// <summary>
        /// This is null when Usage is not an if-then action.
        /// </summary>
        public SysMLIfThenAction IfThenAction => Usage as SysMLIfThenAction;

        #endregion Direct Access Properties

        #region Constructors and Initialization

        public SysMLIfConditionField(SysMLIfThenAction usage) : base(usage)
        {
        }

        public SysMLIfConditionField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLIfConditionField()
        {
        }

        #endregion Constructors and Initialization

        #region Texts

        public override string GetFieldDisplayString()
        {
            var sb = new StringBuilder();
            sb.Append(GetFieldPrefix());
            sb.Append(IfThenAction.IfCondition);
            return sb.ToString();
        }

        public override StructuredString GetFieldText(IConcreteDiagramElement owner)
        {
            var st = new StructuredString();
            // The whole condition is tagged as a single Name part.
            st.Append(IfThenAction.IfCondition, FieldPartType.Name);
            return st;
        }

        #endregion Texts

        #region Parsing

        private static SysMLField ParseSysMLField(Project project, SysMLIfConditionField field, string definition)
        {
            // The raw text, including any whitespace, is stored directly on the action. No command
            // is created, so there is no undoable change to return.
            field.IfThenAction.IfCondition = definition;
            return field;
        }

        public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
        {
            // This is set to null up front because the direct assignment below produces no memento
            // to pass back.
            dependantChangeMemento = null;
            ParseSysMLField(project, this, definition);
        }

        public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
        {
            // Success is always reported, which matches ParseIn accepting any text.
            return new FieldParsingCheckResult(this, owner, true);
        }

        #endregion Parsing
    }
}
