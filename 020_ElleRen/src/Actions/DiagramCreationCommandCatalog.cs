using GarreTix.Common.Commands;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams.Bpmn;
using ElleRen.Core.Diagrams.Custom;
using ElleRen.Core.Diagrams.Jsd;
using ElleRen.Core.Diagrams.Matrices;
using ElleRen.Core.Diagrams.SysMLDiagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.ArchiMate;
using ElleRen.Core.Diagrams.Ssadm;

namespace ElleRen.Actions
{
    /// <summary>
    /// Contains all creation command elements.
    /// </summary>
    public static class DiagramCreationCommandCatalog
    {
        #region COMMANDS

        /// <summary>
        /// Add empty diagram.
        /// </summary>
        public static readonly CommandDefinition AddDiagram = new CommandDefinition("AddDiagram", x => new AddDiagramAction(x, x.Argument<DiagramType>(0)))
        {
            // Argument 0 must be a DiagramType; the factory reads it with
            // x.Argument<DiagramType>(0), so this list's order and types must match that call.
            Arguments = new[]
            {
                new ArgumentDefinition("Diagram", typeof (DiagramType))
            },
            Visible = false,
            ModifiesProject = true
        };

        /// <summary>
        /// Add named diagram.
        /// </summary>
        public static readonly CommandDefinition AddNamedDiagram = new CommandDefinition("AddNamedDiagram", x => new AddDiagramAction(x, x.Argument<DiagramType>(0), x.Argument<string>(1)))
        {
            // Order matters: the factory reads index 0 as the DiagramType and index 1 as the name,
            // so reordering these definitions breaks the lambda above.
            Arguments = new[]
            {
                new ArgumentDefinition("Diagram", typeof (DiagramType)),
                new ArgumentDefinition("Name", typeof (string))
            },
            Visible = false,
            ModifiesProject = true
        };

        /// <summary>
        /// Add custom diagram.
        /// </summary>
        public static readonly CommandDefinition AddCustomDiagram = new CommandDefinition("AddCustomDiagram", x => new AddDiagramAction(x, new DiagramType(typeof(CustomDiagram), x.Argument<string>(0)))) 
        {
            // The single argument is a string that names the custom diagram kind; it is wrapped in
            // a DiagramType over CustomDiagram, so callers pass the name rather than a
            // DiagramType.
            Arguments = new[] { new ArgumentDefinition("CustomDiagramType", typeof (string)) },
            Visible = false,
            ModifiesProject = true,
            Feature = Core.ApplicationFeature.ModelingDiagrams
        };

        #region "UML"

        /// <summary>
        /// Add new UML class diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlClassDiagram = new CommandDefinition("AddUmlClassDiagram", x => new AddDiagramAction(x, typeof(UmlClassDiagram)));

        /// <summary>
        /// Add new UML activity diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlActivityDiagram = new CommandDefinition("AddUmlActivityDiagram", x => new AddDiagramAction(x, typeof(UmlActivityDiagram)));

        /// <summary>
        /// Add new UML use case diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlUseCaseDiagram = new CommandDefinition("AddUmlUseCaseDiagram", x => new AddDiagramAction(x, typeof(UmlUseCaseDiagram)));

        /// <summary>
        /// Add new UML State Machine diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlStateMachineDiagram = new CommandDefinition("AddUmlStateMachineDiagram", x => new AddDiagramAction(x, typeof(UmlStateMachineDiagram)));

        /// <summary>
        /// Add new UML deployment diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlDeploymentDiagram = new CommandDefinition("AddUmlDeploymentDiagram", x => new AddDiagramAction(x, typeof(UmlDeploymentDiagram)));

        /// <summary>
        /// Add new UML package diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlPackageDiagram = new CommandDefinition("AddUmlPackageDiagram", x => new AddDiagramAction(x, typeof(UmlPackageDiagram)));

        /// <summary>
        /// Add new UML object diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlObjectDiagram = new CommandDefinition("AddUmlObjectDiagram", x => new AddDiagramAction(x, typeof(UmlObjectDiagram)));

        /// <summary>
        /// Add new UML timing diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlTimingDiagram = new CommandDefinition("AddUmlTimingDiagram", x => new AddDiagramAction(x, typeof(UmlTimingDiagram)));

        /// <summary>
        /// Add new UML communication diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlCommunicationDiagram = new CommandDefinition("AddUmlCommunicationDiagram", x => new AddDiagramAction(x, typeof(UmlCommunicationDiagram)));

