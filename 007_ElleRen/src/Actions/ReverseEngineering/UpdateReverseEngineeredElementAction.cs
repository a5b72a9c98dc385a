/*
 * Refreshes the first model element whose SourceCodePath tagged value matches the given file,
 * converted to a path relative to the project. The element's stored language and SourceCodeGroup
 * folder drive the shared update, and nothing happens when no element matches.
 */
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodeAnalysis;

namespace ElleRen.Actions.ReverseEngineering;

public class UpdateReverseEngineeredElementAction(CommandContext context, string filename)
			: UpdateReverseEngineeringAction(context)
{
	private readonly string filename = filename;

	protected override void ProcessUpdate()
	{
		var project = this.Context.Project;
		var relativePath = project.GetRelativePath(this.filename);
		var modelElement = project.FindModelElements(x => x.ContainsTaggedValue("SourceCodePath", relativePath, true)).FirstOrDefault();
		if (modelElement is not null)
		{
			string language = modelElement.GetTaggedValueText("SourceCodeLanguage")!;
			var sourceCodeLanguage = SourceCodeLanguages.Default.GetLanguageById(language);
			// A missing group, or one that is not a Folder, passes null despite the Folder type.
			Folder targetFolder = modelElement.GetTaggedValues("SourceCodeGroup").FirstOrDefault() as Folder ?? null!;
			this.UpdateElements(sourceCodeLanguage, project, [modelElement], targetFolder);
		}
	}
}
