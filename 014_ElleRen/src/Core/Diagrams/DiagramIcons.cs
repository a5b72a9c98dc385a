/*
 * Gives every diagram kind one ready-made AnyImage as a public static readonly field, built by
 * passing an SR resource to SvgIcon.FromBytes. Callers just read a field such as
 * DiagramIcons.UmlClassDiagram; the class has no methods, no lookup and no mutable state. Each
 * initializer runs once, in the order written, during type initialization, which happens no later
 * than the first read of any field. That one read therefore pays for a FromBytes call for every
 * field at once. Fields and resources are paired by hand and their names often differ, so only the
 * initializer tells which resource a field shows.
 */
using ElleRen.Svg;
using SR = ElleRen.Resources.Properties.Resources;

namespace ElleRen.Core.Diagrams;

/// <summary>
/// Static SVG icons for every diagram type.
/// </summary>
public static class DiagramIcons
{
    // ------------------------------------------------------------------
    // General / Diagram
    // ------------------------------------------------------------------
    public static readonly AnyImage Diagram                  = SvgIcon.FromBytes(SR.GenericDiagram);
    /// <summary>
    /// The resource is named Matrix1 and the field drops the 1. Many resources below carry the same
    /// suffix. Since SR members are compiled references, renaming or removing a resource breaks the
    /// build here rather than failing at run time.
    /// </summary>
    public static readonly AnyImage Matrix                   = SvgIcon.FromBytes(SR.Matrix1);
    /// <summary>
    /// CrudMatrix, DaciMatrix and RaciMatrix each read a resource of their own name. They share
    /// nothing with Matrix above, so changing the Matrix1 resource leaves these three unchanged.
    /// </summary>
    public static readonly AnyImage CrudMatrix                = SvgIcon.FromBytes(SR.CrudMatrix);
    public static readonly AnyImage DaciMatrix                = SvgIcon.FromBytes(SR.DaciMatrix);
    public static readonly AnyImage RaciMatrix                = SvgIcon.FromBytes(SR.RaciMatrix);

    // ------------------------------------------------------------------
    // UML
    // ------------------------------------------------------------------
    public static readonly AnyImage UmlMixedDiagram              = SvgIcon.FromBytes(SR.UmlMixedDiagram);
    /// <summary>
    /// Most UML fields read a resource with a 1 suffix. UmlMixedDiagram above, and
    /// UmlInformationFlowDiagram, UmlManifestationDiagram and UmlModelDiagram below, read
    /// unsuffixed names instead. So the suffix cannot be predicted from the field name.
    /// </summary>
    public static readonly AnyImage UmlUseCaseDiagram            = SvgIcon.FromBytes(SR.UmlUseCaseDiagram1);
    public static readonly AnyImage UmlClassDiagram              = SvgIcon.FromBytes(SR.UmlClassDiagram1);
    public static readonly AnyImage UmlSequenceDiagram           = SvgIcon.FromBytes(SR.UmlSequenceDiagram1);
    public static readonly AnyImage UmlActivityDiagram           = SvgIcon.FromBytes(SR.UmlActivityDiagram1);
    public static readonly AnyImage UmlCommunicationDiagram      = SvgIcon.FromBytes(SR.UmlCommunicationDiagram1);
    public static readonly AnyImage UmlStateMachineDiagram       = SvgIcon.FromBytes(SR.UmlStateMachineDiagram1);
    public static readonly AnyImage UmlObjectDiagram             = SvgIcon.FromBytes(SR.UmlObjectDiagram1);
    public static readonly AnyImage UmlPackageDiagram            = SvgIcon.FromBytes(SR.UmlPackageDiagram1);
    public static readonly AnyImage UmlComponentDiagram          = SvgIcon.FromBytes(SR.UmlComponentDiagram1);
    public static readonly AnyImage UmlDeploymentDiagram         = SvgIcon.FromBytes(SR.UmlDeploymentDiagram1);
    public static readonly AnyImage UmlCompositeStructureDiagram = SvgIcon.FromBytes(SR.UmlCompositeStructureDiagram1);
    /// <summary>
    /// The field name has Overview but the resource is SR.UmlInteractionDiagram, with no suffix. A
    /// search for the field's words will not find the resource, and the reverse holds too.
    /// </summary>
    public static readonly AnyImage UmlInteractionOverviewDiagram = SvgIcon.FromBytes(SR.UmlInteractionDiagram);
    public static readonly AnyImage UmlTimingDiagram             = SvgIcon.FromBytes(SR.UmlTimingDiagram1);
    public static readonly AnyImage UmlProfileDiagram            = SvgIcon.FromBytes(SR.UmlProfileDiagram1);
    public static readonly AnyImage UmlInformationFlowDiagram    = SvgIcon.FromBytes(SR.UmlInformationFlowDiagram);
    public static readonly AnyImage UmlManifestationDiagram      = SvgIcon.FromBytes(SR.UmlManifestationDiagram);
    public static readonly AnyImage UmlModelDiagram              = SvgIcon.FromBytes(SR.UmlModelDiagram);

