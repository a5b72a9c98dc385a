/*
 * Declares the commands that create new diagrams in a project, one public static CommandDefinition
 * per diagram kind, plus a lookup from a diagram action name to its command. Each definition pairs
 * a command name, given by nameof of its own field, with a factory lambda that takes the
 * invocation context x and builds the action to run: an AddDiagramAction for a diagram class or
 * DiagramType, an AddDiagramByTemplateAction, or an AddSlideAction. Most definitions take no
 * arguments and fix the diagram class inside the lambda, while AddDiagram, AddNamedDiagram,
 * AddCustomDiagram and AddDiagramByTemplate read typed arguments by position. The optional
 * applicationFeature value attaches a command to an ApplicationFeature. GetAddCommand scans these
 * fields by reflection once, caches them by name ignoring case, and resolves an action name by
 * adding an Add prefix, first without and then with a Diagram suffix.
 */
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams.Bpmn;
using ElleRen.Core.Diagrams.Charts;
using ElleRen.Core.Diagrams.Custom;
using ElleRen.Core.Diagrams.Idef;
using ElleRen.Core.Diagrams.Infographics;
using ElleRen.Core.Diagrams.Jsd;
using ElleRen.Core.Diagrams.Matrices;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.Ssadm;
using ElleRen.Core.Diagrams.SysMLDiagrams;
using ElleRen.Core.Diagrams.SysML2Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Diagrams.Wireframing;
using ElleRen.Core.Diagrams.C4;
using ElleRen.Core.Diagrams.ArchiMate;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Actions.Presentation;
using static ElleRen.Core.CommandProcessing.CommandCatalog;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.Actions;

/// <summary>
/// Static holder of command definitions. Its static readonly fields are set up by the type
/// initializer before any of them, or the cache, is first read, so GetAddCommand's reflection scan
/// sees them already built.
/// </summary>
public static class DiagramCreationCommandCatalog
{
    /// <summary>
    /// Generic form. The diagram kind arrives as argument 0, declared as DiagramType, and
    /// x.Argument&lt;DiagramType&gt;(0) reads it back with that same type, so the declared type and
    /// the generic argument must change together. GetAddCommand also returns this command for a
    /// null or empty action name, because "Add" + null + "Diagram" concatenates to "AddDiagram".
    /// </summary>
    public static readonly CommandDefinition AddDiagram = new(Default, nameof(AddDiagram), arguments: new[] { new ArgumentDefinition("Diagram", typeof(DiagramType)) },
        actionFactory: x => new AddDiagramAction(x, x.Argument<DiagramType>(0)));

    /// <summary>
    /// Same as AddDiagram plus a string at index 1, which is passed to AddDiagramAction as the
    /// third constructor argument. The position in the arguments array is the index the factory
    /// reads, so reordering the array without the Argument calls would swap the values.
    /// </summary>
    public static readonly CommandDefinition AddNamedDiagram = new(Default, nameof(AddNamedDiagram), arguments: new[] { new ArgumentDefinition("Diagram", typeof(DiagramType)), new ArgumentDefinition("Name", typeof(string)) },
        actionFactory: x => new AddDiagramAction(x, x.Argument<DiagramType>(0), x.Argument<string>(1)));

