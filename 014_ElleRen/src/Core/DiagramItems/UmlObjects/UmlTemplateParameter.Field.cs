using System;
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// The template parameter as a field of its class: shown "name : kind = default value" in the
	/// class's template box, edited in place, documented like the class's other fields. Nothing
	/// can be dropped on it.
	/// </summary>
	public partial class UmlTemplateParameter
	{
		public FieldPartType DefaultFieldPart => FieldPartType.Name;

		ModelElementBase IElementField.OwnerElement
		{
			get { return Owner?.Base; }
			set { Owner = value?.Model as UmlClass; }
		}

		public bool IsFilteredOut { get; set; }

		/// <summary>
		/// A value given to the field is parsed as its text.
		/// </summary>
		public void SetValue(object newValue)
		{
			ParseTemplateParameterIn(Owner?.Project, this, newValue?.ToString() ?? "");
		}

		public string GetActionNameForRepresentingElementSetting(IConcreteDiagramElement element)
		{
			return GetActionNameForRepresentingElementSetting(element?.ModelElement);
		}

		public string GetActionNameForRepresentingElementSetting(IModelElement element)
		{
			return "Set " + element?.Name + " as " + Name;
		}

		public bool CanBeElementDroppedToThisField(IConcreteDiagramElement element) => false;

		public bool CanBeElementDroppedToThisField(IModelElement element) => false;

		public bool CanBeFieldDroppedToThisField(IElementField element) => false;

		public DropElementResult DropElementToThisField(IConcreteDiagramElement element) => null;

		public DropElementResult DropElementToThisField(IModelElement element) => null;

		public DropElementResult DropFieldToThisField(IElementField element) => null;

		public List<IModelElement> GetAllReferencedElements() => new List<IModelElement>();

		/// <summary>
		/// A condition names the parameter ("T" or "Name == T"); it holds when the name matches,
		/// case aside.
		/// </summary>
		public bool IsConditionFulfilled(string condition)
		{
			if (string.IsNullOrWhiteSpace(condition)) return true;
			string expected = condition.Contains("==") ? condition.Substring(condition.IndexOf("==") + 2) : condition;
			return string.Equals(expected.Trim().Trim('"'), Name, StringComparison.OrdinalIgnoreCase);
		}

		public Command GetRemoveCommand(bool allowDeleteFromProject)
		{
			return GetRemoveCommand();
		}

		StructuredString IEditableField.GetFieldText(IConcreteDiagramElement owner)
		{
			var text = new StructuredString().Append(Name, FieldPartType.Name);
			if (!string.IsNullOrEmpty(Kind))
				text.Append(" : ", FieldPartType.TypeSeparator).Append(Kind, FieldPartType.Type);
			if (!string.IsNullOrEmpty(DefaultValue))
				text.Append(" = ", FieldPartType.AssignmentSymbol).Append(DefaultValue, FieldPartType.DefaultValue);
			return text;
		}

		/// <summary>
		/// Every text parses (each part of "name : kind = default" may be left out).
		/// </summary>
		public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
		{
			return new FieldParsingCheckResult(this, owner, true);
		}

		public IEditableField GetCopy(bool deepCopy)
		{
			return GetCopy();
		}

		public void ClearOwner()
		{
			owner = null;
		}

		private NotifyingList<ItemDocumentation> documentations;

		/// <summary>
		/// The documentation sections, reported through the owning class's change notifier.
		/// </summary>
		public NotifyingList<ItemDocumentation> Documentations
		{
			get { return documentations ??= new NotifyingList<ItemDocumentation>(owner, nameof(documentations)); }
			set
			{
				MarkAsChanged();
				documentations = value;
			}
		}

		public IList<string> GetPredefinedDocumentationSections()
		{
			return ItemDocumentation.GetDefaultDocumentationSections();
		}

		public bool IsChangeOf(IChangeTrackable item)
		{
			return IsVersionOf(item);
		}
	}
}
