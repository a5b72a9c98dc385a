/*
 * Turns fast-editor text for a UML class into attribute and operation change commands. The base
 * parser reads the text and calls back with each partition's lines; partition 0 becomes attributes
 * and partition 1 operations. Each parsed field is paired with an original field where one can be
 * matched, so its identity carries over; unmatched fields get a null partner. The attribute and
 * operation lists are copied at construction, before any command runs, and serve as the reference
 * for matching.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.FastEditor.ElementParsers
{
	class ClassParser : ElementParser
	{
		/// <summary>
		/// Snapshots taken in the constructor, so later changes to the class do not shift the
		/// positions used for matching.
		/// </summary>
		List<AttributeField> originalAttributes;
		List<OperationField> originalOperations;

		UmlClass Class {	get { return (UmlClass)Element; } }

		public ClassParser(Project project, UmlClass umlClass)
			: base(project, umlClass)
		{
			originalAttributes = new List<AttributeField>(umlClass.Attributes);
			originalOperations = new List<OperationField>(umlClass.Operations);
		}

		public override void Parse(string text)
		{
			base.Parse(text);

			// When the text had no attribute partition, an empty mapping is still added, so a
			// ChangeAttributesCommand is always present.
			if (!Commands.Any(x => x is ChangeAttributesCommand))
			{
				var attributes = new Dictionary<AttributeField, AttributeField>();
				Commands.Add(new ChangeAttributesCommand(Class, attributes));
			}

			if (!Commands.Any(x => x is ChangeOperationsCommand))
			{
				var operations = new Dictionary<OperationField, OperationField>();
				Commands.Add(new ChangeOperationsCommand(Class, operations));
			}
		}

		/// <summary>
		/// Partitions beyond the second are ignored.
		/// </summary>
		public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
		{
			if (partitionIndex == 0)
				ProcessAttributes(texts);
			else if (partitionIndex == 1)
				ProcessOperations(texts);
		}

		private void ProcessOperations(List<string> texts)
		{
			var operations = new Dictionary<OperationField, OperationField>();

			for (int i = 0; i < texts.Count; i++)
			{
				var pair = ProcessOperation(texts[i], i, texts.Count);
				operations.Add(pair.Key, pair.Value);
			}

			Commands.Add(new ChangeOperationsCommand(Class, operations));
		}

		private void ProcessAttributes(List<string> texts)
		{
			var attributes = new Dictionary<AttributeField, AttributeField>();

			for (int i = 0; i < texts.Count; i++)
			{
				var pair = ProcessAttribute(texts[i], i, texts.Count);
				attributes.Add(pair.Key, pair.Value);
			}

			Commands.Add(new ChangeAttributesCommand(Class, attributes));
		}

		/// <summary>
		/// Matching order: same name at the same position first; otherwise, if no current attribute
		/// has the name, a unique name among the originals; otherwise the original at the same
		/// position, but only when the counts agree. Example: originals [a, b] and lines [a, c]
		/// pair a with a, and c with b by position (2 = 2 = 2). With lines [a, c, d], totalCount is
		/// 3, so c and d get null.
		/// </summary>
		private KeyValuePair<AttributeField, AttributeField> ProcessAttribute(string text, int index, int totalCount)
		{
			var parsedAttribute = AttributeField.ParseAttribute(Project, text);
			AttributeField comparableAttribute = null;
			if (index < originalAttributes.Count && originalAttributes[index].Name == parsedAttribute.Name)
			{
				comparableAttribute = originalAttributes[index]; // чтобы сохранился id
			}
			else if (Class.Attributes.Count(x => x.Name == parsedAttribute.Name) == 0)
			{
				// чтобы сохранился id при переименовании
				if (originalAttributes.Count(x => x.Name == parsedAttribute.Name) == 1) 
					comparableAttribute = originalAttributes.FirstOrDefault(x => x.Name == parsedAttribute.Name);

				// чтобы сохранился id при ремонтировании
				else if (Class.Attributes.Count == originalAttributes.Count && totalCount == Class.Attributes.Count)
					comparableAttribute = originalAttributes[index];
			}

			return new KeyValuePair<AttributeField, AttributeField>(parsedAttribute, comparableAttribute);
		}

		private void ParseStereotypes(string stereotypesString, IStereotypableElement stereotypable)
		{
			var stereotypes = new List<Stereotype>();
			if (stereotypesString.Length > 4)
			{
				stereotypesString = stereotypesString.Substring(2, stereotypesString.Length - 4);
				var names = stereotypesString.Split(new string[] { ",", ";" }, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (var name in names)
					stereotypes.Add(name.Trim());
			}

			stereotypable.ClearStereotypes();
			stereotypable.AddStereotypes(stereotypes);
		}

		/// <summary>
		/// Same matching rules as ProcessAttribute, applied to operations.
		/// </summary>
		private KeyValuePair<OperationField, OperationField> ProcessOperation(string text, int index, int totalCount)
		{
			var parsedOperation = OperationField.ParseOperation(Project, text);
			OperationField comparableOperation = null;
			if (index < originalOperations.Count && originalOperations[index].Name == parsedOperation.Name)
			{
				comparableOperation = originalOperations[index]; // чтобы сохранился id
			}
			else if (Class.Operations.Count(x => x.Name == parsedOperation.Name) == 0)
			{
				// чтобы сохранился id при переименовании
				if (originalOperations.Count(x => x.Name == parsedOperation.Name) == 1)
					comparableOperation = originalOperations.FirstOrDefault(x => x.Name == parsedOperation.Name);

				// чтобы сохранился id при ремонтировании
				else if (Class.Operations.Count == originalOperations.Count && totalCount == Class.Operations.Count)
					comparableOperation = originalOperations[index];
			}

			return new KeyValuePair<OperationField, OperationField>(parsedOperation, comparableOperation);
		}

	}
}
