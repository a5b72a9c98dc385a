using System.Text;

using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.SysML2.Calculations;
using ElleRen.Core.DiagramItems.SysML2.Connectors;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Items;
using ElleRen.Core.Export;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.EditProtection;
using ElleRen.Core.Projecting.Executing;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Visitors;
using ElleRen.Core.Serialization;
using ElleRen.Core.DiagramItems.Common;
using System.Linq;
using ElleRen.Core.Projecting.Stereotypes;
using System.Text.Json.Serialization.Metadata;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
	/// <summary>
	/// Represents a SysML field that shows the boolean expression of an element.
	/// </summary>
	public class SysMLExpressionField : SysMLField
	{
		public const string FieldTypeName = "sysml2-expression-field";
		/// <summary>
		/// The type name.
		/// </summary>
		public override string TypeName
		{
			get
			{
				return FieldTypeName;
			}
		}
		/// <summary>
		/// Gets the calculation reference.
		/// </summary>
		/// <value>The calculation.</value>
		public ISysMLElementWithBooleanExpression Calculation
		{
			get
			{
				return ModelElement as ISysMLElementWithBooleanExpression;
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLExpressionField"/> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public SysMLExpressionField(ISysMLElementWithBooleanExpression element)
			: base(element)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLExpressionField"/> class.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="deepCopyUsage">Determines if a deep copy of the usage is made.</param>
		public SysMLExpressionField(SysMLField field, bool deepCopyUsage)
			: base(field, deepCopyUsage)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLExpressionField"/> class.
		/// </summary>
		public SysMLExpressionField() :
			base()
		{
		}

		#region Methods
		/// <summary>
		/// Gets the field display string. This value represents the displayed value of the field in an diagram.
		/// </summary>
		/// <returns></returns>
		public override string GetFieldDisplayString()
		{
			StringBuilder retval = new StringBuilder();

			// Calculation is the model element cast to ISysMLElementWithBooleanExpression. If the
			// element does not implement that interface, the cast yields null and this line
			// throws.
			retval.Append(Calculation.BooleanExpression);

			return retval.ToString();
		}

		/// <summary>
		/// Gets the field text.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <returns></returns>
		public override StructuredString GetFieldText(IConcreteDiagramElement owner)
		{
			StructuredString retval = new StructuredString();

			// The whole expression is tagged as the name part, so it is styled like a name in the
			// diagram.
			retval.Append(Calculation.BooleanExpression, FieldPartType.Name);

			return retval;
		}

		/// <summary>
		/// Parses the SysML field in the specified entity.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <param name="field">The entity.</param>
		/// <param name="definition">The definition.</param>
		/// <returns>The SysML field.</returns>
		private static SysMLField ParseSysMLField(Project project, SysMLExpressionField field, string definition)
		{
			// The edit text replaces the expression as it is, with no trimming and no syntax
			// check. An empty edit clears the expression.
			field.Calculation.BooleanExpression = definition;
			return field;
		}

		public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
		{
			dependantChangeMemento = null;
			// No dependant memento is produced, so the out value is always null.
			ParseSysMLField(project, this, definition);
		}

		public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
		{
			// Every definition is reported as parseable, because any text is accepted as an
			// expression.
			return new FieldParsingCheckResult(this, owner, true);
		}

		#endregion
	}
}
