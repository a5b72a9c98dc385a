/*
 * Refreshes every model element in the project that has a SourceCodePath tagged value. Elements
 * are grouped first by the first SourceCodeGroup tagged value and then by SourceCodeLanguage.
 * Groups whose key is not a Folder, or whose language id is not found, are skipped. Each remaining
 * group is updated in one importer run targeting its folder.
 */
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodeAnalysis;

namespace ElleRen.Actions.ReverseEngineering;

public class UpdateAllReverseEngineeredElementsAction(CommandContext context)
			: UpdateReverseEngineeringAction(context)
{
	protected override void ProcessUpdate()
	{
		var project = this.Context.Project;
		var modelElements = project.GetAllModelElementsInProject();
		var modelsWithSourceCode = modelElements.Where(x => x.HasTaggedValue("SourceCodePath")).ToList();
		var modelGroups = modelsWithSourceCode.GroupBy(x => x.GetTaggedValues("SourceCodeGroup").FirstOrDefault()).ToList();
		foreach (var modelGroup in modelGroups)
		{
			if (modelGroup.Key is Folder folder)
			{
				var subGroups = modelGroup.ToList().GroupBy(x => x.GetTaggedValueText("SourceCodeLanguage")).ToList();
				foreach (var subGroup in subGroups)
				{
					var language = SourceCodeLanguages.Default.GetLanguageById(subGroup.Key);
					if (language != null)
					{
						var groupSubList = subGroup.ToList();
						this.UpdateElements(language, project, groupSubList, folder);
					}
				}
			}
		}
	}
}
