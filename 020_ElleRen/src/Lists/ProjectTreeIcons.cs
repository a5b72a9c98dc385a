/*
 * Builds, on first request, one shared image list that maps string keys to icons for the project
 * tree. The public static ImageList getter is the only entry point: it checks the static field,
 * calls InitializeImageList while the field is still null, and hands back that same instance on
 * every later read. InitializeImageList creates the list and fills it with 338 AddImage calls in a
 * fixed order. It adds one unkeyed image first, then project, model and diagram keys drawn from
 * Core.Properties.Resources, then element keys drawn from the unqualified Properties.Resources.
 * Many keys share one picture, so there are far more keys than distinct images.
 */
#region using statements

using System;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Events;
using GarreTix.Common.ComponentModel;
using GarreTix.Common.EventHandling;
using GarreTix.Common.IO;
using GarreTix.Common.Lists;
using GarreTix.Common.Extensions;
using ElleRen.Core;
using ElleRen.Svg;
using ElleRen.Update;

#endregion

namespace ElleRen.Lists
{
    /// <summary>
    /// Everything here is static, so callers reach the icons through ProjectTreeIcons.ImageList and
    /// nothing needs an instance of the class.
    /// </summary>
    public class ProjectTreeIcons
    {

        #region Private member variables

        /// <summary>
        /// Backing store for ImageList. It stays null until the property is first read. Once
        /// InitializeImageList assigns it, no code in this class sets it again, so every caller
        /// works with the one list created then.
        /// </summary>
        private static EnhancedImageList projectTreeImageList;

        #endregion

        #region Public properties

