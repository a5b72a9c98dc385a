/*
 * Supplies one shared, lazily built image list that maps string keys to the icons shown for
 * project-tree nodes. The ImageList getter is the only public entry point: a read that finds the
 * static field null runs InitializeImageList, and later reads get that same instance back.
 * InitializeImageList adds one unkeyed image first, then a long run of key-to-image pairs grouped
 * by diagram family, where many keys reuse one resource. Inside the namespace, the Resources alias
 * makes that name bind to the ElleRen.Properties.Resources class instead of the ElleRen.Resources
 * namespace that lookup from ElleRen.Lists would otherwise reach.
 */
using System;
using ElleRen.Resources.Properties;
using GarreTix.Common.Lists;
using GarreTix.Controls;

namespace ElleRen.Lists {
    using Resources = ElleRen.Properties.Resources;

    /// <summary>
    /// Has no instance state; every caller of ImageList receives the same list object held in the
    /// static field, so anything done to that object is seen by all other users.
    /// </summary>
    public class ProjectTreeIcons {
        /// <summary>
        /// Null until the first read of ImageList; after InitializeImageList runs, it keeps the
        /// filled list, because nothing in this class sets it back to null.
        /// </summary>
        private static EnhancedImageList projectTreeImageList;

        /// <summary>
        /// Callers look icons up by the key strings registered in InitializeImageList, so a new
        /// node kind needs a matching AddImage line there before its key can be found in this list.
        /// </summary>
        public static EnhancedImageList ImageList {
            get {
                // The null test makes the build happen once: the first read fills the field, and
                // later reads skip InitializeImageList. For example, three reads build one list,
                // not three.
                if (projectTreeImageList == null) InitializeImageList();
                // Returned after the check, so even the first caller receives the filled list
                // rather than null.
                return projectTreeImageList;
            }
        }

