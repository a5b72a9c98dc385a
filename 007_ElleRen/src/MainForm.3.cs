/*
 * Builds the main form's diagram toolbox. InitializeToolbox empties it, registers one named loader
 * delegate per diagram family, adds the favorites and custom groups directly, sets Selection as
 * the default button, and then hands the current context diagram to SetToolbox. The loaders are
 * passed as delegates, so no Get...ToolGroup method runs during initialization. Each builder
 * creates a fresh ExpanderGroup whose name matches the key it was registered under.
 * GetUmlWsdlDiagramToolGroup is one such builder: it combines WSDL-specific tools with general UML
 * relationship tools and labels them through the form's Toolbox localizer.
 */
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;

using ElleRen.Core.Diagramming.Tools.Catalogs;

using ElleRen.Svg;

using System;
using System.Windows.Forms;

using ModelerResources = ElleRen.Resources.Properties.Resources;

namespace ElleRen {
  public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, ElleRen.Core.IMainForm, System.Windows.Forms.IWin32Window, ElleRen.Core.CommandProcessing.IApplicationCommandProcessorProvider, ElleRen.AppTutorial.ITutorialTargetContext {
    #region Methods
    /// <summary>
    /// Rebuilds the toolbox from scratch, so it can be called again later. Its last step reads
    /// applicationProcessor.ContextDiagram, so it must run only after applicationProcessor has been
    /// assigned.
    /// </summary>
    private void InitializeToolbox()
    {
        // Both groups and group loaders are cleared. A repeated call then registers every key
        // against an empty toolbox instead of adding to what the previous call left behind.
        mainToolbox.ClearGroups();
        mainToolbox.ClearGroupLoaders();
        // The emptied toolbox shows no diagram's tools, so SetToolbox below fills it whatever
        // diagram it was last set for.
        mainToolbox.ContextDiagramType = null;
        // The sub type is reset along with the type, so no part of the previous diagram context
        // survives into the SetToolbox call at the end.
        mainToolbox.ContextDiagramSubType = null;

        // Each AddGroupLoader call pairs a key string with a method delegate. The method is not
        // invoked here, so no group, label or icon is built until the toolbox calls the delegate.
        // Keys repeat the name the builder gives its group: "UmlWsdlDiagram" is used both here and
        // in new ExpanderGroup("UmlWsdlDiagram") inside its builder.
        mainToolbox.AddGroupLoader("Common", new Func<ExpanderGroup>(GetCommonToolGroup));
        mainToolbox.AddGroupLoader("UmlCommon", new Func<ExpanderGroup>(GetUmlCommonToolGroup));
        // Unlike the loaders around it, the favorites group is built at once, because
        // CreateFavoriteToolGroup() is called here rather than passed as a delegate.
        mainToolbox.AddGroup(CreateFavoriteToolGroup());
        mainToolbox.AddGroupLoader("ClassDiagram", new Func<ExpanderGroup>(GetUmlClassDiagramToolGroup));
        mainToolbox.AddGroupLoader("UseCaseDiagram", new Func<ExpanderGroup>(GetUmlUseCaseDiagramToolGroup));
        mainToolbox.AddGroupLoader("StateMachineDiagram", new Func<ExpanderGroup>(GetUmlStateMachineDiagramToolGroup));
        mainToolbox.AddGroupLoader("ActivityDiagram", new Func<ExpanderGroup>(GetUmlActivityDiagramToolGroup));
        mainToolbox.AddGroupLoader("InteractionOverviewDiagram", new Func<ExpanderGroup>(GetUmlInteractionOverviewDiagramToolGroup));
        mainToolbox.AddGroupLoader("SequenceDiagram", new Func<ExpanderGroup>(GetUmlSequenceDiagramToolGroup));
        mainToolbox.AddGroupLoader("DeploymentDiagram", new Func<ExpanderGroup>(GetUmlDeploymentDiagramToolGroup));
        mainToolbox.AddGroupLoader("PackageDiagram", new Func<ExpanderGroup>(GetUmlPackageDiagramToolGroup));
        mainToolbox.AddGroupLoader("ObjectDiagram", new Func<ExpanderGroup>(GetUmlObjectDiagramToolGroup));
        mainToolbox.AddGroupLoader("ProfileDiagram", new Func<ExpanderGroup>(GetUmlProfileDiagramToolGroup));
        mainToolbox.AddGroupLoader("CommunicationDiagram", new Func<ExpanderGroup>(GetUmlCommunicationDiagramToolGroup));
        mainToolbox.AddGroupLoader("CompositeStructureDiagram", new Func<ExpanderGroup>(GetUmlCompositeStructureDiagramToolGroup));
        mainToolbox.AddGroupLoader("ComponentDiagram", new Func<ExpanderGroup>(GetUmlComponentDiagramToolGroup));
        mainToolbox.AddGroupLoader("TimingDiagram", new Func<ExpanderGroup>(GetUmlTimingDiagramToolGroup));
        mainToolbox.AddGroupLoader("ModelDiagram", new Func<ExpanderGroup>(GetUmlModelDiagramToolGroup));
        mainToolbox.AddGroupLoader("InformationFlowDiagram", new Func<ExpanderGroup>(GetUmlInformationFlowDiagramToolGroup));
        mainToolbox.AddGroupLoader("ManifestationDiagram", new Func<ExpanderGroup>(GetUmlManifestationDiagramToolGroup));
        mainToolbox.AddGroupLoader("UmlOpenApiDiagram", new Func<ExpanderGroup>(GetUmlOpenApiDiagramToolGroup));
        // Registers GetUmlWsdlDiagramToolGroup, shown below. That builder uses the same
        // "UmlWsdlDiagram" string as its group name and as its localized title key.
        mainToolbox.AddGroupLoader("UmlWsdlDiagram", new Func<ExpanderGroup>(GetUmlWsdlDiagramToolGroup));
        mainToolbox.AddGroupLoader("UmlJsonSchemaDiagram", new Func<ExpanderGroup>(GetUmlJsonSchemaDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLBlockDefinitionDiagram", new Func<ExpanderGroup>(GetSysMLBlockDefinitionDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLInternalBlockDiagram", new Func<ExpanderGroup>(GetSysMLInternalBlockDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLParametricDiagram", new Func<ExpanderGroup>(GetSysMLParametricDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLRequirementDiagram", new Func<ExpanderGroup>(GetSysMLRequirementDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLRelationships", new Func<ExpanderGroup>(GetSysMLRelationshipToolGroup));
        mainToolbox.AddGroupLoader("SysMLActivityDiagram", new Func<ExpanderGroup>(GetSysMLActivityDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLPackageDiagram", new Func<ExpanderGroup>(GetSysMLPackageDiagramToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateRelationships", new Func<ExpanderGroup>(GetArchiMateRelationshipsToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateBusiness", new Func<ExpanderGroup>(GetArchiMateBusinessNodesToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateApplication", new Func<ExpanderGroup>(GetArchiMateApplicationNodesToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateTechnology", new Func<ExpanderGroup>(GetArchiMateTechnologyNodesToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateImplementation", new Func<ExpanderGroup>(GetArchiMateImplementationNodesToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateMotivation", new Func<ExpanderGroup>(GetArchiMateMotivationNodesToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateStrategy", new Func<ExpanderGroup>(GetArchiMateStrategyNodesToolGroup));
        mainToolbox.AddGroupLoader("ArchiMatePhysical", new Func<ExpanderGroup>(GetArchiMatePhysicalNodesToolGroup));
        mainToolbox.AddGroupLoader("ArchiMateComposition", new Func<ExpanderGroup>(GetArchiMateCompositionNodesToolGroup));
        mainToolbox.AddGroupLoader("UserInterfaceDiagram", new Func<ExpanderGroup>(GetUserInterfaceDiagramToolGroup));
        mainToolbox.AddGroupLoader("WebPageDiagram", new Func<ExpanderGroup>(GetWebPageDiagramToolGroup));
        mainToolbox.AddGroupLoader("MobileAppDiagram", new Func<ExpanderGroup>(GetMobileAppDiagramToolGroup));
        mainToolbox.AddGroupLoader("ScreenFlowDiagram", new Func<ExpanderGroup>(GetScreenFlowDiagramToolGroup));
        mainToolbox.AddGroupLoader("EntityRelationshipDiagram", new Func<ExpanderGroup>(GetErdDiagramToolGroup));
        mainToolbox.AddGroupLoader("ChenEntityRelationshipDiagram", new Func<ExpanderGroup>(GetChenErdDiagramToolGroup));
        // Keys and method names do not always match. Here "IDEF1XDiagram" loads
        // GetErdIdef1xDiagramToolGroup, and only the key string is registered with the toolbox.
        mainToolbox.AddGroupLoader("IDEF1XDiagram", new Func<ExpanderGroup>(GetErdIdef1xDiagramToolGroup));
        mainToolbox.AddGroupLoader("DataVaultDiagram", new Func<ExpanderGroup>(GetDataVaultDiagramToolGroup));
        mainToolbox.AddGroupLoader("RequirementDiagram", new Func<ExpanderGroup>(GetRequirementDiagramToolGroup));
        mainToolbox.AddGroupLoader("CrcCardDiagram", new Func<ExpanderGroup>(GetCrcDiagramToolGroup));
        mainToolbox.AddGroupLoader("DataFlowDiagram", new Func<ExpanderGroup>(GetDataFlowDiagramToolGroup));
        mainToolbox.AddGroupLoader("FlowchartDiagram", new Func<ExpanderGroup>(GetFlowchartDiagramToolGroup));
        mainToolbox.AddGroupLoader("RobustnessDiagram", new Func<ExpanderGroup>(GetRobustnessDiagramToolGroup));
        mainToolbox.AddGroupLoader("LayerDiagram", new Func<ExpanderGroup>(GetLayerDiagramToolGroup));
        mainToolbox.AddGroupLoader("ComputerNetworkDiagram", new Func<ExpanderGroup>(GetComputerNetworkDiagramToolGroup));
        // GetBpmnCollaborationDiagram has no ToolGroup suffix, like the JSD, task analysis and
        // entity life history builders a few calls below. It is still wrapped as a
        // Func<ExpanderGroup> in the same way as the others.
        mainToolbox.AddGroupLoader("BpmnCollaborationDiagram", new Func<ExpanderGroup>(GetBpmnCollaborationDiagram));
        mainToolbox.AddGroupLoader("BpmnConversationDiagram", new Func<ExpanderGroup>(GetBpmnConversationDiagramToolGroup));
        mainToolbox.AddGroupLoader("BpmnChoreographyDiagram", new Func<ExpanderGroup>(GetBpmnChoreographyDiagramToolGroup));
        mainToolbox.AddGroupLoader("JsdEntityStructureDiagram", new Func<ExpanderGroup>(GetJsdEntityStructureDiagram));
        mainToolbox.AddGroupLoader("JsdNetworkDiagram", new Func<ExpanderGroup>(GetJsdNetworkDiagram));
        mainToolbox.AddGroupLoader("HierarchicalTaskAnalysisDiagram", new Func<ExpanderGroup>(GetHierarchicalTaskAnalysisDiagram));
        // The key "EntityLifeHistoryDiagram" loads GetEntityLifeHistory, another case where the
        // key carries a longer name than the builder method.
        mainToolbox.AddGroupLoader("EntityLifeHistoryDiagram", new Func<ExpanderGroup>(GetEntityLifeHistory));
        mainToolbox.AddGroupLoader("ConcurrencyDiagram", new Func<ExpanderGroup>(GetConcurrencyDiagramToolGroup));
        mainToolbox.AddGroupLoader("VennDiagram", new Func<ExpanderGroup>(GetVennDiagramToolGroup));
        mainToolbox.AddGroupLoader("BehaviorTree", new Func<ExpanderGroup>(GetBehaviorTreeToolGroup));
        mainToolbox.AddGroupLoader("StructureChart", new Func<ExpanderGroup>(GetStructureChartToolGroup));
        mainToolbox.AddGroupLoader("GrafcetDiagram", new Func<ExpanderGroup>(GetGrafcetDiagramToolGroup));
        mainToolbox.AddGroupLoader("RoadmapDiagram", new Func<ExpanderGroup>(GetRoadmapDiagramToolGroup));
        mainToolbox.AddGroupLoader("UserStoryMap", new Func<ExpanderGroup>(GetUserStoryMapToolGroup));
        mainToolbox.AddGroupLoader("MindMap", new Func<ExpanderGroup>(GetMindMapToolGroup));
        mainToolbox.AddGroupLoader("NassiShneidermanDiagram", new Func<ExpanderGroup>(GetNassiShneidermanDiagramToolGroup));
        mainToolbox.AddGroupLoader("PetriNetDiagram", new Func<ExpanderGroup>(GetPetriNetDiagramToolGroup));
        mainToolbox.AddGroupLoader("AutosarDiagram", new Func<ExpanderGroup>(GetAutosarDiagramToolGroup));
        mainToolbox.AddGroupLoader("CauseAndEffectGraph", new Func<ExpanderGroup>(GetCauseAndEffectGraphDiagramToolGroup));
        mainToolbox.AddGroupLoader("OrganizationalChart", new Func<ExpanderGroup>(GetOrganizationalChartDiagramToolGroup));
        mainToolbox.AddGroupLoader("ObjectRoleMappingDiagram", new Func<ExpanderGroup>(GetObjectRoleMappingDiagramToolGroup));
        mainToolbox.AddGroupLoader("UpnDiagram", new Func<ExpanderGroup>(GetUpnDiagramToolGroup));
        mainToolbox.AddGroupLoader("C4ComponentDiagram", new Func<ExpanderGroup>(GetC4ComponentDiagramToolGroup));
        mainToolbox.AddGroupLoader("C4ContainerDiagram", new Func<ExpanderGroup>(GetC4ContainerDiagramToolGroup));
        mainToolbox.AddGroupLoader("C4SystemContextDiagram", new Func<ExpanderGroup>(GetC4SystemContextDiagramToolGroup));
        mainToolbox.AddGroupLoader("C4DeploymentDiagram", new Func<ExpanderGroup>(GetC4DeploymentDiagramToolGroup));
        mainToolbox.AddGroupLoader("GanttChart", new Func<ExpanderGroup>(GetGanttChartDiagramToolGroup));
        mainToolbox.AddGroupLoader("Dmn", new Func<ExpanderGroup>(GetDmnToolGroup));
        mainToolbox.AddGroupLoader("Presentation", new Func<ExpanderGroup>(GetPresentationToolGroup));
        mainToolbox.AddGroupLoader("CustomDiagram", new Func<ExpanderGroup>(GetCustomDiagramToolGroup));
        mainToolbox.AddGroupLoader("Chart", new Func<ExpanderGroup>(GetChartToolGroup));
        mainToolbox.AddGroupLoader("Infographic", new Func<ExpanderGroup>(GetInfographicToolGroup));
        mainToolbox.AddGroupLoader("InfographicPaths", new Func<ExpanderGroup>(GetInfographicPathsToolGroup));
        mainToolbox.AddGroupLoader("FiniteStateMachine", new Func<ExpanderGroup>(GetFiniteStateMachineToolGroup));
        mainToolbox.AddGroupLoader("Cmmn", new Func<ExpanderGroup>(GetCmmnToolGroup));
        mainToolbox.AddGroupLoader("IStar", new Func<ExpanderGroup>(GetIStarToolGroup));
        mainToolbox.AddGroupLoader("Tutorial", new Func<ExpanderGroup>(GetTutorialToolGroup));
        mainToolbox.AddGroupLoader("FaultTreeAnalysis", new Func<ExpanderGroup>(GetFaultTreeAnalysisToolGroup));
        mainToolbox.AddGroupLoader("EventTreeAnalysis", new Func<ExpanderGroup>(GetEventTreeAnalysisToolGroup));
        mainToolbox.AddGroupLoader("TimelineDiagram", new Func<ExpanderGroup>(GetTimelineToolGroup));
        mainToolbox.AddGroupLoader("PieCycleDiagram", new Func<ExpanderGroup>(GetPieCycleDiagramToolGroup));
        mainToolbox.AddGroupLoader("RadialDiagram", new Func<ExpanderGroup>(GetRadialDiagramToolGroup));
        mainToolbox.AddGroupLoader("CycleDiagram", new Func<ExpanderGroup>(GetCycleDiagramToolGroup));
        mainToolbox.AddGroupLoader("PyramidDiagram", new Func<ExpanderGroup>(GetPyramidDiagramToolGroup));
        mainToolbox.AddGroupLoader("SegmentedPyramidDiagram", new Func<ExpanderGroup>(GetSegmentedPyramidDiagramToolGroup));
        mainToolbox.AddGroupLoader("PyramidMosaicDiagram", new Func<ExpanderGroup>(GetPyramidMosaicDiagramToolGroup));
        mainToolbox.AddGroupLoader("BendingProcessDiagram", new Func<ExpanderGroup>(GetBendingProcessDiagramToolGroup));
        mainToolbox.AddGroupLoader("HierarchicalListDiagram", new Func<ExpanderGroup>(GetHierarchicalListDiagramToolGroup));
        mainToolbox.AddGroupLoader("HierarchyDiagram", new Func<ExpanderGroup>(GetHierarchyDiagramToolGroup));
        mainToolbox.AddGroupLoader("NestedBlocksDiagram", new Func<ExpanderGroup>(GetNestedBlocksDiagramToolGroup));
        mainToolbox.AddGroupLoader("PieChart", new Func<ExpanderGroup>(GetPieChartToolGroup));
        mainToolbox.AddGroupLoader("DonutChart", new Func<ExpanderGroup>(GetDonutChartToolGroup));
        mainToolbox.AddGroupLoader("SemicircleChart", new Func<ExpanderGroup>(GetSemicircleChartToolGroup));
        mainToolbox.AddGroupLoader("ArcChart", new Func<ExpanderGroup>(GetArcChartToolGroup));
        mainToolbox.AddGroupLoader("ArrowedCycleChart", new Func<ExpanderGroup>(GetArrowedCycleChartToolGroup));
        mainToolbox.AddGroupLoader("SingleBarChart", new Func<ExpanderGroup>(GetSingleBarChartToolGroup));
        mainToolbox.AddGroupLoader("ArcBarChart", new Func<ExpanderGroup>(GetArcBarChartToolGroup));
        mainToolbox.AddGroupLoader("BarChart", new Func<ExpanderGroup>(GetBarChartToolGroup));
        mainToolbox.AddGroupLoader("AreaChart", new Func<ExpanderGroup>(GetAreaChartToolGroup));
        mainToolbox.AddGroupLoader("LineChart", new Func<ExpanderGroup>(GetLineChartToolGroup));
        mainToolbox.AddGroupLoader("PointChart", new Func<ExpanderGroup>(GetPointChartToolGroup));
        mainToolbox.AddGroupLoader("FunnelChart", new Func<ExpanderGroup>(GetFunnelChartToolGroup));
        mainToolbox.AddGroupLoader("SpiderChart", new Func<ExpanderGroup>(GetSpiderChartToolGroup));
        mainToolbox.AddGroupLoader("TableChart", new Func<ExpanderGroup>(GetTableChartToolGroup));
        mainToolbox.AddGroupLoader("TreeMapChart", new Func<ExpanderGroup>(GetTreeMapChartToolGroup));
        mainToolbox.AddGroupLoader("FeatureModelDiagram", new Func<ExpanderGroup>(GetFeatureModelDiagramToolGroup));
        mainToolbox.AddGroupLoader("TimeEstimationDiagram", new Func<ExpanderGroup>(GetTimeEstimationDiagramToolGroup));
        mainToolbox.AddGroupLoader("QuickDiagram", new Func<ExpanderGroup>(GetQuickDiagramToolGroup));
        mainToolbox.AddGroupLoader("Idef0Diagram", new Func<ExpanderGroup>(GetIdef0DiagramToolGroup));
        mainToolbox.AddGroupLoader("Idef3ObjectDiagram", new Func<ExpanderGroup>(GetIdef3ObjectDiagramToolGroup));
        mainToolbox.AddGroupLoader("Idef3ProcessDiagram", new Func<ExpanderGroup>(GetIdef3ProcessDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLGeneralView", new Func<ExpanderGroup>(GetSysMLGeneralViewDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLInterconnectionView", new Func<ExpanderGroup>(GetSysMLInterconnectionViewDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLActionFlowView", new Func<ExpanderGroup>(GetSysMLActionFlowViewDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLStateTransitionView", new Func<ExpanderGroup>(GetSysMLStateTransitionViewDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLCaseView", new Func<ExpanderGroup>(GetSysMLCaseViewDiagramToolGroup));
        mainToolbox.AddGroupLoader("SysMLSequenceView", new Func<ExpanderGroup>(GetSysMLSequenceViewDiagramToolGroup));
        mainToolbox.AddGroupLoader("CircuitDiagram", new Func<ExpanderGroup>(GetCircuitDiagramToolGroup));
        mainToolbox.AddGroupLoader("FishboneDiagram", new Func<ExpanderGroup>(GetFishboneDiagramToolGroup));
        mainToolbox.AddGroupLoader("CalculationDiagram", new Func<ExpanderGroup>(GetCalculationDiagramToolGroup));
        // Drawing is the last loader. Every diagram-family key is registered before scrolling, the
        // default button and the custom group are dealt with.
        mainToolbox.AddGroupLoader("Drawing", new Func<ExpanderGroup>(GetDrawingToolGroup));

        // Scrollbars are updated a single time, after all registrations, rather than once per
        // group.
        mainToolbox.UpdateScrollbars();
        // Selection becomes the default button name. The following call is given the same name,
        // with false as its second argument, so the button state set up here refers to that
        // default.
        mainToolbox.DefaultButtonName = "Selection";
        mainToolbox.CheckAllButtonsWithName("Selection", false);
        // The custom group is added last, after the default button is set, and like the favorites
        // group it is created immediately. CreateCustomToolGroup also keeps this group in the
        // customToolsGroup field.
        mainToolbox.AddGroup(CreateCustomToolGroup());

        // Runs last so that every loader and both directly added groups are in place before
        // SetToolbox chooses what to show for the application processor's current context diagram.
        // If applicationProcessor is still null at this point, this line throws a
        // NullReferenceException.
        SetToolbox(applicationProcessor.ContextDiagram);
    }

    #region Private Methods
    /// <summary>
    /// Each call creates a new, empty group named "Custom" and overwrites customToolsGroup with it.
    /// In the shown code the only caller is InitializeToolbox, so the field refers to the group
    /// added by the most recent toolbox rebuild.
    /// </summary>
    private ExpanderGroup CreateCustomToolGroup()
    {
        customToolsGroup = new ExpanderGroup("Custom");
        // The title is the literal "Custom". It is not looked up through the Localizer the way the
        // diagram groups' titles are.
        customToolsGroup.Title = "Custom";

        return customToolsGroup;
    }

    /// <summary>
    /// Builds the group for the "UmlWsdlDiagram" key and returns a new instance on every call. It
    /// holds six buttons, added in the order below: the first three use tools from
    /// UmlWsdlToolCatalog and the last three use tools from the general UmlToolCatalog.
    /// </summary>
    private ExpanderGroup GetUmlWsdlDiagramToolGroup()
    {
        // The group name equals the key under which InitializeToolbox registered this builder.
        ExpanderGroup result = new ExpanderGroup("UmlWsdlDiagram");

        // The title is fetched from the form's localization in the "Toolbox" section, using the
        // key "UmlWsdlDiagram".
        result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlWsdlDiagram");
        result.Style = ButtonListStyle.SingleColumn;

        // One specialized localizer for the same form and "Toolbox" section serves every button
        // label below. Strings such as "Message" and "Port Type" are therefore keys looked up in
        // that section.
        SpecializedLocalizer specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        // AddToolButton receives the target group, the localized label, an icon built from
        // resource bytes, a tool from a catalog and a shortcut key. Across this group the
        // shortcuts M, P, E, A, R and D are all distinct.
        AddToolButton(result,
               specializedLocalizer.Get("Message", true),
               SvgIcon.FromBytes(ModelerResources.UmlClass),
               UmlWsdlToolCatalog.MessageTool,
               Keys.M);

        // Port Type, like Message and Element, passes the UmlClass resource bytes to
        // SvgIcon.FromBytes. The three WSDL buttons therefore share one icon image and differ only
        // in label, tool and shortcut.
        AddToolButton(result,
               specializedLocalizer.Get("Port Type", true),
               SvgIcon.FromBytes(ModelerResources.UmlClass),
               UmlWsdlToolCatalog.PortTypeTool,
               Keys.P);

        // Element is the last button taken from UmlWsdlToolCatalog. Its shortcut E does not clash
        // with M and P above.
        AddToolButton(result,
               specializedLocalizer.Get("Element", true),
               SvgIcon.FromBytes(ModelerResources.UmlClass),
               UmlWsdlToolCatalog.ElementTool,
               Keys.E);

        // From here on, tools come from UmlToolCatalog rather than the WSDL catalog. Each of these
        // buttons uses an icon resource named after its relationship kind.
        AddToolButton(result,
               specializedLocalizer.Get("Association", true),
               SvgIcon.FromBytes(ModelerResources.UmlAssociation),
               UmlToolCatalog.AssociationTool,
               Keys.A);

        AddToolButton(result,
               specializedLocalizer.Get("Realization", true),
               SvgIcon.FromBytes(ModelerResources.UmlRealization),
               UmlToolCatalog.RealizationTool,
               Keys.R);

        // The sixth button, labelled "Dependency", uses the UmlDependency icon and shortcut D.
        AddToolButton(result,
               specializedLocalizer.Get("Dependency", true),
               SvgIcon.FromBytes(ModelerResources.UmlDependency),
               UmlToolCatalog.DecisionTool,
               Keys.D);

        // Nothing here adds the group to mainToolbox. It is simply returned to whoever invokes the
        // loader delegate.
        return result;
    }
    #endregion Private Methods
    #endregion Methods
  }
}