    // ------------------------------------------------------------------
    // Database / ERD
    // ------------------------------------------------------------------
    public static readonly AnyImage EntityRelationshipDiagram     = SvgIcon.FromBytes(SR.ErdDiagram);
    /// <summary>
    /// Chen and IDEF1X notations each have their own resource: ErdChenDiagram and Idef1xErdDiagram.
    /// The plain EntityRelationshipDiagram above reads ErdDiagram.
    /// </summary>
    public static readonly AnyImage ChenEntityRelationshipDiagram = SvgIcon.FromBytes(SR.ErdChenDiagram);
    public static readonly AnyImage Idef1xEntityRelationshipDiagram = SvgIcon.FromBytes(SR.Idef1xErdDiagram);
    /// <summary>
    /// This reads SR.ErdDiagram, the same resource as EntityRelationshipDiagram. The two fields
    /// make separate FromBytes calls on one source. Whether the results share data depends on
    /// SvgIcon, not on this class. Replacing the ErdDiagram resource changes both icons, so a
    /// distinct data-vault icon needs a new resource and a change to this line.
    /// </summary>
    public static readonly AnyImage DataVaultDiagram              = SvgIcon.FromBytes(SR.ErdDiagram);

    // ------------------------------------------------------------------
    // SysML
    // ------------------------------------------------------------------
    public static readonly AnyImage SysMLActivityDiagram        = SvgIcon.FromBytes(SR.SysMLActivityDiagram);
    /// <summary>
    /// In this block each field name matches its resource name exactly, with no suffix. These are
    /// the SysML 1 icons, ending in Diagram. The SysML 2.0 block further down also uses a SysML
    /// field prefix but ends in View and reads SysML2 resources, so the two sets never collide.
    /// </summary>
    public static readonly AnyImage SysMLBlockDefinitionDiagram  = SvgIcon.FromBytes(SR.SysMLBlockDefinitionDiagram);
    public static readonly AnyImage SysMLInternalBlockDiagram   = SvgIcon.FromBytes(SR.SysMLInternalBlockDiagram);
    public static readonly AnyImage SysMLPackageDiagram         = SvgIcon.FromBytes(SR.SysMLPackageDiagram);
    public static readonly AnyImage SysMLParametricDiagram      = SvgIcon.FromBytes(SR.SysMLParametricDiagram);
    public static readonly AnyImage SysMLRequirementDiagram     = SvgIcon.FromBytes(SR.SysMLRequirementDiagram);
    public static readonly AnyImage SysMLSequenceDiagram        = SvgIcon.FromBytes(SR.SysMLSequenceDiagram);
    public static readonly AnyImage SysMLStateMachineDiagram    = SvgIcon.FromBytes(SR.SysMLStateMachineDiagram);
    public static readonly AnyImage SysMLUseCaseDiagram         = SvgIcon.FromBytes(SR.SysMLUseCaseDiagram);

    // ------------------------------------------------------------------
    // BPMN
    // ------------------------------------------------------------------
    public static readonly AnyImage BpmnConversationDiagram  = SvgIcon.FromBytes(SR.BpmnConversationDiagram1);
    /// <summary>
    /// All three BPMN fields read resources with the 1 suffix. The field names omit it, as in most
    /// of the UML block.
    /// </summary>
    public static readonly AnyImage BpmnCollaborationDiagram = SvgIcon.FromBytes(SR.BpmnCollaborationDiagram1);
    public static readonly AnyImage BpmnChoreographyDiagram  = SvgIcon.FromBytes(SR.BpmnChoreographyDiagram1);