        /// <summary>
        /// Reached only from the getter while the field is null. The field stops being null at its
        /// first step, before any image is added. Calling it again directly would replace the
        /// shared list with a fresh one, so callers go through ImageList.
        /// </summary>
        private static void InitializeImageList() {
            // A new empty list each time this runs; any earlier list is dropped from the field
            // here.
            projectTreeImageList = new EnhancedImageList();
            // The only image added without a key, and added before every keyed one, so it leads
            // the list's order. The same Element picture is added again under the key "Element" a
            // few lines down.
            projectTreeImageList.AddImage(Resources.Element);
            // The keys for the project and model nodes are lowercase, unlike most keys here, so
            // lookups must match them exactly as written.
            projectTreeImageList.AddImage("project", Resources.Project);
            projectTreeImageList.AddImage("model", Resources.Model);

            // The keyed entry for Element reuses the picture already added unkeyed above, so both
            // entries reach one resource.
            projectTreeImageList.AddImage("Element", Resources.Element);
            // Relationship gets its own resource, while relation and connector keys further down
            // use association pictures instead, for example ErdRelation with
            // AssociationUnspecified128.
            projectTreeImageList.AddImage("Relationship", Resources.Relationship);

            // Diagram-type keys start here. A key and its resource name need not match:
            // "BrainstormingSession" shows Resources.Brainstorming, so a lookup must use the key,
            // not the resource name.
            projectTreeImageList.AddImage("BrainstormingSession", Resources.Brainstorming);
            // Every UML diagram kind from here to UmlTimingDiagram has its own resource, apart
            // from UmlMixedDiagram, which takes the generic Diagram picture.
            projectTreeImageList.AddImage("UmlClassDiagram", Resources.UmlClassDiagram);
            projectTreeImageList.AddImage("UmlUseCaseDiagram", Resources.UmlUseCaseDiagram);
            projectTreeImageList.AddImage("UmlCommunicationDiagram", Resources.UmlCommunicationDiagram);
            projectTreeImageList.AddImage("UmlCompositeStructureDiagram", Resources.UmlCompositeStructureDiagram);
            projectTreeImageList.AddImage("UmlComponentDiagram", Resources.UmlComponentDiagram);
            projectTreeImageList.AddImage("UmlSequenceDiagram", Resources.UmlSequenceDiagram);
            projectTreeImageList.AddImage("UmlPackageDiagram", Resources.UmlPackageDiagram);
            projectTreeImageList.AddImage("UmlStateMachineDiagram", Resources.UmlStateMachineDiagram);
            projectTreeImageList.AddImage("UmlActivityDiagram", Resources.UmlActivityDiagram);
            projectTreeImageList.AddImage("UmlDeploymentDiagram", Resources.UmlDeploymentDiagram);
            projectTreeImageList.AddImage("UmlObjectDiagram", Resources.UmlObjectDiagram);
            projectTreeImageList.AddImage("UmlProfileDiagram", Resources.UmlProfileDiagram);
            projectTreeImageList.AddImage("UmlInteractionOverviewDiagram", Resources.UmlInteractionOverviewDiagram);
            // UmlMixedDiagram uses Resources.Diagram, the same generic picture that
            // RequirementDiagram, RobustnessDiagram and GrafcetDiagram use below, so changing that
            // one resource changes all four icons.
            projectTreeImageList.AddImage("UmlMixedDiagram", Resources.Diagram);
            projectTreeImageList.AddImage("UmlTimingDiagram", Resources.UmlTimingDiagram);
            // DataFlowDiagram and GaneSarsonDataFlowDiagram further down both point at
            // Resources.DataFlowDiagram, so the two keys show the same icon.
            projectTreeImageList.AddImage("DataFlowDiagram", Resources.DataFlowDiagram);
            // EntityRelationshipDiagram shares its resource with ChenEntityRelationshipDiagram
            // below, while EntityRelationshipIDEF1XDiagram has a picture of its own.
            projectTreeImageList.AddImage("EntityRelationshipDiagram", Resources.EntityRelationshipDiagram);
            projectTreeImageList.AddImage("UserInterfaceDiagram", Resources.UserInterfaceDiagram);
            projectTreeImageList.AddImage("CrcCardDiagram", Resources.CrcCardDiagram);
            projectTreeImageList.AddImage("RequirementDiagram", Resources.Diagram);
            projectTreeImageList.AddImage("FlowchartDiagram", Resources.Flowchart);
            projectTreeImageList.AddImage("RobustnessDiagram", Resources.Diagram);
            projectTreeImageList.AddImage("BpmnChoreographyDiagram", Resources.BpmnChoreographyDiagram);
            projectTreeImageList.AddImage("BpmnConversationDiagram", Resources.BpmnConversationDiagram);
            projectTreeImageList.AddImage("BpmnCollaborationDiagram", Resources.BpmnCollaborationDiagram);
            projectTreeImageList.AddImage("ArchiMateDiagram", Resources.ArchiMateDiagram);
            // This key spells IDEF1X in capitals, while the resource and the element keys of this
            // family further down use Idef1x, so each spelling must be matched as written.
            projectTreeImageList.AddImage("EntityRelationshipIDEF1XDiagram", Resources.Idef1xEntityRelationshipDiagram);
            projectTreeImageList.AddImage("WebPageDiagram", Resources.WebPageDiagram);
            projectTreeImageList.AddImage("ComputerNetworkDiagram", Resources.ComputerNetworkDiagram);
            projectTreeImageList.AddImage("LayerDiagram", Resources.LayerDiagram);
            // DecisionTableDiagram and the DecisionTableElement key at the end of the method share
            // Resources.DecisionTable.
            projectTreeImageList.AddImage("DecisionTableDiagram", Resources.DecisionTable);
            projectTreeImageList.AddImage("ConcurrencyDiagram", Resources.ConcurrencyDiagram);
            projectTreeImageList.AddImage("VennDiagram", Resources.VennDiagram);
            // MindMap, UserStoryMap and StructureChart are diagram-level keys without the Diagram
            // suffix, so a caller cannot form every diagram key by appending Diagram to a name.
            projectTreeImageList.AddImage("MindMap", Resources.MindMap);
            projectTreeImageList.AddImage("ChenEntityRelationshipDiagram", Resources.EntityRelationshipDiagram);
            projectTreeImageList.AddImage("GaneSarsonDataFlowDiagram", Resources.DataFlowDiagram);
            projectTreeImageList.AddImage("GrafcetDiagram", Resources.Diagram);
            // RoadmapDiagram is the diagram key and uses Resources.Roadmap. The plain key Roadmap
            // added later is a separate entry backed by Resources.Roadmap128.
            projectTreeImageList.AddImage("RoadmapDiagram", Resources.Roadmap);
            projectTreeImageList.AddImage("UserStoryMap", Resources.UserStoryMap);
            projectTreeImageList.AddImage("StructureChart", Resources.StructureChart);
            projectTreeImageList.AddImage("BehaviorTreeDiagram", Resources.BehaviorTreeDiagram);
            projectTreeImageList.AddImage("EntityLifeHistoryDiagram", Resources.EntityLifeHistoryDiagram);
            projectTreeImageList.AddImage("HierarchicalTaskAnalysisDiagram", Resources.HierarchicalTaskAnalysisDiagram);
            projectTreeImageList.AddImage("EntityStructureDiagram", Resources.EntityStructureDiagram);
            projectTreeImageList.AddImage("NetworkDiagram", Resources.NetworkDiagram);
            // MatrixDiagram uses Resources.Matrix, whose name has no Diagram part.
            projectTreeImageList.AddImage("MatrixDiagram", Resources.Matrix);

            // The SysML diagram keys keep the SysML capitals even where the resource spells SysMl
            // or Statemachine. For example, "SysMLParametricDiagram" reaches
            // Resources.SysMlParametricDiagram and "SysMLStateMachineDiagram" reaches
            // SysMLStatemachineDiagram.
            projectTreeImageList.AddImage("SysMLActivityDiagram", Resources.SysMLActivityDiagram);
            projectTreeImageList.AddImage("SysMLBlockDefinitionDiagram", Resources.SysMlBlockDefinitionDiagram);
            projectTreeImageList.AddImage("SysMLInternalBlockDiagram", Resources.SysMLInternalBlockDiagram);
            projectTreeImageList.AddImage("SysMLPackageDiagram", Resources.SysMLPackageDiagram);
            projectTreeImageList.AddImage("SysMLParametricDiagram", Resources.SysMlParametricDiagram);
            projectTreeImageList.AddImage("SysMLRequirementDiagram", Resources.SysMlRequirementDiagram);
            projectTreeImageList.AddImage("SysMLSequenceDiagram", Resources.SysMLSequenceDiagram);
            projectTreeImageList.AddImage("SysMLStateMachineDiagram", Resources.SysMLStatemachineDiagram);
            projectTreeImageList.AddImage("SysMLUseCaseDiagram", Resources.SysMLUseCaseDiagram);

            // From here the keys are no longer diagram kinds, and many of them share a picture, so
            // one resource often stands for several keys.
            projectTreeImageList.AddImage("AbstractDiagramDescription", Resources.Description128);
            // UmlComment and UmlConstraint both show Comment128.
            projectTreeImageList.AddImage("UmlComment", Resources.Comment128);
            // AssociationUnspecified128 is widely reused: UmlCommentConnector, UmlAssociation, the
            // two interface connectors, ErdRelation, BpmnMessageConnector, SysMLConnector and the
            // generic Connector and Plan keys all point at it.
            projectTreeImageList.AddImage("UmlCommentConnector", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("UmlConstraint", Resources.Comment128);
            // Class128 backs UmlClass, UmlObject, the boundary, control and entity keys,
            // ErdEntity, ErdChenEntity, Idef1xEntity and most SysML element keys, so all of these
            // share one icon.
            projectTreeImageList.AddImage("UmlClass", Resources.Class128);
            projectTreeImageList.AddImage("UmlPackage", Resources.Package128);
            projectTreeImageList.AddImage("UmlRealization", Resources.Realization128);
            projectTreeImageList.AddImage("UmlDependency", Resources.Usage128);
            projectTreeImageList.AddImage("UmlObject", Resources.Class128);
            projectTreeImageList.AddImage("UmlCollaboration", Resources.Collaboration128);
            projectTreeImageList.AddImage("UmlContainment", Resources.Containment128);
            projectTreeImageList.AddImage("UmlAssociation", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("UmlUseCase", Resources.UseCase128);
            projectTreeImageList.AddImage("UmlActor", Resources.Actor128);
            projectTreeImageList.AddImage("UmlExtend", Resources.Extend128);
            projectTreeImageList.AddImage("UmlInclude", Resources.include128);
            projectTreeImageList.AddImage("UmlSystemBoundary", Resources.SystemBoundary128);
            // State128 is shared by UmlActivity, UmlAction, UmlCompositeState, UmlState,
            // UmlCallBehaviorAction, UmlStateInvariant and the BPMN task, sub-process and
            // choreography keys.
            projectTreeImageList.AddImage("UmlActivity", Resources.State128);
            projectTreeImageList.AddImage("UmlAction", Resources.State128);
            // InitialState128 serves UmlInitialNode, UmlInitialState, UmlJunction and
            // ArchJunction.
            projectTreeImageList.AddImage("UmlInitialNode", Resources.InitialState128);
            projectTreeImageList.AddImage("UmlActivityFinalNode", Resources.FinalState128);
            projectTreeImageList.AddImage("UmlCompositeState", Resources.State128);
            projectTreeImageList.AddImage("UmlInitialState", Resources.InitialState128);
            projectTreeImageList.AddImage("UmlFinalState", Resources.FinalState128);
            projectTreeImageList.AddImage("UmlState", Resources.State128);
            projectTreeImageList.AddImage("UmlSwimlane", Resources.Swimlane128);
            // UmlForkJoin and UmlFork share Fork128, while UmlJoin has Join128 of its own.
            projectTreeImageList.AddImage("UmlForkJoin", Resources.Fork128);
            projectTreeImageList.AddImage("UmlFork", Resources.Fork128);
            projectTreeImageList.AddImage("UmlJoin", Resources.Join128);
            // UmlDecision and UmlMerge both use Merge128, as do BpmnGateway and
            // ErdChenRelationship. The flowchart Merge key uses FlowchartMerge128 instead.
            projectTreeImageList.AddImage("UmlDecision", Resources.Merge128);
            projectTreeImageList.AddImage("UmlSignalReceipt", Resources.SignalReceipt128);
            projectTreeImageList.AddImage("UmlSignalSending", Resources.SignalSend128);
            // AssociationUniDir128 is shared by UmlTransition, UmlProtocolTransition,
            // UmlControlFlow, UmlObjectFlow and the generic Dependency key.
            projectTreeImageList.AddImage("UmlTransition", Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlEntryPoint", Resources.EntryPoint128);
            // UmlExitPoint uses FlowFinal128, the same picture as UmlFlowFinal on the next line,
            // so the two keys look alike in the tree.
            projectTreeImageList.AddImage("UmlExitPoint", Resources.FlowFinal128);
            projectTreeImageList.AddImage("UmlFlowFinal", Resources.FlowFinal128);
            projectTreeImageList.AddImage("UmlHistory", Resources.ShallowHistory128);
            // UmlTerminateNode and UmlDestroy share Dispose128.
            projectTreeImageList.AddImage("UmlTerminateNode", Resources.Dispose128);
            projectTreeImageList.AddImage("UmlPin", Resources.Pin128);
            projectTreeImageList.AddImage("UmlActivityParameterNode", Resources.ActivityParameterNode128);
            projectTreeImageList.AddImage("UmlAcceptTimeEventAction", Resources.TimeEventAction128);
            projectTreeImageList.AddImage("UmlMerge", Resources.Merge128);
            // InteruptibleRegion128 is also used by BpmnGroup and the generic Group key further
            // down.
            projectTreeImageList.AddImage("UmlInterruptibleActivityRegion", Resources.InteruptibleRegion128);
            // Fragment128 covers UmlInteraction, UmlFragment, UmlInteractionUse,
            // UmlInteractionOperand, UmlFrame, UmlTimingFrame and SysMLFrame.
            projectTreeImageList.AddImage("UmlInteraction", Resources.Fragment128);
            projectTreeImageList.AddImage("UmlExpansionRegion", Resources.ExpansionRegion128);
            projectTreeImageList.AddImage("UmlExpansionNode", Resources.ExpansionNode128);
            projectTreeImageList.AddImage("UmlExceptionHandler", Resources.ExceptionHandler128);
            // UmlConditionalNode and UmlLoopNode reuse ExpansionRegion128 from UmlExpansionRegion
            // above, and the Responsibility key later does too.
            projectTreeImageList.AddImage("UmlConditionalNode", Resources.ExpansionRegion128);
            projectTreeImageList.AddImage("UmlLoopNode", Resources.ExpansionRegion128);
            // EntryPoint128 is shared by UmlEntryPoint, UmlConnector, UmlInterface,
            // Flowchart.Connector, Idef1xCategoryDiscriminator, the two BPMN event keys and the
            // two data stream keys.
            projectTreeImageList.AddImage("UmlConnector", Resources.EntryPoint128);
            projectTreeImageList.AddImage("UmlJunction", Resources.InitialState128);
            projectTreeImageList.AddImage("UmlProtocolTransition", Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlControlFlow", Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlObjectFlow", Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlEnumeration", Resources.Enumeration128);
            projectTreeImageList.AddImage("UmlCallBehaviorAction", Resources.State128);
            projectTreeImageList.AddImage("UmlProvidedInterfaceConnector", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("UmlRequiredInterfaceConnector", Resources.AssociationUnspecified128);
            // UmlRequiredInterfaceEnd and UmlRequiredInterface, which is added later, both use
            // RequiredInterface128.
            projectTreeImageList.AddImage("UmlRequiredInterfaceEnd", Resources.RequiredInterface128);

            projectTreeImageList.AddImage("UmlBoundary", Resources.Class128);
            projectTreeImageList.AddImage("UmlControl", Resources.Class128);
            projectTreeImageList.AddImage("UmlEntity", Resources.Class128);
            // UmlStateRegion and UmlActivityRegion share Region128.
            projectTreeImageList.AddImage("UmlStateRegion", Resources.Region128);
            projectTreeImageList.AddImage("UmlActivityRegion", Resources.Region128);
            // UmlCommunicationLifeline uses Lifeline2_128, while UmlLifeline two lines down uses
            // Lifeline128, so the two lifeline keys show different pictures.
            projectTreeImageList.AddImage("UmlCommunicationLifeline", Resources.Lifeline2_128);
            projectTreeImageList.AddImage("UmlCommunicationMessage", Resources.Message128);
            projectTreeImageList.AddImage("UmlLifeline", Resources.Lifeline128);
            projectTreeImageList.AddImage("UmlActivationBar", Resources.ActivationBar128);
            projectTreeImageList.AddImage("UmlFragment", Resources.Fragment128);
            projectTreeImageList.AddImage("UmlDestroy", Resources.Dispose128);
            projectTreeImageList.AddImage("UmlSequenceAction", Resources.Call128);
            projectTreeImageList.AddImage("UmlSequenceCoregion", Resources.Coregion128);
            projectTreeImageList.AddImage("UmlDurationMessage", Resources.DurationMessage128);
            projectTreeImageList.AddImage("UmlDurationConstraint", Resources.DurationConstraint128);
            // UmlGate uses Process128, the picture also used by DfdExternal, the flowchart Process
            // and AlternateProcess keys, and many generic keys further down.
            projectTreeImageList.AddImage("UmlGate", Resources.Process128);
            projectTreeImageList.AddImage("UmlStateInvariant", Resources.State128);
            projectTreeImageList.AddImage("UmlLostMessage", Resources.LostMessage128);
            projectTreeImageList.AddImage("UmlFoundMessage", Resources.FoundMessage128);
            projectTreeImageList.AddImage("UmlInteractionUse", Resources.Fragment128);
            projectTreeImageList.AddImage("UmlInteractionOperand", Resources.Fragment128);
            projectTreeImageList.AddImage("UmlFrame", Resources.Fragment128);
            projectTreeImageList.AddImage("UmlSequenceConcurrent", Resources.Concurrent128);
            // UmlNode and ArchNode share node128, and UmlComponent, UmlArtifact and ArchComponent
            // share component128.
            projectTreeImageList.AddImage("UmlNode", Resources.node128);
            projectTreeImageList.AddImage("UmlComponent", Resources.component128);
            projectTreeImageList.AddImage("UmlArtifact", Resources.component128);
            projectTreeImageList.AddImage("UmlTimingFrame", Resources.Fragment128);

            // These are the plain ERD element keys; the Chen and IDEF1X variants get their own key
            // prefixes further down.
            projectTreeImageList.AddImage("ErdEntity", Resources.Class128);
            projectTreeImageList.AddImage("ErdRelation", Resources.AssociationUnspecified128);

            // CrcCard is the element key; CrcCardDiagram above is the diagram key with a separate
            // resource.
            projectTreeImageList.AddImage("CrcCard", Resources.CrcCard128);

            // UmlPart uses ExternalEntity128, a resource that no other key in this method uses.
            projectTreeImageList.AddImage("UmlPart", Resources.ExternalEntity128);
            projectTreeImageList.AddImage("UmlPort", Resources.Port128);
            projectTreeImageList.AddImage("UmlNaryAssociation", Resources.Nary128);

            // DfdDataFlow, the flowchart Flow key and BpmnSequenceFlow all share Flow128.
            projectTreeImageList.AddImage("DfdDataFlow", Resources.Flow128);
            projectTreeImageList.AddImage("DfdDataStore", Resources.DataStore128);
            // The data-flow pictures cross over: DfdProcess shows UseCase128 and DfdExternal shows
            // Process128, so DfdProcess does not get the Process picture.
            projectTreeImageList.AddImage("DfdProcess", Resources.UseCase128);
            projectTreeImageList.AddImage("DfdExternal", Resources.Process128);
            // DfdGate reuses SystemBoundary128 from UmlSystemBoundary.
            projectTreeImageList.AddImage("DfdGate", Resources.SystemBoundary128);

            projectTreeImageList.AddImage("UmlRequiredInterface", Resources.RequiredInterface128);
            projectTreeImageList.AddImage("UmlInterface", Resources.EntryPoint128);
            // UmlGeneralization and ArchSpecialization share Generalization128.
            projectTreeImageList.AddImage("UmlGeneralization", Resources.Generalization128);

            // The flowchart symbol keys carry no prefix and sit beside prefixed keys of other
            // families in this one list, for example Process here versus DfdProcess and
            // ArchProcess.
            projectTreeImageList.AddImage("Flow", Resources.Flow128);
            projectTreeImageList.AddImage("Data", Resources.Data128);
            projectTreeImageList.AddImage("Decision", Resources.Decision128);
            projectTreeImageList.AddImage("DirectData", Resources.DirectData128);
            projectTreeImageList.AddImage("Document", Resources.Document128);
            projectTreeImageList.AddImage("InternalStorage", Resources.InternalStorage128);
            projectTreeImageList.AddImage("PredefinedProcess", Resources.PredefinedProcess128);
            projectTreeImageList.AddImage("Process", Resources.Process128);
            projectTreeImageList.AddImage("StartEndSymbol", Resources.StartEndSymbol128);
            projectTreeImageList.AddImage("StoredData", Resources.StoredData128);
            projectTreeImageList.AddImage("UserInput", Resources.UserInput128);
            // The flowchart Merge key uses FlowchartMerge128, not the Merge128 used by UmlMerge
            // and UmlDecision.
            projectTreeImageList.AddImage("Merge", Resources.FlowchartMerge128);
            // AlternateProcess has no picture of its own and shows Process128, like Process above.
            projectTreeImageList.AddImage("AlternateProcess", Resources.Process128);
            projectTreeImageList.AddImage("MultiDocument", Resources.MultiDocument128);
            projectTreeImageList.AddImage("OrJunction", Resources.OrJunction128);
            projectTreeImageList.AddImage("SummingJunction", Resources.SummingJunction128);
            projectTreeImageList.AddImage("Delay", Resources.Delay128);
            projectTreeImageList.AddImage("Extract", Resources.Extract128);
            projectTreeImageList.AddImage("Preparation", Resources.Preparation128);
            projectTreeImageList.AddImage("Display", Resources.Display128);
            projectTreeImageList.AddImage("UserOperation", Resources.UserOperation128);
            projectTreeImageList.AddImage("Collate", Resources.Collate128);
            projectTreeImageList.AddImage("Sort", Resources.Sort128);
            projectTreeImageList.AddImage("Transfer", Resources.Transfer128);
            projectTreeImageList.AddImage("OffPageConnector", Resources.OffPageConnector);
            // The Flowchart. prefix keeps these two keys apart from the plain Database and
            // Connector keys registered later with other pictures, so a lookup for these flowchart
            // shapes must include the prefix and the dot.
            projectTreeImageList.AddImage("Flowchart.Database", Resources.Database128);
            projectTreeImageList.AddImage("Flowchart.Connector", Resources.EntryPoint128);

            // BpmnPool, BpmnParticipant and BpmnLane share Swimlane128 with UmlSwimlane.
            projectTreeImageList.AddImage("BpmnPool", Resources.Swimlane128);
            projectTreeImageList.AddImage("BpmnParticipant", Resources.Swimlane128);
            projectTreeImageList.AddImage("BpmnLane", Resources.Swimlane128);
            projectTreeImageList.AddImage("BpmnTask", Resources.State128);
            projectTreeImageList.AddImage("BpmnTransaction", Resources.Transaction128);
            projectTreeImageList.AddImage("BpmnSubProcess", Resources.State128);
            projectTreeImageList.AddImage("BpmnEventSubProcess", Resources.EventSubProcess128);
            projectTreeImageList.AddImage("BpmnCallActivity", Resources.CallActivity128);
            // BpmnGateway shows Merge128, the same picture as UmlDecision and UmlMerge.
            projectTreeImageList.AddImage("BpmnGateway", Resources.Merge128);
            projectTreeImageList.AddImage("BpmnEvent", Resources.EntryPoint128);
            projectTreeImageList.AddImage("BpmnBoundaryEvent", Resources.EntryPoint128);
            projectTreeImageList.AddImage("BpmnDataInput", Resources.DataInput128);
            projectTreeImageList.AddImage("BpmnDataOutput", Resources.DataOutput128);
            // BpmnDataObject and BpmnDataObjectReference share DataObject128, and the two
            // data-store keys share Database128 with Flowchart.Database.
            projectTreeImageList.AddImage("BpmnDataObject", Resources.DataObject128);
            projectTreeImageList.AddImage("BpmnDataObjectReference", Resources.DataObject128);
            projectTreeImageList.AddImage("BpmnDataStore", Resources.Database128);
            projectTreeImageList.AddImage("BpmnDataStoreReference", Resources.Database128);
            projectTreeImageList.AddImage("BpmnMessage", Resources.Message128);
            projectTreeImageList.AddImage("BpmnMessageFlow", Resources.MessageFlow128);
            projectTreeImageList.AddImage("BpmnSequenceFlow", Resources.Flow128);
            projectTreeImageList.AddImage("BpmnDefaultFlow", Resources.DefaultFlow128);
            projectTreeImageList.AddImage("BpmnConditionalFlow", Resources.ConditionalFlow128);
            // BpmnDataAssociation reuses Usage128, the UmlDependency picture, and ArchAccess does
            // as well.
            projectTreeImageList.AddImage("BpmnDataAssociation", Resources.Usage128);
            projectTreeImageList.AddImage("BpmnMessageConnector", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("BpmnTextAnnotation", Resources.TextAnnotation128);
            projectTreeImageList.AddImage("BpmnChoreographyTask", Resources.State128);
            projectTreeImageList.AddImage("BpmnChoreographySubProcess", Resources.State128);
            projectTreeImageList.AddImage("BpmnCommunication", Resources.Communication128);
            projectTreeImageList.AddImage("BpmnConversationLink", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("BpmnForkedConversationLink", Resources.ForkedConversationLink128);
            projectTreeImageList.AddImage("BpmnGroup", Resources.InteruptibleRegion128);

            // Generic keys with no family prefix: six of these ten fall back to Process128 or
            // AssociationUnspecified128.
            projectTreeImageList.AddImage("Action", Resources.Process128);
            projectTreeImageList.AddImage("Connector", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Entity", Resources.Process128);
            // ConnectionStart and ConnectionEnd get different pictures, AssociationUnspecified128
            // and AssociationBiDir128, so the two keys are told apart in the tree.
            projectTreeImageList.AddImage("ConnectionStart", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("ConnectionEnd", Resources.AssociationBiDir128);
            projectTreeImageList.AddImage("DataStream", Resources.EntryPoint128);
            projectTreeImageList.AddImage("ControlledDataStream", Resources.EntryPoint128);
            projectTreeImageList.AddImage("StateVector", Resources.Nary128);
            projectTreeImageList.AddImage("Plan", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Task", Resources.Process128);

            // These four lowercase keys for project documents and templates all show
            // Resources.NewProject.
            projectTreeImageList.AddImage("projectDocuments", Resources.NewProject);
            projectTreeImageList.AddImage("projectDocument", Resources.NewProject);
            projectTreeImageList.AddImage("templates", Resources.NewProject);
            projectTreeImageList.AddImage("template", Resources.NewProject);

            // The user-interface keys write UI in capitals while these resources read Ui, so the
            // key "UIButton" reaches Resources.UiButton128.
            projectTreeImageList.AddImage("UIButton", Resources.UiButton128);
            projectTreeImageList.AddImage("UICheckBox", Resources.UiCheckBox128);
            projectTreeImageList.AddImage("UIRadioButton", Resources.UiRadioButton128);
            projectTreeImageList.AddImage("UIWindow", Resources.UiWindow128);
            projectTreeImageList.AddImage("UITextBox", Resources.UiTextBox128);
            projectTreeImageList.AddImage("UILabel", Resources.UiLabel128);
            projectTreeImageList.AddImage("UIListBox", Resources.UiListBox128);
            projectTreeImageList.AddImage("UIScrollBar", Resources.UiScrollbar128);
            projectTreeImageList.AddImage("UIProgressBar", Resources.UiProgress128);
            projectTreeImageList.AddImage("UIGrid", Resources.UiGrid128);
            projectTreeImageList.AddImage("UITrackBar", Resources.UiTrackBar128);
            projectTreeImageList.AddImage("UIGroupBox", Resources.UiGroup128);
            projectTreeImageList.AddImage("UIMenu", Resources.UiMenu128);
            projectTreeImageList.AddImage("UITabControl", Resources.UiTabControl128);
            // UIComboBox reuses the text box picture, and UIFieldList further down reuses the list
            // box picture.
            projectTreeImageList.AddImage("UIComboBox", Resources.UiTextBox128);
            projectTreeImageList.AddImage("UIArea", Resources.UiArea128);
            projectTreeImageList.AddImage("UIPanel", Resources.UiPanel128);
            projectTreeImageList.AddImage("UIParagraph", Resources.UiParagraph128);
            projectTreeImageList.AddImage("UIFieldList", Resources.UiListBox128);
            projectTreeImageList.AddImage("UIToolbar", Resources.UiToolbar128);
            projectTreeImageList.AddImage("UITree", Resources.UiTree128);
            projectTreeImageList.AddImage("UINumericBox", Resources.UiNumericBox128);
            projectTreeImageList.AddImage("UIOnOffButton", Resources.UiOnOff128);


            // These later UI keys use resources named with UI in capitals, unlike the block above.
            projectTreeImageList.AddImage("UIAlert", Resources.UIAlert);
            projectTreeImageList.AddImage("UIBreadcrumbs", Resources.UIBreadcrumbs);
            projectTreeImageList.AddImage("UIButtonGroup", Resources.UIButtonGroup);
            projectTreeImageList.AddImage("UICalendar", Resources.UICalendar);
            projectTreeImageList.AddImage("UIPager", Resources.UIPager);
            projectTreeImageList.AddImage("UISearchBox", Resources.UISearchBox);
            projectTreeImageList.AddImage("UISlider", Resources.UISlider);
            projectTreeImageList.AddImage("UITabs", Resources.UITabs);
            projectTreeImageList.AddImage("UITitledPanel", Resources.UITitledPanel);
            projectTreeImageList.AddImage("UIVideo", Resources.UIVideo);

            // Several Arch keys borrow UML or flowchart pictures; for example, ArchSpecialization
            // uses Generalization128 and ArchService uses StartEndSymbol128.
            projectTreeImageList.AddImage("ArchComposition", Resources.Composition128);
            projectTreeImageList.AddImage("ArchAggregation", Resources.Aggregation128);
            projectTreeImageList.AddImage("ArchAssignment", Resources.ArchiAssignment128);
            projectTreeImageList.AddImage("ArchSpecialization", Resources.Generalization128);
            projectTreeImageList.AddImage("ArchRealization", Resources.Realization128);
            // ArchUsedBy shares AssociationBiDir128 with ConnectionEnd.
            projectTreeImageList.AddImage("ArchUsedBy", Resources.AssociationBiDir128);
            projectTreeImageList.AddImage("ArchAccess", Resources.Usage128);
            projectTreeImageList.AddImage("ArchAssociation", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("ArchTriggering", Resources.ArchiTriggering128);
            projectTreeImageList.AddImage("ArchFlow", Resources.ArchiFlow128);
            projectTreeImageList.AddImage("ArchMeaning", Resources.ArchiMeaning128);
            // ArchValue uses UseCase128, the same picture as UmlUseCase, DfdProcess and
            // ErdChenAttribute.
            projectTreeImageList.AddImage("ArchValue", Resources.UseCase128);
            projectTreeImageList.AddImage("ArchProduct", Resources.ArchiProduct128);
            projectTreeImageList.AddImage("ArchObject", Resources.ArchiObject128);
            // ArchRepresentation and ArchDeliverable share Document128 with the flowchart Document
            // key.
            projectTreeImageList.AddImage("ArchRepresentation", Resources.Document128);
            projectTreeImageList.AddImage("ArchDeliverable", Resources.Document128);
            projectTreeImageList.AddImage("ArchArtifact", Resources.DataObject128);
            projectTreeImageList.AddImage("ArchService", Resources.StartEndSymbol128);
            projectTreeImageList.AddImage("ArchProcess", Resources.ArchiProcess128);
            projectTreeImageList.AddImage("ArchEvent", Resources.ArchiEvent128);
            projectTreeImageList.AddImage("ArchFunction", Resources.ArchiFunction128);
            projectTreeImageList.AddImage("ArchInteraction", Resources.ArchiInteraction128);
            projectTreeImageList.AddImage("ArchLocation", Resources.ArchiLocation128);
            projectTreeImageList.AddImage("ArchActor", Resources.Actor128);
            projectTreeImageList.AddImage("ArchRole", Resources.ArchiRole128);
            projectTreeImageList.AddImage("ArchComponent", Resources.component128);
            projectTreeImageList.AddImage("ArchCollaboration", Resources.ArchiCollaboration128);
            projectTreeImageList.AddImage("ArchInterface", Resources.ArchiInterface128);
            projectTreeImageList.AddImage("ArchNode", Resources.node128);
            projectTreeImageList.AddImage("ArchDevice", Resources.ArchiDevice128);
            projectTreeImageList.AddImage("ArchNetwork", Resources.ArchiNetwork128);
            projectTreeImageList.AddImage("ArchSystemSoftware", Resources.ArchiSystemSoftware128);
            projectTreeImageList.AddImage("ArchCommunicationPath", Resources.ArchiCommunicationPath128);
            projectTreeImageList.AddImage("ArchStakeholder", Resources.ArchiStakeholder128);
            projectTreeImageList.AddImage("ArchDriver", Resources.ArchiDriver128);
            projectTreeImageList.AddImage("ArchAssessment", Resources.ArchiAssessment128);
            projectTreeImageList.AddImage("ArchGoal", Resources.ArchiGoal128);
            projectTreeImageList.AddImage("ArchPrinciple", Resources.ArchiPrinciple128);
            // ArchRequirement uses Data128 from the flowchart Data key rather than a resource
            // named with Archi.
            projectTreeImageList.AddImage("ArchRequirement", Resources.Data128);
            projectTreeImageList.AddImage("ArchConstraint", Resources.ArchiConstraint128);
            projectTreeImageList.AddImage("ArchPlateau", Resources.ArchiPlateau128);
            projectTreeImageList.AddImage("ArchGap", Resources.ArchiGap128);
            projectTreeImageList.AddImage("ArchWorkPackage", Resources.ArchiWorkPackage128);
            projectTreeImageList.AddImage("ArchJunction", Resources.InitialState128);
            
            // Structure chart keys: the two module keys reuse flowchart pictures, while Condition,
            // Loop and the two couples use resources named with the SC prefix.
            projectTreeImageList.AddImage("ControlModule", Resources.Process128);
            projectTreeImageList.AddImage("LibraryModule", Resources.PredefinedProcess128);
            projectTreeImageList.AddImage("Condition", Resources.SCCondition);
            projectTreeImageList.AddImage("Loop", Resources.SCLoop);
            projectTreeImageList.AddImage("ControlCouple", Resources.SCControlCouple);
            projectTreeImageList.AddImage("DataCouple", Resources.SCDataCouple);

            // Box backs all nine keys from here through StateRealization; only
            // SystemStateRealization in this block uses Box2.
            projectTreeImageList.AddImage("EmptyNode", Resources.Box);
            // The plain Event key is separate from BpmnEvent and ArchEvent, which use
            // EntryPoint128 and ArchiEvent128.
            projectTreeImageList.AddImage("Event", Resources.Box);
            projectTreeImageList.AddImage("ExternalInputEvent", Resources.Box);
            projectTreeImageList.AddImage("ExternalOutputEvent", Resources.Box);
            projectTreeImageList.AddImage("Guard", Resources.Box);
            projectTreeImageList.AddImage("InternalInputEvent", Resources.Box);
            projectTreeImageList.AddImage("InternalOutputEvent", Resources.Box);
            projectTreeImageList.AddImage("Selection", Resources.Box);
            projectTreeImageList.AddImage("StateRealization", Resources.Box);
            projectTreeImageList.AddImage("SystemStateRealization", Resources.Box2);

            // AbstractTextItem uses Text128, while AbstractFormattedTextItem uses
            // Resources.FormattedText, so the two text keys show different icons.
            projectTreeImageList.AddImage("AbstractTextItem", Resources.Text128);
            projectTreeImageList.AddImage("AbstractFormattedTextItem", Resources.FormattedText);
            projectTreeImageList.AddImage("AbstractShapeItem", Resources.Polygon128);
            // ElhEntity and the nine concurrency keys that follow all share Process128.
            projectTreeImageList.AddImage("ElhEntity", Resources.Process128);
            projectTreeImageList.AddImage("ConcurrencyTask", Resources.Process128);
            projectTreeImageList.AddImage("HardwareBoundaryConcurrency", Resources.Process128);
            projectTreeImageList.AddImage("EventFlagConcurrency", Resources.Process128);
            projectTreeImageList.AddImage("MailBoxConcurrency", Resources.Process128);
            projectTreeImageList.AddImage("QueueConcurrency", Resources.Process128);
            projectTreeImageList.AddImage("SemaphoreConcurrency", Resources.Process128);
            projectTreeImageList.AddImage("TimerConcurrency", Resources.Process128);
            projectTreeImageList.AddImage("MutexConcurrency", Resources.Process128);
            projectTreeImageList.AddImage("PoolConcurrency", Resources.Process128);

            // Nine of the eleven SysML element keys here use Class128; SysMLFlowPort uses Port128
            // and SysMLConnector uses AssociationUnspecified128.
            projectTreeImageList.AddImage("SysMLBlock", Resources.Class128);
            projectTreeImageList.AddImage("SysMLConstraintBlock", Resources.Class128);
            projectTreeImageList.AddImage("SysMLUnit", Resources.Class128);
            projectTreeImageList.AddImage("SysMLQuantityKind", Resources.Class128);
            projectTreeImageList.AddImage("SysMLValueType", Resources.Class128);
            projectTreeImageList.AddImage("SysMLFlowPort", Resources.Port128);
            projectTreeImageList.AddImage("SysMLConnector", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("SysMLConstraintProperty", Resources.Class128);
            projectTreeImageList.AddImage("SysMLProperty", Resources.Class128);
            projectTreeImageList.AddImage("SysMLRequirement", Resources.Class128);
            projectTreeImageList.AddImage("SysMLTestCase", Resources.Class128);

            // SysMLFrame joins the Fragment128 group of frame keys.
            projectTreeImageList.AddImage("SysMLFrame", Resources.Fragment128);

            // Chen ERD keys: the entity shows Class128, the relationship shows Merge128, the
            // attribute shows UseCase128, and both connector keys show AssociationUnspecified128.
            projectTreeImageList.AddImage("ErdChenEntity", Resources.Class128);
            projectTreeImageList.AddImage("ErdChenRelationship", Resources.Merge128);
            projectTreeImageList.AddImage("ErdChenAttribute", Resources.UseCase128);
            projectTreeImageList.AddImage("ErdChenAttributeConnector", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("ErdChenParticipation", Resources.AssociationUnspecified128);

            // The IDEF1X element keys use the Idef1x spelling, unlike the diagram key
            // EntityRelationshipIDEF1XDiagram.
            projectTreeImageList.AddImage("Idef1xConnector", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Idef1xEntity", Resources.Class128);
            projectTreeImageList.AddImage("Idef1xRelationship", Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Idef1xCategoryDiscriminator", Resources.EntryPoint128);

            // Each Grafcet key maps to a Grafcet resource; GrafcetMacroStep maps to
            // GrafcetStepMacro128, whose name puts the two words the other way round.
            projectTreeImageList.AddImage("GrafcetAction", Resources.GrafcetAction128);
            projectTreeImageList.AddImage("GrafcetAnd", Resources.GrafcetAnd128);
            projectTreeImageList.AddImage("GrafcetEnclosingStep", Resources.GrafcetEnclosingStep128);
            projectTreeImageList.AddImage("GrafcetInitialEnclosingStep", Resources.GrafcetInitialEnclosingStep128);
            projectTreeImageList.AddImage("GrafcetInitialStep", Resources.GrafcetInitialStep128);
            projectTreeImageList.AddImage("GrafcetJump", Resources.GrafcetJump128);
            projectTreeImageList.AddImage("GrafcetOr", Resources.GrafcetOr128);
            projectTreeImageList.AddImage("GrafcetRegularStep", Resources.GrafcetRegularStep128);
            projectTreeImageList.AddImage("GrafcetMacroStep", Resources.GrafcetStepMacro128);
            projectTreeImageList.AddImage("GrafcetTaskStep", Resources.GrafcetTaskStep128);
            projectTreeImageList.AddImage("GrafcetTransition", Resources.GrafcetTransition128);

            // Roadmap128 here is a different resource from Resources.Roadmap, which backs
            // RoadmapDiagram.
            projectTreeImageList.AddImage("Roadmap", Resources.Roadmap128);
            projectTreeImageList.AddImage("RoadmapPartition", Resources.RoadmapPartition128);
            projectTreeImageList.AddImage("RoadmapLabel", Resources.RoadmapLabel128);
            projectTreeImageList.AddImage("RoadmapMilestone", Resources.RoadmapMilestone128);

            projectTreeImageList.AddImage("UserStory", Resources.UserStory128);
            projectTreeImageList.AddImage("Sprint", Resources.Sprint128);
            projectTreeImageList.AddImage("Brace", Resources.Brace128);
            // Component uses Process128, unlike UmlComponent and ArchComponent with component128,
            // and Group uses InteruptibleRegion128 like BpmnGroup.
            projectTreeImageList.AddImage("Component", Resources.Process128);
            projectTreeImageList.AddImage("Group", Resources.InteruptibleRegion128);
            projectTreeImageList.AddImage("Layer", Resources.Layer128);
            projectTreeImageList.AddImage("Tier", Resources.Tier128);
            // Dependency uses AssociationUniDir128, while UmlDependency uses Usage128.
            projectTreeImageList.AddImage("Dependency", Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("Responsibility", Resources.ExpansionRegion128);

            // Each network device key from here to WifiRouter has a resource of its own.
            projectTreeImageList.AddImage("CellPhone", Resources.CellPhone128);
            projectTreeImageList.AddImage("Cloud", Resources.Cloud128);
            projectTreeImageList.AddImage("Cluster", Resources.Cluster128);
            projectTreeImageList.AddImage("Computer", Resources.Computer128);
            // The plain Database key uses DatabaseN128, a different resource from the Database128
            // behind Flowchart.Database and the BPMN data-store keys.
            projectTreeImageList.AddImage("Database", Resources.DatabaseN128);
            projectTreeImageList.AddImage("Firewall", Resources.Firewall128);
            projectTreeImageList.AddImage("Internet", Resources.Internet128);
            projectTreeImageList.AddImage("Notebook", Resources.Notebook128);
            projectTreeImageList.AddImage("Printer", Resources.Printer128);
            projectTreeImageList.AddImage("Router", Resources.Router128);
            projectTreeImageList.AddImage("Server", Resources.Server128);
            projectTreeImageList.AddImage("SmartPhone", Resources.SmartPhone128);
            projectTreeImageList.AddImage("Switch", Resources.Switch128);
            projectTreeImageList.AddImage("Tablet", Resources.Tablet128);
            projectTreeImageList.AddImage("User", Resources.User128);
            projectTreeImageList.AddImage("WifiRouter", Resources.WifiRouter128);
            // The last entry stands outside the device group: DecisionTableElement shares
            // Resources.DecisionTable with DecisionTableDiagram, so the element key and the
            // diagram key show one icon.
            projectTreeImageList.AddImage("DecisionTableElement", Resources.DecisionTable);
        }
    }
}
