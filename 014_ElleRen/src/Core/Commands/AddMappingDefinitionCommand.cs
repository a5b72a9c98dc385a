using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Core.Projecting.SourceCodeAnalysis;

namespace ElleRen.Core.Commands
{
    /// <summary>Keeps a mapping definition in a folder; undo takes it out again.</summary>
    public class AddMappingDefinitionCommand(Folder folder, MappingDefinition definition)
        : FolderListCommand<MappingDefinition>(definition, folder, true, x => x.MappingDefinitions)
    {
        protected override void SetParent(MappingDefinition item, Folder folder)
        {
            item.ParentFolder = folder;
        }
    }

    /// <summary>Takes a mapping definition out of the folder that holds it; undo puts it back.</summary>
    public class DeleteMappingDefinitionCommand(MappingDefinition definition)
        : FolderListCommand<MappingDefinition>(definition, definition.ParentFolder, false, x => x.MappingDefinitions)
    {
        protected override void SetParent(MappingDefinition item, Folder folder)
        {
            item.ParentFolder = folder;
        }
    }

    /// <summary>Keeps a source code analysis in a folder; undo takes it out again.</summary>
    public class AddSourceCodeAnalysisSessionCommand(Folder folder, SourceCodeAnalysisSession session)
        : FolderListCommand<SourceCodeAnalysisSession>(session, folder, true, x => x.SourceCodeAnalysisSessions);
}
