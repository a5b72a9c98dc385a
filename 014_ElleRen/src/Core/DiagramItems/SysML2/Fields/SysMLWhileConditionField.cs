/*
 * Shows and edits the condition text of a SysML v2 while-loop action usage. The text itself lives
 * on the loop usage as its WhileArgument, not on the field, and every read or write goes through
 * the WhileLoop property. Parsing stores the entered definition unchanged, and the parsing check
 * accepts any input, so an edit always goes straight into the loop's argument.
 */
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Applications;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Resources;

namespace ElleRen.Core.DiagramItems.SysML2.Fields {
	/// <summary>
	/// Field that represents the while condition for a SysML v2 while loop action usage.
	/// </summary>
	public class SysMLWhileConditionField : SysMLUsageField {

		public const string FieldTypeName = "sysml2-while-condition-field";

		public override string TypeName { get { return FieldTypeName; } }

		public SysMLWhileLoopActionUsage WhileLoop {
			// The "as" cast yields null when the usage is of another kind; the display, text and
			// parse members all read through this property.
			get { return this.Usage as SysMLWhileLoopActionUsage; }
		}

		public SysMLWhileConditionField(SysMLWhileLoopActionUsage usage) : base(usage) {
		}

		public SysMLWhileConditionField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage) {
		}

		public SysMLWhileConditionField() {
		}

		/// <summary>
		/// Copy, save and load only delegate to the base, since the field keeps no state of its own
		/// beyond the usage.
		/// </summary>
		public override void CopyFrom(BaseField other, bool copyId) {
			base.CopyFrom(other, copyId);
		}

		protected override void SaveSysMLFieldData(XmlTextWriter xw, SysMLField sysMLField) {
			base.SaveSysMLFieldData(xw, sysMLField);
		}

		protected override void LoadFromXElement(Project project, XElement elem) {
			base.LoadFromXElement(project, elem);
		}

		public override string GetFieldDisplayString() {
			StringBuilder sb = new StringBuilder();
			// The prefix comes first, so a prefix "while " and the argument "x < 10" give "while x
			// < 10".
			sb.Append(this.GetFieldPrefix());
			sb.Append(this.WhileLoop.WhileArgument);
			return sb.ToString();
		}

		public override StructuredString GetFieldText(IConcreteDiagramElement owner) {
			StructuredString retval = new StructuredString();

			// Unlike the display string, no prefix is added, and the whole argument forms a single
			// part tagged as a name.
			retval.Append(this.WhileLoop.WhileArgument, FieldPartType.Name);
			return retval;
		}

		/// <summary>
		/// Sets the while argument on the while loop from the provided definition string.
		/// </summary>
		private static SysMLField ParseSysMLField(Project project, SysMLWhileConditionField field, string definition) {
			// Use the full definition string as the while condition argument.
			field.WhileLoop.WhileArgument = definition;
			return field;
		}

		public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento) {
			// The change touches no other element, so the caller gets no dependent memento.
			dependantChangeMemento = null;

			// The return value is ignored because the call writes the argument onto this field's
			// own loop.
			ParseSysMLField(project, this, definition);
		}

		public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition) {
			// Every definition passes, so any text is accepted by ParseIn.
			return new FieldParsingCheckResult(this, owner, true);
		}
	}
}
