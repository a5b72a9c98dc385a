/*
 * Generates sequence diagram messages from the source body of an operation. The operation comes
 * from a selected sequence action on the current sequence diagram, or else from a selected
 * operation field, in which case a new sequence diagram is created in the context folder. The
 * longest source body is parsed with its language's method-statement grammar. A generator turns
 * the result into model sequence actions and lifelines, and a builder lays them out. The resulting
 * commands run together as one combined command.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

namespace ElleRen.Actions.ReverseEngineering;

public class ReverseEngineerSequenceMessagesAction(CommandContext context)
			: ApplicationAction(context)
{
	protected override void PerformAction()
	{
		base.PerformAction();

		// This collects the new-diagram command and the build command so that both execute
		// together at the end.
		List<Command> commands = [];

		// Find action and model
		var contextSequenceAction = this.Context.GetSelectedElements().OfType<ConcreteUmlSequenceAction>().FirstOrDefault();
		UmlSequenceDiagram? sequenceDiagram = null;
		OperationField? operation = null;
		if (contextSequenceAction is not null
			&& this.Context.Diagram is UmlSequenceDiagram ucsd)
		{
			sequenceDiagram = ucsd;
			operation = contextSequenceAction.ModelElement.MessageOperation;
		}

		// Try find operation in selection
		if (operation == null)
		{
			// This is reached when no sequence action was selected or when the selected action has
			// no message operation; in the second case the existing diagram is kept.
			operation = this.Context.GetSelectedFields(true).OfType<OperationField>().FirstOrDefault();
			if (sequenceDiagram == null)
			{
				// A diagram is created here even if no operation is found, and its add command
				// then still runs on its own at the end.
				sequenceDiagram = new UmlSequenceDiagram(this.Context.ContextFolder);
				commands.Add(new AddNewDiagramCommand(this.Context.ContextFolder, sequenceDiagram, false));
			}
		}

		if (operation != null)
		{
			// Get source code
			var languageAndText = operation.SourceCodeBody.OrderByDescending(x => x.Value.Length).FirstOrDefault();
			// This picks the longest body across languages; for example, bodies of length 40 and
			// 120 give the 120-character one. With no bodies, the default pair has a null key and
			// a null value.
			string language = languageAndText.Key;
			string code = languageAndText.Value;
			var definition = SourceCodeLanguages.Default.GetLanguageById(language).MethodStatementsDefinition;
			// Returning here skips everything, including a pending new-diagram command.
			if (definition == null)
				return;

			// Parse source code into file(s)
			var parser = new Parser(definition);
			var parts = parser.Parse(code);

			// Generate model sequence actions
			var generator = new UmlSequenceActionsGenerator(language, this.Context.Project, this.Context.ContextFolder, [new ParsedFile("", parts)]);
			operation ??= contextSequenceAction?.ModelElement?.MessageOperation;
			// The classifier is the model element that contains the operation, searched first
			// among the selected elements and then across the project; the result is null if the
			// match is not a classifier.
			if (operation != null)
				generator.ContextClassifier = (this.Context.GetSelectedElements().Where(x => x.ModelElement.ContainsField(operation)).FirstOrDefault()?.ModelElement
					?? this.Context.Project.FindModelElements(x => x.ContainsField(operation)).FirstOrDefault()) as IUmlClassifier;
			// This is null when the operation came from a selected field rather than a sequence
			// action.
			generator.ContextSequenceAction = contextSequenceAction;
			var group = generator.Generate();
			var createdLifelines = generator.CreatedLifelines;

			// Build diagram
			var builder = new UmlSequenceDiagramBuilder(group, createdLifelines);
			// sequenceDiagram was set in one of the two branches above, but contextSequenceAction
			// may still be null here.
			var command = builder.BuildDiagram(sequenceDiagram!, contextSequenceAction!, operation);
			commands.Add(command);
			// Navigation happens before the combined command executes, so a newly created diagram
			// is opened before it is added to the project.
			this.Context.Processor.Navigate(sequenceDiagram!);
		}

		if (commands.Count > 0)
			this.Context.Project.Execute(new CombinedCommand("ReverseEngineerSequenceMessages", commands));
	}
}