    // ------------------------------------------------------------------
    // Flowchart & dataflow
    // ------------------------------------------------------------------
    public static readonly AnyImage Flowchart                = SvgIcon.FromBytes(SR.Flowchart1);
    public static readonly AnyImage DataFlowDiagram          = SvgIcon.FromBytes(SR.DataFlowDiagram1);
    /// <summary>
    /// The resource for the Gane–Sarson variant is SR.DataFlowGsDiagram, not a name built from the
    /// field. The plain DataFlowDiagram above reads DataFlowDiagram1.
    /// </summary>
    public static readonly AnyImage GaneSarsonDataFlowDiagram = SvgIcon.FromBytes(SR.DataFlowGsDiagram);

    // ------------------------------------------------------------------
    // User interface
    // ------------------------------------------------------------------
    public static readonly AnyImage UserInterfaceDiagram = SvgIcon.FromBytes(SR.UserInterfaceDiagram1);
    /// <summary>
    /// The UserInterface and WebPage resources carry the 1 suffix, but MobileAppDiagram and
    /// ScreenFlowDiagram read unsuffixed names. This is one more block where the suffix differs
    /// from line to line.
    /// </summary>
    public static readonly AnyImage WebPageDiagram       = SvgIcon.FromBytes(SR.WebPageDiagram1);
    public static readonly AnyImage MobileAppDiagram     = SvgIcon.FromBytes(SR.MobileAppDiagram);
    public static readonly AnyImage ScreenFlowDiagram    = SvgIcon.FromBytes(SR.ScreenFlowDiagram);

    // ------------------------------------------------------------------
    // Miscellaneous
    // ------------------------------------------------------------------
    public static readonly AnyImage Infographics         = SvgIcon.FromBytes(SR.Infographics);
    public static readonly AnyImage TutorialDiagram      = SvgIcon.FromBytes(SR.TutorialDiagram);
    public static readonly AnyImage FiniteMachineDiagram = SvgIcon.FromBytes(SR.FiniteMachineDiagram);
    public static readonly AnyImage CmmnDiagram          = SvgIcon.FromBytes(SR.CmmnDiagram);
    public static readonly AnyImage IStarDiagram         = SvgIcon.FromBytes(SR.IStarDiagram);
    public static readonly AnyImage BehaviorTreeDiagram  = SvgIcon.FromBytes(SR.BehaviorTreeDiagram1);
    public static readonly AnyImage StructureChart       = SvgIcon.FromBytes(SR.StructureChart1);
    public static readonly AnyImage CrcCardDiagram       = SvgIcon.FromBytes(SR.CrcCardDiagram1);
    public static readonly AnyImage HierarchicalTaskAnalysisDiagram = SvgIcon.FromBytes(SR.HierarchicalTaskAnalysisDiagram1);
    public static readonly AnyImage EntityLifeHistoryDiagram = SvgIcon.FromBytes(SR.EntityLifeHistoryDiagram1);
    public static readonly AnyImage RobustnessDiagram    = SvgIcon.FromBytes(SR.RobustnessDiagram1);
    public static readonly AnyImage RequirementDiagram   = SvgIcon.FromBytes(SR.RequirementDiagram1);
    public static readonly AnyImage ConcurrencyDiagram   = SvgIcon.FromBytes(SR.ConcurrencyDiagram1);
    public static readonly AnyImage VennDiagram          = SvgIcon.FromBytes(SR.VennDiagram1);
    public static readonly AnyImage MindMap              = SvgIcon.FromBytes(SR.MindMap1);
    /// <summary>
    /// UserStoryMap reads SR.UserStoryDiagram, so the field and resource names differ in their last
    /// word.
    /// </summary>
    public static readonly AnyImage UserStoryMap         = SvgIcon.FromBytes(SR.UserStoryDiagram);
    public static readonly AnyImage Roadmap              = SvgIcon.FromBytes(SR.Roadmap1);
    public static readonly AnyImage DecisionTable        = SvgIcon.FromBytes(SR.DecisionTable1);
    public static readonly AnyImage ComputerNetworkDiagram = SvgIcon.FromBytes(SR.ComputerNetworkDiagram1);
    public static readonly AnyImage LayerDiagram         = SvgIcon.FromBytes(SR.LayerDiagram1);
    /// <summary>
    /// EntityStructureDiagram and NetworkDiagram read resources with a Jsd prefix that their field
    /// names lack. Keep this in mind before adding any field whose name could be mistaken for one
    /// of these.
    /// </summary>
    public static readonly AnyImage EntityStructureDiagram = SvgIcon.FromBytes(SR.JsdEntityStructureDiagram);
    public static readonly AnyImage NetworkDiagram       = SvgIcon.FromBytes(SR.JsdNetworkDiagram);
    /// <summary>
    /// The resource name writes Archimate with a lower-case m and a 1 suffix. The field writes
    /// ArchiMate, so a case-sensitive search for one form misses the other.
    /// </summary>
    public static readonly AnyImage ArchiMateDiagram     = SvgIcon.FromBytes(SR.ArchimateDiagram1);