        /// <summary>
        /// Add new UML profile diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlProfileDiagram = new CommandDefinition("AddUmlProfileDiagram", x => new AddDiagramAction(x, typeof(UmlProfileDiagram)));

        /// <summary>
        /// Add new UML sequence diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlSequenceDiagram = new CommandDefinition("AddUmlSequenceDiagram", x => new AddDiagramAction(x, typeof(UmlSequenceDiagram)));

        /// <summary>
        /// Add new UML composite structure diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlCompositeStructureDiagram = new CommandDefinition("AddUmlCompositeStructureDiagram", x => new AddDiagramAction(x, typeof(UmlCompositeStructureDiagram)));

        /// <summary>
        /// Add new UML interaction overview diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlInteractionOverviewDiagram = new CommandDefinition("AddUmlInteractionOverviewDiagram", x => new AddDiagramAction(x, typeof(UmlInteractionOverviewDiagram)));

        /// <summary>
        /// Add new UML component diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlComponentDiagram = new CommandDefinition("AddUmlComponentDiagram", x => new AddDiagramAction(x, typeof(UmlComponentDiagram)));

        /// <summary>
        /// Add new UML mixed diagram.
        /// </summary>
        public static readonly CommandDefinition AddUmlMixedDiagram = new CommandDefinition("AddUmlMixedDiagram", x => new AddDiagramAction(x, typeof(UmlMixedDiagram)));

        #endregion

        #region "BPMN"

        /// <summary>
        /// Add new BPMN conversation diagram.
        /// </summary>
        public static readonly CommandDefinition AddBpmnConversationDiagram = new CommandDefinition("AddBpmnConversationDiagram", x => new AddDiagramAction(x, typeof(BpmnConversationDiagram)))
        {
            // BPMN diagrams are tied to ProcessModeling; the UML commands above set no Feature at
            // all.
            Feature = Core.ApplicationFeature.ProcessModeling
        };

        /// <summary>
        /// Add new BPMN collaboration diagram.
        /// </summary>
        public static readonly CommandDefinition AddBpmnCollaborationDiagram = new CommandDefinition("AddBpmnCollaborationDiagram", x => new AddDiagramAction(x, typeof(BpmnCollaborationDiagram)))
        {
            Feature = Core.ApplicationFeature.ProcessModeling
        };

        /// <summary>
        /// Add new BPMN choreography diagram.
        /// </summary>
        public static readonly CommandDefinition AddBpmnChoreographyDiagram = new CommandDefinition("AddBpmnChoreographyDiagram", x => new AddDiagramAction(x, typeof(BpmnChoreographyDiagram)))
        {
            Feature = Core.ApplicationFeature.ProcessModeling
        };

        #endregion

        #region "Other"

