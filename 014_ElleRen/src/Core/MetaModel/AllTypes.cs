/*
 * Builds a lookup table that pairs each diagram class in the ElleRen.Core.Diagrams namespaces with
 * a short, lowercase, hyphen-separated identifier string. The single method creates a new
 * Dictionary on every call, fills it with one Add per diagram class, and returns it. Nothing is
 * cached between calls, so a caller may change the returned table without affecting later calls.
 * The keys are System.Type objects rather than instances, so a caller holding a diagram object
 * must look it up by its runtime type, and only an exact type match finds an entry.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.MetaModel
{
    public static partial class AllTypes
    {
        /// <summary>
        /// Returns 131 type-to-identifier pairs. Dictionary.Add throws ArgumentException on a
        /// repeated key, so listing the same class twice makes every call fail at runtime instead
        /// of silently overwriting. The identifier strings are not checked for uniqueness, so a
        /// repeated string would be accepted and would only show up for a caller that inverts the
        /// map. The allocation and all the Add calls are repeated on each call.
        /// </summary>
        public static Dictionary<Type, string> GetDiagramTypes()
        {
            // The collection expression [] yields an empty Dictionary that uses the default
            // equality comparer for Type.
            Dictionary<Type, string> types = [];
            // Identifiers are written by hand and follow no mechanical rule from the class name,
            // so code that needs the string must read it from this table rather than derive it.
            // MobileAppDiagram becomes "mobile-app" by dropping the Diagram suffix, but later
            // entries keep, shorten or reword parts. The Wireframing and Other namespaces are
            // interleaved here.
            types.Add(typeof(ElleRen.Core.Diagrams.Wireframing.MobileAppDiagram), "mobile-app");
            types.Add(typeof(ElleRen.Core.Diagrams.Wireframing.ScreenFlowDiagram), "screen-flow");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.UserInterfaceDiagram), "user-interface");
            types.Add(typeof(ElleRen.Core.Diagrams.Wireframing.WebPageDiagram), "web-page");
            // UML entries carry a "uml-" prefix and mostly follow the class name in kebab case, so
            // UmlOpenApiDiagram gives "uml-open-api". Two do not: UmlStateMachineDiagram maps to
            // "uml-statechart", and UmlUseCaseDiagram maps to "uml-usecase" with no inner hyphen,
            // so neither can be rebuilt by splitting the name on capitals.
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlActivityDiagram), "uml-activity");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlClassDiagram), "uml-class");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlCommunicationDiagram), "uml-communication");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlComponentDiagram), "uml-component");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlCompositeStructureDiagram), "uml-composite-structure");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlDeploymentDiagram), "uml-deployment");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlInformationFlowDiagram), "uml-information-flow");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlInteractionOverviewDiagram), "uml-interaction-overview");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlJsonSchemaDiagram), "uml-json-schema");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlManifestationDiagram), "uml-manifestation");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlMixedDiagram), "uml-mixed");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlModelDiagram), "uml-model");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlObjectDiagram), "uml-object");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlOpenApiDiagram), "uml-open-api");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlPackageDiagram), "uml-package");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlProfileDiagram), "uml-profile");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlSequenceDiagram), "uml-sequence");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlStateMachineDiagram), "uml-statechart");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlTimingDiagram), "uml-timing");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlUseCaseDiagram), "uml-usecase");
            types.Add(typeof(ElleRen.Core.Diagrams.UmlDiagrams.UmlWsdlDiagram), "uml-wsdl");
            // SysML entries use the "sysml-" prefix and split every word, giving "sysml-use-case"
            // and "sysml-state-machine". These differ in form from the UML pair above, so swapping
            // one prefix for the other does not produce a matching key.
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLActivityDiagram), "sysml-activity");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLBlockDefinitionDiagram), "sysml-block-definition");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLInternalBlockDiagram), "sysml-internal-block");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLPackageDiagram), "sysml-package");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLParametricDiagram), "sysml-parametric");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLRequirementDiagram), "sysml-requirement");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLSequenceDiagram), "sysml-sequence");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLStateMachineDiagram), "sysml-state-machine");
            types.Add(typeof(ElleRen.Core.Diagrams.SysMLDiagrams.SysMLUseCaseDiagram), "sysml-use-case");
            // The "ssadm-" prefix comes from the namespace and does not appear in the class name.
            // The Presentation Slide on the next line has no Diagram suffix and its identifier is
            // just "slide".
            types.Add(typeof(ElleRen.Core.Diagrams.Ssadm.EntityLifeHistoryDiagram), "ssadm-entity-life-history");
            types.Add(typeof(ElleRen.Core.Diagrams.Presentation.Slide), "slide");
            // The Other namespace holds most entries. Several identifiers shorten or reword the
            // class name: FreeFormDiagram gives "free", ObjectRoleMappingDiagram gives "orm",
            // CrcCardDiagram gives the plural "crc-cards", RequirementDiagram gives
            // "requirements", and LayerDiagram keeps the word as "layer-diagram".
            types.Add(typeof(ElleRen.Core.Diagrams.Other.AutosarDiagram), "autosar");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.BehaviorTreeDiagram), "behavior-tree");
            // The "And" in CauseAndEffectGraph is dropped, giving "cause-effect-graph".
            types.Add(typeof(ElleRen.Core.Diagrams.Other.CauseAndEffectGraph), "cause-effect-graph");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.ChenEntityRelationshipDiagram), "chen-entity-relationship");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.CmmnDiagram), "cmmn");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.ComputerNetworkDiagram), "computer-network");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.ConcurrencyDiagram), "concurrency");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.CrcCardDiagram), "crc-cards");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.DataFlowDiagram), "data-flow");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.DecisionTableDiagram), "decision-table");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.DmnDiagram), "dmn");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.EntityRelationshipDiagram), "entity-relationship");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.DataVaultDiagram), "data-vault");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.EntityRelationshipIDEF1XDiagram), "entity-relationship-idef1x");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.EventTreeAnalysisDiagram), "event-tree-analysis");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.FaultTreeAnalysisDiagram), "fault-tree-analysis");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.FeatureModelDiagram), "feature-model");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.FiniteStateMachineDiagram), "finite-state-machine");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.FlowchartDiagram), "flowchart");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.FmeaDiagram), "fmea");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.FreeFormDiagram), "free");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.GaneSarsonDataFlowDiagram), "gane-sarson-data-flow");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.GanttChart), "gantt-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.GrafcetDiagram), "grafcet");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.HierarchicalTaskAnalysisDiagram), "hierarchical-task-analysis");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.InfographicDiagram), "infographic");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.IStarDiagram), "i-star");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.LayerDiagram), "layer-diagram");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.LinearVennDiagram), "linear-venn");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.MindMap), "mind-map");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.NassiShneidermanDiagram), "nassi-shneiderman");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.ObjectRoleMappingDiagram), "orm");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.OrganizationalChart), "organizational-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.PetriNetDiagram), "petri-net");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.RadialVennDiagram), "radial-venn");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.RequirementDiagram), "requirements");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.RoadmapDiagram), "roadmap");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.RobustnessDiagram), "robustness");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.StructureChart), "structure-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.TimeEstimationDiagram), "time-estimation");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.TutorialDiagram), "tutorial");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.UpnDiagram), "upn");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.UserStoryMap), "user-story-map");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.VennDiagram), "venn");
            types.Add(typeof(ElleRen.Core.Diagrams.Matrices.MatrixDiagram), "matrix");
            // The Jsd entries get a "jsd-" prefix from their namespace, so EntityStructureDiagram
            // gives "jsd-entity-structure" and NetworkDiagram gives "jsd-network", which differs
            // from ComputerNetworkDiagram's "computer-network".
            types.Add(typeof(ElleRen.Core.Diagrams.Jsd.EntityStructureDiagram), "jsd-entity-structure");
            types.Add(typeof(ElleRen.Core.Diagrams.Jsd.NetworkDiagram), "jsd-network");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.BendingProcessDiagram), "bending-process");
            // CycleDiagram maps to "basic-cycle", a word that is not in its class name.
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.CycleDiagram), "basic-cycle");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.HierarchicalListDiagram), "hierarchical-list");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.HierarchyDiagram), "hierarchy");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.NestedBlocksDiagram), "nested-blocks");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.PieCycleDiagram), "pie-cycle");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.PyramidDiagram), "pyramid");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.PyramidMosaicDiagram), "pyramid-mosaic");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.RadialDiagram), "radial");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.SegmentedPyramidDiagram), "segmented-pyramid");
            types.Add(typeof(ElleRen.Core.Diagrams.Infographics.TimelineDiagram), "timeline");
            types.Add(typeof(ElleRen.Core.Diagrams.Custom.CustomDiagram), "custom-diagram");
            // Each chart identifier keeps "chart" at its end, so TreeMapChart gives
            // "tree-map-chart".
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.ArcBarChart), "arc-bar-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.ArcChart), "arc-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.AreaChart), "area-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.ArrowedCycleChart), "arrowed-cycle-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.BarChart), "bar-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.DonutChart), "donut-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.FunnelChart), "funnel-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.LineChart), "line-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.PieChart), "pie-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.PointChart), "point-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.SemicircleChart), "semicircle-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.SingleBarChart), "single-bar-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.SpiderChart), "spider-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.TableChart), "table-chart");
            types.Add(typeof(ElleRen.Core.Diagrams.Charts.TreeMapChart), "tree-map-chart");
            // Unlike most other groups, the C4 entries keep "diagram" in the string, so
            // C4ComponentDiagram gives "c4-component-diagram".
            types.Add(typeof(ElleRen.Core.Diagrams.C4.C4ComponentDiagram), "c4-component-diagram");
            types.Add(typeof(ElleRen.Core.Diagrams.C4.C4ContainerDiagram), "c4-container-diagram");
            types.Add(typeof(ElleRen.Core.Diagrams.C4.C4DeploymentDiagram), "c4-deployment-diagram");
            types.Add(typeof(ElleRen.Core.Diagrams.C4.C4SystemContextDiagram), "c4-system-context-diagram");
            types.Add(typeof(ElleRen.Core.Diagrams.Bpmn.BpmnChoreographyDiagram), "bpmn-choreography");
            types.Add(typeof(ElleRen.Core.Diagrams.Bpmn.BpmnCollaborationDiagram), "bpmn-collaboration");
            types.Add(typeof(ElleRen.Core.Diagrams.Bpmn.BpmnConversationDiagram), "bpmn-conversation");
            types.Add(typeof(ElleRen.Core.Diagrams.ArchiMate.ArchiMateDiagram), "archimate");
            // QuickDiagram belongs to the Other namespace but is listed here and keeps its suffix
            // as "quick-diagram". Position in the list has no effect on lookups.
            types.Add(typeof(ElleRen.Core.Diagrams.Other.QuickDiagram), "quick-diagram");
            // Digits stay attached to the preceding word, so Idef0Diagram gives "idef0" and
            // Idef3ObjectDiagram gives "idef3-object".
            types.Add(typeof(ElleRen.Core.Diagrams.Idef.Idef0Diagram), "idef0");
            types.Add(typeof(ElleRen.Core.Diagrams.Idef.Idef3ObjectDiagram), "idef3-object");
            types.Add(typeof(ElleRen.Core.Diagrams.Idef.Idef3ProcessDiagram), "idef3-process");
            // The SysML2Diagrams classes use the "sysml2-" prefix and drop the ViewDiagram ending,
            // so SysMLActionFlowViewDiagram gives "sysml2-action-flow". The prefix keeps
            // "sysml2-sequence" and "sysml2-state-transition" distinct from the SysML strings
            // above, even though the class names share the SysML start.
            types.Add(typeof(ElleRen.Core.Diagrams.SysML2Diagrams.SysMLActionFlowViewDiagram), "sysml2-action-flow");
            types.Add(typeof(ElleRen.Core.Diagrams.SysML2Diagrams.SysMLCaseViewDiagram), "sysml2-case");
            types.Add(typeof(ElleRen.Core.Diagrams.SysML2Diagrams.SysMLGeneralViewDiagram), "sysml2-general");
            types.Add(typeof(ElleRen.Core.Diagrams.SysML2Diagrams.SysMLInterconnectionViewDiagram), "sysml2-interconnection");
            types.Add(typeof(ElleRen.Core.Diagrams.SysML2Diagrams.SysMLSequenceViewDiagram), "sysml2-sequence");
            types.Add(typeof(ElleRen.Core.Diagrams.SysML2Diagrams.SysMLStateTransitionViewDiagram), "sysml2-state-transition");
            // These last three Other entries come after the namespace groups. A new diagram class
            // needs its own Add line with a class not yet listed and a string not already in use.
            types.Add(typeof(ElleRen.Core.Diagrams.Other.CircuitDiagram), "circuit");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.FishboneDiagram), "fishbone");
            types.Add(typeof(ElleRen.Core.Diagrams.Other.CalculationDiagram), "calculation");
            // The caller receives the dictionary itself. Dictionary does not guarantee its
            // enumeration order, so code that needs a stable order should sort the entries rather
            // than rely on the order of the Add calls.
            return types;
        }
    }
}