    // ------------------------------------------------------------------
    // FTA / ETA / FMEA
    // ------------------------------------------------------------------
    public static readonly AnyImage FaultTreeAnalysisDiagram = SvgIcon.FromBytes(SR.FaultTreeAnalysisDiagram);
    /// <summary>
    /// The fault-tree, event-tree and FMEA fields each read a resource with the same name and no
    /// suffix.
    /// </summary>
    public static readonly AnyImage EventTreeAnalysisDiagram = SvgIcon.FromBytes(SR.EventTreeAnalysisDiagram);
    public static readonly AnyImage FmeaDiagram              = SvgIcon.FromBytes(SR.FmeaDiagram);

    // ------------------------------------------------------------------
    // Nassi-Shneiderman / Petri net / AUTOSAR
    // ------------------------------------------------------------------
    public static readonly AnyImage NassiShneidermanDiagram = SvgIcon.FromBytes(SR.NassiSchneiderman);
    /// <summary>
    /// PetriNet and the NassiSchneiderman resource above lack the Diagram ending that their fields
    /// carry. The resource is also spelled NassiSchneiderman while the field is
    /// NassiShneidermanDiagram, so a search for one spelling misses the other.
    /// </summary>
    public static readonly AnyImage PetriNetDiagram         = SvgIcon.FromBytes(SR.PetriNet);
    public static readonly AnyImage AutosarDiagram          = SvgIcon.FromBytes(SR.AutosarDiagram);

    // ------------------------------------------------------------------
    // Miscellaneous 2.x
    // ------------------------------------------------------------------
    public static readonly AnyImage CauseAndEffectGraph  = SvgIcon.FromBytes(SR.CauseAndEffectChart);
    /// <summary>
    /// This block maps loosely. CauseAndEffectGraph reads CauseAndEffectChart,
    /// ObjectRoleMappingDiagram reads OrmDiagram and UpnDiagram reads UpnProcessMap. Only
    /// OrganizationalChart and GanttChart match their resources by name.
    /// </summary>
    public static readonly AnyImage OrganizationalChart  = SvgIcon.FromBytes(SR.OrganizationalChart);
    public static readonly AnyImage ObjectRoleMappingDiagram = SvgIcon.FromBytes(SR.OrmDiagram);
    public static readonly AnyImage UpnDiagram           = SvgIcon.FromBytes(SR.UpnProcessMap);
    public static readonly AnyImage GanttChart           = SvgIcon.FromBytes(SR.GanttChart);

    // ------------------------------------------------------------------
    // C4
    // ------------------------------------------------------------------
    public static readonly AnyImage C4ComponentDiagram    = SvgIcon.FromBytes(SR.C4ComponentDiagram);
    /// <summary>
    /// The four C4 fields each read a resource of exactly their own name.
    /// </summary>
    public static readonly AnyImage C4ContainerDiagram    = SvgIcon.FromBytes(SR.C4ContainerDiagram);
    public static readonly AnyImage C4SystemContextDiagram = SvgIcon.FromBytes(SR.C4SystemContextDiagram);
    public static readonly AnyImage C4DeploymentDiagram   = SvgIcon.FromBytes(SR.C4DeploymentDiagram);