        /// <summary>
        /// Add new Entity Relationship diagram.
        /// </summary>
        public static readonly CommandDefinition AddEntityRelationshipDiagram = new CommandDefinition("AddEntityRelationshipDiagram", x => new AddDiagramAction(x, typeof(EntityRelationshipDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Chen Entity Relationship diagram.
        /// </summary>
        public static readonly CommandDefinition AddChenEntityRelationshipDiagram = new CommandDefinition("AddChenEntityRelationshipDiagram", x => new AddDiagramAction(x, typeof(ChenEntityRelationshipDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Requirement diagram.
        /// </summary>
        public static readonly CommandDefinition AddRequirementDiagram = new CommandDefinition("AddRequirementDiagram", x => new AddDiagramAction(x, typeof(RequirementDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new User Interface diagram.
        /// </summary>
        public static readonly CommandDefinition AddUserInterfaceDiagram = new CommandDefinition("AddUserInterfaceDiagram", x => new AddDiagramAction(x, typeof(UserInterfaceDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Concurrency diagram.
        /// </summary>
        public static readonly CommandDefinition AddConcurrencyDiagram = new CommandDefinition("AddConcurrencyDiagram", x => new AddDiagramAction(x, typeof(ConcurrencyDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new CRC Card diagram.
        /// </summary>
        public static readonly CommandDefinition AddCrcCardDiagram = new CommandDefinition("AddCrcCardDiagram", x => new AddDiagramAction(x, typeof(CrcCardDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Behavior Tree diagram.
        /// </summary>
        public static readonly CommandDefinition AddBehaviorTreeDiagram = new CommandDefinition("AddBehaviorTreeDiagram", x => new AddDiagramAction(x, typeof(BehaviorTreeDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Structure Chart.
        /// </summary>
        public static readonly CommandDefinition AddStructureChart = new CommandDefinition("AddStructureChart", x => new AddDiagramAction(x, typeof(StructureChart)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Mind Map diagram.
        /// </summary>
        public static readonly CommandDefinition AddMindMap = new CommandDefinition("AddMindMap", x => new AddDiagramAction(x, typeof(MindMap)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Data Flow diagram.
        /// </summary>
        public static readonly CommandDefinition AddDataFlowDiagram = new CommandDefinition("AddDataFlowDiagram", x => new AddDiagramAction(x, typeof(DataFlowDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Flowchart diagram.
        /// </summary>
        public static readonly CommandDefinition AddFlowchartDiagram = new CommandDefinition("AddFlowchartDiagram", x => new AddDiagramAction(x, typeof(FlowchartDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Grafcet diagram.
        /// </summary>
        public static readonly CommandDefinition AddGrafcetDiagram = new CommandDefinition("AddGrafcetDiagram", x => new AddDiagramAction(x, typeof(GrafcetDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Roadmap diagram.
        /// </summary>
        public static readonly CommandDefinition AddRoadmapDiagram = new CommandDefinition("AddRoadmapDiagram", x => new AddDiagramAction(x, typeof(RoadmapDiagram)))
        {
            // Two flags are combined here, so this command is tied to both DataModeling and
            // MassGeneration rather than to DataModeling alone like its neighbours.
            Feature = Core.ApplicationFeature.DataModeling | Core.ApplicationFeature.MassGeneration
        };

        /// <summary>
        /// Add new Robustness diagram.
        /// </summary>
        public static readonly CommandDefinition AddRobustnessDiagram = new CommandDefinition("AddRobustnessDiagram", x => new AddDiagramAction(x, typeof(RobustnessDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new User Story Map diagram.
        /// </summary>
        public static readonly CommandDefinition AddUserStoryMap = new CommandDefinition("AddUserStoryMap", x => new AddDiagramAction(x, typeof(UserStoryMap)))
        {
            // User story maps use their own UserStoryMapping feature instead of DataModeling.
            Feature = Core.ApplicationFeature.UserStoryMapping
        };

        /// <summary>
        /// Add new Gane-Sarson Data Flow diagram.
        /// </summary>
        public static readonly CommandDefinition AddGaneSarsonDataFlowDiagram = new CommandDefinition("AddGaneSarsonDataFlowDiagram", x => new AddDiagramAction(x, typeof(GaneSarsonDataFlowDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Hierarchical Task Analysis diagram.
        /// </summary>
        public static readonly CommandDefinition AddHierarchicalTaskAnalysisDiagram = new CommandDefinition("AddHierarchicalTaskAnalysisDiagram", x => new AddDiagramAction(x, typeof(HierarchicalTaskAnalysisDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Entity Life History diagram.
        /// </summary>
        public static readonly CommandDefinition AddEntityLifeHistoryDiagram = new CommandDefinition("AddEntityLifeHistoryDiagram", x => new AddDiagramAction(x, typeof(EntityLifeHistoryDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new Venn diagram.
        /// </summary>
        public static readonly CommandDefinition AddVennDiagram = new CommandDefinition("AddVennDiagram", x => new AddDiagramAction(x, typeof(VennDiagram)))
        {
            Feature = Core.ApplicationFeature.DataModeling
        };

        /// <summary>
        /// Add new ArchiMate diagram.
        /// </summary>
        public static readonly CommandDefinition AddArchiMateDiagram = new CommandDefinition("AddArchiMateDiagram", x => new AddDiagramAction(x, typeof(ArchiMateDiagram)))
        {
            // Combines EntepriceArchitecture and DataModeling; the feature name is used as spelled
            // in ApplicationFeature, and renaming it here alone would not compile.
            Feature = Core.ApplicationFeature.EntepriceArchitecture | ApplicationFeature.DataModeling
        };

        #endregion

        #region "SysML"

        /// <summary>
        /// Add new SysML Activity diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLActivityDiagram = new CommandDefinition("AddSysMLActivityDiagram", x => new AddDiagramAction(x, typeof(SysMLActivityDiagram)))
        {
            // All SysML diagrams are tied to the Standards feature.
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML Block definition diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLBlockDefinitionDiagram = new CommandDefinition("AddSysMLBlockDefinitionDiagram", x => new AddDiagramAction(x, typeof(SysMLBlockDefinitionDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML Internal Block diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLInternalBlockDiagram = new CommandDefinition("AddSysMLInternalBlockDiagram", x => new AddDiagramAction(x, typeof(SysMLInternalBlockDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML Package diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLPackageDiagram = new CommandDefinition("AddSysMLPackageDiagram", x => new AddDiagramAction(x, typeof(SysMLPackageDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML Parametric diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLParametricDiagram = new CommandDefinition("AddSysMLParametricDiagram", x => new AddDiagramAction(x, typeof(SysMLParametricDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML Requirement diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLRequirementDiagram = new CommandDefinition("AddSysMLRequirementDiagram", x => new AddDiagramAction(x, typeof(SysMLRequirementDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML Sequence diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLSequenceDiagram = new CommandDefinition("AddSysMLSequenceDiagram", x => new AddDiagramAction(x, typeof(SysMLSequenceDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML State Machine diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLStateMachineDiagram = new CommandDefinition("AddSysMLStateMachineDiagram", x => new AddDiagramAction(x, typeof(SysMLStateMachineDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        /// <summary>
        /// Add new SysML Use Case diagram.
        /// </summary>
        public static readonly CommandDefinition AddSysMLUseCaseDiagram = new CommandDefinition("AddSysMLUseCaseDiagram", x => new AddDiagramAction(x, typeof(SysMLUseCaseDiagram)))
        {
            Feature = Core.ApplicationFeature.Standards
        };

        #endregion

        #region "JSD"

        /// <summary>
        /// Add new JSD entity structure diagram.
        /// </summary>
        public static readonly CommandDefinition AddJsdEntityStructureDiagram = new CommandDefinition("AddJsdEntityStructureDiagram", x => new AddDiagramAction(x, typeof(EntityStructureDiagram)))
        {
            // JSD diagrams are tied to the Automation feature, not DataModeling.
            Feature = Core.ApplicationFeature.Automation
        };

        /// <summary>
        /// Add new JSD network diagram.
        /// </summary>
        public static readonly CommandDefinition AddJsdNetworkDiagram = new CommandDefinition("AddJsdNetworkDiagram", x => new AddDiagramAction(x, typeof(NetworkDiagram)))
        {
            Feature = Core.ApplicationFeature.Automation
        };

        #endregion

        #region "Matrices"

        /// <summary>
        /// Add empty RACI matrix diagram.
        /// </summary>
        public static readonly CommandDefinition AddRaciMatrix = new CommandDefinition("AddRaciMatrix", x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RaciMatrix))))
        {
            // Matrix commands build a DiagramType from MatrixDiagram plus a second type that
            // selects the matrix kind, so every matrix shares one diagram class and differs only
            // by that second type.
            Feature = Core.ApplicationFeature.Organizational
        };

        /// <summary>
        /// Add empty RASCI matrix diagram.
        /// </summary>
        public static readonly CommandDefinition AddRasciMatrix = new CommandDefinition("AddRasciMatrix", x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RasciMatrix))))
        {
            Feature = Core.ApplicationFeature.Organizational
        };

        /// <summary>
        /// Add empty RACI / V matrix diagram.
        /// </summary>
        public static readonly CommandDefinition AddRaciVsMatrix = new CommandDefinition("AddRaciVsMatrix", x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RaciVsMatrix))))
        {
            // Same MatrixDiagram base as the other matrices; only the second type, RaciVsMatrix,
            // sets the kind.
            Feature = Core.ApplicationFeature.Organizational
        };

        /// <summary>
        /// Add empty RACIO matrix diagram.
        /// </summary>
        public static readonly CommandDefinition AddRacioMatrix = new CommandDefinition("AddRacioMatrix", x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(RacioMatrix))))
        {
            Feature = Core.ApplicationFeature.Organizational
        };

        /// <summary>
        /// Add empty DACI matrix diagram.
        /// </summary>
        public static readonly CommandDefinition AddDaciMatrix = new CommandDefinition("AddDaciMatrix", x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(DaciMatrix))))
        {
            Feature = Core.ApplicationFeature.Organizational
        };

        /// <summary>
        /// Add empty CRUD matrix diagram.
        /// </summary>
        public static readonly CommandDefinition AddCrudMatrix = new CommandDefinition("AddCrudMatrix", x => new AddDiagramAction(x, new DiagramType(typeof(MatrixDiagram), typeof(CrudMatrix))))
        {
            Feature = Core.ApplicationFeature.Organizational
        };

        #endregion

        #endregion
    }
}
