using System.Drawing;
using ElleRen.Actions.StyleSets;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Actions.Tools;
using ElleRen.Core.MetaModel;

namespace ElleRen.Actions;

/// <summary>
/// The commands of the program's dialogs, files, help and data sources. Each field is one command
/// definition, registered in the default command catalog under its field name, which is also the
/// name of the ribbon and menu action that runs it.
/// </summary>
public partial class DialogCommandCatalog
{
    public static readonly CommandDefinition NewProject = new(Default, nameof(NewProject), actionFactory: x => new NewProjectAction(x));
    public static readonly CommandDefinition Open = new(Default, nameof(Open), actionFactory: x => new OpenAction(x));
    public static readonly CommandDefinition OpenProject = new(Default, nameof(OpenProject), arguments: new[] { new ArgumentDefinition("FileName", typeof(GarreTixPath)) },
        actionFactory: x => new File.OpenProjectAction(x, x.Argument<GarreTixPath>(0)));
    public static readonly CommandDefinition OpenServerProject = new(Default, nameof(OpenServerProject), actionFactory: x => new OpenServerProjectAction(x));
    public static readonly CommandDefinition DemoVideo = new(Default, nameof(DemoVideo), actionFactory: x => new Help.DemoAction(x));
    public static readonly CommandDefinition OpenExampleProject = new(Default, nameof(OpenExampleProject), actionFactory: x => new Help.OpenExampleProjectAction(x));
    public static readonly CommandDefinition RestoreProjectToOriginalState = new(Default, nameof(RestoreProjectToOriginalState), actionFactory: x => new RestoreProjectToOriginalStateAction(x));
    public static readonly CommandDefinition Save = new(Default, nameof(Save), actionFactory: x => new SaveAction(x));
    public static readonly CommandDefinition SaveAs = new(Default, nameof(SaveAs), actionFactory: x => new SaveAsAction(x));
    public static readonly CommandDefinition SaveProject = new(Default, nameof(SaveProject), actionFactory: x => new SaveProjectAction(x));
    public static readonly CommandDefinition SaveToServerRepository = new(Default, nameof(SaveToServerRepository), actionFactory: x => new SaveToServerRepositoryAction(x));
    public static readonly CommandDefinition CloseProject = new(Default, nameof(CloseProject), actionFactory: x => new CloseProjectAction(x));
    public static readonly CommandDefinition Exit = new(Default, nameof(Exit), actionFactory: x => new ExitAction(x));
    public static readonly CommandDefinition SendByEmail = new(Default, nameof(SendByEmail), actionFactory: x => new SendByEmailAction(x));
    public static readonly CommandDefinition CommitProjectToSvn = new(Default, nameof(CommitProjectToSvn), actionFactory: x => new CommitProjectToSvnAction(x));
    public static readonly CommandDefinition UpdateProjectFromSvn = new(Default, nameof(UpdateProjectFromSvn), actionFactory: x => new UpdateProjectFromSvnAction(x));
    public static readonly CommandDefinition Options = new(Default, nameof(Options), actionFactory: x => new File.OptionsAction(x));
    public static readonly CommandDefinition ProjectProperties = new(Default, nameof(ProjectProperties), actionFactory: x => new Project.ProjectPropertiesAction(x));
    public static readonly CommandDefinition OpenDiagram = new(Default, nameof(OpenDiagram), arguments: new[] { new ArgumentDefinition("DiagramId", typeof(string)) },
        actionFactory: x => new OpenDiagramAction(x, x.Argument<string>(0)));
    public static readonly CommandDefinition OpenFolder = new(Default, nameof(OpenFolder), arguments: new[] { new ArgumentDefinition("FolderId", typeof(string)) },
        actionFactory: x => new OpenFolderAction(x, x.Argument<string>(0)));
    public static readonly CommandDefinition LoginToServer = new(Default, nameof(LoginToServer), actionFactory: x => new File.LoginToServerAction(x));
    public static readonly CommandDefinition AddNestedDiagram = new(Default, nameof(AddNestedDiagram), actionFactory: x => new Diagrams.AddNestedDiagramAction(x));

    /// <summary>
    /// A document of a folder (AddDocument) or of the project (AddProjectDocument), with an
    /// optional name.
    /// </summary>
    public static readonly CommandDefinition AddDocument = new(Default, nameof(AddDocument), arguments: new[] { new ArgumentDefinition("Name", typeof(string), isOptional: true) },
        actionFactory: x => new Project.AddDocumentAction(x, false, x.Argument<string>(0)));
    public static readonly CommandDefinition AddProjectDocument = new(Default, nameof(AddProjectDocument), arguments: new[] { new ArgumentDefinition("Name", typeof(string), isOptional: true) },
        actionFactory: x => new Project.AddDocumentAction(x, true, x.Argument<string>(0)));

    /// <summary>
    /// Index 0 is the template (a file name, a document or a template link) and index 1 tells
    /// whether the document belongs to the project.
    /// </summary>
    public static readonly CommandDefinition AddDocumentByTemplate = new(Default, nameof(AddDocumentByTemplate),
        arguments: new[] { new ArgumentDefinition("Template", typeof(object)), new ArgumentDefinition("IsProjectDocument", typeof(bool)) },
        actionFactory: x => new Project.AddDocumentByTemplateAction(x, x.Argument<bool>(1), x.Argument<object>(0)));
    public static readonly CommandDefinition AddResourceItem = new(Default, nameof(AddResourceItem), actionFactory: x => new Project.AddResourceItemAction(x));
    public static readonly CommandDefinition AliasEditor = new(Default, nameof(AliasEditor), actionFactory: x => new AliasEditorAction(x));
    public static readonly CommandDefinition ImportCustomDiagram = new(Default, nameof(ImportCustomDiagram), actionFactory: x => new global::ElleRen.Actions.CustomDiagrams.ImportCustomDiagramAction(x));
    public static readonly CommandDefinition ReplaceElementModel = new(Default, nameof(ReplaceElementModel), actionFactory: x => new ReplaceElementModelAction(x));
    public static readonly CommandDefinition UpdateReverseEngineeredElement = new(Default, nameof(UpdateReverseEngineeredElement), arguments: new[] { new ArgumentDefinition("FileName", typeof(string)) },
        actionFactory: x => new ReverseEngineering.UpdateReverseEngineeredElementAction(x, x.Argument<string>(0)));
    public static readonly CommandDefinition DeleteSelectedElementsFromProject = new(Default, nameof(DeleteSelectedElementsFromProject), actionFactory: x => new DeleteElementsFromProjectAction(x));
    public static readonly CommandDefinition AddCustomStereotype = new(Default, nameof(AddCustomStereotype), actionFactory: x => new Element.AddCustomStereotypeAction(x));
    public static readonly CommandDefinition AddCustomStereotypeToField = new(Default, nameof(AddCustomStereotypeToField), actionFactory: x => new Field.AddCustomStereotypeAction(x));
    public static readonly CommandDefinition ApplyDesignPattern = new(Default, nameof(ApplyDesignPattern),
        arguments: new[] { new ArgumentDefinition("DesignPattern", typeof(string)), new ArgumentDefinition("Location", typeof(PointF), isOptional: true) },
        actionFactory: x => new Insert.ApplyDesignPatternAction(x, x.Argument<string>(0), x.Argument<PointF?>(1)));

    /// <summary>
    /// The connection with a new element that the diagram offers by default for the selected one.
    /// </summary>
    public static readonly CommandDefinition AutoCreateTransition = new(Default, nameof(AutoCreateTransition), arguments: new[] { new ArgumentDefinition("Transition", typeof(AllowedTransition)) },
        actionFactory: x => new CreateTransitionAction(x, x.Argument<AllowedTransition>(0)));
    public static readonly CommandDefinition RepeatLastTransitionAction = new(Default, nameof(RepeatLastTransitionAction), actionFactory: x => new Actions.RepeatLastTransitionAction(x));
    public static readonly CommandDefinition InsertDefaultElementAction = new(Default, nameof(InsertDefaultElementAction), actionFactory: x => new Core.CommandProcessing.Actions.Tools.InsertDefaultElementAction(x));
    public static readonly CommandDefinition RepeatLastInsertAction = new(Default, nameof(RepeatLastInsertAction), actionFactory: x => new RepeatLastInsertElementAction(x));

    /// <summary>
    /// Dynamic text of an element or diagram, given by its id, inserted into the text being
    /// edited.
    /// </summary>
    public static readonly CommandDefinition InsertDynamicElementName = new(Default, nameof(InsertDynamicElementName), arguments: new[] { new ArgumentDefinition("ElementId", typeof(string)) },
        actionFactory: x => new Format.InsertElementTemplateCommandAction(x, "Name", x.Argument<string>(0)));
    public static readonly CommandDefinition InsertDynamicElementID = new(Default, nameof(InsertDynamicElementID), arguments: new[] { new ArgumentDefinition("ElementId", typeof(string)) },
        actionFactory: x => new Format.InsertElementTemplateCommandAction(x, "Id", x.Argument<string>(0)));
    public static readonly CommandDefinition InsertDynamicElementDocumentation = new(Default, nameof(InsertDynamicElementDocumentation), arguments: new[] { new ArgumentDefinition("ElementId", typeof(string)) },
        actionFactory: x => new Format.InsertElementTemplateCommandAction(x, "Documentation", x.Argument<string>(0)));
    public static readonly CommandDefinition InsertDynamicElementImage = new(Default, nameof(InsertDynamicElementImage), arguments: new[] { new ArgumentDefinition("ElementId", typeof(string)) },
        actionFactory: x => new Format.InsertElementTemplateCommandAction(x, "Image", x.Argument<string>(0)));
    public static readonly CommandDefinition InsertDynamicDiagramName = new(Default, nameof(InsertDynamicDiagramName), arguments: new[] { new ArgumentDefinition("DiagramId", typeof(string)) },
        actionFactory: x => new Format.InsertDiagramTemplateCommandAction(x, "Name", x.Argument<string>(0)));
    public static readonly CommandDefinition InsertDynamicDiagramDocumentation = new(Default, nameof(InsertDynamicDiagramDocumentation), arguments: new[] { new ArgumentDefinition("DiagramId", typeof(string)) },
        actionFactory: x => new Format.InsertDiagramTemplateCommandAction(x, "Documentation", x.Argument<string>(0)));
    public static readonly CommandDefinition InsertDynamicDiagramImage = new(Default, nameof(InsertDynamicDiagramImage), arguments: new[] { new ArgumentDefinition("DiagramId", typeof(string)) },
        actionFactory: x => new Format.InsertDiagramTemplateCommandAction(x, "Image", x.Argument<string>(0)));
    public static readonly CommandDefinition InsertDynamicFolderName = FolderText(nameof(InsertDynamicFolderName), "Name");
    public static readonly CommandDefinition InsertDynamicFolderDescription = FolderText(nameof(InsertDynamicFolderDescription), "Description");
    public static readonly CommandDefinition InsertDynamicFolderDocumentation = FolderText(nameof(InsertDynamicFolderDocumentation), "Documentation");
    public static readonly CommandDefinition InsertDynamicFolderNamespace = FolderText(nameof(InsertDynamicFolderNamespace), "Namespace");
    public static readonly CommandDefinition InsertDynamicFolderSubfolders = FolderText(nameof(InsertDynamicFolderSubfolders), "Subfolders");
    public static readonly CommandDefinition InsertDynamicFolderDiagrams = FolderText(nameof(InsertDynamicFolderDiagrams), "Diagrams");
    public static readonly CommandDefinition InsertDynamicFolderElements = FolderText(nameof(InsertDynamicFolderElements), "Elements");