    // ------------------------------------------------------------------
    // DMN
    // ------------------------------------------------------------------
    public static readonly AnyImage DmnDiagram    = SvgIcon.FromBytes(SR.DmnDiagram);

    // ------------------------------------------------------------------
    // WSDL / OpenAPI / JSON Schema
    // ------------------------------------------------------------------
    public static readonly AnyImage WsdlDiagram     = SvgIcon.FromBytes(SR.UmlWsdlDiagram);
    /// <summary>
    /// WsdlDiagram and JsonSchemaDiagram read Uml-prefixed resources, UmlWsdlDiagram and
    /// UmlJsonDiagram, while OpenApiDiagram reads a resource of its own name. A search for Wsdl or
    /// Json among SR members must therefore include the Uml prefix.
    /// </summary>
    public static readonly AnyImage OpenApiDiagram  = SvgIcon.FromBytes(SR.OpenApiDiagram);
    public static readonly AnyImage JsonSchemaDiagram = SvgIcon.FromBytes(SR.UmlJsonDiagram);

    // ------------------------------------------------------------------
    // Grafcet / Timeline
    // ------------------------------------------------------------------
    public static readonly AnyImage GrafcetDiagram  = SvgIcon.FromBytes(SR.Grafcet);
    /// <summary>
    /// GrafcetDiagram reads SR.Grafcet, without the Diagram ending, while TimelineDiagram matches
    /// its resource.
    /// </summary>
    public static readonly AnyImage TimelineDiagram = SvgIcon.FromBytes(SR.TimelineDiagram);

    // ------------------------------------------------------------------
    // Infography basics
    // ------------------------------------------------------------------
    public static readonly AnyImage PieCycleDiagram       = SvgIcon.FromBytes(SR.PieCycleDiagram);
    public static readonly AnyImage RadialDiagram         = SvgIcon.FromBytes(SR.RadialDiagram);
    public static readonly AnyImage CycleDiagram          = SvgIcon.FromBytes(SR.CycleDiagram);
    public static readonly AnyImage PyramidDiagram        = SvgIcon.FromBytes(SR.PyramidDiagram);
    public static readonly AnyImage SegmentedPyramidDiagram = SvgIcon.FromBytes(SR.SegmentedPyramidDiagram);
    public static readonly AnyImage PyramidMosaicDiagram  = SvgIcon.FromBytes(SR.PyramidMosaicDiagram);
    /// <summary>
    /// The field says Bending but the resource says BendedProcessDiagram. The other infographic
    /// basics in this block match their resources by name.
    /// </summary>
    public static readonly AnyImage BendingProcessDiagram = SvgIcon.FromBytes(SR.BendedProcessDiagram);
    public static readonly AnyImage HierarchyDiagram      = SvgIcon.FromBytes(SR.HierarchyDiagram);
    public static readonly AnyImage HierarchicalListDiagram = SvgIcon.FromBytes(SR.HierarchicalListDiagram);
    public static readonly AnyImage NestedBlocksDiagram   = SvgIcon.FromBytes(SR.NestedBlocksDiagram);
    public static readonly AnyImage LinearVennDiagram     = SvgIcon.FromBytes(SR.LinearVennDiagram);
    public static readonly AnyImage RadialVennDiagram     = SvgIcon.FromBytes(SR.RadialVennDiagram);

