/*
 * Builds the command that adds a new empty document, either to the project itself or to the
 * processor's context folder. BuildCommand creates the document with a default A4-sized page and
 * lets subclasses change it through ProcessDocument. For folder documents it also navigates to the
 * document before returning the command. The returned command carries a callback that forwards its
 * result to ProcessCallback, as HasCallback announces.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using TextStyle = GarreTix.Common.TextRendering.TextStyle;
using LengthUnit = GarreTix.Common.Geometry.LengthUnit;

namespace ElleRen.Actions.Project;

public class AddDocumentAction : CommandBuilderAction
{
	private bool isProjectDocument;

	private string? documentName;

	public override bool HasCallback => true;

	public AddDocumentAction(CommandContext context, bool isProjectDocument, string? name = null)
		: base(context)
	{
		this.isProjectDocument = isProjectDocument;
		documentName = name;
	}

	public override Command BuildCommand()
	{
		Folder? folder = null;
		if (!isProjectDocument)
		{
			// The folder is fetched or created only for non-project documents. A null folder later
			// selects AddProjectDocumentCommand.
			folder = base.Context.Processor.GetOrCreateContextFolder();
		}
		// An explicit name wins. Otherwise the project supplies a default document name.
		SimDocument document = CreateNewEmptyDocument(documentName ?? base.Context.Project.GetDefaultNameForDocument());
		ProcessDocument(document);
		if (!isProjectDocument)
		{
			// Navigation happens while the command is being built, before it is executed.
			base.Context.Processor.Navigate(document);
		}
		if (folder == null)
		{
			return new AddProjectDocumentCommand(document, base.Context.Project)
			{
				Callback = CommandCallback
			};
		}
		return new AddDocumentCommand(document, folder)
		{
			Callback = CommandCallback
		};
	}

	private void CommandCallback(object result)
	{
		ProcessCallback(result);
	}

	/// <summary>
	/// Empty hook for subclasses. It runs after the document is created and before navigation and
	/// command creation.
	/// </summary>
	protected virtual void ProcessDocument(SimDocument document)
	{
	}

	private SimDocument CreateNewEmptyDocument(string name)
	{
		FormattedText text = new FormattedText
		{
			DefaultStyle = new TextStyle(Settings.Default.DocumentationFont, Color.Black)
		};
		SimDocument simDocument = new SimDocument(name, text);
		simDocument.Text.Definition = new DocumentDefinition();
		Section section = new Section(simDocument.Text);
		// A 21 by 29.7 centimetre page with margins built from 2 and header and footer offsets of
		// 1.5.
		section.DefaultPage = new DefinitionPage
		{
			Size = new SizeF(21f, 29.7f),
			FooterOffset = 1.5f,
			HeaderOffset = 1.5f,
			Margins = new Margins(2f),
			Unit = LengthUnit.Centimeter
		};
		simDocument.Text.Definition.Sections.Add(section);
		return simDocument;
	}
}