    public static readonly CommandDefinition ExportProjectToImage = new(Default, nameof(ExportProjectToImage), actionFactory: x => new ExportProjectToImageAction(x));
    public static readonly CommandDefinition ExportProjectToXmi = new(Default, nameof(ExportProjectToXmi), actionFactory: x => new ExportProjectToXmiAction(x));
    public static readonly CommandDefinition ExportCurrentDiagramToXmi = new(Default, nameof(ExportCurrentDiagramToXmi), actionFactory: x => new ExportCurrentDiagramToXmiAction(x));
    public static readonly CommandDefinition ExportProjectToBpmnXml = new(Default, nameof(ExportProjectToBpmnXml), actionFactory: x => new ExportProjectToBpmnXmlAction(x));
    public static readonly CommandDefinition ExportToDrawio = new(Default, nameof(ExportToDrawio), actionFactory: x => new ExportProjectToDrawioAction(x));
    public static readonly CommandDefinition ExportDocumentationToDocx = new(Default, nameof(ExportDocumentationToDocx), actionFactory: x => new Documentation.ExportDocumentationToDocxAction(x));
    public static readonly CommandDefinition ExportDocumentationToHtml = new(Default, nameof(ExportDocumentationToHtml), actionFactory: x => new Documentation.ExportDocumentationToHtmlAction(x));
    public static readonly CommandDefinition ExportDocumentationToOdt = new(Default, nameof(ExportDocumentationToOdt), actionFactory: x => new Documentation.ExportDocumentationToOdtAction(x));
    public static readonly CommandDefinition ExportDocumentationToPdf = new(Default, nameof(ExportDocumentationToPdf), actionFactory: x => new Documentation.ExportDocumentationToPdfAction(x));
    public static readonly CommandDefinition ExportDocumentationToRtf = new(Default, nameof(ExportDocumentationToRtf), actionFactory: x => new Documentation.ExportDocumentationToRtfAction(x));
    public static readonly CommandDefinition ExportDocumentationToTxt = new(Default, nameof(ExportDocumentationToTxt), actionFactory: x => new Documentation.ExportDocumentationToTxtAction(x));

    public static readonly CommandDefinition LoadStyleSet = new(Default, nameof(LoadStyleSet), actionFactory: x => new LoadStyleSetAction(x));
    public static readonly CommandDefinition SaveStyleSet = new(Default, nameof(SaveStyleSet), actionFactory: x => new SaveStyleSetAction(x));
    public static readonly CommandDefinition SaveStyleSetAs = new(Default, nameof(SaveStyleSetAs), actionFactory: x => new SaveStyleSetAction(x, SaveStyleSetAction.SaveMethod.SaveAs));
    public static readonly CommandDefinition ExportStyleSet = new(Default, nameof(ExportStyleSet), actionFactory: x => new SaveStyleSetAction(x, SaveStyleSetAction.SaveMethod.Export));
    public static readonly CommandDefinition StyleSetsManager = new(Default, nameof(StyleSetsManager), actionFactory: x => new ShowStyleSetsManagerAction(x));

    public static readonly CommandDefinition AddDataSource = new(Default, nameof(AddDataSource), actionFactory: x => new DataSources.AddDataSourceAction(x));
    public static readonly CommandDefinition EditDataSource = new(Default, nameof(EditDataSource), actionFactory: x => new DataSources.EditDataSourceAction(x));
    public static readonly CommandDefinition RemoveDataSource = new(Default, nameof(RemoveDataSource), actionFactory: x => new DataSources.RemoveDataSourceAction(x));
    public static readonly CommandDefinition AddDataBinding = new(Default, nameof(AddDataBinding), actionFactory: x => new DataSources.AddDataBindingAction(x));
    public static readonly CommandDefinition EditDataBinding = new(Default, nameof(EditDataBinding), actionFactory: x => new DataSources.EditDataBindingAction(x));
    public static readonly CommandDefinition RemoveDataBinding = new(Default, nameof(RemoveDataBinding), actionFactory: x => new DataSources.RemoveDataBindingAction(x));
    public static readonly CommandDefinition ProcessDataBinding = new(Default, nameof(ProcessDataBinding), actionFactory: x => new DataSources.ProcessDataBindingAction(x));
    public static readonly CommandDefinition ProcessAllDataBindings = new(Default, nameof(ProcessAllDataBindings), actionFactory: x => new DataSources.ProcessAllDataBindingsAction(x));

    /// <summary>
    /// Index 0 is the macro program or the link to it.
    /// </summary>
    public static readonly CommandDefinition RunMacro = new(Default, nameof(RunMacro), arguments: new[] { new ArgumentDefinition("Macro", typeof(object)) },
        actionFactory: x => new global::ElleRen.Actions.Macros.RunMacroAction(x, x.Argument<object>(0)));

    /// <summary>
    /// Index 0 is the report or the link to it.
    /// </summary>
    public static readonly CommandDefinition ShowReport = new(Default, nameof(ShowReport), arguments: new[] { new ArgumentDefinition("Report", typeof(object)) },
        actionFactory: x => new Forms.ShowReportAction(x, x.Argument<object>(0)));

    public static readonly CommandDefinition OnlineHelp = new(Default, nameof(OnlineHelp), actionFactory: x => new Help.OnlineHelpAction(x));
    public static readonly CommandDefinition Website = new(Default, nameof(Website), actionFactory: x => new Help.WebsiteAction(x));
    public static readonly CommandDefinition WhatsNew = new(Default, nameof(WhatsNew), actionFactory: x => new Help.WhatsNewAction(x));
    public static readonly CommandDefinition CheckForUpdates = new(Default, nameof(CheckForUpdates), actionFactory: x => new Help.CheckForUpdatesAction(x));
    public static readonly CommandDefinition SendRequest = new(Default, nameof(SendRequest), actionFactory: x => new Help.SendRequestAction(x));
    public static readonly CommandDefinition LicenseInfo = new(Default, nameof(LicenseInfo), actionFactory: x => new Help.LicenseInfoAction(x));
    public static readonly CommandDefinition ActivateCommercialLicense = new(Default, nameof(ActivateCommercialLicense), actionFactory: x => new Help.ActivateCommercialLicenseAction(x));
    public static readonly CommandDefinition ChangeEdition = new(Default, nameof(ChangeEdition), actionFactory: x => new Help.ChangeEditionAction(x));