    /// <summary>
    /// The single argument is a string, and it is paired with the CustomDiagram class inside a
    /// DiagramType. Every custom kind therefore shares one class and differs only by that string.
    /// This command is filed under ApplicationFeature.ExpectedDevelopment.
    /// </summary>
    public static readonly CommandDefinition AddCustomDiagram = new(Default, nameof(AddCustomDiagram), arguments: new[] { new ArgumentDefinition("CustomDiagramType", typeof(string)) },
        actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(CustomDiagram), x.Argument<string>(0))),
        applicationFeature: ApplicationFeature.ExpectedDevelopment);

    /// <summary>
    /// Builds from a DiagramTemplateLink at index 0. The name at index 1 is declared optional, and
    /// whatever Argument&lt;string&gt;(1) yields when it is left out goes straight to
    /// AddDiagramByTemplateAction. This is the only command in the class under
    /// ApplicationFeature.Experimental.
    /// </summary>
    public static readonly CommandDefinition AddDiagramByTemplate = new(Default, nameof(AddDiagramByTemplate),
        arguments: new[]
        {
            new ArgumentDefinition("DiagramTemplate", typeof(DiagramTemplateLink)), new ArgumentDefinition("Name", typeof(string), isOptional: true)
        }, actionFactory: x => new AddDiagramByTemplateAction(x, x.Argument<DiagramTemplateLink>(0), x.Argument<string>(1)), applicationFeature: ApplicationFeature.Experimental);

    /// <summary>
    /// From here on most commands declare no arguments, and the lambda uses x only as the action's
    /// context, fixing the diagram class with typeof. This first UML block passes no
    /// applicationFeature, so each entry gets whatever the CommandDefinition constructor uses when
    /// that parameter is omitted.
    /// </summary>
    public static readonly CommandDefinition AddUmlClassDiagram = new(Default, nameof(AddUmlClassDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlClassDiagram)));
    public static readonly CommandDefinition AddUmlActivityDiagram = new(Default, nameof(AddUmlActivityDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlActivityDiagram)));
    public static readonly CommandDefinition AddUmlUseCaseDiagram = new(Default, nameof(AddUmlUseCaseDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlUseCaseDiagram)));
    public static readonly CommandDefinition AddUmlStateMachineDiagram = new(Default, nameof(AddUmlStateMachineDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlStateMachineDiagram)));
    public static readonly CommandDefinition AddUmlDeploymentDiagram = new(Default, nameof(AddUmlDeploymentDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlDeploymentDiagram)));
    public static readonly CommandDefinition AddUmlPackageDiagram = new(Default, nameof(AddUmlPackageDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlPackageDiagram)));
    public static readonly CommandDefinition AddUmlObjectDiagram = new(Default, nameof(AddUmlObjectDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlObjectDiagram)));
    public static readonly CommandDefinition AddUmlTimingDiagram = new(Default, nameof(AddUmlTimingDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlTimingDiagram)));
    public static readonly CommandDefinition AddUmlCommunicationDiagram = new(Default, nameof(AddUmlCommunicationDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlCommunicationDiagram)));
    public static readonly CommandDefinition AddUmlProfileDiagram = new(Default, nameof(AddUmlProfileDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlProfileDiagram)));
    public static readonly CommandDefinition AddUmlSequenceDiagram = new(Default, nameof(AddUmlSequenceDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlSequenceDiagram)));
    public static readonly CommandDefinition AddUmlCompositeStructureDiagram = new(Default, nameof(AddUmlCompositeStructureDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlCompositeStructureDiagram)));
    public static readonly CommandDefinition AddUmlInteractionOverviewDiagram = new(Default, nameof(AddUmlInteractionOverviewDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlInteractionOverviewDiagram)));
    public static readonly CommandDefinition AddUmlComponentDiagram = new(Default, nameof(AddUmlComponentDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlComponentDiagram)));
    /// <summary>
    /// The OpenApi, WSDL and JSON Schema entries are built the same way as the UML entries above.
    /// They differ only by attaching ApplicationFeature.LinkedDataAndTriplestoreIntegration, so
    /// turning that feature off affects these three commands and not the rest of the UML set.
    /// </summary>
    public static readonly CommandDefinition AddUmlOpenApiDiagram = new(Default, nameof(AddUmlOpenApiDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlOpenApiDiagram)),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddUmlWsdlDiagram = new(Default, nameof(AddUmlWsdlDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlWsdlDiagram)),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddUmlJsonSchemaDiagram = new(Default, nameof(AddUmlJsonSchemaDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlJsonSchemaDiagram)),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);

    /// <summary>
    /// Feature-model and time-estimation diagrams share the LinkedDataAndTriplestoreIntegration
    /// feature with the entries just above, even though their classes are not UML types.
    /// </summary>
    public static readonly CommandDefinition AddFeatureModelDiagram = new(Default, nameof(AddFeatureModelDiagram), actionFactory: x => new AddDiagramAction(x, typeof(FeatureModelDiagram)),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddTimeEstimationDiagram = new(Default, nameof(AddTimeEstimationDiagram), actionFactory: x => new AddDiagramAction(x, typeof(TimeEstimationDiagram)),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    /// <summary>
    /// Every entry from here down to AddRiadialVennDiagram attaches ApplicationFeature.Charts. That
    /// range covers the chart types and also the cycle, pyramid, hierarchy and Venn layouts, so
    /// this one feature switches all of them together.
    /// </summary>
    public static readonly CommandDefinition AddPieChart = new(Default, nameof(AddPieChart), actionFactory: x => new AddDiagramAction(x, typeof(PieChart)), applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddArcChart = new(Default, nameof(AddArcChart), actionFactory: x => new AddDiagramAction(x, typeof(ArcChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddArrowedCycleChart = new(Default, nameof(AddArrowedCycleChart), actionFactory: x => new AddDiagramAction(x, typeof(ArrowedCycleChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddBarChart = new(Default, nameof(AddBarChart), actionFactory: x => new AddDiagramAction(x, typeof(BarChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddDonutChart = new(Default, nameof(AddDonutChart), actionFactory: x => new AddDiagramAction(x, typeof(DonutChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddFunnelChart = new(Default, nameof(AddFunnelChart), actionFactory: x => new AddDiagramAction(x, typeof(FunnelChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddLineChart = new(Default, nameof(AddLineChart), actionFactory: x => new AddDiagramAction(x, typeof(LineChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddPointChart = new(Default, nameof(AddPointChart), actionFactory: x => new AddDiagramAction(x, typeof(PointChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddSemicircleChart = new(Default, nameof(AddSemicircleChart), actionFactory: x => new AddDiagramAction(x, typeof(SemicircleChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddSingleBarChart = new(Default, nameof(AddSingleBarChart), actionFactory: x => new AddDiagramAction(x, typeof(SingleBarChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddSpiderChart = new(Default, nameof(AddSpiderChart), actionFactory: x => new AddDiagramAction(x, typeof(SpiderChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddTableChart = new(Default, nameof(AddTableChart), actionFactory: x => new AddDiagramAction(x, typeof(TableChart)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddTreeMapChart = new(Default, nameof(AddTreeMapChart), actionFactory: x => new AddDiagramAction(x, typeof(TreeMapChart)),
        applicationFeature: ApplicationFeature.Charts);
    /// <summary>
    /// The timeline is placed with the chart entries and shares their Charts feature, although its
    /// class name ends in Diagram rather than Chart.
    /// </summary>
    public static readonly CommandDefinition AddTimelineDiagram = new(Default, nameof(AddTimelineDiagram), actionFactory: x => new AddDiagramAction(x, typeof(TimelineDiagram)),
        applicationFeature: ApplicationFeature.Charts);

    /// <summary>
    /// Process-style and block layouts continue the Charts group; each one still creates its own
    /// diagram class through a plain typeof.
    /// </summary>
    public static readonly CommandDefinition AddPieCycleDiagram = new(Default, nameof(AddPieCycleDiagram), actionFactory: x => new AddDiagramAction(x, typeof(PieCycleDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddRadialDiagram = new(Default, nameof(AddRadialDiagram), actionFactory: x => new AddDiagramAction(x, typeof(RadialDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddCycleDiagram = new(Default, nameof(AddCycleDiagram), actionFactory: x => new AddDiagramAction(x, typeof(CycleDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddPyramidDiagram = new(Default, nameof(AddPyramidDiagram), actionFactory: x => new AddDiagramAction(x, typeof(PyramidDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddSegmentedPyramidDiagram = new(Default, nameof(AddSegmentedPyramidDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SegmentedPyramidDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddPyramidMosaicDiagram = new(Default, nameof(AddPyramidMosaicDiagram), actionFactory: x => new AddDiagramAction(x, typeof(PyramidMosaicDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddBendingProcessDiagram = new(Default, nameof(AddBendingProcessDiagram), actionFactory: x => new AddDiagramAction(x, typeof(BendingProcessDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddHierarchicalListDiagram = new(Default, nameof(AddHierarchicalListDiagram), actionFactory: x => new AddDiagramAction(x, typeof(HierarchicalListDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddHierarchyDiagram = new(Default, nameof(AddHierarchyDiagram), actionFactory: x => new AddDiagramAction(x, typeof(HierarchyDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddNestedBlocksDiagram = new(Default, nameof(AddNestedBlocksDiagram), actionFactory: x => new AddDiagramAction(x, typeof(NestedBlocksDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    public static readonly CommandDefinition AddLinearVennDiagram = new(Default, nameof(AddLinearVennDiagram), actionFactory: x => new AddDiagramAction(x, typeof(LinearVennDiagram)),
        applicationFeature: ApplicationFeature.Charts);
    /// <summary>
    /// This entry creates a RadialVennDiagram, but its command name is AddRiadialVennDiagram
    /// exactly as spelled. A GetAddCommand lookup has to use the name RiadialVennDiagram or
    /// RiadialVenn; renaming the field changes that key.
    /// </summary>
    public static readonly CommandDefinition AddRiadialVennDiagram = new(Default, nameof(AddRiadialVennDiagram), actionFactory: x => new AddDiagramAction(x, typeof(RadialVennDiagram)),
        applicationFeature: ApplicationFeature.Charts);

    /// <summary>
    /// Four more UML kinds that, like the first UML block, set no applicationFeature.
    /// </summary>
    public static readonly CommandDefinition AddUmlMixedDiagram = new(Default, nameof(AddUmlMixedDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlMixedDiagram)));
    public static readonly CommandDefinition AddUmlModelDiagram = new(Default, nameof(AddUmlModelDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlModelDiagram)));
    public static readonly CommandDefinition AddUmlManifestationDiagram = new(Default, nameof(AddUmlManifestationDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlManifestationDiagram)));
    public static readonly CommandDefinition AddUmlInformationFlowDiagram = new(Default, nameof(AddUmlInformationFlowDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UmlInformationFlowDiagram)));

    /// <summary>
    /// Both entity-relationship variants use DevelopmentFramework, while AddDataVaultDiagram just
    /// below uses LinkedDataAndTriplestoreIntegration. The feature is set per entry rather than per
    /// family, so check each line when changing which feature gates a command.
    /// </summary>
    public static readonly CommandDefinition AddEntityRelationshipDiagram = new(Default, nameof(AddEntityRelationshipDiagram), actionFactory: x => new AddDiagramAction(x, typeof(EntityRelationshipDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddChenEntityRelationshipDiagram = new(Default, nameof(AddChenEntityRelationshipDiagram), actionFactory: x => new AddDiagramAction(x, typeof(ChenEntityRelationshipDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);

    public static readonly CommandDefinition AddDataVaultDiagram = new(Default, nameof(AddDataVaultDiagram), actionFactory: x => new AddDiagramAction(x, typeof(DataVaultDiagram)),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);

    public static readonly CommandDefinition AddRequirementDiagram = new(Default, nameof(AddRequirementDiagram), actionFactory: x => new AddDiagramAction(x, typeof(RequirementDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddUserInterfaceDiagram = new(Default, nameof(AddUserInterfaceDiagram), actionFactory: x => new AddDiagramAction(x, typeof(UserInterfaceDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddMobileAppDiagram = new(Default, nameof(AddMobileAppDiagram), actionFactory: x => new AddDiagramAction(x, typeof(MobileAppDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    /// <summary>
    /// Among the surrounding DevelopmentFramework entries, only the screen-flow diagram is under
    /// ApplicationFeature.Wireframing.
    /// </summary>
    public static readonly CommandDefinition AddScreenFlowDiagram = new(Default, nameof(AddScreenFlowDiagram), actionFactory: x => new AddDiagramAction(x, typeof(ScreenFlowDiagram)),
        applicationFeature: ApplicationFeature.Wireframing);
    public static readonly CommandDefinition AddWebPageDiagram = new(Default, nameof(AddWebPageDiagram), actionFactory: x => new AddDiagramAction(x, typeof(WebPageDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddLayerDiagram = new(Default, nameof(AddLayerDiagram), actionFactory: x => new AddDiagramAction(x, typeof(LayerDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddConcurrencyDiagram = new(Default, nameof(AddConcurrencyDiagram), actionFactory: x => new AddDiagramAction(x, typeof(ConcurrencyDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddCrcCardDiagram = new(Default, nameof(AddCrcCardDiagram), actionFactory: x => new AddDiagramAction(x, typeof(CrcCardDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddBehaviorTreeDiagram = new(Default, nameof(AddBehaviorTreeDiagram), actionFactory: x => new AddDiagramAction(x, typeof(BehaviorTreeDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddStructureChart = new(Default, nameof(AddStructureChart), actionFactory: x => new AddDiagramAction(x, typeof(StructureChart)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddMindMap = new(Default, nameof(AddMindMap), actionFactory: x => new AddDiagramAction(x, typeof(MindMap)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddDataFlowDiagram = new(Default, nameof(AddDataFlowDiagram), actionFactory: x => new AddDiagramAction(x, typeof(DataFlowDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddFlowchartDiagram = new(Default, nameof(AddFlowchartDiagram), actionFactory: x => new AddDiagramAction(x, typeof(FlowchartDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddGrafcetDiagram = new(Default, nameof(AddGrafcetDiagram), actionFactory: x => new AddDiagramAction(x, typeof(GrafcetDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    /// <summary>
    /// The roadmap diagram uses its own Roadmaps feature rather than DevelopmentFramework like its
    /// neighbours.
    /// </summary>
    public static readonly CommandDefinition AddRoadmapDiagram = new(Default, nameof(AddRoadmapDiagram), actionFactory: x => new AddDiagramAction(x, typeof(RoadmapDiagram)),
        applicationFeature: ApplicationFeature.Roadmaps);
    public static readonly CommandDefinition AddRobustnessDiagram = new(Default, nameof(AddRobustnessDiagram), actionFactory: x => new AddDiagramAction(x, typeof(RobustnessDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    /// <summary>
    /// The user story map is the only command here tied to ApplicationFeature.AgileToolbox.
    /// </summary>
    public static readonly CommandDefinition AddUserStoryMap = new(Default, nameof(AddUserStoryMap), actionFactory: x => new AddDiagramAction(x, typeof(UserStoryMap)),
        applicationFeature: ApplicationFeature.AgileToolbox);
    public static readonly CommandDefinition AddGaneSarsonDataFlowDiagram = new(Default, nameof(AddGaneSarsonDataFlowDiagram), actionFactory: x => new AddDiagramAction(x, typeof(GaneSarsonDataFlowDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddHierarchicalTaskAnalysisDiagram = new(Default, nameof(AddHierarchicalTaskAnalysisDiagram), actionFactory: x => new AddDiagramAction(x, typeof(HierarchicalTaskAnalysisDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);

    public static readonly CommandDefinition AddEntityLifeHistoryDiagram = new(Default, nameof(AddEntityLifeHistoryDiagram), actionFactory: x => new AddDiagramAction(x, typeof(EntityLifeHistoryDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);

    /// <summary>
    /// The general Venn diagram uses DevelopmentFramework, unlike the linear and radial Venn
    /// layouts in the Charts group above.
    /// </summary>
    public static readonly CommandDefinition AddVennDiagram = new(Default, nameof(AddVennDiagram), actionFactory: x => new AddDiagramAction(x, typeof(VennDiagram)), applicationFeature: ApplicationFeature.DevelopmentFramework);

    /// <summary>
    /// The ArchiMate diagram is the only command under EnterpriseArchitecture, and the Autosar
    /// diagram below is the only one under ApplicationFeature.Autosar.
    /// </summary>
    public static readonly CommandDefinition AddArchiMateDiagram = new(Default, nameof(AddArchiMateDiagram), actionFactory: x => new AddDiagramAction(x, typeof(ArchiMateDiagram)), applicationFeature: ApplicationFeature.EnterpriseArchitecture);
    public static readonly CommandDefinition AddNassiShneidermanDiagram = new(Default, nameof(AddNassiShneidermanDiagram), actionFactory: x => new AddDiagramAction(x, typeof(NassiShneidermanDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddPetriNetDiagram = new(Default, nameof(AddPetriNetDiagram), actionFactory: x => new AddDiagramAction(x, typeof(PetriNetDiagram)),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddAutosarDiagram = new(Default, nameof(AddAutosarDiagram), actionFactory: x => new AddDiagramAction(x, typeof(AutosarDiagram)),
        applicationFeature: ApplicationFeature.Autosar);
    /// <summary>
    /// From here the class is wrapped in new DiagramType(typeof(...)) before it reaches
    /// AddDiagramAction, while earlier entries pass the bare Type. Both forms appear side by side,
    /// and the SysML v1, JSD and BPMN entries further down go back to the bare Type.
    /// </summary>
    public static readonly CommandDefinition AddCauseAndEffectGraph = new(Default, nameof(AddCauseAndEffectGraph), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(CauseAndEffectGraph))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddOrganizationalChart = new(Default, nameof(AddOrganizationalChart), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(OrganizationalChart))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddObjectRoleMappingDiagram = new(Default, nameof(AddObjectRoleMappingDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(ObjectRoleMappingDiagram))),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddUpnDiagram = new(Default, nameof(AddUpnDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(UpnDiagram))),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    /// <summary>
    /// The Gantt chart and the four C4 diagrams use LinkedDataAndTriplestoreIntegration, not
    /// Charts. Disabling Charts therefore leaves the Gantt command in place.
    /// </summary>
    public static readonly CommandDefinition AddGanttChart = new(Default, nameof(AddGanttChart), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(GanttChart))),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddC4ComponentDiagram = new(Default, nameof(AddC4ComponentDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(C4ComponentDiagram))),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddC4ContainerDiagram = new(Default, nameof(AddC4ContainerDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(C4ContainerDiagram))),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddC4SystemContextDiagram = new(Default, nameof(AddC4SystemContextDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(C4SystemContextDiagram))),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    public static readonly CommandDefinition AddC4DeploymentDiagram = new(Default, nameof(AddC4DeploymentDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(C4DeploymentDiagram))),
        applicationFeature: ApplicationFeature.LinkedDataAndTriplestoreIntegration);
    /// <summary>
    /// The DMN diagram shares ApplicationFeature.BusinessAnalysis with the three BPMN commands
    /// further down.
    /// </summary>
    public static readonly CommandDefinition AddDmnDiagram = new(Default, nameof(AddDmnDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(DmnDiagram))),
        applicationFeature: ApplicationFeature.BusinessAnalysis);
    /// <summary>
    /// These SysML v1 diagrams all attach SystemsModellingLanguage. The SysML v2 views near the end
    /// use the separate SystemsModellingLanguagev2 value, so the two generations can be switched
    /// independently.
    /// </summary>
    public static readonly CommandDefinition AddSysMLActivityDiagram = new(Default, nameof(AddSysMLActivityDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLActivityDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLBlockDefinitionDiagram = new(Default, nameof(AddSysMLBlockDefinitionDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLBlockDefinitionDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLInternalBlockDiagram = new(Default, nameof(AddSysMLInternalBlockDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLInternalBlockDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLPackageDiagram = new(Default, nameof(AddSysMLPackageDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLPackageDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLParametricDiagram = new(Default, nameof(AddSysMLParametricDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLParametricDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLRequirementDiagram = new(Default, nameof(AddSysMLRequirementDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLRequirementDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLSequenceDiagram = new(Default, nameof(AddSysMLSequenceDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLSequenceDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLStateMachineDiagram = new(Default, nameof(AddSysMLStateMachineDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLStateMachineDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);
    public static readonly CommandDefinition AddSysMLUseCaseDiagram = new(Default, nameof(AddSysMLUseCaseDiagram), actionFactory: x => new AddDiagramAction(x, typeof(SysMLUseCaseDiagram)),
        applicationFeature: ApplicationFeature.SystemsModellingLanguage);

    /// <summary>
    /// The command name carries a Jsd prefix that the created class EntityStructureDiagram lacks.
    /// GetAddCommand matches on the command name, so it resolves JsdEntityStructureDiagram but not
    /// EntityStructureDiagram, and the same holds for the network entry below.
    /// </summary>
    public static readonly CommandDefinition AddJsdEntityStructureDiagram = new(Default, nameof(AddJsdEntityStructureDiagram), actionFactory: x => new AddDiagramAction(x, typeof(EntityStructureDiagram)),
        applicationFeature: ApplicationFeature.DynamicSystemsDevelopmentMethod);
    public static readonly CommandDefinition AddJsdNetworkDiagram = new(Default, nameof(AddJsdNetworkDiagram), actionFactory: x => new AddDiagramAction(x, typeof(NetworkDiagram)),
        applicationFeature: ApplicationFeature.DynamicSystemsDevelopmentMethod);

    /// <summary>
    /// The three BPMN diagram kinds each create their own class and sit under BusinessAnalysis.
    /// </summary>
    public static readonly CommandDefinition AddBpmnConversationDiagram = new(Default, nameof(AddBpmnConversationDiagram), actionFactory: x => new AddDiagramAction(x, typeof(BpmnConversationDiagram)),
        applicationFeature: ApplicationFeature.BusinessAnalysis);
    public static readonly CommandDefinition AddBpmnCollaborationDiagram = new(Default, nameof(AddBpmnCollaborationDiagram), actionFactory: x => new AddDiagramAction(x, typeof(BpmnCollaborationDiagram)),
        applicationFeature: ApplicationFeature.BusinessAnalysis);
    public static readonly CommandDefinition AddBpmnChoreographyDiagram = new(Default, nameof(AddBpmnChoreographyDiagram), actionFactory: x => new AddDiagramAction(x, typeof(BpmnChoreographyDiagram)),
        applicationFeature: ApplicationFeature.BusinessAnalysis);

    /// <summary>
    /// Each matrix command builds a DiagramType from two types: MatrixDiagram as the diagram class,
    /// and the specific matrix class, here RaciMatrix, as the second. All six matrix kinds
    /// therefore create the same diagram class and differ only by that second type, much as custom
    /// diagrams differ by their string.
    /// </summary>
    public static readonly CommandDefinition AddRaciMatrix = new(Default, nameof(AddRaciMatrix), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RaciMatrix))),
        applicationFeature: ApplicationFeature.Matrices);
    public static readonly CommandDefinition AddRasciMatrix = new(Default, nameof(AddRasciMatrix), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RasciMatrix))),
        applicationFeature: ApplicationFeature.Matrices);
    public static readonly CommandDefinition AddRaciVsMatrix = new(Default, nameof(AddRaciVsMatrix), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RaciVsMatrix))),
        applicationFeature: ApplicationFeature.Matrices);
    public static readonly CommandDefinition AddRacioMatrix = new(Default, nameof(AddRacioMatrix), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RacioMatrix))),
        applicationFeature: ApplicationFeature.Matrices);
    public static readonly CommandDefinition AddDaciMatrix = new(Default, nameof(AddDaciMatrix), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(DaciMatrix))),
        applicationFeature: ApplicationFeature.Matrices);
    public static readonly CommandDefinition AddCrudMatrix = new(Default, nameof(AddCrudMatrix), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(CrudMatrix))),
        applicationFeature: ApplicationFeature.Matrices);
    /// <summary>
    /// The decision table sits beside the matrices but uses a one-type DiagramType and
    /// ApplicationFeature.ProcessModelling, not the MatrixDiagram pairing.
    /// </summary>
    public static readonly CommandDefinition AddDecisionTable = new(Default, nameof(AddDecisionTable), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(DecisionTableDiagram))),
        applicationFeature: ApplicationFeature.ProcessModelling);

    public static readonly CommandDefinition AddComputerNetworkDiagram = new(Default, nameof(AddComputerNetworkDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(ComputerNetworkDiagram))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);

    /// <summary>
    /// This is the only command in the catalog that does not build a diagram action: it creates an
    /// AddSlideAction from the context alone, under ApplicationFeature.Presentation. GetAddCommand
    /// still resolves it from the action name PresentationSlide, since that name plus the Add
    /// prefix matches the command directly.
    /// </summary>
    public static readonly CommandDefinition AddPresentationSlide = new(Default, nameof(AddPresentationSlide), actionFactory: x => new AddSlideAction(x), applicationFeature: ApplicationFeature.Presentation);

    /// <summary>
    /// The infographic diagram is grouped with the Charts feature, although it is declared apart
    /// from the main chart block above.
    /// </summary>
    public static readonly CommandDefinition AddInfographicDiagram = new(Default, nameof(AddInfographicDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(InfographicDiagram))),
        applicationFeature: ApplicationFeature.Charts);

    /// <summary>
    /// The CMMN diagram uses BusinessProcessTools, which is a different feature value from the
    /// BusinessAnalysis used by DMN and BPMN.
    /// </summary>
    public static readonly CommandDefinition AddCmmnDiagram = new(Default, nameof(AddCmmnDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(CmmnDiagram))),
        applicationFeature: ApplicationFeature.BusinessProcessTools);

    public static readonly CommandDefinition AddFiniteStateMachineDiagram = new(Default, nameof(AddFiniteStateMachineDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(FiniteStateMachineDiagram))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddIStarDiagram = new(Default, nameof(AddIStarDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(IStarDiagram))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    /// <summary>
    /// The tutorial diagram is gated by Charts rather than by DevelopmentFramework like the entries
    /// around it.
    /// </summary>
    public static readonly CommandDefinition AddTutorialDiagram = new(Default, nameof(AddTutorialDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(TutorialDiagram))),
        applicationFeature: ApplicationFeature.Charts);
    /// <summary>
    /// FMEA and fault-tree analysis are the two commands under
    /// ApplicationFeature.SoftwareAssurance.
    /// </summary>
    public static readonly CommandDefinition AddFmeaDiagram = new(Default, nameof(AddFmeaDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(FmeaDiagram))),
        applicationFeature: ApplicationFeature.SoftwareAssurance);
    public static readonly CommandDefinition AddFaultTreeAnalysisDiagram = new(Default, nameof(AddFaultTreeAnalysisDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(FaultTreeAnalysisDiagram))),
        applicationFeature: ApplicationFeature.SoftwareAssurance);
    public static readonly CommandDefinition AddQuickDiagram = new(Default, nameof(AddQuickDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(QuickDiagram))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);

    // SysML v2
    public static readonly CommandDefinition AddSysMLActionFlowView = new(Default, nameof(AddSysMLActionFlowView), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(SysMLActionFlowViewDiagram))),
        applicationFeature: ApplicationFeature.SystemsModellingLanguagev2);
    /// <summary>
    /// The v2 command names end in View while their classes end in ViewDiagram. GetAddCommand finds
    /// these through the command name: SysMLCaseView matches on its first, suffix-free try.
    /// SysMLCaseViewDiagram misses, because the second try appends Diagram to the given name
    /// instead of removing anything.
    /// </summary>
    public static readonly CommandDefinition AddSysMLCaseView = new(Default, nameof(AddSysMLCaseView), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(SysMLCaseViewDiagram))),
        applicationFeature: ApplicationFeature.SystemsModellingLanguagev2);
    public static readonly CommandDefinition AddSysMLGeneralView = new(Default, nameof(AddSysMLGeneralView), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(SysMLGeneralViewDiagram))),
        applicationFeature: ApplicationFeature.SystemsModellingLanguagev2);
    public static readonly CommandDefinition AddSysMLInterconnectionView = new(Default, nameof(AddSysMLInterconnectionView), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(SysMLInterconnectionViewDiagram))),
        applicationFeature: ApplicationFeature.SystemsModellingLanguagev2);
    public static readonly CommandDefinition AddSysMLSequenceView = new(Default, nameof(AddSysMLSequenceView), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(SysMLSequenceViewDiagram))),
        applicationFeature: ApplicationFeature.SystemsModellingLanguagev2);
    public static readonly CommandDefinition AddSysMLStateTransitionView = new(Default, nameof(AddSysMLStateTransitionView), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(SysMLStateTransitionViewDiagram))),
        applicationFeature: ApplicationFeature.SystemsModellingLanguagev2);
    /// <summary>
    /// The IDEF entries share ApplicationFeature.ICAMDefinitionMethod.
    /// </summary>
    public static readonly CommandDefinition AddIdef0Diagram = new(Default, nameof(AddIdef0Diagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(Idef0Diagram))),
        applicationFeature: ApplicationFeature.ICAMDefinitionMethod);
    /// <summary>
    /// The command is named AddIdef1Diagram but creates EntityRelationshipIDEF1XDiagram. A lookup
    /// therefore works with Idef1Diagram or Idef1, and not with the class name.
    /// </summary>
    public static readonly CommandDefinition AddIdef1Diagram = new(Default, nameof(AddIdef1Diagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(EntityRelationshipIDEF1XDiagram))),
        applicationFeature: ApplicationFeature.ICAMDefinitionMethod);
    public static readonly CommandDefinition AddIdef3ProcessDiagram = new(Default, nameof(AddIdef3ProcessDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(Idef3ProcessDiagram))),
        applicationFeature: ApplicationFeature.ICAMDefinitionMethod);
    public static readonly CommandDefinition AddIdef3ObjectDiagram = new(Default, nameof(AddIdef3ObjectDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(Idef3ObjectDiagram))),
        applicationFeature: ApplicationFeature.ICAMDefinitionMethod);
    public static readonly CommandDefinition AddCircuitDiagram = new(Default, nameof(AddCircuitDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(CircuitDiagram))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    public static readonly CommandDefinition AddFishboneDiagram = new(Default, nameof(AddFishboneDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(FishboneDiagram))),
        applicationFeature: ApplicationFeature.DevelopmentFramework);
    /// <summary>
    /// This is the last public static field and the only command under SoftwareEstimation. Any
    /// field added to this class becomes visible to GetAddCommand's scan without further
    /// registration.
    /// </summary>
    public static readonly CommandDefinition AddCalculationDiagram = new(Default, nameof(AddCalculationDiagram), actionFactory: x => new AddDiagramAction(x, new DiagramType(typeof(CalculationDiagram))),
        applicationFeature: ApplicationFeature.SoftwareEstimation);

    /// <summary>
    /// The add command of a new-diagram action of the ribbon and menus: those actions are named
    /// after the diagram (UmlClassDiagram, SysMlBlockDefinitionDiagram, Flowchart) and run this
    /// catalog's Add command of that diagram (AddUmlClassDiagram, AddSysMLBlockDefinitionDiagram,
    /// AddFlowchartDiagram); null when none matches.
    /// </summary>
    public static CommandDefinition GetAddCommand(string diagramActionName)
    {
        // The cache is built on the first call and kept afterwards. Every public static field is
        // read with GetValue(null), and OfType<CommandDefinition> keeps only command definitions,
        // dropping nulls and other types. The private cache field is outside the Public flag and
        // is not scanned. Grouping by Name with OrdinalIgnoreCase and taking First merges names
        // that differ only by case, keeping whichever GetFields returned first. The dictionary
        // uses the same comparer, so lookups ignore case too.
        addCommands ??= typeof(DiagramCreationCommandCatalog).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Select(x => x.GetValue(null)).OfType<CommandDefinition>()
            .GroupBy(x => x.Name, System.StringComparer.OrdinalIgnoreCase)
            .ToDictionary(x => x.Key, x => x.First(), System.StringComparer.OrdinalIgnoreCase);
        // The first try prepends Add; the second prepends Add and appends Diagram. UmlClassDiagram
        // hits AddUmlClassDiagram on the first try. Flowchart misses AddFlowchart and hits
        // AddFlowchartDiagram on the second. SysMlBlockDefinitionDiagram still finds
        // AddSysMLBlockDefinitionDiagram, because case is ignored. A null or empty name misses
        // "Add" and then matches "AddDiagram".
        return addCommands.TryGetValue("Add" + diagramActionName, out var command)
            || addCommands.TryGetValue("Add" + diagramActionName + "Diagram", out command) ? command : null;
    }

    /// <summary>
    /// Null until GetAddCommand first runs. It is assigned with ??= and no lock, so concurrent
    /// first calls may each build a dictionary from the same fields, and the last assignment is the
    /// one that stays.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, CommandDefinition> addCommands;
}