        /// <summary>
        /// Shared icon list for the project tree. The first read runs all 338 AddImage calls, so it
        /// costs much more than any later read, which only returns the cached field.
        /// </summary>
        public static EnhancedImageList ImageList
        {
            // Lazy loading: the images are created when something first asks for the list, not
            // when the class is first touched.
            get
            {
                // This test is true only before InitializeImageList has assigned the field. After
                // that it is false on every read, and the cached list is returned at once.
                if (projectTreeImageList == null)
                {
                    // InitializeImageList returns nothing and writes the field itself, so the
                    // return below relies on that assignment having taken place.
                    InitializeImageList();
                }
                // Every reader gets the same object reference, so any change one caller makes to
                // the list is seen by all other callers.
                return projectTreeImageList;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the list and adds every image in one pass. It has no guard of its own, and a
        /// second call would replace the shared list with a new one. Its only call site is the
        /// ImageList getter, behind that getter's null check.
        /// </summary>
        private static void InitializeImageList()
        {
            // The field is assigned before any image is added. If an AddImage call throws partway
            // through, the field stays non-null, later reads of ImageList return the partly filled
            // list, and the filling is not attempted again.
            projectTreeImageList = new EnhancedImageList();
            // The only call without a key. This Element image is added ahead of every keyed entry
            // and has no name to look it up by. The same picture is added again under the key
            // Element a few lines below.
            projectTreeImageList.AddImage(Core.Properties.Resources.Element);
            // Lower-case keys such as project and model sit beside capitalised ones such as
            // UmlClass. Lookups have to use the exact strings written here, so a key that is
            // renamed or recased here will no longer match what callers ask for unless the list
            // ignores case.
            projectTreeImageList.AddImage("project", Core.Properties.Resources.Project);
            projectTreeImageList.AddImage("model", Core.Properties.Resources.Model);
            // The generic Element and Relationship keys come before the diagram keys and, like
            // them, take their images from Core.Properties.Resources.
            projectTreeImageList.AddImage("Element", Core.Properties.Resources.Element);
            projectTreeImageList.AddImage("Relationship", Core.Properties.Resources.Relationship);
            // The diagram keys run from here down to SysMLUseCaseDiagram. Each maps a diagram kind
            // to an icon from Core.Properties.Resources, and most of these have their own resource
            // of the same name.
            projectTreeImageList.AddImage("UmlClassDiagram", Core.Properties.Resources.UmlClassDiagram);
            projectTreeImageList.AddImage("UmlUseCaseDiagram", Core.Properties.Resources.UmlUseCaseDiagram);
            // Diagram keys are separate from element keys: UmlCommunicationDiagram here and
            // UmlCommunicationLifeline further down are unrelated entries that point to different
            // images.
            projectTreeImageList.AddImage("UmlCommunicationDiagram", Core.Properties.Resources.UmlCommunicationDiagram);
            projectTreeImageList.AddImage("UmlCompositeStructureDiagram", Core.Properties.Resources.UmlCompositeStructureDiagram);
            projectTreeImageList.AddImage("UmlComponentDiagram", Core.Properties.Resources.UmlComponentDiagram);
            projectTreeImageList.AddImage("UmlSequenceDiagram", Core.Properties.Resources.UmlSequenceDiagram);
            projectTreeImageList.AddImage("UmlPackageDiagram", Core.Properties.Resources.UmlPackageDiagram);
            projectTreeImageList.AddImage("UmlStateMachineDiagram", Core.Properties.Resources.UmlStateMachineDiagram);
            projectTreeImageList.AddImage("UmlActivityDiagram", Core.Properties.Resources.UmlActivityDiagram);
            projectTreeImageList.AddImage("UmlDeploymentDiagram", Core.Properties.Resources.UmlDeploymentDiagram);
            projectTreeImageList.AddImage("UmlObjectDiagram", Core.Properties.Resources.UmlObjectDiagram);
            projectTreeImageList.AddImage("UmlProfileDiagram", Core.Properties.Resources.UmlProfileDiagram);
            projectTreeImageList.AddImage("UmlInteractionOverviewDiagram", Core.Properties.Resources.UmlInteractionOverviewDiagram);
            // UmlMixedDiagram has no picture of its own and falls back to the generic Diagram
            // image. RequirementDiagram, RobustnessDiagram and GrafcetDiagram do the same further
            // down.
            projectTreeImageList.AddImage("UmlMixedDiagram", Core.Properties.Resources.Diagram);
            projectTreeImageList.AddImage("UmlTimingDiagram", Core.Properties.Resources.UmlTimingDiagram);
            // The DataFlowDiagram and EntityRelationshipDiagram images are each used twice,
            // because the GaneSarson and Chen variants below reuse them. Changing either resource
            // changes both tree icons.
            projectTreeImageList.AddImage("DataFlowDiagram", Core.Properties.Resources.DataFlowDiagram);
            projectTreeImageList.AddImage("EntityRelationshipDiagram", Core.Properties.Resources.EntityRelationshipDiagram);
            projectTreeImageList.AddImage("UserInterfaceDiagram", Core.Properties.Resources.UserInterfaceDiagram);
            projectTreeImageList.AddImage("CrcCardDiagram", Core.Properties.Resources.CrcCardDiagram);
            projectTreeImageList.AddImage("RequirementDiagram", Core.Properties.Resources.Diagram);
            // The key ends in Diagram while the resource is called Flowchart. Key and resource
            // names are independent, and only the key string is what a lookup matches.
            projectTreeImageList.AddImage("FlowchartDiagram", Core.Properties.Resources.Flowchart);
            projectTreeImageList.AddImage("RobustnessDiagram", Core.Properties.Resources.Diagram);
            // The three BPMN diagram kinds, choreography, conversation and collaboration, each get
            // their own Core resource.
            projectTreeImageList.AddImage("BpmnChoreographyDiagram", Core.Properties.Resources.BpmnChoreographyDiagram);
            projectTreeImageList.AddImage("BpmnConversationDiagram", Core.Properties.Resources.BpmnConversationDiagram);
            projectTreeImageList.AddImage("BpmnCollaborationDiagram", Core.Properties.Resources.BpmnCollaborationDiagram);
            projectTreeImageList.AddImage("ArchiMateDiagram", Core.Properties.Resources.ArchiMateDiagram);
            // The key spelling EntityRelationshipIDEF1XDiagram differs in case from its resource
            // Idef1xEntityRelationshipDiagram and from the element keys Idef1xEntity and
            // Idef1xConnector further down. Callers must use this exact spelling.
            projectTreeImageList.AddImage("EntityRelationshipIDEF1XDiagram", Core.Properties.Resources.Idef1xEntityRelationshipDiagram);
            projectTreeImageList.AddImage("ConcurrencyDiagram", Core.Properties.Resources.ConcurrencyDiagram);
            projectTreeImageList.AddImage("VennDiagram", Core.Properties.Resources.VennDiagram);
            projectTreeImageList.AddImage("MindMap", Core.Properties.Resources.MindMap);
            projectTreeImageList.AddImage("ChenEntityRelationshipDiagram", Core.Properties.Resources.EntityRelationshipDiagram);
            projectTreeImageList.AddImage("GaneSarsonDataFlowDiagram", Core.Properties.Resources.DataFlowDiagram);
            projectTreeImageList.AddImage("GrafcetDiagram", Core.Properties.Resources.Diagram);
            // RoadmapDiagram uses the Core Roadmap resource. The element key Roadmap near the end
            // uses Roadmap128 from the other resource set, so the two keys may show different
            // pictures.
            projectTreeImageList.AddImage("RoadmapDiagram", Core.Properties.Resources.Roadmap);
            projectTreeImageList.AddImage("UserStoryMap", Core.Properties.Resources.UserStoryMap);
            projectTreeImageList.AddImage("StructureChart", Core.Properties.Resources.StructureChart);
            projectTreeImageList.AddImage("BehaviorTreeDiagram", Core.Properties.Resources.BehaviorTreeDiagram); 
            projectTreeImageList.AddImage("EntityLifeHistoryDiagram", Core.Properties.Resources.EntityLifeHistoryDiagram);
            projectTreeImageList.AddImage("HierarchicalTaskAnalysisDiagram", Core.Properties.Resources.HierarchicalTaskAnalysisDiagram);
            projectTreeImageList.AddImage("EntityStructureDiagram", Core.Properties.Resources.EntityStructureDiagram);
            projectTreeImageList.AddImage("NetworkDiagram", Core.Properties.Resources.NetworkDiagram);
            projectTreeImageList.AddImage("MatrixDiagram", Core.Properties.Resources.Matrix);
            // All SysML diagram keys use the upper-case SysML prefix, even where the resource is
            // spelled SysMl, as in SysMlBlockDefinitionDiagram. Callers match the key, not the
            // resource name.
            projectTreeImageList.AddImage("SysMLActivityDiagram", Core.Properties.Resources.SysMLActivityDiagram);
            projectTreeImageList.AddImage("SysMLBlockDefinitionDiagram", Core.Properties.Resources.SysMlBlockDefinitionDiagram);
            projectTreeImageList.AddImage("SysMLInternalBlockDiagram", Core.Properties.Resources.SysMLInternalBlockDiagram);
            projectTreeImageList.AddImage("SysMLPackageDiagram", Core.Properties.Resources.SysMLPackageDiagram);
            projectTreeImageList.AddImage("SysMLParametricDiagram", Core.Properties.Resources.SysMlParametricDiagram);
            projectTreeImageList.AddImage("SysMLRequirementDiagram", Core.Properties.Resources.SysMlRequirementDiagram);
            projectTreeImageList.AddImage("SysMLSequenceDiagram", Core.Properties.Resources.SysMLSequenceDiagram);
            projectTreeImageList.AddImage("SysMLStateMachineDiagram", Core.Properties.Resources.SysMLStatemachineDiagram);
            projectTreeImageList.AddImage("SysMLUseCaseDiagram", Core.Properties.Resources.SysMLUseCaseDiagram);
            // From here on, images come from the unqualified Properties.Resources instead of
            // Core.Properties.Resources. Most of these resources have names ending in 128, so take
            // care to pick the right set when adding a key.
            projectTreeImageList.AddImage("AbstractDiagramDescription", Properties.Resources.Description128);
            // UmlComment and UmlConstraint both use Comment128, so these two kinds of node get the
            // same icon.
            projectTreeImageList.AddImage("UmlComment", Properties.Resources.Comment128);
            // Line-like keys such as UmlCommentConnector, UmlAssociation, the provided and
            // required interface connectors, ErdRelation and several BPMN, ArchiMate, SysML, Chen
            // and IDEF1X connectors all reuse AssociationUnspecified128.
            projectTreeImageList.AddImage("UmlCommentConnector", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("UmlConstraint", Properties.Resources.Comment128);
            // Class128 is the shared icon for many class-like keys across notations: UmlObject,
            // UmlBoundary, UmlControl, UmlEntity, ErdEntity, most SysML element keys,
            // ErdChenEntity and Idef1xEntity. Replacing this one resource changes all of them at
            // once.
            projectTreeImageList.AddImage("UmlClass", Properties.Resources.Class128);
            projectTreeImageList.AddImage("UmlPackage", Properties.Resources.Package128);
            projectTreeImageList.AddImage("UmlRealization", Properties.Resources.Realization128);
            projectTreeImageList.AddImage("UmlDependency", Properties.Resources.Usage128);
            // UmlObject gets the class icon rather than an object image of its own, so objects and
            // classes look the same in the tree.
            projectTreeImageList.AddImage("UmlObject", Properties.Resources.Class128);
            projectTreeImageList.AddImage("UmlCollaboration", Properties.Resources.Collaboration128);
            projectTreeImageList.AddImage("UmlContainment", Properties.Resources.Containment128);
            projectTreeImageList.AddImage("UmlAssociation", Properties.Resources.AssociationUnspecified128); 
            // UseCase128 is shared by UmlUseCase, DfdProcess, ArchValue and ErdChenAttribute.
            projectTreeImageList.AddImage("UmlUseCase", Properties.Resources.UseCase128);
            projectTreeImageList.AddImage("UmlActor", Properties.Resources.Actor128);
            projectTreeImageList.AddImage("UmlExtend", Properties.Resources.Extend128);
            projectTreeImageList.AddImage("UmlInclude", Properties.Resources.include128);
            projectTreeImageList.AddImage("UmlSystemBoundary", Properties.Resources.SystemBoundary128);
            // State128 is reused for activities, actions, plain and composite states, call
            // behavior actions, state invariants, BpmnTask and both BPMN choreography keys.
            projectTreeImageList.AddImage("UmlActivity", Properties.Resources.State128);
            projectTreeImageList.AddImage("UmlAction", Properties.Resources.State128);
            // Start-like markers reuse InitialState128: UmlInitialNode here, UmlInitialState and
            // UmlJunction below, and ArchJunction in the ArchiMate run.
            projectTreeImageList.AddImage("UmlInitialNode", Properties.Resources.InitialState128);
            projectTreeImageList.AddImage("UmlActivityFinalNode", Properties.Resources.FinalState128);
            projectTreeImageList.AddImage("UmlCompositeState", Properties.Resources.State128);
            projectTreeImageList.AddImage("UmlInitialState", Properties.Resources.InitialState128);
            projectTreeImageList.AddImage("UmlFinalState", Properties.Resources.FinalState128);
            projectTreeImageList.AddImage("UmlState", Properties.Resources.State128);
            projectTreeImageList.AddImage("UmlSwimlane", Properties.Resources.Swimlane128);
            // UmlForkJoin and UmlFork share Fork128, while UmlJoin has its own Join128.
            projectTreeImageList.AddImage("UmlForkJoin", Properties.Resources.Fork128);
            projectTreeImageList.AddImage("UmlFork", Properties.Resources.Fork128);
            projectTreeImageList.AddImage("UmlJoin", Properties.Resources.Join128);
            // Decision-like keys point to Merge128, which UmlMerge, the flowchart Decision,
            // BpmnGateway and ErdChenRelationship also use.
            projectTreeImageList.AddImage("UmlDecision", Properties.Resources.Merge128);
            projectTreeImageList.AddImage("UmlSignalReceipt", Properties.Resources.SignalReceipt128);
            projectTreeImageList.AddImage("UmlSignalSending", Properties.Resources.SignalSend128);
            // Directed edges use AssociationUniDir128: UmlTransition, UmlProtocolTransition,
            // UmlControlFlow and UmlObjectFlow.
            projectTreeImageList.AddImage("UmlTransition", Properties.Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlEntryPoint", Properties.Resources.EntryPoint128);
            // UmlExitPoint and UmlFlowFinal share FlowFinal128. UmlTerminateNode uses Dispose128,
            // the same image as UmlDestroy further down.
            projectTreeImageList.AddImage("UmlExitPoint", Properties.Resources.FlowFinal128);
            projectTreeImageList.AddImage("UmlFlowFinal", Properties.Resources.FlowFinal128);
            projectTreeImageList.AddImage("UmlHistory", Properties.Resources.ShallowHistory128);
            projectTreeImageList.AddImage("UmlTerminateNode", Properties.Resources.Dispose128);
            projectTreeImageList.AddImage("UmlPin", Properties.Resources.Pin128);
            projectTreeImageList.AddImage("UmlActivityParameterNode", Properties.Resources.ActivityParameterNode128);
            projectTreeImageList.AddImage("UmlAcceptTimeEventAction", Properties.Resources.TimeEventAction128);
            projectTreeImageList.AddImage("UmlMerge", Properties.Resources.Merge128);
            projectTreeImageList.AddImage("UmlInterruptibleActivityRegion", Properties.Resources.InteruptibleRegion128);
            // Fragment128 covers UmlInteraction, UmlFragment, UmlInteractionUse,
            // UmlInteractionOperand, UmlFrame and UmlTimingFrame.
            projectTreeImageList.AddImage("UmlInteraction", Properties.Resources.Fragment128);
            projectTreeImageList.AddImage("UmlExpansionRegion", Properties.Resources.ExpansionRegion128);
            projectTreeImageList.AddImage("UmlExpansionNode", Properties.Resources.ExpansionNode128);
            projectTreeImageList.AddImage("UmlExceptionHandler", Properties.Resources.ExceptionHandler128);
            // UmlConditionalNode and UmlLoopNode reuse ExpansionRegion128 rather than having
            // images of their own.
            projectTreeImageList.AddImage("UmlConditionalNode", Properties.Resources.ExpansionRegion128);
            projectTreeImageList.AddImage("UmlLoopNode", Properties.Resources.ExpansionRegion128);
            projectTreeImageList.AddImage("UmlConnector", Properties.Resources.EntryPoint128);
            projectTreeImageList.AddImage("UmlJunction", Properties.Resources.InitialState128);
            projectTreeImageList.AddImage("UmlProtocolTransition", Properties.Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlControlFlow", Properties.Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlObjectFlow", Properties.Resources.AssociationUniDir128);
            projectTreeImageList.AddImage("UmlEnumeration", Properties.Resources.Enumeration128);
            projectTreeImageList.AddImage("UmlCallBehaviorAction", Properties.Resources.State128);
            projectTreeImageList.AddImage("UmlProvidedInterfaceConnector", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("UmlRequiredInterfaceConnector", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("UmlRequiredInterfaceEnd", Properties.Resources.RequiredInterface128);
            // UmlBoundary, UmlControl and UmlEntity all fall back to Class128, so in the tree they
            // differ only in their key, not in their picture.
            projectTreeImageList.AddImage("UmlBoundary", Properties.Resources.Class128);
            projectTreeImageList.AddImage("UmlControl", Properties.Resources.Class128);
            projectTreeImageList.AddImage("UmlEntity", Properties.Resources.Class128);
            projectTreeImageList.AddImage("UmlStateRegion", Properties.Resources.Region128);
            projectTreeImageList.AddImage("UmlActivityRegion", Properties.Resources.Region128); 
            // There are two lifeline images: Lifeline2_128 for the communication lifeline and
            // Lifeline128 for UmlLifeline.
            projectTreeImageList.AddImage("UmlCommunicationLifeline", Properties.Resources.Lifeline2_128);
            projectTreeImageList.AddImage("UmlCommunicationMessage", Properties.Resources.Message128);
            projectTreeImageList.AddImage("UmlLifeline", Properties.Resources.Lifeline128);
            projectTreeImageList.AddImage("UmlActivationBar", Properties.Resources.ActivationBar128);
            projectTreeImageList.AddImage("UmlFragment", Properties.Resources.Fragment128);
            projectTreeImageList.AddImage("UmlDestroy", Properties.Resources.Dispose128);
            // The sequence keys from here to UmlSequenceConcurrent mostly have their own
            // resources. UmlGate, UmlStateInvariant and the interaction-use and operand keys
            // borrow images from elsewhere.
            projectTreeImageList.AddImage("UmlSequenceAction", Properties.Resources.Call128);
            projectTreeImageList.AddImage("UmlSequenceCoregion", Properties.Resources.Coregion128);
            projectTreeImageList.AddImage("UmlDurationMessage", Properties.Resources.DurationMessage128);
            projectTreeImageList.AddImage("UmlDurationConstraint", Properties.Resources.DurationConstraint128);
            // UmlGate uses Process128, the same image as DfdExternal, the flowchart Process,
            // Action, Entity, Task, ControlModule, ElhEntity and the concurrency keys.
            projectTreeImageList.AddImage("UmlGate", Properties.Resources.Process128);
            projectTreeImageList.AddImage("UmlStateInvariant", Properties.Resources.State128);
            projectTreeImageList.AddImage("UmlLostMessage", Properties.Resources.LostMessage128);
            projectTreeImageList.AddImage("UmlFoundMessage", Properties.Resources.FoundMessage128);
            projectTreeImageList.AddImage("UmlInteractionUse", Properties.Resources.Fragment128);
            projectTreeImageList.AddImage("UmlInteractionOperand", Properties.Resources.Fragment128);
            projectTreeImageList.AddImage("UmlFrame", Properties.Resources.Fragment128);
            projectTreeImageList.AddImage("UmlSequenceConcurrent", Properties.Resources.Concurrent128);
            // These two resource names, node128 and component128, are lower case, unlike most
            // others. The property names must be written exactly as they are; ArchNode,
            // UmlArtifact and ArchComponent reuse them.
            projectTreeImageList.AddImage("UmlNode", Properties.Resources.node128);
            projectTreeImageList.AddImage("UmlComponent", Properties.Resources.component128);
            projectTreeImageList.AddImage("UmlArtifact", Properties.Resources.component128); 
            projectTreeImageList.AddImage("UmlTimingFrame", Properties.Resources.Fragment128);  
            // ERD, CRC and composite-structure keys follow. UmlPart uses ExternalEntity128, and
            // UmlNaryAssociation uses Nary128, which StateVector reuses later.
            projectTreeImageList.AddImage("ErdEntity", Properties.Resources.Class128);
            projectTreeImageList.AddImage("ErdRelation", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("CrcCard", Properties.Resources.CrcCard128);
            projectTreeImageList.AddImage("UmlPart", Properties.Resources.ExternalEntity128);
            projectTreeImageList.AddImage("UmlPort", Properties.Resources.Port128);
            projectTreeImageList.AddImage("UmlNaryAssociation", Properties.Resources.Nary128);
            // Data flow keys use a Dfd prefix. DfdDataStore shares DataStore128 with
            // BpmnDataStore, and DfdGate reuses SystemBoundary128 from UmlSystemBoundary.
            projectTreeImageList.AddImage("DfdDataFlow", Properties.Resources.Flow128);
            projectTreeImageList.AddImage("DfdDataStore", Properties.Resources.DataStore128);
            projectTreeImageList.AddImage("DfdProcess", Properties.Resources.UseCase128);
            projectTreeImageList.AddImage("DfdExternal", Properties.Resources.Process128);
            projectTreeImageList.AddImage("DfdGate", Properties.Resources.SystemBoundary128);
            // UmlRequiredInterface and UmlRequiredInterfaceEnd share RequiredInterface128, while
            // UmlInterface uses EntryPoint128, so provided and required interfaces get different
            // icons.
            projectTreeImageList.AddImage("UmlRequiredInterface", Properties.Resources.RequiredInterface128);
            projectTreeImageList.AddImage("UmlInterface", Properties.Resources.EntryPoint128);
            projectTreeImageList.AddImage("UmlGeneralization", Properties.Resources.Generalization128);
            // Flowchart keys have no prefix at all: Flow, Data, Decision, Document, Process and so
            // on. Any key added for another notation must avoid these exact strings if it is meant
            // to show a different picture.
            projectTreeImageList.AddImage("Flow", Properties.Resources.Flow128);
            projectTreeImageList.AddImage("Data", Properties.Resources.Data128);
            projectTreeImageList.AddImage("Decision", Properties.Resources.Merge128);
            projectTreeImageList.AddImage("DirectData", Properties.Resources.DirectData128);
            projectTreeImageList.AddImage("Document", Properties.Resources.Document128);
            projectTreeImageList.AddImage("InternalStorage", Properties.Resources.InternalStorage128);
            projectTreeImageList.AddImage("PredefinedProcess", Properties.Resources.PredefinedProcess128);
            projectTreeImageList.AddImage("Process", Properties.Resources.Process128);
            projectTreeImageList.AddImage("StartEndSymbol", Properties.Resources.StartEndSymbol128);
            projectTreeImageList.AddImage("StoredData", Properties.Resources.StoredData128);
            projectTreeImageList.AddImage("UserInput", Properties.Resources.UserInput128);
            // BPMN element keys use a Bpmn prefix. BpmnPool reuses Swimlane128, and BpmnGroup
            // reuses InteruptibleRegion128, the image used for UmlInterruptibleActivityRegion.
            projectTreeImageList.AddImage("BpmnPool", Properties.Resources.Swimlane128);
            projectTreeImageList.AddImage("BpmnTask", Properties.Resources.State128);
            projectTreeImageList.AddImage("BpmnTransaction", Properties.Resources.Transaction128);
            projectTreeImageList.AddImage("BpmnEventSubProcess", Properties.Resources.EventSubProcess128);
            projectTreeImageList.AddImage("BpmnCallActivity", Properties.Resources.CallActivity128);
            projectTreeImageList.AddImage("BpmnGateway", Properties.Resources.Merge128);
            projectTreeImageList.AddImage("BpmnEvent", Properties.Resources.EntryPoint128);
            projectTreeImageList.AddImage("BpmnDataInput", Properties.Resources.DataInput128);
            projectTreeImageList.AddImage("BpmnDataOutput", Properties.Resources.DataOutput128);
            projectTreeImageList.AddImage("BpmnDataObject", Properties.Resources.DataObject128);
            projectTreeImageList.AddImage("BpmnDataStore", Properties.Resources.DataStore128);
            projectTreeImageList.AddImage("BpmnMessage", Properties.Resources.Message128);
            // The BPMN message, sequence, default and conditional flows each get their own image.
            // BpmnDataAssociation falls back to Usage128, like UmlDependency and ArchAccess.
            projectTreeImageList.AddImage("BpmnMessageFlow", Properties.Resources.MessageFlow128);
            projectTreeImageList.AddImage("BpmnSequenceFlow", Properties.Resources.Flow128);
            projectTreeImageList.AddImage("BpmnDefaultFlow", Properties.Resources.DefaultFlow128);
            projectTreeImageList.AddImage("BpmnConditionalFlow", Properties.Resources.ConditionalFlow128);
            projectTreeImageList.AddImage("BpmnDataAssociation", Properties.Resources.Usage128);
            projectTreeImageList.AddImage("BpmnMessageConnector", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("BpmnChoreographyTask", Properties.Resources.State128);
            projectTreeImageList.AddImage("BpmnChoreographySubProcess", Properties.Resources.State128);
            projectTreeImageList.AddImage("BpmnCommunication", Properties.Resources.Communication128);
            projectTreeImageList.AddImage("BpmnConversationLink", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("BpmnForkedConversationLink", Properties.Resources.ForkedConversationLink128);
            projectTreeImageList.AddImage("BpmnGroup", Properties.Resources.InteruptibleRegion128);
            // The unprefixed keys Action, Connector, Entity, ConnectionStart and ConnectionEnd sit
            // here. ConnectionEnd uses AssociationBiDir128, while ConnectionStart uses
            // AssociationUnspecified128.
            projectTreeImageList.AddImage("Action", Properties.Resources.Process128);
            projectTreeImageList.AddImage("Connector", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Entity", Properties.Resources.Process128);
            projectTreeImageList.AddImage("ConnectionStart", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("ConnectionEnd", Properties.Resources.AssociationBiDir128);
            // DataStream and ControlledDataStream both reuse EntryPoint128, and StateVector reuses
            // Nary128.
            projectTreeImageList.AddImage("DataStream", Properties.Resources.EntryPoint128);
            projectTreeImageList.AddImage("ControlledDataStream", Properties.Resources.EntryPoint128);
            projectTreeImageList.AddImage("StateVector", Properties.Resources.Nary128);
            projectTreeImageList.AddImage("Plan", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Task", Properties.Resources.Process128);
            // The project folder keys projectDocuments, projectDocument, templates and template
            // all use the NewProject resource, which has no 128 suffix. Like project and model
            // above, these keys start with a lower-case letter.
            projectTreeImageList.AddImage("projectDocuments", Properties.Resources.NewProject);
            projectTreeImageList.AddImage("projectDocument", Properties.Resources.NewProject);
            projectTreeImageList.AddImage("templates", Properties.Resources.NewProject);
            projectTreeImageList.AddImage("template", Properties.Resources.NewProject);
            // User interface keys use a capitalised UI prefix, while their resources use Ui; for
            // example, UIButton maps to UiButton128.
            projectTreeImageList.AddImage("UIButton", Properties.Resources.UiButton128);
            projectTreeImageList.AddImage("UICheckBox", Properties.Resources.UiCheckBox128);
            projectTreeImageList.AddImage("UIRadioButton", Properties.Resources.UiRadioButton128);
            projectTreeImageList.AddImage("UIWindow", Properties.Resources.UiWindow128);
            projectTreeImageList.AddImage("UITextBox", Properties.Resources.UiTextBox128);
            projectTreeImageList.AddImage("UILabel", Properties.Resources.UiLabel128);
            projectTreeImageList.AddImage("UIListBox", Properties.Resources.UiListBox128);
            projectTreeImageList.AddImage("UIScrollBar", Properties.Resources.UiScrollbar128);
            projectTreeImageList.AddImage("UIProgressBar", Properties.Resources.UiProgress128);
            projectTreeImageList.AddImage("UIGrid", Properties.Resources.UiGrid128);
            projectTreeImageList.AddImage("UITrackBar", Properties.Resources.UiTrackBar128);
            projectTreeImageList.AddImage("UIGroupBox", Properties.Resources.UiGroup128);
            projectTreeImageList.AddImage("UIMenu", Properties.Resources.UiMenu128);
            projectTreeImageList.AddImage("UITabControl", Properties.Resources.UiTabControl128); 
            // UIComboBox reuses UiTextBox128 and UIFieldList reuses UiListBox128 instead of having
            // their own pictures.
            projectTreeImageList.AddImage("UIComboBox", Properties.Resources.UiTextBox128);
            projectTreeImageList.AddImage("UIArea", Properties.Resources.UiArea128);
            projectTreeImageList.AddImage("UIPanel", Properties.Resources.UiPanel128);
            projectTreeImageList.AddImage("UIParagraph", Properties.Resources.UiParagraph128);
            projectTreeImageList.AddImage("UIFieldList", Properties.Resources.UiListBox128);
            projectTreeImageList.AddImage("UIToolbar", Properties.Resources.UiToolbar128);
            projectTreeImageList.AddImage("UITree", Properties.Resources.UiTree128);
            projectTreeImageList.AddImage("UINumericBox", Properties.Resources.UiNumericBox128);
            projectTreeImageList.AddImage("UIOnOffButton", Properties.Resources.UiOnOff128);
            // ArchiMate keys use the shorter Arch prefix, while most of their resources use Archi.
            // Several relationships borrow UML images such as Composition128, Aggregation128,
            // Generalization128 and Realization128.
            projectTreeImageList.AddImage("ArchComposition", Properties.Resources.Composition128);
            projectTreeImageList.AddImage("ArchAggregation", Properties.Resources.Aggregation128);
            projectTreeImageList.AddImage("ArchAssignment", Properties.Resources.ArchiAssignment128);
            projectTreeImageList.AddImage("ArchSpecialization", Properties.Resources.Generalization128);
            projectTreeImageList.AddImage("ArchRealization", Properties.Resources.Realization128);
            projectTreeImageList.AddImage("ArchUsedBy", Properties.Resources.AssociationBiDir128);
            projectTreeImageList.AddImage("ArchAccess", Properties.Resources.Usage128);
            projectTreeImageList.AddImage("ArchAssociation", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("ArchTriggering", Properties.Resources.ArchiTriggering128);
            projectTreeImageList.AddImage("ArchFlow", Properties.Resources.ArchiFlow128);
            projectTreeImageList.AddImage("ArchMeaning", Properties.Resources.ArchiMeaning128);
            projectTreeImageList.AddImage("ArchValue", Properties.Resources.UseCase128);
            projectTreeImageList.AddImage("ArchProduct", Properties.Resources.ArchiProduct128);
            projectTreeImageList.AddImage("ArchObject", Properties.Resources.ArchiObject128);
            projectTreeImageList.AddImage("ArchRepresentation", Properties.Resources.Document128);
            projectTreeImageList.AddImage("ArchDeliverable", Properties.Resources.Document128);
            projectTreeImageList.AddImage("ArchArtifact", Properties.Resources.DataObject128);
            // ArchService reuses the flowchart StartEndSymbol128, and ArchArtifact reuses the BPMN
            // DataObject128.
            projectTreeImageList.AddImage("ArchService", Properties.Resources.StartEndSymbol128);
            projectTreeImageList.AddImage("ArchProcess", Properties.Resources.ArchiProcess128);
            projectTreeImageList.AddImage("ArchEvent", Properties.Resources.ArchiEvent128);
            projectTreeImageList.AddImage("ArchFunction", Properties.Resources.ArchiFunction128);
            projectTreeImageList.AddImage("ArchInteraction", Properties.Resources.ArchiInteraction128);
            projectTreeImageList.AddImage("ArchLocation", Properties.Resources.ArchiLocation128); 
            projectTreeImageList.AddImage("ArchActor", Properties.Resources.Actor128);
            projectTreeImageList.AddImage("ArchRole", Properties.Resources.ArchiRole128);
            projectTreeImageList.AddImage("ArchComponent", Properties.Resources.component128);
            projectTreeImageList.AddImage("ArchCollaboration", Properties.Resources.ArchiCollaboration128);
            projectTreeImageList.AddImage("ArchInterface", Properties.Resources.ArchiInterface128);
            projectTreeImageList.AddImage("ArchNode", Properties.Resources.node128);
            projectTreeImageList.AddImage("ArchDevice", Properties.Resources.ArchiDevice128);
            projectTreeImageList.AddImage("ArchNetwork", Properties.Resources.ArchiNetwork128);
            projectTreeImageList.AddImage("ArchSystemSoftware", Properties.Resources.ArchiSystemSoftware128);  
            projectTreeImageList.AddImage("ArchCommunicationPath", Properties.Resources.ArchiCommunicationPath128);
            projectTreeImageList.AddImage("ArchStakeholder", Properties.Resources.ArchiStakeholder128);
            projectTreeImageList.AddImage("ArchDriver", Properties.Resources.ArchiDriver128);
            projectTreeImageList.AddImage("ArchAssessment", Properties.Resources.ArchiAssessment128);
            projectTreeImageList.AddImage("ArchGoal", Properties.Resources.ArchiGoal128);
            projectTreeImageList.AddImage("ArchPrinciple", Properties.Resources.ArchiPrinciple128); 
            // ArchRequirement uses Data128, the flowchart data image, rather than an Archi
            // resource.
            projectTreeImageList.AddImage("ArchRequirement", Properties.Resources.Data128);
            projectTreeImageList.AddImage("ArchConstraint", Properties.Resources.ArchiConstraint128); 
            projectTreeImageList.AddImage("ArchPlateau", Properties.Resources.ArchiPlateau128);
            projectTreeImageList.AddImage("ArchGap", Properties.Resources.ArchiGap128); 
            projectTreeImageList.AddImage("ArchWorkPackage", Properties.Resources.ArchiWorkPackage128);
            projectTreeImageList.AddImage("ArchJunction", Properties.Resources.InitialState128);
            // Structure chart keys, from ControlModule to DataCouple, mix shared images with
            // SC-prefixed resources that have no 128 suffix.
            projectTreeImageList.AddImage("ControlModule", Properties.Resources.Process128);
            projectTreeImageList.AddImage("LibraryModule", Properties.Resources.PredefinedProcess128);
            projectTreeImageList.AddImage("Condition", Properties.Resources.SCCondition);
            projectTreeImageList.AddImage("Loop", Properties.Resources.SCLoop);
            projectTreeImageList.AddImage("ControlCouple", Properties.Resources.SCControlCouple);
            projectTreeImageList.AddImage("DataCouple", Properties.Resources.SCDataCouple);
            // The run of keys from EmptyNode to StateRealization all share the Box resource.
            // SystemStateRealization, on the next line after them, uses Box2.
            projectTreeImageList.AddImage("EmptyNode", Properties.Resources.Box);
            projectTreeImageList.AddImage("Event", Properties.Resources.Box);
            projectTreeImageList.AddImage("ExternalInputEvent", Properties.Resources.Box);
            projectTreeImageList.AddImage("ExternalOutputEvent", Properties.Resources.Box);
            projectTreeImageList.AddImage("Guard", Properties.Resources.Box);
            projectTreeImageList.AddImage("InternalInputEvent", Properties.Resources.Box);
            projectTreeImageList.AddImage("InternalOutputEvent", Properties.Resources.Box);
            projectTreeImageList.AddImage("Selection", Properties.Resources.Box);
            projectTreeImageList.AddImage("StateRealization", Properties.Resources.Box);
            projectTreeImageList.AddImage("SystemStateRealization", Properties.Resources.Box2);
            // The abstract text, formatted text and shape item keys map to general drawing icons.
            // AbstractFormattedTextItem uses FormattedText, which has no 128 suffix.
            projectTreeImageList.AddImage("AbstractTextItem", Properties.Resources.Text128);
            projectTreeImageList.AddImage("AbstractFormattedTextItem", Properties.Resources.FormattedText);
            projectTreeImageList.AddImage("AbstractShapeItem", Properties.Resources.Polygon128);
            // ElhEntity and the concurrency keys through PoolConcurrency all reuse Process128.
            projectTreeImageList.AddImage("ElhEntity", Properties.Resources.Process128);
            projectTreeImageList.AddImage("ConcurrencyTask", Properties.Resources.Process128);
            projectTreeImageList.AddImage("HardwareBoundaryConcurrency", Properties.Resources.Process128);
            projectTreeImageList.AddImage("EventFlagConcurrency", Properties.Resources.Process128);
            projectTreeImageList.AddImage("MailBoxConcurrency", Properties.Resources.Process128); 
            projectTreeImageList.AddImage("QueueConcurrency", Properties.Resources.Process128);
            projectTreeImageList.AddImage("SemaphoreConcurrency", Properties.Resources.Process128);
            projectTreeImageList.AddImage("TimerConcurrency", Properties.Resources.Process128);
            projectTreeImageList.AddImage("MutexConcurrency", Properties.Resources.Process128);
            projectTreeImageList.AddImage("PoolConcurrency", Properties.Resources.Process128);
            // SysML element keys reuse UML images. Blocks, units, quantity kinds, value types,
            // properties, requirements and test cases use Class128; SysMLFlowPort uses Port128;
            // and SysMLConnector uses AssociationUnspecified128.
            projectTreeImageList.AddImage("SysMLBlock", Properties.Resources.Class128);
            projectTreeImageList.AddImage("SysMLConstraintBlock", Properties.Resources.Class128);
            projectTreeImageList.AddImage("SysMLUnit", Properties.Resources.Class128); 
            projectTreeImageList.AddImage("SysMLQuantityKind", Properties.Resources.Class128);
            projectTreeImageList.AddImage("SysMLValueType", Properties.Resources.Class128);
            projectTreeImageList.AddImage("SysMLFlowPort", Properties.Resources.Port128);
            projectTreeImageList.AddImage("SysMLConnector", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("SysMLConstraintProperty", Properties.Resources.Class128);
            projectTreeImageList.AddImage("SysMLProperty", Properties.Resources.Class128);
            projectTreeImageList.AddImage("SysMLRequirement", Properties.Resources.Class128);
            projectTreeImageList.AddImage("SysMLTestCase", Properties.Resources.Class128);
            // Chen ERD keys: the entity uses Class128, the relationship uses Merge128, the
            // attribute uses UseCase128, and both connector-style keys use
            // AssociationUnspecified128.
            projectTreeImageList.AddImage("ErdChenEntity", Properties.Resources.Class128);
            projectTreeImageList.AddImage("ErdChenRelationship", Properties.Resources.Merge128);
            projectTreeImageList.AddImage("ErdChenAttribute", Properties.Resources.UseCase128);
            projectTreeImageList.AddImage("ErdChenAttributeConnector", Properties.Resources.AssociationUnspecified128); 
            projectTreeImageList.AddImage("ErdChenParticipation", Properties.Resources.AssociationUnspecified128);
            // IDEF1X keys use an Idef1x prefix. Idef1xCategoryDiscriminator reuses EntryPoint128.
            projectTreeImageList.AddImage("Idef1xConnector", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Idef1xEntity", Properties.Resources.Class128);
            projectTreeImageList.AddImage("Idef1xRelationship", Properties.Resources.AssociationUnspecified128);
            projectTreeImageList.AddImage("Idef1xCategoryDiscriminator", Properties.Resources.EntryPoint128);
            // Each Grafcet key maps to its own Grafcet resource. GrafcetMacroStep maps to the
            // resource named GrafcetStepMacro128, with the words in the other order.
            projectTreeImageList.AddImage("GrafcetAction", Properties.Resources.GrafcetAction128);
            projectTreeImageList.AddImage("GrafcetAnd", Properties.Resources.GrafcetAnd128);
            projectTreeImageList.AddImage("GrafcetEnclosingStep", Properties.Resources.GrafcetEnclosingStep128);
            projectTreeImageList.AddImage("GrafcetInitialEnclosingStep", Properties.Resources.GrafcetInitialEnclosingStep128);
            projectTreeImageList.AddImage("GrafcetInitialStep", Properties.Resources.GrafcetInitialStep128);
            projectTreeImageList.AddImage("GrafcetJump", Properties.Resources.GrafcetJump128);
            projectTreeImageList.AddImage("GrafcetOr", Properties.Resources.GrafcetOr128);
            projectTreeImageList.AddImage("GrafcetRegularStep", Properties.Resources.GrafcetRegularStep128);
            projectTreeImageList.AddImage("GrafcetMacroStep", Properties.Resources.GrafcetStepMacro128);
            projectTreeImageList.AddImage("GrafcetTaskStep", Properties.Resources.GrafcetTaskStep128);
            projectTreeImageList.AddImage("GrafcetTransition", Properties.Resources.GrafcetTransition128);
            // Roadmap element keys use their own Roadmap resources, separate from the Core Roadmap
            // image that RoadmapDiagram uses.
            projectTreeImageList.AddImage("Roadmap", Properties.Resources.Roadmap128);
            projectTreeImageList.AddImage("RoadmapPartition", Properties.Resources.RoadmapPartition128);
            projectTreeImageList.AddImage("RoadmapLabel", Properties.Resources.RoadmapLabel128); 
            projectTreeImageList.AddImage("RoadmapMilestone", Properties.Resources.RoadmapMilestone128);
            // UserStory has its own resource rather than borrowing a flowchart or UML image.
            projectTreeImageList.AddImage("UserStory", Properties.Resources.UserStory128); 
            // Sprint is the last addition. A key appended after this line goes after every
            // existing entry and leaves the order of the earlier ones unchanged.
            projectTreeImageList.AddImage("Sprint", Properties.Resources.Sprint128);  
        }

        #endregion

    }

} 