    // The ribbon's and menus' actions, each under the name of its action in UIActionCatalog.
    public static readonly CommandDefinition About = new(Default, nameof(About), actionFactory: x => new global::ElleRen.Actions.Help.AboutAction(x));
    public static readonly CommandDefinition AddConstructor = new(Default, nameof(AddConstructor), actionFactory: x => new global::ElleRen.Actions.Field.AddConstructorAction(x));
    public static readonly CommandDefinition AddExistingDiagram = new(Default, nameof(AddExistingDiagram), actionFactory: x => new global::ElleRen.Actions.Diagrams.AddExistingDiagramAction(x));
    public static readonly CommandDefinition AddExistingServerDiagram = new(Default, nameof(AddExistingServerDiagram), actionFactory: x => new global::ElleRen.Actions.Diagrams.AddExistingServerDiagramAction(x));
    public static readonly CommandDefinition AddExternalElement = new(Default, nameof(AddExternalElement), actionFactory: x => new global::ElleRen.Actions.Diagrams.AddExternalElementAction(x));
    public static readonly CommandDefinition AddMappingDefinition = new(Default, nameof(AddMappingDefinition), actionFactory: x => new global::ElleRen.Actions.Tools.AddMappingDefinitionAction(x));
    public static readonly CommandDefinition AddNewDiagram = new(Default, nameof(AddNewDiagram), actionFactory: x => new global::ElleRen.Actions.Diagrams.AddNewDiagramAction(x));
    public static readonly CommandDefinition AddToDrawingLibrary = new(Default, nameof(AddToDrawingLibrary), actionFactory: x => new global::ElleRen.Actions.Element.AddToDrawingLibraryAction(x));
    public static readonly CommandDefinition AddToQuickAccessBar = new(Default, nameof(AddToQuickAccessBar), actionFactory: x => new global::ElleRen.Actions.Window.AddToQuickAccessBarAction(x));
    public static readonly CommandDefinition AliasManager = new(Default, nameof(AliasManager), actionFactory: x => new global::ElleRen.Actions.AliasManagerAction(x));
    public static readonly CommandDefinition AssociateNewDiagram = new(Default, nameof(AssociateNewDiagram), actionFactory: x => new global::ElleRen.Actions.Diagrams.AssociateNewDiagramAction(x));
    public static readonly CommandDefinition CancelNumberedList = new(Default, nameof(CancelNumberedList), actionFactory: x => new global::ElleRen.Actions.Format.CancelNumberedListAction(x));
    public static readonly CommandDefinition ChangeDiagramVersion = new(Default, nameof(ChangeDiagramVersion), actionFactory: x => new global::ElleRen.Actions.Versioning.ChangeDiagramVersionAction(x));
    public static readonly CommandDefinition ClearRecentProjects = new(Default, nameof(ClearRecentProjects), actionFactory: x => new global::ElleRen.Actions.File.ClearRecentProjectsAction(x));
    public static readonly CommandDefinition Close = new(Default, nameof(Close), actionFactory: x => new global::ElleRen.Actions.Tools.CloseAction(x));
    public static readonly CommandDefinition Comparison = new(Default, nameof(Comparison), actionFactory: x => new global::ElleRen.Actions.Tools.ComparisonAction(x));
    public static readonly CommandDefinition ConvertElement = new(Default, nameof(ConvertElement), actionFactory: x => new global::ElleRen.Actions.Diagrams.ConvertElementAction(x));
    public static readonly CommandDefinition CopyAsBitmap = new(Default, nameof(CopyAsBitmap), actionFactory: x => new global::ElleRen.Actions.CopyAsBitmapAction(x));
    public static readonly CommandDefinition CopyAsMetafile = new(Default, nameof(CopyAsMetafile), actionFactory: x => new global::ElleRen.Actions.CopyAsMetafileAction(x));
    public static readonly CommandDefinition CopyDiagramAsBitmap = new(Default, nameof(CopyDiagramAsBitmap), actionFactory: x => new global::ElleRen.Actions.Diagrams.CopyDiagramAsBitmapAction(x));
    public static readonly CommandDefinition CopyDiagramAsMetafile = new(Default, nameof(CopyDiagramAsMetafile), actionFactory: x => new global::ElleRen.Actions.Diagrams.CopyDiagramAsMetafileAction(x));
    public static readonly CommandDefinition CreateDesignPattern = new(Default, nameof(CreateDesignPattern), actionFactory: x => new global::ElleRen.Actions.Tools.CreateDesignPatternAction(x));
    public static readonly CommandDefinition OpenDiagramTemplate = new(Default, nameof(OpenDiagramTemplate), arguments: new[] { new ArgumentDefinition("TemplateId", typeof(string)) },
        actionFactory: x => new OpenDiagramTemplateAction(x, x.Argument<string>(0)));
    public static readonly CommandDefinition CreateDiagramTemplate = new(Default, nameof(CreateDiagramTemplate), actionFactory: x => new global::ElleRen.Actions.Tools.CreateDiagramTemplateAction(x));
    public static readonly CommandDefinition CreateNewDiagramVersion = new(Default, nameof(CreateNewDiagramVersion), actionFactory: x => new global::ElleRen.Actions.Versioning.CreateNewDiagramVersionAction(x));
    public static readonly CommandDefinition CreateNewElementVersion = new(Default, nameof(CreateNewElementVersion), actionFactory: x => new global::ElleRen.Actions.Versioning.CreateNewElementVersionAction(x));
    public static readonly CommandDefinition CreateNewFilter = new(Default, nameof(CreateNewFilter), actionFactory: x => new global::ElleRen.Actions.Filters.CreateNewFilterAction(x));
    public static readonly CommandDefinition CustomDiagramManager = new(Default, nameof(CustomDiagramManager), actionFactory: x => new global::ElleRen.Actions.Tools.CustomDiagramManagerAction(x));
    public static readonly CommandDefinition CustomMove = new(Default, nameof(CustomMove), actionFactory: x => new global::ElleRen.Actions.Arrange.CustomMoveAction(x));
    public static readonly CommandDefinition CustomRotation = new(Default, nameof(CustomRotation), actionFactory: x => new global::ElleRen.Actions.CustomRotationAction(x));
    public static readonly CommandDefinition CustomSize = new(Default, nameof(CustomSize), actionFactory: x => new global::ElleRen.Actions.Arrange.CustomSizeAction(x));
    public static readonly CommandDefinition DatabaseReverseEngineering = new(Default, nameof(DatabaseReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.DatabaseReverseEngineeringAction(x));
    public static readonly CommandDefinition DecreaseFontSize = new(Default, nameof(DecreaseFontSize), actionFactory: x => new global::ElleRen.Actions.UniversalFormatting.DecreaseFontSizeAction(x));
    public static readonly CommandDefinition DeleteTableColumn = new(Default, nameof(DeleteTableColumn), actionFactory: x => new global::ElleRen.Actions.Format.DeleteTableColumnAction(x));
    public static readonly CommandDefinition DeleteTableRow = new(Default, nameof(DeleteTableRow), actionFactory: x => new global::ElleRen.Actions.Format.DeleteTableRowAction(x));
    public static readonly CommandDefinition DeployDatabase = new(Default, nameof(DeployDatabase), actionFactory: x => new global::ElleRen.Actions.Forms.DeployDatabaseAction(x));
    public static readonly CommandDefinition DiagramProperties = new(Default, nameof(DiagramProperties), actionFactory: x => new global::ElleRen.Actions.DiagramPropertiesAction(x));
    public static readonly CommandDefinition DiagramTemplateManager = new(Default, nameof(DiagramTemplateManager), actionFactory: x => new global::ElleRen.Actions.DiagramTemplates.DiagramTemplateManagerAction(x));
    public static readonly CommandDefinition DocumentationTemplates = new(Default, nameof(DocumentationTemplates), actionFactory: x => new global::ElleRen.Actions.Generate.DocumentationTemplatesAction(x));
    public static readonly CommandDefinition DuplicateDiagram = new(Default, nameof(DuplicateDiagram), actionFactory: x => new global::ElleRen.Actions.Diagrams.DuplicateDiagramAction(x));
    public static readonly CommandDefinition EditCurrentMacro = new(Default, nameof(EditCurrentMacro), actionFactory: x => new global::ElleRen.Actions.Macros.EditCurrentMacroAction(x));
    public static readonly CommandDefinition EdmxReverseEngineering = new(Default, nameof(EdmxReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.EdmxReverseEngineeringAction(x));
    public static readonly CommandDefinition ElementDocumentation = new(Default, nameof(ElementDocumentation), actionFactory: x => new global::ElleRen.Actions.ElementDocumentationAction(x));
    public static readonly CommandDefinition ElementProperties = new(Default, nameof(ElementProperties), actionFactory: x => new global::ElleRen.Actions.ElementPropertiesAction(x));
    public static readonly CommandDefinition ElementStyle = new(Default, nameof(ElementStyle), actionFactory: x => new global::ElleRen.Actions.ElementStyleAction(x));
    public static readonly CommandDefinition ElementTaggedValues = new(Default, nameof(ElementTaggedValues), actionFactory: x => new global::ElleRen.Actions.ElementTaggedValuesAction(x));
    public static readonly CommandDefinition ExternalProjectReferences = new(Default, nameof(ExternalProjectReferences), actionFactory: x => new global::ElleRen.Actions.Window.ExternalProjectReferencesAction(x));
    public static readonly CommandDefinition FieldProperties = new(Default, nameof(FieldProperties), actionFactory: x => new global::ElleRen.Actions.Field.FieldPropertiesAction(x));
    public static readonly CommandDefinition FilterManager = new(Default, nameof(FilterManager), actionFactory: x => new global::ElleRen.Actions.Project.FilterManagerAction(x));
    public static readonly CommandDefinition FolderProperties = new(Default, nameof(FolderProperties), actionFactory: x => new global::ElleRen.Actions.Project.FolderPropertiesAction(x));
    public static readonly CommandDefinition Fullscreen = new(Default, nameof(Fullscreen), actionFactory: x => new global::ElleRen.Actions.FullscreenAction(x));
    public static readonly CommandDefinition GenerateDiagramByAI = new(Default, nameof(GenerateDiagramByAI), actionFactory: x => new global::ElleRen.Actions.Forms.GenerateDiagramByAIAction(x));
    public static readonly CommandDefinition GenerateDocumentation = new(Default, nameof(GenerateDocumentation), actionFactory: x => new global::ElleRen.Actions.Forms.GenerateDocumentationAction(x));
    public static readonly CommandDefinition GenerateHierarchyDiagram = new(Default, nameof(GenerateHierarchyDiagram), actionFactory: x => new global::ElleRen.Actions.Forms.GenerateHierarchyDiagramAction(x));
    public static readonly CommandDefinition GenerateInteractiveDocumentation = new(Default, nameof(GenerateInteractiveDocumentation), actionFactory: x => new global::ElleRen.Actions.Forms.GenerateInteractiveDocumentationAction(x));
    public static readonly CommandDefinition GenerateSourceCode = new(Default, nameof(GenerateSourceCode), actionFactory: x => new global::ElleRen.Actions.Forms.GenerateSourceCodeAction(x));
    public static readonly CommandDefinition GenerateUmlDiagram = new(Default, nameof(GenerateUmlDiagram), actionFactory: x => new global::ElleRen.Actions.Forms.GenerateUmlDiagramAction(x));
    public static readonly CommandDefinition GlobalPersons = new(Default, nameof(GlobalPersons), actionFactory: x => new global::ElleRen.Actions.GlobalTaskManagement.GlobalPersonsAction(x));
    public static readonly CommandDefinition GlobalProducts = new(Default, nameof(GlobalProducts), actionFactory: x => new global::ElleRen.Actions.GlobalTaskManagement.GlobalProductsAction(x));
    public static readonly CommandDefinition GlobalSprints = new(Default, nameof(GlobalSprints), actionFactory: x => new global::ElleRen.Actions.GlobalTaskManagement.GlobalSprintsAction(x));
    public static readonly CommandDefinition GlobalTasks = new(Default, nameof(GlobalTasks), actionFactory: x => new global::ElleRen.Actions.GlobalTaskManagement.GlobalTasksAction(x));
    public static readonly CommandDefinition GlobalTeams = new(Default, nameof(GlobalTeams), actionFactory: x => new global::ElleRen.Actions.GlobalTaskManagement.GlobalTeamsAction(x));
    public static readonly CommandDefinition Glossary = new(Default, nameof(Glossary), actionFactory: x => new global::ElleRen.Actions.Project.GlossaryAction(x));
    public static readonly CommandDefinition HighlightChanges = new(Default, nameof(HighlightChanges), actionFactory: x => new global::ElleRen.Actions.HighlightChangesAction(x));
    public static readonly CommandDefinition ImportBpmn = new(Default, nameof(ImportBpmn), actionFactory: x => new global::ElleRen.Actions.ImportBpmnAction(x));
    public static readonly CommandDefinition ImportDrawio = new(Default, nameof(ImportDrawio), actionFactory: x => new global::ElleRen.Actions.ImportDrawioAction(x));
    public static readonly CommandDefinition ImportXmi = new(Default, nameof(ImportXmi), actionFactory: x => new global::ElleRen.Actions.ImportXmiAction(x));
    public static readonly CommandDefinition IncreaseFontSize = new(Default, nameof(IncreaseFontSize), actionFactory: x => new global::ElleRen.Actions.UniversalFormatting.IncreaseFontSizeAction(x));
    public static readonly CommandDefinition InsertDesignPattern = new(Default, nameof(InsertDesignPattern), actionFactory: x => new global::ElleRen.Actions.Insert.InsertDesignPatternAction(x));
    public static readonly CommandDefinition InsertElement = new(Default, nameof(InsertElement), actionFactory: x => new global::ElleRen.Core.CommandProcessing.Actions.Tools.InsertElementAction(x));
    public static readonly CommandDefinition InsertLink = new(Default, nameof(InsertLink), actionFactory: x => new global::ElleRen.Actions.Format.InsertLinkAction(x));
    public static readonly CommandDefinition InsertPicture = new(Default, nameof(InsertPicture), actionFactory: x => new global::ElleRen.Actions.Insert.InsertPictureAction(x));
    public static readonly CommandDefinition InsertPictureToText = new(Default, nameof(InsertPictureToText), actionFactory: x => new global::ElleRen.Actions.Format.InsertPictureToTextAction(x));
    public static readonly CommandDefinition InsertTextBox = new(Default, nameof(InsertTextBox), actionFactory: x => new global::ElleRen.Actions.Insert.InsertTextBoxAction(x));
    public static readonly CommandDefinition JsonReverseEngineering = new(Default, nameof(JsonReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.JsonReverseEngineeringAction(x));
    public static readonly CommandDefinition JsonSchemaReverseEngineering = new(Default, nameof(JsonSchemaReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.JsonSchemaReverseEngineeringAction(x));
    public static readonly CommandDefinition MacroManagement = new(Default, nameof(MacroManagement), actionFactory: x => new global::ElleRen.Actions.Macros.MacroManagementAction(x));
    public static readonly CommandDefinition ModelVersionManager = new(Default, nameof(ModelVersionManager), actionFactory: x => new global::ElleRen.Actions.Versioning.ModelVersionManagerAction(x));
    public static readonly CommandDefinition MoveToNextTabGroup = new(Default, nameof(MoveToNextTabGroup), actionFactory: x => new global::ElleRen.Actions.Tools.MoveToNextTabGroupAction(x));
    public static readonly CommandDefinition MoveToPreviousTabGroup = new(Default, nameof(MoveToPreviousTabGroup), actionFactory: x => new global::ElleRen.Actions.Tools.MoveToPreviousTabGroupAction(x));
    public static readonly CommandDefinition NavigateToFieldSourceCode = new(Default, nameof(NavigateToFieldSourceCode), actionFactory: x => new global::ElleRen.Actions.NavigateToFieldSourceCodeAction(x));
    public static readonly CommandDefinition NetFrameworkReverseEngineering = new(Default, nameof(NetFrameworkReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.NetFrameworkReverseEngineeringAction(x));
    public static readonly CommandDefinition NewHorizontalTabGroup = new(Default, nameof(NewHorizontalTabGroup), actionFactory: x => new global::ElleRen.Actions.Tools.NewHorizontalTabGroupAction(x));
    public static readonly CommandDefinition NewProjectFromCode = new(Default, nameof(NewProjectFromCode), actionFactory: x => new global::ElleRen.Actions.NewProjectFromCodeAction(x));
    public static readonly CommandDefinition NewProjectFromDatabase = new(Default, nameof(NewProjectFromDatabase), actionFactory: x => new global::ElleRen.Actions.NewProjectFromDatabaseAction(x));
    public static readonly CommandDefinition NewProjectFromXmi = new(Default, nameof(NewProjectFromXmi), actionFactory: x => new global::ElleRen.Actions.NewProjectFromXmiAction(x));
    public static readonly CommandDefinition NewQuickDiagram = new(Default, nameof(NewQuickDiagram), actionFactory: x => new global::ElleRen.Actions.NewQuickDiagramAction(x));
    public static readonly CommandDefinition NewVerticalTabGroup = new(Default, nameof(NewVerticalTabGroup), actionFactory: x => new global::ElleRen.Actions.Tools.NewVerticalTabGroupAction(x));
    public static readonly CommandDefinition OpenApiReverseEngineering = new(Default, nameof(OpenApiReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.OpenApiReverseEngineeringAction(x));
    public static readonly CommandDefinition PageFormat = new(Default, nameof(PageFormat), actionFactory: x => new global::ElleRen.Actions.Format.PageFormatAction(x));
    public static readonly CommandDefinition Paste = new(Default, nameof(Paste), actionFactory: x => new global::ElleRen.Actions.PasteAction(x));
    public static readonly CommandDefinition Persons = new(Default, nameof(Persons), actionFactory: x => new global::ElleRen.Actions.Project.PersonsAction(x));
    public static readonly CommandDefinition Print = new(Default, nameof(Print), actionFactory: x => new global::ElleRen.Actions.PrintAction(x));
    public static readonly CommandDefinition PrintDiagram = new(Default, nameof(PrintDiagram), actionFactory: x => new global::ElleRen.Actions.Diagrams.PrintDiagramAction(x));
    public static readonly CommandDefinition PrintPreview = new(Default, nameof(PrintPreview), actionFactory: x => new global::ElleRen.Actions.PrintPreviewAction(x));
    public static readonly CommandDefinition Products = new(Default, nameof(Products), actionFactory: x => new global::ElleRen.Actions.Project.ProductsAction(x));
    public static readonly CommandDefinition ProjectDocumentation = new(Default, nameof(ProjectDocumentation), actionFactory: x => new global::ElleRen.Actions.Project.ProjectDocumentationAction(x));
    public static readonly CommandDefinition Recalculate = new(Default, nameof(Recalculate), actionFactory: x => new global::ElleRen.Actions.Calculation.RecalculateAction(x));
    public static readonly CommandDefinition RecalculateAll = new(Default, nameof(RecalculateAll), actionFactory: x => new global::ElleRen.Actions.Calculation.RecalculateAllAction(x));
    public static readonly CommandDefinition Redo = new(Default, nameof(Redo), actionFactory: x => new global::ElleRen.Actions.RedoAction(x));
    public static readonly CommandDefinition RemoveFromQuickAccessBar = new(Default, nameof(RemoveFromQuickAccessBar), actionFactory: x => new global::ElleRen.Actions.Window.RemoveFromQuickAccessBarAction(x));
    public static readonly CommandDefinition RenumberElementIds = new(Default, nameof(RenumberElementIds), actionFactory: x => new global::ElleRen.Actions.Tools.RenumberElementIdsAction(x));
    public static readonly CommandDefinition ReportManager = new(Default, nameof(ReportManager), actionFactory: x => new global::ElleRen.Actions.Reports.ReportManagerAction(x));
    public static readonly CommandDefinition ReverseEngineerSequenceMessages = new(Default, nameof(ReverseEngineerSequenceMessages), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.ReverseEngineerSequenceMessagesAction(x));
    public static readonly CommandDefinition SetBoldFont = new(Default, nameof(SetBoldFont), actionFactory: x => new global::ElleRen.Actions.UniversalFormatting.SetBoldFontAction(x));
    public static readonly CommandDefinition ShowAndSnapToGrid = new(Default, nameof(ShowAndSnapToGrid), actionFactory: x => new global::ElleRen.Actions.Forms.ShowAndSnapToGridAction(x));
    public static readonly CommandDefinition ShowAssociatedDiagrams = new(Default, nameof(ShowAssociatedDiagrams), actionFactory: x => new global::ElleRen.Actions.Forms.ShowAssociatedDiagramsAction(x));
    public static readonly CommandDefinition ShowBorders = new(Default, nameof(ShowBorders), actionFactory: x => new global::ElleRen.Actions.ShowBordersAction(x));
    public static readonly CommandDefinition ShowChanges = new(Default, nameof(ShowChanges), actionFactory: x => new global::ElleRen.Actions.ShowChangesAction(x));
    public static readonly CommandDefinition ShowCommentsIndicator = new(Default, nameof(ShowCommentsIndicator), actionFactory: x => new global::ElleRen.Actions.Forms.ShowCommentsIndicatorAction(x));
    public static readonly CommandDefinition ShowCreatorsAndParticipants = new(Default, nameof(ShowCreatorsAndParticipants), actionFactory: x => new global::ElleRen.Actions.Forms.ShowCreatorsAndParticipantsAction(x));
    public static readonly CommandDefinition ShowDocumentationIndicator = new(Default, nameof(ShowDocumentationIndicator), actionFactory: x => new global::ElleRen.Actions.Forms.ShowDocumentationIndicatorAction(x));
    public static readonly CommandDefinition ShowMultipleUsageOfElement = new(Default, nameof(ShowMultipleUsageOfElement), actionFactory: x => new global::ElleRen.Actions.Forms.ShowMultipleUsageOfElementAction(x));
    public static readonly CommandDefinition ShowPaper = new(Default, nameof(ShowPaper), actionFactory: x => new global::ElleRen.Actions.ShowPaperAction(x));
    public static readonly CommandDefinition ShowTableEditor = new(Default, nameof(ShowTableEditor), actionFactory: x => new global::ElleRen.Actions.Element.ShowTableEditorAction(x));
    public static readonly CommandDefinition ShowUseCaseDefinition = new(Default, nameof(ShowUseCaseDefinition), actionFactory: x => new global::ElleRen.Actions.Element.ShowUseCaseDefinitionAction(x));
    public static readonly CommandDefinition SkipConnectorsInTabNavigation = new(Default, nameof(SkipConnectorsInTabNavigation), actionFactory: x => new global::ElleRen.Actions.Forms.SkipConnectorsInTabNavigationAction(x));
    public static readonly CommandDefinition SnapToBorderPoints = new(Default, nameof(SnapToBorderPoints), actionFactory: x => new global::ElleRen.Actions.Forms.SnapToBorderPointsAction(x));
    public static readonly CommandDefinition SnapToBorders = new(Default, nameof(SnapToBorders), actionFactory: x => new global::ElleRen.Actions.Forms.SnapToBordersAction(x));
    public static readonly CommandDefinition SnapToCenters = new(Default, nameof(SnapToCenters), actionFactory: x => new global::ElleRen.Actions.Forms.SnapToCentersAction(x));
    public static readonly CommandDefinition SnapToGrid = new(Default, nameof(SnapToGrid), actionFactory: x => new global::ElleRen.Actions.Forms.SnapToGridAction(x));
    public static readonly CommandDefinition SnapToPreferredDistance = new(Default, nameof(SnapToPreferredDistance), actionFactory: x => new global::ElleRen.Actions.Forms.SnapToPreferredDistanceAction(x));
    public static readonly CommandDefinition SnapToPreferredSizes = new(Default, nameof(SnapToPreferredSizes), actionFactory: x => new global::ElleRen.Actions.Forms.SnapToPreferredSizesAction(x));
    public static readonly CommandDefinition SourceCodeReverseEngineering = new(Default, nameof(SourceCodeReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.SourceCodeReverseEngineeringAction(x));
    public static readonly CommandDefinition SourceCodeTemplates = new(Default, nameof(SourceCodeTemplates), actionFactory: x => new global::ElleRen.Actions.Generate.SourceCodeTemplatesAction(x));
    public static readonly CommandDefinition Sprints = new(Default, nameof(Sprints), actionFactory: x => new global::ElleRen.Actions.Project.SprintsAction(x));
    public static readonly CommandDefinition StartPage = new(Default, nameof(StartPage), actionFactory: x => new global::ElleRen.Actions.Window.StartPageAction(x));
    public static readonly CommandDefinition StartPresentation = new(Default, nameof(StartPresentation), actionFactory: x => new global::ElleRen.Actions.Presentation.StartPresentationAction(x));
    public static readonly CommandDefinition StartRecordingMacro = new(Default, nameof(StartRecordingMacro), actionFactory: x => new global::ElleRen.Actions.Macros.StartRecordingMacroAction(x));
    public static readonly CommandDefinition StopGuiSimulation = new(Default, nameof(StopGuiSimulation), actionFactory: x => new global::ElleRen.Actions.GuiSimulation.StopGuiSimulationAction(x));
    public static readonly CommandDefinition StopRecordingMacro = new(Default, nameof(StopRecordingMacro), actionFactory: x => new global::ElleRen.Actions.Macros.StopRecordingMacroAction(x));
    public static readonly CommandDefinition SysMLRequirements = new(Default, nameof(SysMLRequirements), actionFactory: x => new global::ElleRen.Actions.Forms.SysMLRequirementsAction(x));
    public static readonly CommandDefinition TableProperties = new(Default, nameof(TableProperties), actionFactory: x => new global::ElleRen.Actions.Format.TablePropertiesAction(x));
    public static readonly CommandDefinition Tasks = new(Default, nameof(Tasks), actionFactory: x => new global::ElleRen.Actions.Project.TasksAction(x));
    public static readonly CommandDefinition Teams = new(Default, nameof(Teams), actionFactory: x => new global::ElleRen.Actions.Project.TeamsAction(x));
    public static readonly CommandDefinition TextFormat = new(Default, nameof(TextFormat), actionFactory: x => new global::ElleRen.Actions.Format.TextFormatAction(x));
    public static readonly CommandDefinition ToggleGrid = new(Default, nameof(ToggleGrid), actionFactory: x => new global::ElleRen.Actions.Forms.ToggleGridAction(x));
    public static readonly CommandDefinition ToggleObjectMarqueeForInvisibleObjects = new(Default, nameof(ToggleObjectMarqueeForInvisibleObjects), actionFactory: x => new global::ElleRen.Actions.Forms.ToggleObjectMarqueeForInvisibleObjectsAction(x));
    public static readonly CommandDefinition ToggleToolFreehandSelection = new(Default, nameof(ToggleToolFreehandSelection), actionFactory: x => new global::ElleRen.Core.CommandProcessing.Actions.Tools.ToggleToolFreehandSelectionAction(x));
    public static readonly CommandDefinition ToggleToolIgnoreLabelsInSelection = new(Default, nameof(ToggleToolIgnoreLabelsInSelection), actionFactory: x => new global::ElleRen.Core.CommandProcessing.Actions.Tools.ToggleToolIgnoreLabelsInSelectionAction(x));
    public static readonly CommandDefinition Undo = new(Default, nameof(Undo), actionFactory: x => new global::ElleRen.Actions.UndoAction(x));
    public static readonly CommandDefinition UpdateAllReverseEngineeredElements = new(Default, nameof(UpdateAllReverseEngineeredElements), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.UpdateAllReverseEngineeredElementsAction(x));
    public static readonly CommandDefinition UseCases = new(Default, nameof(UseCases), actionFactory: x => new global::ElleRen.Actions.Forms.UseCasesAction(x));
    public static readonly CommandDefinition UserStories = new(Default, nameof(UserStories), actionFactory: x => new global::ElleRen.Actions.Forms.UserStoriesAction(x));
    public static readonly CommandDefinition WsdlReverseEngineering = new(Default, nameof(WsdlReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.WsdlReverseEngineeringAction(x));
    public static readonly CommandDefinition XsdReverseEngineering = new(Default, nameof(XsdReverseEngineering), actionFactory: x => new global::ElleRen.Actions.ReverseEngineering.XsdReverseEngineeringAction(x));
    public static readonly CommandDefinition Find = new(Default, nameof(Find), actionFactory: x => new global::ElleRen.Actions.FindAction(x, false));
    public static readonly CommandDefinition Replace = new(Default, nameof(Replace), actionFactory: x => new global::ElleRen.Actions.FindAction(x, true));
    public static readonly CommandDefinition AssociateExistingDiagram = new(Default, nameof(AssociateExistingDiagram), actionFactory: x => new global::ElleRen.Actions.Diagrams.AssociateExistingDiagramAction(x));
    public static readonly CommandDefinition ParagraphFormat = new(Default, nameof(ParagraphFormat), actionFactory: x => new global::ElleRen.Actions.Format.ParagraphFormatAction(x, false));
    public static readonly CommandDefinition InsertTable = new(Default, nameof(InsertTable), arguments: new[] { new ArgumentDefinition("Size", typeof(Size)) },
        actionFactory: x => new global::ElleRen.Actions.Format.InsertTableAction(x, x.Argument<Size>(0)));
    public static readonly CommandDefinition SetBorderColor = new(Default, nameof(SetBorderColor), arguments: new[] { new ArgumentDefinition("Color", typeof(Color)) },
        actionFactory: x => new global::ElleRen.Actions.UniversalFormatting.SetBorderColorAction(x, x.Argument<Color>(0)));
    public static readonly CommandDefinition SetBorderWidth = new(Default, nameof(SetBorderWidth), arguments: new[] { new ArgumentDefinition("Width", typeof(float)) },
        actionFactory: x => new global::ElleRen.Actions.UniversalFormatting.SetBorderWidthAction(x, x.Argument<float>(0)));
    public static readonly CommandDefinition SetItalicFont = new(Default, nameof(SetItalicFont), actionFactory: x => new UniversalFormatting.SetItalicFontAction(x));
    public static readonly CommandDefinition SetStrikeoutFont = new(Default, nameof(SetStrikeoutFont), actionFactory: x => new UniversalFormatting.SetStrikeoutFontAction(x));
    public static readonly CommandDefinition SetUnderlineFont = new(Default, nameof(SetUnderlineFont), actionFactory: x => new UniversalFormatting.SetUnderlineFontAction(x));

    // Actions whose names in UIActionCatalog leave out the verb of their class.
    public static readonly CommandDefinition SetDefaultStyleSet = new(Default, nameof(SetDefaultStyleSet), actionFactory: x => new global::ElleRen.Actions.StyleSets.DefaultStyleSetAction(x));
    public static readonly CommandDefinition Brainstorming = new(Default, nameof(Brainstorming), actionFactory: x => new Tools.ShowBrainstormingAction(x));
    public static readonly CommandDefinition ContainerLayoutSettings = new(Default, nameof(ContainerLayoutSettings), actionFactory: x => new Layout.ShowContainerLayoutSettingsAction(x));
    public static readonly CommandDefinition ElementBrowser = new(Default, nameof(ElementBrowser), actionFactory: x => new Forms.ShowElementBrowserAction(x));
    public static readonly CommandDefinition FieldBrowser = new(Default, nameof(FieldBrowser), actionFactory: x => new Forms.ShowFieldBrowserAction(x));
    public static readonly CommandDefinition ModelNavigator = new(Default, nameof(ModelNavigator), actionFactory: x => new Forms.ShowModelNavigatorAction(x));
    public static readonly CommandDefinition RelationshipGrid = new(Default, nameof(RelationshipGrid), actionFactory: x => new Forms.ShowRelationshipGridAction(x));
    public static readonly CommandDefinition Rulers = new(Default, nameof(Rulers), actionFactory: x => new Forms.ToggleRulersAction(x));
    public static readonly CommandDefinition LayoutBar = new(Default, nameof(LayoutBar), actionFactory: x => new Window.ShowLayoutBarAction(x));
    public static readonly CommandDefinition StandardBar = new(Default, nameof(StandardBar), actionFactory: x => new Window.ShowStandardBarAction(x));
    public static readonly CommandDefinition StatusBar = new(Default, nameof(StatusBar), actionFactory: x => new Window.ShowStatusBarAction(x));
    public static readonly CommandDefinition TabBar = new(Default, nameof(TabBar), actionFactory: x => new Window.ShowTabBarAction(x));
    public static readonly CommandDefinition Toolbox = new(Default, nameof(Toolbox), actionFactory: x => new Window.ShowToolboxAction(x));
    public static readonly CommandDefinition MultiplePages = new(Default, nameof(MultiplePages), actionFactory: x => new ToggleMultiplePagesAction(x));
    public static readonly CommandDefinition OverviewZoom = new(Default, nameof(OverviewZoom), actionFactory: x => new General.ToggleOverviewZoomAction(x));
    public static readonly CommandDefinition SetToolAllowSelectionForPan = new(Default, nameof(SetToolAllowSelectionForPan), actionFactory: x => new Core.CommandProcessing.Actions.Tools.ToggleToolAllowSelectionForPanAction(x));

    // The settings of the tool under the clicked toolbox button (its size, connector direction,
    // selection and field selection) and the toolbox's multi-element insert tools.
    public static readonly CommandDefinition SetToolPredefinedSize = ToolSize(nameof(SetToolPredefinedSize), Core.Diagramming.Tools.Settings.DefaultSizeType.Predefined, false);
    public static readonly CommandDefinition SetToolCustomSize = ToolSize(nameof(SetToolCustomSize), Core.Diagramming.Tools.Settings.DefaultSizeType.Custom, false);
    public static readonly CommandDefinition SetToolSizeByLastElement = ToolSize(nameof(SetToolSizeByLastElement), Core.Diagramming.Tools.Settings.DefaultSizeType.ByLastElement, false);
    public static readonly CommandDefinition SetToolSizeBySelectedElement = ToolSize(nameof(SetToolSizeBySelectedElement), Core.Diagramming.Tools.Settings.DefaultSizeType.Custom, true);
    public static readonly CommandDefinition SetToolDefaultConnectorDirection = new(Default, nameof(SetToolDefaultConnectorDirection),
        actionFactory: x => new Core.CommandProcessing.Actions.Tools.SetToolDefaultConnectorDirectionAction(x, Core.Diagramming.Tools.Settings.PathDirectionType.DefaultDirection));
    public static readonly CommandDefinition SetToolReverseConnectorDirection = new(Default, nameof(SetToolReverseConnectorDirection),
        actionFactory: x => new Core.CommandProcessing.Actions.Tools.SetToolDefaultConnectorDirectionAction(x, Core.Diagramming.Tools.Settings.PathDirectionType.ReversedDirection));
    public static readonly CommandDefinition SetToolPartialContainmentSelection = new(Default, nameof(SetToolPartialContainmentSelection),
        actionFactory: x => new Core.CommandProcessing.Actions.Tools.SetToolSelectionAction(x, Core.Diagramming.Tools.Settings.SelectionType.Intersection));
    public static readonly CommandDefinition SetToolFullContainmentSelection = new(Default, nameof(SetToolFullContainmentSelection),
        actionFactory: x => new Core.CommandProcessing.Actions.Tools.SetToolSelectionAction(x, Core.Diagramming.Tools.Settings.SelectionType.FullContainment));
    public static readonly CommandDefinition SetToolAlwaysSelectFields = ToolFieldSelection(nameof(SetToolAlwaysSelectFields), Core.Diagramming.Tools.Settings.FieldSelectionType.Always);
    public static readonly CommandDefinition SetToolSmartSelectFields = ToolFieldSelection(nameof(SetToolSmartSelectFields), Core.Diagramming.Tools.Settings.FieldSelectionType.Smart);
    public static readonly CommandDefinition SetToolNeverSelectFields = ToolFieldSelection(nameof(SetToolNeverSelectFields), Core.Diagramming.Tools.Settings.FieldSelectionType.Never);
    public static readonly CommandDefinition AddMultiElementInsertTool = new(Default, nameof(AddMultiElementInsertTool), actionFactory: x => new Core.CommandProcessing.Actions.Tools.AddMultiElementInsertToolAction(x, false));
    public static readonly CommandDefinition AddMultiElementDefaultSizeInsertTool = new(Default, nameof(AddMultiElementDefaultSizeInsertTool), actionFactory: x => new Core.CommandProcessing.Actions.Tools.AddMultiElementInsertToolAction(x, true));
    public static readonly CommandDefinition InsertDiagramDescription = new(Default, nameof(InsertDiagramDescription), actionFactory: x => new Insert.InsertDiagramDescription(x));
    public static readonly CommandDefinition PinContainerHeaders = new(Default, nameof(PinContainerHeaders), actionFactory: x => new General.ShowContainerHeadersAction(x));
    public static readonly CommandDefinition PlaceToContainerWithNewLayoutAt = new(Default, nameof(PlaceToContainerWithNewLayoutAt), arguments: new[] { new ArgumentDefinition("Container", typeof(Core.Projecting.IConcreteDiagramElement)) },
        actionFactory: x => new Layout.PlaceToContainerWithNewLayoutAction(x, x.Argument<Core.Projecting.IConcreteDiagramElement>(0)));
    /// <summary>
    /// One yes/no property of the selected model element, by name, as the element modifiers
    /// drop-down offers it.
    /// </summary>
    public static readonly CommandDefinition ElementModifiers = new(Default, nameof(ElementModifiers),
        x => x.Processor.ContextSelection?.ModelElement is { } element
            ? new Core.Commands.SetPropertiesCommand(element, new PropertiesEditorResult(new System.Collections.Generic.Dictionary<string, object> { [x.Argument<string>(0)] = x.Argument<bool>(1) }))
            : null,
        arguments: new[] { new ArgumentDefinition("Property", typeof(string)), new ArgumentDefinition("Value", typeof(bool)) });
    // The heads of the grid, bullet and numbering drop-downs run the default of their items.
    public static readonly CommandDefinition Grid = new(Default, nameof(Grid), actionFactory: x => new Forms.ToggleGridAction(x));
    public static readonly CommandDefinition Bullets = new(Default, nameof(Bullets), actionFactory: x => new Format.ToggleBulletsAction(x, global::GarreTix.Common.TextRendering.BulletType.Dot));
    public static readonly CommandDefinition Numbering = new(Default, nameof(Numbering), actionFactory: x => new Format.ToggleNumberingAction(x, global::GarreTix.Common.TextRendering.NumberingType.NumbersAndStyles));
    public static readonly CommandDefinition TextAlignLeft = TextAlignment(nameof(TextAlignLeft), global::GarreTix.Common.TextRendering.HorizontalAlignment.Left);
    public static readonly CommandDefinition TextAlignCenter = TextAlignment(nameof(TextAlignCenter), global::GarreTix.Common.TextRendering.HorizontalAlignment.Center);
    public static readonly CommandDefinition TextAlignRight = TextAlignment(nameof(TextAlignRight), global::GarreTix.Common.TextRendering.HorizontalAlignment.Right);
    public static readonly CommandDefinition TextAlignJustified = TextAlignment(nameof(TextAlignJustified), global::GarreTix.Common.TextRendering.HorizontalAlignment.Justified);

    private static CommandDefinition ToolSize(string name, Core.Diagramming.Tools.Settings.DefaultSizeType sizeType, bool bySelected)
    {
        return new(Default, name, actionFactory: x => new Core.CommandProcessing.Actions.Tools.SetToolDefaultSizeAction(x, sizeType, bySelected));
    }

    private static CommandDefinition ToolFieldSelection(string name, Core.Diagramming.Tools.Settings.FieldSelectionType selectionType)
    {
        return new(Default, name, actionFactory: x => new Core.CommandProcessing.Actions.Tools.SetToolSelectFieldsAction(x, selectionType));
    }

    private static CommandDefinition TextAlignment(string name, global::GarreTix.Common.TextRendering.HorizontalAlignment alignment)
    {
        return new(Default, name, actionFactory: x => new UniversalFormatting.SetTextAlignmentAction(x, alignment));
    }
    public static readonly CommandDefinition DiagramOrientation = new(Default, nameof(DiagramOrientation), arguments: new[] { new ArgumentDefinition("Orientation", typeof(Core.Projecting.PaperOrientation)) },
        actionFactory: x => new SetDiagramOrientationAction(x, x.Argument<Core.Projecting.PaperOrientation>(0)));
    public static readonly CommandDefinition RenderingQuality = new(Default, nameof(RenderingQuality), arguments: new[] { new ArgumentDefinition("Quality", typeof(Core.Projecting.Settings.RenderingQuality)) },
        actionFactory: x => new SetRenderingQualityAction(x, x.Argument<Core.Projecting.Settings.RenderingQuality>(0)));
    public static readonly CommandDefinition FontName = new(Default, nameof(FontName), arguments: new[] { new ArgumentDefinition("FontName", typeof(string)) },
        actionFactory: x => new UniversalFormatting.SetFontNameAction(x, x.Argument<string>(0)));
    public static readonly CommandDefinition FontSize = new(Default, nameof(FontSize), arguments: new[] { new ArgumentDefinition("FontSize", typeof(int)) },
        actionFactory: x => new UniversalFormatting.SetFontSizeAction(x, x.Argument<int>(0)));
    public static readonly CommandDefinition NavigateToElementModelVersion = new(Default, nameof(NavigateToElementModelVersion), arguments: new[] { new ArgumentDefinition("Element", typeof(Core.Projecting.IModelElement)) },
        actionFactory: x => new Diagrams.NavigateToElementModelVersionAction(x, x.Argument<Core.Projecting.IModelElement>(0)));
    public static readonly CommandDefinition AddNewToDo = new(Default, nameof(AddNewToDo), arguments: new[] { new ArgumentDefinition("Text", typeof(string)) },
        actionFactory: x => new General.AddNewTodoAction(x, x.Argument<string>(0)));

    // Actions whose names carry the argument of their action class: the zoom, sidebar, grid,
    // rendering quality, orientation, GUI style, paste and table choices of the ribbon and menus.
    public static readonly CommandDefinition FitToWindow = FitZoom(nameof(FitToWindow), Core.ZoomType.FitToWindow);
    public static readonly CommandDefinition FitToWidth = FitZoom(nameof(FitToWidth), Core.ZoomType.FitToWidth);
    public static readonly CommandDefinition FitToHeight = FitZoom(nameof(FitToHeight), Core.ZoomType.FitToHeight);
    public static readonly CommandDefinition ZoomIn = FitZoom(nameof(ZoomIn), Core.ZoomType.ZoomIn);
    public static readonly CommandDefinition ZoomOut = FitZoom(nameof(ZoomOut), Core.ZoomType.ZoomOut);
    public static readonly CommandDefinition Zoom100 = FitZoom(nameof(Zoom100), Core.ZoomType.Normal);

    public static readonly CommandDefinition StyleSidebar = Sidebar(nameof(StyleSidebar), Sidebars.SidebarType.Style);
    public static readonly CommandDefinition StylesSidebar = Sidebar(nameof(StylesSidebar), Sidebars.SidebarType.Styles);
    public static readonly CommandDefinition LayersSidebar = Sidebar(nameof(LayersSidebar), Sidebars.SidebarType.Layers);
    public static readonly CommandDefinition ToDoSidebar = Sidebar(nameof(ToDoSidebar), Sidebars.SidebarType.ToDo);
    public static readonly CommandDefinition ChangeTrackingSidebar = Sidebar(nameof(ChangeTrackingSidebar), Sidebars.SidebarType.ChangeTracking);
    public static readonly CommandDefinition DrawingsSidebar = Sidebar(nameof(DrawingsSidebar), Sidebars.SidebarType.Graphics);
    public static readonly CommandDefinition ProjectTreeSidebar = Sidebar(nameof(ProjectTreeSidebar), Sidebars.SidebarType.Project);
    public static readonly CommandDefinition NavigationSidebar = Sidebar(nameof(NavigationSidebar), Sidebars.SidebarType.Navigation);
    public static readonly CommandDefinition CooperationSidebar = Sidebar(nameof(CooperationSidebar), Sidebars.SidebarType.Cooperation);
    public static readonly CommandDefinition DatabaseSidebar = Sidebar(nameof(DatabaseSidebar), Sidebars.SidebarType.Database);
    public static readonly CommandDefinition DesignPatternsSidebar = Sidebar(nameof(DesignPatternsSidebar), Sidebars.SidebarType.DesignPatterns);
    public static readonly CommandDefinition DocumentationSidebar = Sidebar(nameof(DocumentationSidebar), Sidebars.SidebarType.Documentation);
    public static readonly CommandDefinition FastEditorSidebar = Sidebar(nameof(FastEditorSidebar), Sidebars.SidebarType.FastEditor);
    public static readonly CommandDefinition FieldPatternsSidebar = Sidebar(nameof(FieldPatternsSidebar), Sidebars.SidebarType.FieldPatterns);
    public static readonly CommandDefinition GenerationSidebar = Sidebar(nameof(GenerationSidebar), Sidebars.SidebarType.Generation);
    public static readonly CommandDefinition DiagramPreview = Sidebar(nameof(DiagramPreview), Sidebars.SidebarType.Preview);
    public static readonly CommandDefinition PropertiesSidebar = Sidebar(nameof(PropertiesSidebar), Sidebars.SidebarType.Properties);
    public static readonly CommandDefinition SmartParserSidebar = Sidebar(nameof(SmartParserSidebar), Sidebars.SidebarType.Parser);
    public static readonly CommandDefinition SmartDesignerSidebar = Sidebar(nameof(SmartDesignerSidebar), Sidebars.SidebarType.SmartDesigner);
    public static readonly CommandDefinition PresentationAnimationSidebar = Sidebar(nameof(PresentationAnimationSidebar), Sidebars.SidebarType.PresentationAnimation);
    public static readonly CommandDefinition PersonsSidebar = Sidebar(nameof(PersonsSidebar), Sidebars.SidebarType.Persons);
    public static readonly CommandDefinition SymbolsSidebar = Sidebar(nameof(SymbolsSidebar), Sidebars.SidebarType.Symbols);
    public static readonly CommandDefinition GitSidebar = Sidebar(nameof(GitSidebar), Sidebars.SidebarType.Git);
    public static readonly CommandDefinition DataSourcesSidebar = Sidebar(nameof(DataSourcesSidebar), Sidebars.SidebarType.DataSources);
    public static readonly CommandDefinition SimulationSidebar = Sidebar(nameof(SimulationSidebar), Sidebars.SidebarType.Simulation);
    public static readonly CommandDefinition SimulationVariablesSidebar = Sidebar(nameof(SimulationVariablesSidebar), Sidebars.SidebarType.SimulationVariables);
    public static readonly CommandDefinition ModelHealthSidebar = Sidebar(nameof(ModelHealthSidebar), Sidebars.SidebarType.ModelHealth);
    public static readonly CommandDefinition DiagramReadabilitySidebar = Sidebar(nameof(DiagramReadabilitySidebar), Sidebars.SidebarType.DiagramReadability);

    public static readonly CommandDefinition SetLineGrid = new(Default, nameof(SetLineGrid), actionFactory: x => new Forms.SetGridTypeAction(x, Core.Projecting.Settings.GridType.Default));
    public static readonly CommandDefinition SetCrossGrid = new(Default, nameof(SetCrossGrid), actionFactory: x => new Forms.SetGridTypeAction(x, Core.Projecting.Settings.GridType.Crosses));
    public static readonly CommandDefinition SetDotGrid = new(Default, nameof(SetDotGrid), actionFactory: x => new Forms.SetGridTypeAction(x, Core.Projecting.Settings.GridType.Dots));
    public static readonly CommandDefinition SetGridSpacing10 = new(Default, nameof(SetGridSpacing10), actionFactory: x => new Forms.SetGridSpacingAction(x, 10));
    public static readonly CommandDefinition SetGridSpacing15 = new(Default, nameof(SetGridSpacing15), actionFactory: x => new Forms.SetGridSpacingAction(x, 15));
    public static readonly CommandDefinition SetGridSpacing20 = new(Default, nameof(SetGridSpacing20), actionFactory: x => new Forms.SetGridSpacingAction(x, 20));
    public static readonly CommandDefinition SetGridSpacing25 = new(Default, nameof(SetGridSpacing25), actionFactory: x => new Forms.SetGridSpacingAction(x, 25));

    public static readonly CommandDefinition DraftRenderingQuality = new(Default, nameof(DraftRenderingQuality), actionFactory: x => new SetRenderingQualityAction(x, Core.Projecting.Settings.RenderingQuality.Draft));
    public static readonly CommandDefinition NormalRenderingQuality = new(Default, nameof(NormalRenderingQuality), actionFactory: x => new SetRenderingQualityAction(x, Core.Projecting.Settings.RenderingQuality.Normal));
    public static readonly CommandDefinition BestRenderingQuality = new(Default, nameof(BestRenderingQuality), actionFactory: x => new SetRenderingQualityAction(x, Core.Projecting.Settings.RenderingQuality.Best));
    public static readonly CommandDefinition SetPortraitOrientation = new(Default, nameof(SetPortraitOrientation), actionFactory: x => new SetDiagramOrientationAction(x, Core.Projecting.PaperOrientation.Portrait));
    public static readonly CommandDefinition SetLandscapeOrientation = new(Default, nameof(SetLandscapeOrientation), actionFactory: x => new SetDiagramOrientationAction(x, Core.Projecting.PaperOrientation.Landscape));
    public static readonly CommandDefinition SetRibbonGuiStyle = new(Default, nameof(SetRibbonGuiStyle), actionFactory: x => new Window.SetGuiStyleAction(x, global::GarreTix.Common.Gui.GuiStyle.Ribbon));
    public static readonly CommandDefinition SetClassicMenuGuiStyle = new(Default, nameof(SetClassicMenuGuiStyle), actionFactory: x => new Window.SetGuiStyleAction(x, global::GarreTix.Common.Gui.GuiStyle.ClassicMenu));
    public static readonly CommandDefinition PasteAsIndependentCopy = new(Default, nameof(PasteAsIndependentCopy), actionFactory: x => new PasteSpecialAction(x, global::ElleRen.Dialogs.Clipboard.PasteType.PasteCopy));
    public static readonly CommandDefinition PasteAsNewInstance = new(Default, nameof(PasteAsNewInstance), actionFactory: x => new PasteSpecialAction(x, global::ElleRen.Dialogs.Clipboard.PasteType.PasteInstance));
    public static readonly CommandDefinition InsertTableColumnLeft = new(Default, nameof(InsertTableColumnLeft), actionFactory: x => new Format.InsertTableColumnAction(x, true));
    public static readonly CommandDefinition InsertTableColumnRight = new(Default, nameof(InsertTableColumnRight), actionFactory: x => new Format.InsertTableColumnAction(x, false));
    public static readonly CommandDefinition InsertTableRowAbove = new(Default, nameof(InsertTableRowAbove), actionFactory: x => new Format.InsertTableRowAction(x, true));
    public static readonly CommandDefinition InsertTableRowBelow = new(Default, nameof(InsertTableRowBelow), actionFactory: x => new Format.InsertTableRowAction(x, false));

    // The drop-down actions whose items carry what the command runs on: a macro, a report, a
    // recent project's file, a style set's name, an open window, a custom diagram's id.
    public static readonly CommandDefinition Macros = new(Default, nameof(Macros), arguments: new[] { new ArgumentDefinition("Macro", typeof(object)) },
        actionFactory: x => new global::ElleRen.Actions.Macros.RunMacroAction(x, x.Argument<object>(0)));
    public static readonly CommandDefinition Reports = new(Default, nameof(Reports), arguments: new[] { new ArgumentDefinition("Report", typeof(object)) },
        actionFactory: x => new Forms.ShowReportAction(x, x.Argument<object>(0)));
    public static readonly CommandDefinition RecentProjects = new(Default, nameof(RecentProjects), arguments: new[] { new ArgumentDefinition("FileName", typeof(GarreTixPath)) },
        actionFactory: x => new File.OpenProjectAction(x, x.Argument<GarreTixPath>(0)));
    public static readonly CommandDefinition StyleSets = new(Default, nameof(StyleSets), arguments: new[] { new ArgumentDefinition("StyleSet", typeof(string)) },
        actionFactory: x => new SetStyleSetAction(x, x.Argument<string>(0)));
    public static readonly CommandDefinition OpenWindows = new(Default, nameof(OpenWindows), arguments: new[] { new ArgumentDefinition("Window", typeof(System.Windows.Forms.IWin32Window)) },
        actionFactory: x => new Window.ActivateWindowAction(x, x.Argument<System.Windows.Forms.IWin32Window>(0)));
    public static readonly CommandDefinition CustomDiagrams = new(Default, nameof(CustomDiagrams), arguments: new[] { new ArgumentDefinition("CustomDiagramType", typeof(string)) },
        actionFactory: x => new AddDiagramAction(x, new Core.Projecting.DiagramType(typeof(Core.Diagrams.Custom.CustomDiagram), x.Argument<string>(0))),
        applicationFeature: ApplicationFeature.ExpectedDevelopment);

    // Actions whose names differ from their action classes' names: the diagram exports, the
    // managers, the grids, the window list, and the others named after what they open or make.
    public static readonly CommandDefinition ExportDiagramToImage = new(Default, nameof(ExportDiagramToImage), actionFactory: x => new ExportToImageAction(x));
    public static readonly CommandDefinition ExportDiagramToPdf = new(Default, nameof(ExportDiagramToPdf), actionFactory: x => new ExportToPdfAction(x));
    public static readonly CommandDefinition NavigateToSourceCode = new(Default, nameof(NavigateToSourceCode), actionFactory: x => new NavigateToElementSourceCodeAction(x));
    public static readonly CommandDefinition AddGlossary = new(Default, nameof(AddGlossary), actionFactory: x => new Project.AddGlossaryAction(x, false));
    public static readonly CommandDefinition BuildDataVaultFromErd = new(Default, nameof(BuildDataVaultFromErd), actionFactory: x => new Core.CommandProcessing.Actions.BuildDataVaultFromErdAction(x));
    public static readonly CommandDefinition CloseAll = new(Default, nameof(CloseAll), actionFactory: x => new Tools.CloseAllTabsAction(x));
    public static readonly CommandDefinition CreateNewAlias = new(Default, nameof(CreateNewAlias), actionFactory: x => new CreateNewAliasGroupAction(x));
    public static readonly CommandDefinition CreateNewTranslation = new(Default, nameof(CreateNewTranslation), actionFactory: x => new CreateNewTranslationGroupAction(x));
    public static readonly CommandDefinition CreateDiagramWithMapping = new(Default, nameof(CreateDiagramWithMapping), actionFactory: x => new Versioning.CreateNewDiagramWithMappingAction(x));
    public static readonly CommandDefinition ShowDistributeDialog = new(Default, nameof(ShowDistributeDialog), actionFactory: x => new Arrange.CustomDistributeAction(x));
    public static readonly CommandDefinition EditCurrentStyleSet = new(Default, nameof(EditCurrentStyleSet), actionFactory: x => new global::ElleRen.Actions.StyleSets.EditStyleSetAction(x));
    public static readonly CommandDefinition GenerateProjectHierarchy = new(Default, nameof(GenerateProjectHierarchy), actionFactory: x => new Forms.GenerateProjectHierarchyDiagramAction(x));
    public static readonly CommandDefinition ParagraphBordersAndBackgroundProperties = new(Default, nameof(ParagraphBordersAndBackgroundProperties), actionFactory: x => new Format.ParagraphBordersAndBackgroundAction(x));
    public static readonly CommandDefinition SelectAllIncomingElementsAction = new(Default, nameof(SelectAllIncomingElementsAction), actionFactory: x => new Core.CommandProcessing.Actions.Selection.SelectAllIncomingElementsAction(x));
    public static readonly CommandDefinition SelectAllOutgoingElementsAction = new(Default, nameof(SelectAllOutgoingElementsAction), actionFactory: x => new Core.CommandProcessing.Actions.Selection.SelectAllOutgoingElementsAction(x));
    public static readonly CommandDefinition StartServerConsole = new(Default, nameof(StartServerConsole), actionFactory: x => new Server.ServerConsoleAction(x));
    public static readonly CommandDefinition SetCustomPresentationStyle = new(Default, nameof(SetCustomPresentationStyle), actionFactory: x => new Element.SetElementCustomPresentationAction(x));
    public static readonly CommandDefinition DiagramsGrid = new(Default, nameof(DiagramsGrid), actionFactory: x => new Forms.ShowDiagramGridAction(x));
    public static readonly CommandDefinition StereotypesGrid = new(Default, nameof(StereotypesGrid), actionFactory: x => new Forms.ShowStereotypeGridAction(x));
    public static readonly CommandDefinition TaggedValuesGrid = new(Default, nameof(TaggedValuesGrid), actionFactory: x => new Forms.ShowTaggedValueGridAction(x));
    public static readonly CommandDefinition AllOpenWindows = new(Default, nameof(AllOpenWindows), actionFactory: x => new Window.ShowWindowsFormAction(x));
    public static readonly CommandDefinition RunGuiSimulation = new(Default, nameof(RunGuiSimulation), actionFactory: x => new GuiSimulation.StartGuiSimulationAction(x));
    public static readonly CommandDefinition DefaultNames = new(Default, nameof(DefaultNames), actionFactory: x => new Tools.DefaultNamesManagerAction(x));
    public static readonly CommandDefinition Stereotypes = new(Default, nameof(Stereotypes), actionFactory: x => new Tools.StereotypesManagerAction(x));
    public static readonly CommandDefinition TaggedValues = new(Default, nameof(TaggedValues), actionFactory: x => new Tools.TaggedValuesManagerAction(x));
    public static readonly CommandDefinition Types = new(Default, nameof(Types), actionFactory: x => new Tools.TypesManagerAction(x));
    public static readonly CommandDefinition Graphics = new(Default, nameof(Graphics), actionFactory: x => new Tools.GraphicsManagerAction(x));
    public static readonly CommandDefinition ConnectionStrings = new(Default, nameof(ConnectionStrings), actionFactory: x => new Tools.ConnectionStringsManagerAction(x));
    public static readonly CommandDefinition ToggleAntiAliasing = new(Default, nameof(ToggleAntiAliasing), actionFactory: x => new ToggleAntiAliasedRenderingAction(x));
    public static readonly CommandDefinition SnapLines = new(Default, nameof(SnapLines), actionFactory: x => new Forms.ToggleAutoSnaplinesAction(x));

    public static readonly CommandDefinition Copy = new(Default, nameof(Copy), actionFactory: x => new ClipboardEditAction(x, ClipboardEditAction.Operation.Copy));
    public static readonly CommandDefinition Cut = new(Default, nameof(Cut), actionFactory: x => new ClipboardEditAction(x, ClipboardEditAction.Operation.Cut));
    public static readonly CommandDefinition Delete = new(Default, nameof(Delete), actionFactory: x => new ClipboardEditAction(x, ClipboardEditAction.Operation.Delete));
    public static readonly CommandDefinition SelectAll = new(Default, nameof(SelectAll), actionFactory: x => new ClipboardEditAction(x, ClipboardEditAction.Operation.SelectAll));

    // The page sizes of the diagram: the screen resolutions and the ISO and North American paper
    // sizes that the size names stand for; DiagramSize opens the custom size dialog.
    public static readonly CommandDefinition DiagramSize = new(Default, nameof(DiagramSize), actionFactory: x => new SetDiagramSizeAction(x, null));
    public static readonly CommandDefinition SetSizeScreenVGA = PageSize(nameof(SetSizeScreenVGA), 640, 480, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreenSVGA = PageSize(nameof(SetSizeScreenSVGA), 800, 600, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreenXGA = PageSize(nameof(SetSizeScreenXGA), 1024, 768, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreenHD = PageSize(nameof(SetSizeScreenHD), 1280, 720, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreenFullHD = PageSize(nameof(SetSizeScreenFullHD), 1920, 1080, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreenWUXGA = PageSize(nameof(SetSizeScreenWUXGA), 1920, 1200, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreenQHD = PageSize(nameof(SetSizeScreenQHD), 2560, 1440, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreen4KUHD = PageSize(nameof(SetSizeScreen4KUHD), 3840, 2160, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeScreen8KUHD = PageSize(nameof(SetSizeScreen8KUHD), 7680, 4320, Core.Projecting.LengthUnit.Pixel);
    public static readonly CommandDefinition SetSizeA5 = PageSize(nameof(SetSizeA5), 148, 210, Core.Projecting.LengthUnit.Milimeter);
    public static readonly CommandDefinition SetSizeA4 = PageSize(nameof(SetSizeA4), 210, 297, Core.Projecting.LengthUnit.Milimeter);
    public static readonly CommandDefinition SetSizeA3 = PageSize(nameof(SetSizeA3), 297, 420, Core.Projecting.LengthUnit.Milimeter);
    public static readonly CommandDefinition SetSizeA2 = PageSize(nameof(SetSizeA2), 420, 594, Core.Projecting.LengthUnit.Milimeter);
    public static readonly CommandDefinition SetSizeA1 = PageSize(nameof(SetSizeA1), 594, 841, Core.Projecting.LengthUnit.Milimeter);
    public static readonly CommandDefinition SetSizeA0 = PageSize(nameof(SetSizeA0), 841, 1189, Core.Projecting.LengthUnit.Milimeter);
    public static readonly CommandDefinition SetSizeLetter = PageSize(nameof(SetSizeLetter), 8.5f, 11, Core.Projecting.LengthUnit.Inch);
    public static readonly CommandDefinition SetSizeLegal = PageSize(nameof(SetSizeLegal), 8.5f, 14, Core.Projecting.LengthUnit.Inch);
    public static readonly CommandDefinition SetSizeJuniorLegal = PageSize(nameof(SetSizeJuniorLegal), 5, 8, Core.Projecting.LengthUnit.Inch);
    public static readonly CommandDefinition SetSizeLedger = PageSize(nameof(SetSizeLedger), 17, 11, Core.Projecting.LengthUnit.Inch);
    public static readonly CommandDefinition SetSizeTabloid = PageSize(nameof(SetSizeTabloid), 11, 17, Core.Projecting.LengthUnit.Inch);

    private static CommandDefinition PageSize(string name, float width, float height, Core.Projecting.LengthUnit unit)
    {
        return new(Default, name, actionFactory: x => new SetDiagramSizeAction(x, new Core.Projecting.DiagramSize(width, height, unit, Core.Projecting.DiagramSizeType.Fixed)));
    }

    // The arrange commands of the ribbon's and toolbars' layout group, on the selected elements.
    public static readonly CommandDefinition AlignLeft = Align(nameof(AlignLeft), Core.Commands.Layout.AligmentType.Left);
    public static readonly CommandDefinition AlignRight = Align(nameof(AlignRight), Core.Commands.Layout.AligmentType.Right);
    public static readonly CommandDefinition AlignTop = Align(nameof(AlignTop), Core.Commands.Layout.AligmentType.Top);
    public static readonly CommandDefinition AlignBottom = Align(nameof(AlignBottom), Core.Commands.Layout.AligmentType.Bottom);
    public static readonly CommandDefinition AlignCenterVertically = Align(nameof(AlignCenterVertically), Core.Commands.Layout.AligmentType.CenterVertically);
    public static readonly CommandDefinition AlignCenterHorizontally = Align(nameof(AlignCenterHorizontally), Core.Commands.Layout.AligmentType.CenterHorizontally);
    public static readonly CommandDefinition AlignToGrid = Align(nameof(AlignToGrid), Core.Commands.Layout.AligmentType.ToGrid);
    public static readonly CommandDefinition BringToFront = Order(nameof(BringToFront), Core.Commands.OrderType.BringToFront);
    public static readonly CommandDefinition SendToBack = Order(nameof(SendToBack), Core.Commands.OrderType.BringToBack);
    public static readonly CommandDefinition ForwardOne = Order(nameof(ForwardOne), Core.Commands.OrderType.ForwardOne);
    public static readonly CommandDefinition BackOne = Order(nameof(BackOne), Core.Commands.OrderType.BackOne);
    public static readonly CommandDefinition DistributeHorizontalLeft = Distribute(nameof(DistributeHorizontalLeft), Core.Commands.Layout.DistributeType.HorizontalLeft);
    public static readonly CommandDefinition DistributeHorizontalCenter = Distribute(nameof(DistributeHorizontalCenter), Core.Commands.Layout.DistributeType.HorizontalCenter);
    public static readonly CommandDefinition DistributeHorizontalRight = Distribute(nameof(DistributeHorizontalRight), Core.Commands.Layout.DistributeType.HorizontalRight);
    public static readonly CommandDefinition HorizontalSameSpace = Distribute(nameof(HorizontalSameSpace), Core.Commands.Layout.DistributeType.HorizontalSameSpaces);
    public static readonly CommandDefinition DistributeVerticalTop = Distribute(nameof(DistributeVerticalTop), Core.Commands.Layout.DistributeType.VerticalTop);
    public static readonly CommandDefinition DistributeVerticalCenter = Distribute(nameof(DistributeVerticalCenter), Core.Commands.Layout.DistributeType.VerticalCenter);
    public static readonly CommandDefinition DistributeVerticalBottom = Distribute(nameof(DistributeVerticalBottom), Core.Commands.Layout.DistributeType.VerticalBottom);
    public static readonly CommandDefinition VerticalSameSpace = Distribute(nameof(VerticalSameSpace), Core.Commands.Layout.DistributeType.VerticalSameSpaces);
    public static readonly CommandDefinition MakeSameWidth = MakeSame(nameof(MakeSameWidth), Core.Commands.MakeSameType.Width);
    public static readonly CommandDefinition MakeSameHeight = MakeSame(nameof(MakeSameHeight), Core.Commands.MakeSameType.Height);
    public static readonly CommandDefinition MakeSameBoth = MakeSame(nameof(MakeSameBoth), Core.Commands.MakeSameType.Both);
    public static readonly CommandDefinition RotateBy45 = Rotate(nameof(RotateBy45), 45, true);
    public static readonly CommandDefinition RotateBy90 = Rotate(nameof(RotateBy90), 90, true);
    public static readonly CommandDefinition RotateBy135 = Rotate(nameof(RotateBy135), 135, true);
    public static readonly CommandDefinition RotateBy180 = Rotate(nameof(RotateBy180), 180, true);
    public static readonly CommandDefinition RotateBy225 = Rotate(nameof(RotateBy225), 225, true);
    public static readonly CommandDefinition RotateBy270 = Rotate(nameof(RotateBy270), 270, true);
    public static readonly CommandDefinition RotateBy315 = Rotate(nameof(RotateBy315), 315, true);
    public static readonly CommandDefinition ResetRotation = Rotate(nameof(ResetRotation), 0, false);
    public static readonly CommandDefinition LockElement = OnSelection(nameof(LockElement), 1, (x, items) => new Core.Commands.SwitchCommands.LockUnlockCommand(items, true));
    public static readonly CommandDefinition UnlockElement = OnSelection(nameof(UnlockElement), 1, (x, items) => new Core.Commands.SwitchCommands.LockUnlockCommand(items, false));
    public static readonly CommandDefinition AutoSize = OnSelection(nameof(AutoSize), 1, (x, items) => new Core.Commands.AutoSizeCommand(items, false));

    private static CommandDefinition Distribute(string name, Core.Commands.Layout.DistributeType type)
        => OnSelection(name, 2, (x, items) => new Core.Commands.Layout.DistributeCommand(items, type));

    /// <summary>
    /// The element in context is the one the others take the size of.
    /// </summary>
    private static CommandDefinition MakeSame(string name, Core.Commands.MakeSameType type)
        => OnSelection(name, 2, (x, items) => new Core.Commands.MakeSameCommand(x.Element ?? items[0], items, type));

    /// <summary>
    /// By the angle on top of the current rotation, or to the angle when addAngle is false.
    /// </summary>
    private static CommandDefinition Rotate(string name, float angle, bool addAngle)
        => OnSelection(name, 1, (x, items) => new Core.Commands.RotateCommand(items, angle, addAngle));

    /// <summary>
    /// A new folder in the context folder, or at the project's top when there is none.
    /// </summary>
    public static readonly CommandDefinition AddFolder = new(Default, nameof(AddFolder), x => x.Project == null ? null
        : x.ContextFolder != null ? new Core.Commands.AddNestedFolderCommand(x.ContextFolder, new Core.Projecting.Folder(x.Project))
        : new Core.Commands.AddFolderCommand(x.Project, new Core.Projecting.Folder(x.Project)));

    private static CommandDefinition Align(string name, Core.Commands.Layout.AligmentType type)
        => OnSelection(name, 1, (x, items) => new Core.Commands.Layout.AlignmentCommand(items, type));

    private static CommandDefinition Order(string name, Core.Commands.OrderType type)
        => OnSelection(name, 1, (x, items) => x.Diagram == null ? null : new Core.Commands.OrderCommand(x.Diagram, items, type));

    /// <summary>
    /// A command on the selected elements, made only when at least minCount of them are selected.
    /// </summary>
    private static CommandDefinition OnSelection(string name, int minCount,
        System.Func<CommandContext, System.Collections.Generic.List<Core.Projecting.IConcreteDiagramElement>, global::GarreTix.Common.Commands.Command> create)
    {
        return new(Default, name, x => x.GetSelectedElements() is { } items && items.Count >= minCount ? create(x, items) : null) { ElementSelectionRequired = true };
    }

    private static CommandDefinition FolderText(string name, string command)
    {
        return new(Default, name, arguments: new[] { new ArgumentDefinition("FolderId", typeof(string)) },
            actionFactory: x => new Format.InsertFolderTemplateCommandAction(x, command, x.Argument<string>(0)));
    }

    private static CommandDefinition FitZoom(string name, Core.ZoomType zoomType)
    {
        return new(Default, name, actionFactory: x => new Zoom.FitZoomAction(x, zoomType));
    }

    private static CommandDefinition Sidebar(string name, Sidebars.SidebarType sidebar)
    {
        return new(Default, name, actionFactory: x => new Sidebars.ShowSidebarAction(x, sidebar));
    }
}
