using System;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Styles;
using System.Text.RegularExpressions;
using ElleRen.Core.Projecting.ModelExchange;
using ElleRen.Core.Commands.Mementos;
using System.Linq;
using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
	/// <summary>
	/// This represents an enumeration item field for SysML diagrams.
	/// </summary>
	[Serializable]
	public class SysMLEnumerationItemField : SysMLUsageField
		, IMovableField, IElementField, IRemovableField, IDocumentable, IChangeTrackable, INamedItem, INamedField, IIdentifiableProjectItem, IProjectOwned
		, IIdentifiable, ICompartmentField, IStyleable, IEditableField, IBindableFromProject, ITaggedValuable
	{
		public const string FieldTypeName = "sysml2-enumeration-item";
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
		/// Gets or sets the owner.
		/// </summary>
		/// <value>The owner.</value>
		public new SysMLEnumerationDefinition Owner
		{
			get
			{
				return (SysMLEnumerationDefinition)base.Owner;
			}
			set
			{
				base.Owner = value;
			}
		}

		public void ClearOwner()
		{
			base.Owner = null;
		}

		/// <summary>
		/// Gets or sets the enumeration usage.
		/// </summary>
		/// <value>The enumeration usage.</value>
		[Comparable]
		[ModelPart]
		public SysMLEnumerationUsage EnumerationUsage
		{
			get
			{
				return ModelElement as SysMLEnumerationUsage;
			}
			set
			{
				// A locked field or an identical element leaves the model untouched and raises no
				// change notification.
				if (ModelElement != value && !IsLocked())
				{
					// The field is marked as changed before the element is replaced, so change
					// tracking records the edit before listeners are notified.
					this.MarkAsChanged();
					ModelElement = value;
					OnPropertyChanged(value, "EnumerationUsage");
				}
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLEnumerationItemField"/> class.
		/// </summary>
		internal SysMLEnumerationItemField()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLEnumerationItemField"/> class.
		/// </summary>
		/// <param name="usage">The usage.</param>
		public SysMLEnumerationItemField(SysMLEnumerationUsage usage)
			: base(usage)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLEnumerationItemField"/> class.
		/// Creates a deep copy.
		/// </summary>
		/// <param name="enumerationItem">The enumeration item.</param>
		public SysMLEnumerationItemField(SysMLEnumerationItemField enumerationItem)
		{
			CopyFrom(enumerationItem, true);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SysMLEnumerationItemField"/> class.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="deepCopyUsage">Determines if a deep copy of the usage is made.</param>
		public SysMLEnumerationItemField(SysMLField field, bool deepCopyUsage)
			: base(field, deepCopyUsage)
		{
		}
		/// <summary>
		/// Copies from the specified field.
		/// </summary>
		/// <param name="other">The field.</param>
		/// <param name="copyId">if set to <c>true</c> the ids will be copied.</param>
		public override void CopyFrom(BaseField other, bool copyId)
		{
			base.CopyFrom(other, copyId);
		}
		/// <summary>
		/// Gets the field display string. This value represents the displayed value of the field in an diagram.
		/// </summary>
		/// <returns></returns>
		public override string GetFieldDisplayString()
		{
			StructuredString enumerationItemString = GetEnumerationItemString();
			return enumerationItemString.ToString();
		}
		
		/// <summary>
		/// Creates the edit string that can be used in a item edit textbox.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StructuredString enumerationItemString = GetEnumerationItemString();
			return enumerationItemString.ToString();
		}

		/// <summary>
		/// Parses the enumeration item in the specified entity.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <param name="enumerationItem">The entity.</param>
		/// <param name="text">The definition.</param>
		/// <returns>The SysML model element.</returns>
		public static SysMLEnumerationItemField ParseEnumerationItemIn(Project project, SysMLEnumerationItemField enumerationItem, string text)
		{

			// The pattern always matches, even on empty text, because every group is optional. For
			// "«a, b» Red = 3" it yields Stereotypes "a, b", Name "Red" and Value "3". A
			// stereotype list cannot contain '>' or '»', and the name stops at the first '=', so
			// everything after that sign belongs to the value.
			Regex regex = new Regex(@"((<<|«)(?<Stereotypes>[^>»]*)(>>|»))?\s*(?<Name>[^=]*)?=?\s*(?<Value>.*)");
			Match match = regex.Match(text);

			string name = match.Groups["Name"].Value.Trim();
			enumerationItem.Name = name;

			string stereotypesString = match.Groups["Stereotypes"].Value;
			// Both ',' and ';' separate stereotypes. Empty entries are dropped, so "a,,b" gives
			// two stereotypes. The existing stereotypes are cleared first, so the parsed text
			// fully replaces them.
			string[] stereotypeAr = stereotypesString.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
			enumerationItem.ClearStereotypes();
			if (stereotypeAr.Length > 0)
			{
				foreach (string stereotype in stereotypeAr)
				{
					enumerationItem.AddStereotype(stereotype.Trim());
				}
			}

			// The value is trimmed here, while the instance parser keeps the raw text. "Red = 3"
			// therefore stores "3" here but "3" with any surrounding spaces there.
			string value = match.Groups["Value"].Value.Trim();
			enumerationItem.Value = value;

			return enumerationItem;
		}

		/// <summary>
		/// Generates the string for this enumeration item.
		/// </summary>
		/// <returns>StructuredString</returns>
		internal StructuredString GetEnumerationItemString()
		{
			StructuredString enumerationItemString = new StructuredString();
			if (Stereotypes.Count > 0)
			{
				enumerationItemString.Append("«");
				foreach (Stereotype stereotype in Stereotypes)
				{
					enumerationItemString.Append(stereotype.ToString(), FieldPartType.Stereotype);
					enumerationItemString.Append(",");
				}
				// This removes the trailing comma added after the last stereotype. It only runs
				// when at least one stereotype was appended, so there is always a comma to drop.
				enumerationItemString.RemoveLast();
				// The trailing space separates the closing guillemet from the name, giving "«a,b»
				// Red". The parser accepts this form back because it skips the whitespace after
				// the closing mark.
				enumerationItemString.Append("» ");
			}
			
			enumerationItemString.Append(Name, FieldPartType.Name);
			
			// An empty value adds no " = " part, so an item with no value shows only its name.
			if (!string.IsNullOrEmpty(Value))
			{
				enumerationItemString.Append(" = ");
				enumerationItemString.Append(Value, FieldPartType.DefaultValue);
			}
			// When both a value and a value reference exist, two " = " parts are appended one
			// after the other.
			if (ValueReference != null)
			{
				enumerationItemString.Append(" = ");
				enumerationItemString.Append(ValueReference.ToString(), FieldPartType.DefaultValue);
			}
			return enumerationItemString;
		}

		public StructuredString GetEditString()
		{
			return GetEnumerationItemString();
		}

		/// <summary>
		/// Binds to instances in the project. This may link associated diagrams.
		/// </summary>
		/// <param name="project"></param>
		/// <returns>True if bound successful otherwise False.</returns>
		public bool BindToEntities(Project project)
		{
			BindAssociatedDiagrams(project);
			return true;
		}

		/// <summary>
		/// Determines whether the specified condition is fulfilled.
		/// </summary>
		/// <param name="condition">The condition.</param>
		/// <returns>
		/// 	<c>true</c> if [is condition fulfilled] otherwise, <c>false</c>.
		/// </returns>
		public override bool IsConditionFulfilled(string condition)
		{
			// Only the condition name "HasSourceCodeLink" is recognised, and it holds only when
			// the "SourceCodePath" tagged value is present. Every other condition name returns
			// false.
			if (condition == "HasSourceCodeLink" && HasTaggedValue("SourceCodePath"))
			{
				return true;
			}
			return false;
		}

		public override void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
		{
			dependantChangeMemento = null;
			// This parses the edit text straight into this field, so it changes the name, the
			// stereotypes and the value. No dependant memento is produced, so the out value is
			// always null.
			ParseSysMLEnumItem(project, this, definition);
		}

		public override FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
		{
			// Every definition is reported as parseable, because the pattern matches any text and
			// never rejects input.
			return new FieldParsingCheckResult(this, owner, true);
		}
		/// <summary>
		/// Parses the SysML field in the specified definition.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <param name="field">The field.</param>
		/// <param name="definition">The definition.</param>
		/// <returns>The SysML field.</returns>
		private static SysMLField ParseSysMLEnumItem(Project project, SysMLEnumerationItemField field, string definition)
		{
			// This is the same pattern as in ParseEnumerationItemIn, so edits and external text
			// split into the same parts. Keep the two patterns identical.
			Regex regex = new Regex(@"((<<|«)(?<Stereotypes>[^>»]*)(>>|»))?\s*(?<Name>[^=]*)?=?\s*(?<Value>.*)");
			Match match = regex.Match(definition);

			string name = match.Groups["Name"].Value.Trim();
			field.Name = name;

			string stereotypesString = match.Groups["Stereotypes"].Value;
			string[] stereotypeAr = stereotypesString.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries);
			field.ClearStereotypes();
			if (stereotypeAr.Length > 0)
			{
				foreach (string stereotype in stereotypeAr)
				{
					field.AddStereotype(stereotype.Trim());
				}
			}

			// Unlike ParseEnumerationItemIn, the value is stored untrimmed, so any trailing
			// whitespace from the edit box is kept.
			string value = match.Groups["Value"].Value;
			field.Value = value;

			return field;
		}
	}
}
