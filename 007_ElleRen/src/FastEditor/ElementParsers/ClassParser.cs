/*
 * Turns the edited text of a UML class into commands that replace its attribute and operation
 * lists. Both lists are copied when the parser is built, and each parsed line is matched to one of
 * those copies. A matched member is copied and has the text re-applied, so its other settings
 * carry over, while an unmatched line becomes a new member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementParsers;
internal class ClassParser : ElementParser
{
	/// <summary>
	/// Copies taken at construction, so later changes to the class's own lists do not alter what
	/// the lines are matched against.
	/// </summary>
	private List<AttributeField> originalAttributes;
	private List<OperationField> originalOperations;

	private UmlClass Class => (UmlClass)Element;

	public ClassParser(Project project, UmlClass umlClass) : base(project, umlClass)
	{
		originalAttributes = new List<AttributeField>(umlClass.Attributes);
		originalOperations = new List<OperationField>(umlClass.Operations);
	}

	public override void Parse(string text)
	{
		base.Parse(text);
		// With no attribute partition in the text, an empty mapping is still queued; operations
		// are handled the same way below.
		if (!Commands.Any(x => x is ChangeAttributesCommand))
		{
			Dictionary<AttributeField, AttributeField> attributeUpdates = [];
			Commands.Add(new ChangeAttributesCommand(Class, attributeUpdates));
		}
		if (!Commands.Any(x => x is ChangeOperationsCommand))
		{
			Dictionary<OperationField, OperationField> opUpdates = [];
			Commands.Add(new ChangeOperationsCommand(Class, opUpdates));
		}
	}

	public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
	{
		switch (partitionIndex)
		{
			case 0:
				ProcessAttributes(texts);
				break;
			case 1:
				ProcessOperations(texts);
				break;
		}
	}

	private void ProcessOperations(List<string> texts)
	{
		Dictionary<OperationField, OperationField> opUpdates = [];
		for (int i = 0; i < texts.Count; i++)
		{
			KeyValuePair<OperationField, OperationField> parsedOp = ProcessOperation(texts[i], i, texts.Count);
			opUpdates.Add(parsedOp.Key, parsedOp.Value);
		}
		Commands.Add(new ChangeOperationsCommand(Class, opUpdates));
	}

	private void ProcessAttributes(List<string> texts)
	{
		Dictionary<AttributeField, AttributeField> attributeUpdates = [];
		for (int i = 0; i < texts.Count; i++)
		{
			KeyValuePair<AttributeField, AttributeField> parsedAttribute = ProcessAttribute(texts[i], i, texts.Count);
			attributeUpdates.Add(parsedAttribute.Key, parsedAttribute.Value);
		}
		Commands.Add(new ChangeAttributesCommand(Class, attributeUpdates));
	}

	/// <summary>
	/// Matching order: first the original at the same position if its name equals the parsed name.
	/// Otherwise, and only when the class holds exactly one attribute of that name, the single
	/// original with that name is used; failing that, the original at the same position is used
	/// when the class, the originals and the edited lines all have the same count. Example:
	/// originals [id, name], lines [name, id], and the class still holds one name: position 0 holds
	/// id, so the lone original named name is used.
	/// </summary>
	private KeyValuePair<AttributeField, AttributeField> ProcessAttribute(string text, int index, int totalCount)
	{
		IUmlProperty attribute = UmlProperty.ParseProperty(Project, text);
		AttributeField? originalAttribute = null;
		if (index < this.originalAttributes.Count && this.originalAttributes[index].Name == attribute.Name)
		{
			originalAttribute = this.originalAttributes[index];
		}
		else
		{
			if (((UmlClassifier<ConcreteUmlClass>)Class).Attributes.Count((AttributeField x) => x.Name == attribute.Name) == 1)
			{
				if (originalAttributes.Count((AttributeField x) => x.Name == attribute.Name) == 1)
					originalAttribute = originalAttributes.FirstOrDefault(x => x.Name == attribute.Name);
				else if (((UmlClassifier<ConcreteUmlClass>)Class).Attributes.Count == originalAttributes.Count && totalCount == ((UmlClassifier<ConcreteUmlClass>)Class).Attributes.Count)
					originalAttribute = originalAttributes[index];

			}
		}
		if (originalAttribute != null)
		{
			// The original property is copied and the text parsed into the copy, so settings the
			// text does not state carry over.
			attribute = new UmlProperty(originalAttribute.Property);
			UmlProperty.ParsePartIn(Project, attribute, text);
		}
		// Key is the new field; value is the matched original, or null for an added attribute.
		return new KeyValuePair<AttributeField, AttributeField>(new AttributeField(attribute), originalAttribute);
	}

	/// <summary>
	/// Same matching as ProcessAttribute, applied to operations.
	/// </summary>
	private KeyValuePair<OperationField, OperationField> ProcessOperation(string text, int index, int totalCount)
	{
		OperationField op = OperationField.ParseOperation(Project, text);
		OperationField originalOp = null;
		if (index < this.originalOperations.Count && this.originalOperations[index].Name == op.Name)
		{
			originalOp = this.originalOperations[index];
		}
		else
		{
			if (((UmlClass<ConcreteUmlClass>)Class).Operations.Count((OperationField x) => x.Name == op.Name) == 1)
			{
				if (originalOperations.Count((OperationField x) => x.Name == op.Name) == 1)
					originalOp = originalOperations.FirstOrDefault(x => x.Name == op.Name);
				else if (((UmlClass<ConcreteUmlClass>)Class).Operations.Count == originalOperations.Count && totalCount == ((UmlClass<ConcreteUmlClass>)Class).Operations.Count)
					originalOp = originalOperations[index];
			}
		}
		if (originalOp != null)
		{
			op = new OperationField(originalOp);
			OperationField.ParseOperationIn(Project, op, text);
		}
		return new KeyValuePair<OperationField, OperationField>(op, originalOp);
	}
}
