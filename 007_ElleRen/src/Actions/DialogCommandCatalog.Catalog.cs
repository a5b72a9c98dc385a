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
    public static readonly CommandDefinition ImportCustomDiagram = new(Default, nameof(ImportCustomDiagram), actionFactory: x => new CustomDiagrams.ImportCustomDiagramAction(x));
    public static readonly CommandDefinition ReplaceElementModel = new(Default, nameof(ReplaceElementModel), actionFactory: x => new ReplaceElementModelAction(x));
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
        actionFactory: x => new Macros.RunMacroAction(x, x.Argument<object>(0)));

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
}