    // ------------------------------------------------------------------
    // Infography charts
    // ------------------------------------------------------------------
    public static readonly AnyImage PieChart              = SvgIcon.FromBytes(SR.PieChartDiagram);
    /// <summary>
    /// Chart fields drop the Diagram ending that their resources carry, for example DonutChart
    /// reads DonutChartDiagram. ArrowedCycleChart is the exception in this block and reads a
    /// resource of its own exact name.
    /// </summary>
    public static readonly AnyImage DonutChart            = SvgIcon.FromBytes(SR.DonutChartDiagram);
    public static readonly AnyImage SemicircleChart       = SvgIcon.FromBytes(SR.SemicircleChartDiagram);
    public static readonly AnyImage ArcChart              = SvgIcon.FromBytes(SR.ArcChartDiagram);
    public static readonly AnyImage ArrowedCycleChart     = SvgIcon.FromBytes(SR.ArrowedCycleChart);
    public static readonly AnyImage SingleBarChart        = SvgIcon.FromBytes(SR.SingleBarChartDiagram);
    public static readonly AnyImage BarChart              = SvgIcon.FromBytes(SR.BarChartDiagram);
    public static readonly AnyImage AreaChart             = SvgIcon.FromBytes(SR.AreaChartDiagram);
    public static readonly AnyImage LineChart             = SvgIcon.FromBytes(SR.LineChartDiagram);
    public static readonly AnyImage PointChart            = SvgIcon.FromBytes(SR.PointChartDiagram);
    public static readonly AnyImage FunnelChart           = SvgIcon.FromBytes(SR.FunnelChartDiagram);
    public static readonly AnyImage ArcBarChart           = SvgIcon.FromBytes(SR.ArcBarChartDiagram);
    public static readonly AnyImage SpiderChart           = SvgIcon.FromBytes(SR.SpiderChartDiagram);
    public static readonly AnyImage TableChart            = SvgIcon.FromBytes(SR.TableChartDiagram);
    public static readonly AnyImage TreeMapChart          = SvgIcon.FromBytes(SR.TreeMapChartDiagram);

    // ------------------------------------------------------------------
    // FODA / Time estimation / Quick
    // ------------------------------------------------------------------
    public static readonly AnyImage FeatureModelDiagram  = SvgIcon.FromBytes(SR.FeatureModelDiagram);
    /// <summary>
    /// The feature-model, time-estimation and quick-diagram fields each read a resource of the same
    /// name.
    /// </summary>
    public static readonly AnyImage TimeEstimationDiagram = SvgIcon.FromBytes(SR.TimeEstimationDiagram);
    public static readonly AnyImage QuickDiagram         = SvgIcon.FromBytes(SR.QuickDiagram);

    // ------------------------------------------------------------------
    // SysML 2.0
    // ------------------------------------------------------------------
    public static readonly AnyImage SysMLActionFlowView       = SvgIcon.FromBytes(SR.SysML2ActionFlowView);
    /// <summary>
    /// The SysML 2.0 fields drop the 2 that every one of their resources has. For example,
    /// SysMLCaseView reads SR.SysML2CaseView. The View ending is what tells them apart from the
    /// SysML 1 fields above.
    /// </summary>
    public static readonly AnyImage SysMLCaseView             = SvgIcon.FromBytes(SR.SysML2CaseView);
    public static readonly AnyImage SysMLGeneralView          = SvgIcon.FromBytes(SR.SysML2GeneralView);
    public static readonly AnyImage SysMLInterconnectionView  = SvgIcon.FromBytes(SR.SysML2InterconnectionView);
    public static readonly AnyImage SysMLSequenceView         = SvgIcon.FromBytes(SR.SysML2SequenceView);
    public static readonly AnyImage SysMLStateTransitionView  = SvgIcon.FromBytes(SR.SysML2StateTransitionView);

    // ------------------------------------------------------------------
    // IDEF
    // ------------------------------------------------------------------
    public static readonly AnyImage Idef0Diagram = SvgIcon.FromBytes(SR.Idef0Diagram);
    /// <summary>
    /// The three IDEF fields match their resources by name. Idef0 and Idef3 are separate resources,
    /// and Idef3 has one process icon and one object icon.
    /// </summary>
    public static readonly AnyImage Idef3ProcessDiagram = SvgIcon.FromBytes(SR.Idef3ProcessDiagram);
    public static readonly AnyImage Idef3ObjectDiagram = SvgIcon.FromBytes(SR.Idef3ObjectDiagram);

    // ------------------------------------------------------------------
    // Circuit / Fishbone / Calculation
    // ------------------------------------------------------------------
    public static readonly AnyImage CircuitDiagram       = SvgIcon.FromBytes(SR.CircuitDiagram);
    /// <summary>
    /// No initializer here reads another field of this class, so new icons can go in any block
    /// without changing results. Any exception from one FromBytes call, though, aborts type
    /// initialization. After that, every access to any DiagramIcons field throws
    /// TypeInitializationException, not just access to the field whose resource failed.
    /// </summary>
    public static readonly AnyImage FishboneDiagram       = SvgIcon.FromBytes(SR.FishboneDiagram);
    public static readonly AnyImage CalculationDiagram   = SvgIcon.FromBytes(SR.CalculationDiagram);
}
