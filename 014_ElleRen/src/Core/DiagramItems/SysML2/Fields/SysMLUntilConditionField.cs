/*
 * Shows the until condition of a while-loop action usage as a field whose text is that condition.
 * Both display methods read UntilArgument from the wrapped usage, and parsing writes the entered
 * text back to it with no validation and no memento. The copy, save and load overrides only
 * delegate to the base class, so this field adds no data of its own. The field relies on its usage
 * being a SysMLWhileLoopActionUsage.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Utils;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLUntilConditionField : SysMLUsageField
    {
        public const string FieldTypeName = "sysml2-until-condition-field";

        public override string TypeName => FieldTypeName;

        #region Direct Access Properties

        /// <summary>
        /// This is null when Usage is some other kind of usage.
        /// </summary>
        public SysMLWhileLoopActionUsage WhileLoop => Usage as SysMLWhileLoopActionUsage;

        #endregion Direct Access Properties

        #region Constructors and Initialization

        public SysMLUntilConditionField(SysMLWhileLoopActionUsage usage) : base(usage)
        {
        }

        public SysMLUntilConditionField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLUntilConditionField()
        {
        }

        #endregion Constructors and Initialization

        #region Modifying

        /// <summary>
        /// Adds nothing to the base copy.
        /// </summary>
        public override void CopyFrom(BaseField other, bool copyId)
        {
            base.CopyFrom(other, copyId);
        }

        #endregion Modifying

        #region Save and Load from File

        protected override void SaveSysMLFieldData(XmlTextWriter xw, SysMLField sysMLField)
        {
            // No extra XML is written for the condition here.
            base.SaveSysMLFieldData(xw, sysMLField);
        }

        protected override void LoadFromXElement(Project project, XElement elem)
        {
            base.LoadFromXElement(project, elem);
        }
        #endregion Save and Load from File

        #region Texts

        public override string GetFieldDisplayString()
        {
            var sb = new StringBuilder();
            sb.Append(GetFieldPrefix());
            sb.Append(WhileLoop.UntilArgument);
            return sb.ToString();
        }

        public override StructuredString GetFieldText(IConcreteDiagramElement owner)
        {
            var st = new StructuredString();
            // The whole condition is tagged as a single Name part.
            st.Append(WhileLoop.UntilArgument, FieldPartType.Name);
            return st;
        }

        #endregion Texts

        #region Parsing

        private static SysMLField ParseSysMLField(Project project, SysMLUntilConditionField field, string definition)
        {
            // The text is stored exactly as entered, directly on the loop, without an undoable
            // command.
            field.WhileLoop.UntilArgument = definition;
            return field;
        }

        public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;
            ParseSysMLField(project, this, definition);
        }

        public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
        {
            // Every definition is accepted, because ParseIn takes any text as the condition.
            return new FieldParsingCheckResult(this, owner, true);
        }

        #endregion Parsing
    }
}
