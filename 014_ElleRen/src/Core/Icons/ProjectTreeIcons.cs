/*
 * Builds, on first request, one shared AnyImageList that stores an icon under a name string for
 * each kind of project-tree node: project folders, documents, runs, and the elements and links of
 * many diagram notations. The ImageList getter tests the static field and calls
 * InitializeImageList only while it is null, so later reads get the same list. InitializeImageList
 * adds one unnamed default image, then fixed project-level names, then one entry per pair in
 * DiagramTypes.Icons, then several hundred hand-listed names grouped by notation. Every named
 * entry passes through the private AddImage helper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ElleRen.Core.Diagrams;
using ElleRen.Svg;
using ElleRen.Resources.Properties;

namespace ElleRen.Core.Icons
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// Every member is static, so all callers that read ImageList share the one list kept in
    /// projectTreeImageList. An instance of this class carries no state of its own and gives
    /// nothing beyond what the static getter already returns.
    /// </summary>
    public class ProjectTreeIcons
    {
        /// <summary>
        /// The single shared list. It stays null until the first read of ImageList, it is written
        /// only by InitializeImageList, and nothing in this class sets it back to null. Once it
        /// holds a list, the getter's null test stops triggering a rebuild.
        /// </summary>
        private static AnyImageList projectTreeImageList;

        /// <summary>
        /// Lazy accessor. The first read pays for decoding every icon registered below, which is
        /// several hundred SvgIcon.FromBytes calls plus the DiagramTypes entries. Every later read
        /// only tests the field and returns it.
        /// </summary>
        public static AnyImageList ImageList
        {
            // The property has no setter, so code outside this class cannot swap in a different
            // list; it can only work with the one built here.
            get
            {
                // The null test is the only trigger for building. InitializeImageList stores the
                // new list in the field before it adds any image, so the field is already non-null
                // while the entries are still being added.
                if (projectTreeImageList == null)
                {
                    // Runs the whole registration sequence. Its cost grows with every AddImage
                    // line added to InitializeImageList, because each hand-written line decodes
                    // its icon here rather than on demand.
                    InitializeImageList();
                }
                // Returns the same object on each call after the first. Because the list exposes
                // AddImage, any caller that adds images to it changes the list every other reader
                // of ImageList receives.
                return projectTreeImageList;
            }
        }

        /// <summary>
        /// Creates a fresh list and fills it in a fixed order: the unnamed default, the
        /// project-level names, the DiagramTypes.Icons entries, then the notation names. It
        /// overwrites the field unconditionally, so a second call would replace the list later
        /// readers get; the getter only calls it while the field is null.
        /// </summary>
        private static void InitializeImageList()
        {
            // Assigned before the first AddImage so that every call below fills the same object
            // the getter will hand out.
            projectTreeImageList = new AnyImageList();

            // Resources is the alias declared inside the namespace for
            // ElleRen.Resources.Properties.Resources; without it, the name Resources inside
            // ElleRen.Core.Icons would resolve to the ElleRen.Resources namespace first. This line
            // calls the list's one-argument AddImage directly, because the helper always takes a
            // name, so this GenericRectangularElement image is the sole entry handed over without
            // a key and the first image the list receives.
            projectTreeImageList.AddImage(SvgIcon.FromBytes(Resources.GenericRectangularElement));
            // Project-level names start here. Keys are stored exactly as written, so lower-case
            // 'project' and 'model' sit next to capitalised 'Element' and 'Relationship'; whether
            // a lookup with other casing finds them depends on how AnyImageList compares names.
            AddImage(projectTreeImageList, "project", SvgIcon.FromBytes(Resources.Project2));
            AddImage(projectTreeImageList, "model", SvgIcon.FromBytes(Resources.DiagramFolder1));
            // 'Element' gets DiagramElement, while the generic rectangle used as the unnamed
            // default goes to many specific element names further down instead.
            AddImage(projectTreeImageList, "Element", SvgIcon.FromBytes(Resources.DiagramElement));
            // GenericLine also serves later link names such as 'Connector', 'ConnectionStart',
            // 'IStar.Dependency', 'ErdChenParticipation', 'Idef1xRelationship', 'AsConnector' and
            // 'CegConnector', so 'Relationship' and these links share one picture.
            AddImage(projectTreeImageList, "Relationship", SvgIcon.FromBytes(Resources.GenericLine));
			// Four names in a row, 'projectDocuments', 'projectDocument', 'templates' and
			// 'template', all point at Documentation1, so the container and item nodes of both
			// groups look alike. Each line still makes its own SvgIcon.FromBytes call even though
			// the resource is the same.
			AddImage(projectTreeImageList, "projectDocuments", SvgIcon.FromBytes(Resources.Documentation1));
			AddImage(projectTreeImageList, "projectDocument", SvgIcon.FromBytes(Resources.Documentation1));
			AddImage(projectTreeImageList, "templates", SvgIcon.FromBytes(Resources.Documentation1));
			AddImage(projectTreeImageList, "template", SvgIcon.FromBytes(Resources.Documentation1));
			// The glossary node has its own resource, Glossary1, unlike the document and template
			// nodes above that share one.
			AddImage(projectTreeImageList, "glossary", SvgIcon.FromBytes(Resources.Glossary1));
			// Unlike the documents pair, the container 'runs' and the item 'run' get different
			// resources, RunAll and Run, so a run folder and a single run look different in the
			// tree.
			AddImage(projectTreeImageList, "runs", SvgIcon.FromBytes(Resources.RunAll));
			AddImage(projectTreeImageList, "run", SvgIcon.FromBytes(Resources.Run));
			// Brainstorming sessions get a dedicated resource; the blank lines around the next
			// entries only separate source lines and change nothing in the order the list receives
			// them.
			AddImage(projectTreeImageList, "BrainstormingSession", SvgIcon.FromBytes(Resources.Brainstorming1));
			
			// 'MappingDefinition' and 'slide' are still part of the project-level block, so they
			// are added before any name coming from the DiagramTypes loop.
			AddImage(projectTreeImageList, "MappingDefinition", SvgIcon.FromBytes(Resources.MappingDefinition));
			
			// 'slide' is lower-case like 'project' and 'model', while 'MappingDefinition' uses
			// capitals; each key must be looked up with the spelling given here.
			AddImage(projectTreeImageList, "slide", SvgIcon.FromBytes(Resources.Slide));

            // DiagramTypes.Icons supplies pairs of a Type and an AnyImage that is already built,
            // so no SvgIcon.FromBytes call happens in this loop. The key is Type.Name, the simple
            // name without namespace: a type Sample.Shapes.Gear would be stored as 'Gear'. A
            // Type.Name holds no dot, so none of these keys can equal dotted names added later
            // such as 'IStar.Goal' or 'Drawing.Star'.
            foreach (KeyValuePair<Type, AnyImage> iconPair in DiagramTypes.Icons)
            {
                // These entries come before every hand-written name after the loop. If a type's
                // simple name matched one of those later names, the same key would reach AddImage
                // twice, and which image a lookup then yields is up to how AnyImageList.AddImage
                // handles a repeated name.
                AddImage(projectTreeImageList, iconPair.Key.Name, iconPair.Value);
            }

            //Generic Diagram Types
            AddImage(projectTreeImageList, "AbstractDiagramDescription", SvgIcon.FromBytes(Resources.DiagramDescription));

            //Contextual Catalog
            AddImage(projectTreeImageList, "UmlComment", SvgIcon.FromBytes(Resources.UmlComment));
            // The comment connector borrows UmlUnspecifiedAssociation, the same resource used
            // further down by 'UmlAssociation', 'ErdRelation', both interface connectors,
            // 'SysMLConnector', 'BpmnConversationLink' and 'ArchAssociation'; only the key tells
            // these entries apart.
            AddImage(projectTreeImageList, "UmlCommentConnector", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
            // 'UmlConstraint' has its own resource, whereas 'SysMLConstraintBlock' later falls
            // back to UmlClass.
            AddImage(projectTreeImageList, "UmlConstraint", SvgIcon.FromBytes(Resources.UmlConstraint));
            // 'DiagramReference' takes GenericDiagram, a resource no other name in this list uses,
            // so a diagram reference stands out from the diagram-specific icons supplied by the
            // DiagramTypes loop.
            AddImage(projectTreeImageList, "DiagramReference", SvgIcon.FromBytes(Resources.GenericDiagram));

            //Descriptive Catalog
            AddImage(projectTreeImageList, "ElementDetail", SvgIcon.FromBytes(Resources.ElementDetails));
            //Contextual Catalog
            AddImage(projectTreeImageList, "UmlClass", SvgIcon.FromBytes(Resources.UmlClass));
            // Key and resource names do not line up one to one: 'UmlInterfaceClassifier' uses the
            // UmlInterface resource, while the key 'UmlInterface' further down uses
            // UmlInterfaceLollipop. Changing one of these resources does not change the other
            // entry.
            AddImage(projectTreeImageList, "UmlInterfaceClassifier", SvgIcon.FromBytes(Resources.UmlInterface));
            AddImage(projectTreeImageList, "UmlPackage", SvgIcon.FromBytes(Resources.UmlPackage));
            // 'UmlRealization' shares its resource with 'ArchRealization' and 'ArchUsedBy' in the
            // ArchiMate relations.
            AddImage(projectTreeImageList, "UmlRealization", SvgIcon.FromBytes(Resources.UmlRealization));
            // UmlDependency is the shared picture for dotted dependency-style links:
            // 'UmlAbstraction', 'UmlSubstitution', 'UmlManifestation', 'BpmnDataAssociation',
            // 'ArchInfluence', 'DmnKnowledgeRequirement' and 'SysMLDependency' all point at it.
            AddImage(projectTreeImageList, "UmlDependency", SvgIcon.FromBytes(Resources.UmlDependency));
            // The key says InstanceSpecification but the resource is UmlObjectInstance; the key is
            // what must match the lookup, the resource name only selects the picture.
            AddImage(projectTreeImageList, "UmlInstanceSpecification", SvgIcon.FromBytes(Resources.UmlObjectInstance));
            // 'UmlCollaboration' and 'UmlCollaborationUse' both use the UmlCollaboration resource,
            // and 'OrmValue' in the ORM group reuses it too.
            AddImage(projectTreeImageList, "UmlCollaboration", SvgIcon.FromBytes(Resources.UmlCollaboration));
            AddImage(projectTreeImageList, "UmlCollaborationUse", SvgIcon.FromBytes(Resources.UmlCollaboration));
            AddImage(projectTreeImageList, "UmlContainment", SvgIcon.FromBytes(Resources.UmlContainment));
            // 'UmlAssociation' takes the unspecified-association resource, while the
            // UmlAssociation resource itself goes to 'UmlControlFlow', 'UmlObjectFlow' and
            // 'UmlDirectedAssociation'.
            AddImage(projectTreeImageList, "UmlAssociation", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
            AddImage(projectTreeImageList, "UmlUseCase", SvgIcon.FromBytes(Resources.UmlUseCase));
            AddImage(projectTreeImageList, "UmlActor", SvgIcon.FromBytes(Resources.UmlActor));
            AddImage(projectTreeImageList, "UmlExtend", SvgIcon.FromBytes(Resources.UmlExtend));
            AddImage(projectTreeImageList, "UmlInclude", SvgIcon.FromBytes(Resources.UmlInclude));
            AddImage(projectTreeImageList, "UmlSystemBoundary", SvgIcon.FromBytes(Resources.UmlSystemBoundary));
            // Activity nodes begin here and reuse state-machine pictures: 'UmlInitialNode' takes
            // UmlInitialState and 'UmlActivityFinalNode' takes UmlFinalState, the same resources
            // the 'UmlInitialState' and 'UmlFinalState' keys use a few entries later.
            AddImage(projectTreeImageList, "UmlActivity", SvgIcon.FromBytes(Resources.UmlActivity));
            AddImage(projectTreeImageList, "UmlAction", SvgIcon.FromBytes(Resources.UmlAction));
            AddImage(projectTreeImageList, "UmlInitialNode", SvgIcon.FromBytes(Resources.UmlInitialState));
            AddImage(projectTreeImageList, "UmlActivityFinalNode", SvgIcon.FromBytes(Resources.UmlFinalState));
            // 'UmlCompositeState' and 'UmlState' share UmlState, as do 'UmlCallBehaviorAction',
            // 'SysMLStateUsage' and 'SysMLExhibitStateUsage', so composite and simple states
            // cannot be told apart by icon.
            AddImage(projectTreeImageList, "UmlCompositeState", SvgIcon.FromBytes(Resources.UmlState));
            AddImage(projectTreeImageList, "UmlInitialState", SvgIcon.FromBytes(Resources.UmlInitialState));
            AddImage(projectTreeImageList, "UmlFinalState", SvgIcon.FromBytes(Resources.UmlFinalState));
            AddImage(projectTreeImageList, "UmlState", SvgIcon.FromBytes(Resources.UmlState));
            AddImage(projectTreeImageList, "UmlSwimlane", SvgIcon.FromBytes(Resources.UmlSwimlane));
            // 'UmlForkJoin' and 'UmlFork' both use UmlFork, while 'UmlJoin' has its own;
            // 'UmlForkState', 'SysMLForkNode' and 'PnPlace' reuse UmlFork as well.
            AddImage(projectTreeImageList, "UmlForkJoin", SvgIcon.FromBytes(Resources.UmlFork));
            AddImage(projectTreeImageList, "UmlFork", SvgIcon.FromBytes(Resources.UmlFork));
            AddImage(projectTreeImageList, "UmlJoin", SvgIcon.FromBytes(Resources.UmlJoin));
            AddImage(projectTreeImageList, "UmlDecision", SvgIcon.FromBytes(Resources.UmlDecision));
            // 'UmlAcceptEventAction' is drawn with UmlTimeEvent, the same resource as
            // 'UmlAcceptTimeEventAction', so plain and time-triggered accept actions look
            // identical.
            AddImage(projectTreeImageList, "UmlAcceptEventAction", SvgIcon.FromBytes(Resources.UmlTimeEvent));
            AddImage(projectTreeImageList, "UmlSendSignalAction", SvgIcon.FromBytes(Resources.UmlSignalSend));
            AddImage(projectTreeImageList, "UmlTransition", SvgIcon.FromBytes(Resources.UmlTransition));
            // 'UmlEntryPoint' owns a resource that several unrelated names borrow: 'UmlConnector',
            // 'PnArc', 'CegNode', 'TimelineEvent' and 'Idef3ConnectingNode'.
            AddImage(projectTreeImageList, "UmlEntryPoint", SvgIcon.FromBytes(Resources.UmlEntryPoint));
            // 'UmlExitPoint' borrows UmlFlowFinal rather than a resource of its own, sharing it
            // with 'UmlFlowFinal', 'SysMLTerminateNode' and the ORM exclusion and xor constraints.
            AddImage(projectTreeImageList, "UmlExitPoint", SvgIcon.FromBytes(Resources.UmlFlowFinal));
            AddImage(projectTreeImageList, "UmlFlowFinal", SvgIcon.FromBytes(Resources.UmlFlowFinal));
            // The key is the general 'UmlHistory' but the picture is UmlShallowHistory; this list
            // has no separate key for a deep variant.
            AddImage(projectTreeImageList, "UmlHistory", SvgIcon.FromBytes(Resources.UmlShallowHistory));
            AddImage(projectTreeImageList, "UmlTerminatePseudoState", SvgIcon.FromBytes(Resources.UmlTerminate));
            AddImage(projectTreeImageList, "UmlPin", SvgIcon.FromBytes(Resources.UmlPin));
            AddImage(projectTreeImageList, "UmlActivityParameterNode", SvgIcon.FromBytes(Resources.UmlActivityParameter));
            AddImage(projectTreeImageList, "UmlAcceptTimeEventAction", SvgIcon.FromBytes(Resources.UmlTimeEvent));
            AddImage(projectTreeImageList, "UmlMerge", SvgIcon.FromBytes(Resources.UmlMerge));
            // 'UmlInterruptibleActivityRegion' has its own resource, while 'UmlExpansionRegion' a
            // little further on is shared by 'UmlConditionalNode', 'UmlLoopNode', 'UmlStateRegion'
            // and 'UmlActivityRegion'.
            AddImage(projectTreeImageList, "UmlInterruptibleActivityRegion", SvgIcon.FromBytes(Resources.UmlInterruptibleRegion));
            // UmlFrame is one of the most reused resources: 'UmlInteraction', 'UmlFragment',
            // 'UmlInteractionUse', 'UmlInteractionOperand', 'UmlFrame', 'UmlTimingFrame' and
            // 'SysMLFrame' all map to it.
            AddImage(projectTreeImageList, "UmlInteraction", SvgIcon.FromBytes(Resources.UmlFrame));
            AddImage(projectTreeImageList, "UmlExpansionRegion", SvgIcon.FromBytes(Resources.UmlExpansionRegion));
            AddImage(projectTreeImageList, "UmlExpansionNode", SvgIcon.FromBytes(Resources.UmlExpansionNode));
            AddImage(projectTreeImageList, "UmlExceptionHandler", SvgIcon.FromBytes(Resources.UmlExceptionHandler));
            AddImage(projectTreeImageList, "UmlConditionalNode", SvgIcon.FromBytes(Resources.UmlExpansionRegion));
            AddImage(projectTreeImageList, "UmlLoopNode", SvgIcon.FromBytes(Resources.UmlExpansionRegion));
            // 'UmlConnector' is drawn with the entry-point resource, not with a line resource like
            // most connector-style names here.
            AddImage(projectTreeImageList, "UmlConnector", SvgIcon.FromBytes(Resources.UmlEntryPoint));
            AddImage(projectTreeImageList, "UmlJunction", SvgIcon.FromBytes(Resources.UmlJunction));
            AddImage(projectTreeImageList, "UmlProtocolTransition", SvgIcon.FromBytes(Resources.UmlTransition));
            // Control and object flows share the UmlAssociation resource; these two keys stay
            // distinct only by name.
            AddImage(projectTreeImageList, "UmlControlFlow", SvgIcon.FromBytes(Resources.UmlAssociation));
            AddImage(projectTreeImageList, "UmlObjectFlow", SvgIcon.FromBytes(Resources.UmlAssociation));
            AddImage(projectTreeImageList, "UmlEnumeration", SvgIcon.FromBytes(Resources.UmlEnumeration));
            // A call-behaviour action reuses the state picture rather than 'UmlAction', so it
            // matches 'UmlState' in the tree.
            AddImage(projectTreeImageList, "UmlCallBehaviorAction", SvgIcon.FromBytes(Resources.UmlState));
            // Both interface connectors share the unspecified association line, while
            // 'UmlRequiredInterfaceEnd' and 'UmlRequiredInterface' share UmlRequiredInterface.
            AddImage(projectTreeImageList, "UmlProvidedInterfaceConnector", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
            AddImage(projectTreeImageList, "UmlRequiredInterfaceConnector", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
            AddImage(projectTreeImageList, "UmlRequiredInterfaceEnd", SvgIcon.FromBytes(Resources.UmlRequiredInterface));
            // 'UmlBoundary', 'UmlControl' and 'UmlEntity' take the plain class picture; so do
            // 'UmlDataType' and several SysML names, among them 'SysMLUnit', 'SysMLValueType',
            // 'SysMLRequirement' and 'SysMLTestCase'.
            AddImage(projectTreeImageList, "UmlBoundary", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "UmlControl", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "UmlEntity", SvgIcon.FromBytes(Resources.UmlClass));
            // State and activity regions borrow UmlExpansionRegion, the same picture as expansion
            // regions and conditional and loop nodes.
            AddImage(projectTreeImageList, "UmlStateRegion", SvgIcon.FromBytes(Resources.UmlExpansionRegion));
            AddImage(projectTreeImageList, "UmlActivityRegion", SvgIcon.FromBytes(Resources.UmlExpansionRegion));
            // 'UmlChoice' reuses UmlDecision, and 'UmlForkState' and 'UmlJoinState' reuse the fork
            // and join resources, so state-machine pseudo-states look like their activity
            // counterparts.
            AddImage(projectTreeImageList, "UmlChoice", SvgIcon.FromBytes(Resources.UmlDecision));
            AddImage(projectTreeImageList, "UmlForkState", SvgIcon.FromBytes(Resources.UmlFork));
            AddImage(projectTreeImageList, "UmlJoinState", SvgIcon.FromBytes(Resources.UmlJoin));
            AddImage(projectTreeImageList, "UmlUsage", SvgIcon.FromBytes(Resources.UmlUsage));
            AddImage(projectTreeImageList, "UmlDataType", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "UmlSignal", SvgIcon.FromBytes(Resources.UmlSignal));
            // 'UmlAbstraction' and 'UmlSubstitution' both map to UmlDependency, so in the tree
            // they match a plain dependency.
            AddImage(projectTreeImageList, "UmlAbstraction", SvgIcon.FromBytes(Resources.UmlDependency));
            AddImage(projectTreeImageList, "UmlSubstitution", SvgIcon.FromBytes(Resources.UmlDependency));
            AddImage(projectTreeImageList, "UmlAggregation", SvgIcon.FromBytes(Resources.UmlAggregation));
            AddImage(projectTreeImageList, "UmlComposition", SvgIcon.FromBytes(Resources.UmlComposition));
            // 'UmlDirectedAssociation' takes UmlAssociation, while 'UmlBinaryAssociation' has its
            // own resource and 'UmlNaryAssociation' further on uses UmlNary.
            AddImage(projectTreeImageList, "UmlDirectedAssociation", SvgIcon.FromBytes(Resources.UmlAssociation));
            AddImage(projectTreeImageList, "UmlBinaryAssociation", SvgIcon.FromBytes(Resources.UmlBinaryAssociation));
            AddImage(projectTreeImageList, "UmlProperty", SvgIcon.FromBytes(Resources.UmlProperty));
            AddImage(projectTreeImageList, "UmlLifeline", SvgIcon.FromBytes(Resources.UmlLifeline));
            // The activation bar key maps to the resource spelled UmlExecutionOccurence; that
            // resource name must be used as it stands when editing this line.
            AddImage(projectTreeImageList, "UmlActivationBar", SvgIcon.FromBytes(Resources.UmlExecutionOccurence));
            AddImage(projectTreeImageList, "UmlFragment", SvgIcon.FromBytes(Resources.UmlFrame));
            // The key 'UmlDestroy' uses UmlTerminate, the picture of 'UmlTerminatePseudoState',
            // while the resource named UmlDestroy goes to 'SysMLEventOccurrence' at the very end.
            AddImage(projectTreeImageList, "UmlDestroy", SvgIcon.FromBytes(Resources.UmlTerminate));
            AddImage(projectTreeImageList, "UmlSequenceAction", SvgIcon.FromBytes(Resources.UmlCall));
            AddImage(projectTreeImageList, "UmlSequenceCoregion", SvgIcon.FromBytes(Resources.UmlCoregion));
            AddImage(projectTreeImageList, "UmlDurationMessage", SvgIcon.FromBytes(Resources.UmlDurationMessage));
            AddImage(projectTreeImageList, "UmlDurationConstraint", SvgIcon.FromBytes(Resources.UmlDuration));
            AddImage(projectTreeImageList, "UmlGate", SvgIcon.FromBytes(Resources.UmlGate));
            AddImage(projectTreeImageList, "UmlStateInvariant", SvgIcon.FromBytes(Resources.UmlStateInvariant));
            AddImage(projectTreeImageList, "UmlLostMessage", SvgIcon.FromBytes(Resources.UmlLostMessage));
            AddImage(projectTreeImageList, "UmlFoundMessage", SvgIcon.FromBytes(Resources.UmlFoundMessage));
            // Interaction uses and operands reuse UmlFrame, so every frame-like sequence element
            // shares a single picture.
            AddImage(projectTreeImageList, "UmlInteractionUse", SvgIcon.FromBytes(Resources.UmlFrame));
            AddImage(projectTreeImageList, "UmlInteractionOperand", SvgIcon.FromBytes(Resources.UmlFrame));
            AddImage(projectTreeImageList, "UmlFrame", SvgIcon.FromBytes(Resources.UmlFrame));
            AddImage(projectTreeImageList, "UmlSequenceConcurrent", SvgIcon.FromBytes(Resources.UmlConcurrent));
            AddImage(projectTreeImageList, "UmlStereotype", SvgIcon.FromBytes(Resources.UmlStereotype));
            // 'UmlTimingLifeline' borrows UmlSwimlane, the same resource as 'UmlSwimlane',
            // 'Flowchart.Swimlane', 'BpmnPool' and 'BpmnLane'.
            AddImage(projectTreeImageList, "UmlTimingLifeline", SvgIcon.FromBytes(Resources.UmlSwimlane));
            AddImage(projectTreeImageList, "UmlManifestation", SvgIcon.FromBytes(Resources.UmlDependency));
            AddImage(projectTreeImageList, "UmlExtension", SvgIcon.FromBytes(Resources.UmlExtension));
            AddImage(projectTreeImageList, "UmlNode", SvgIcon.FromBytes(Resources.UmlNode));
            AddImage(projectTreeImageList, "UmlComponent", SvgIcon.FromBytes(Resources.UmlComponent));
            AddImage(projectTreeImageList, "UmlArtifact", SvgIcon.FromBytes(Resources.UmlArtifact));
            AddImage(projectTreeImageList, "UmlCommunicationLifeline", SvgIcon.FromBytes(Resources.UmlCommunicationLifeline));
            // A communication message uses UmlMessage, the resource 'SysMLMessage' also takes.
            AddImage(projectTreeImageList, "UmlCommunicationMessage", SvgIcon.FromBytes(Resources.UmlMessage));
            AddImage(projectTreeImageList, "UmlTimingFrame", SvgIcon.FromBytes(Resources.UmlFrame));
            // 'ErdEntity' uses ErdEntity1, whereas 'ErdRelation' reuses the unspecified
            // association line rather than any ERD-specific resource.
            AddImage(projectTreeImageList, "ErdEntity", SvgIcon.FromBytes(Resources.ErdEntity1));
            AddImage(projectTreeImageList, "ErdRelation", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
            AddImage(projectTreeImageList, "CrcCard", SvgIcon.FromBytes(Resources.CrcCard));
            // 'UmlPart' falls back to the generic rectangle used by the unnamed default, whereas
            // 'UmlPort' right after has its own resource.
            AddImage(projectTreeImageList, "UmlPart", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "UmlPort", SvgIcon.FromBytes(Resources.UmlPort));
            AddImage(projectTreeImageList, "UmlNaryAssociation", SvgIcon.FromBytes(Resources.UmlNary));
			// DFD names carry a 'Dfd' prefix; 'DfdDataFlow' shares the Flow resource with the bare
			// 'Flow' key, and 'DfdExternal' falls back to the generic rectangle.
			AddImage(projectTreeImageList, "DfdDataStore", SvgIcon.FromBytes(Resources.DataStore));
			AddImage(projectTreeImageList, "DfdDataFlow", SvgIcon.FromBytes(Resources.Flow));
			AddImage(projectTreeImageList, "DfdProcess", SvgIcon.FromBytes(Resources.DataFlowProcess));
			AddImage(projectTreeImageList, "DfdExternal", SvgIcon.FromBytes(Resources.GenericRectangularElement));
			AddImage(projectTreeImageList, "DfdGate", SvgIcon.FromBytes(Resources.DataFlowGate));
            AddImage(projectTreeImageList, "UmlRequiredInterface", SvgIcon.FromBytes(Resources.UmlRequiredInterface));
            // 'UmlInterface' is the lollipop form; contrast 'UmlInterfaceClassifier' near the top
            // of the UML block, which uses the UmlInterface resource.
            AddImage(projectTreeImageList, "UmlInterface", SvgIcon.FromBytes(Resources.UmlInterfaceLollipop));
            AddImage(projectTreeImageList, "UmlGeneralization", SvgIcon.FromBytes(Resources.UmlGeneralization));
            // The bare 'Flow' key uses the Flow resource, which also serves 'DfdDataFlow',
            // 'OrmSubsetConstraint', 'OrmSubtypeConstraint', 'UpnFlow',
            // 'DmnInformationRequirement', 'PnTransition', 'CdConnector' and 'Wire'.
            AddImage(projectTreeImageList, "Flow", SvgIcon.FromBytes(Resources.Flow));
            // Flowchart shapes start here with short undotted keys such as 'Data', 'Decision' and
            // 'Process'. A type from the DiagramTypes loop with one of these simple names would
            // send the same key twice.
            AddImage(projectTreeImageList, "Data", SvgIcon.FromBytes(Resources.FlowchartData));
            AddImage(projectTreeImageList, "Decision", SvgIcon.FromBytes(Resources.FlowchartDecision));
            // The resource name keeps the mixed capitals of FLowchartDirectData and must be
            // written that way for this line to compile.
            AddImage(projectTreeImageList, "DirectData", SvgIcon.FromBytes(Resources.FLowchartDirectData));
            AddImage(projectTreeImageList, "Document", SvgIcon.FromBytes(Resources.FlowchartDocument));
            AddImage(projectTreeImageList, "InternalStorage", SvgIcon.FromBytes(Resources.FlowchartInternalStorage));
            AddImage(projectTreeImageList, "PredefinedProcess", SvgIcon.FromBytes(Resources.FlowchartPredefinedProcess));
            AddImage(projectTreeImageList, "Process", SvgIcon.FromBytes(Resources.FlowchartProcess));
            AddImage(projectTreeImageList, "StartEndSymbol", SvgIcon.FromBytes(Resources.FlowchartStartEndSymbol));
            AddImage(projectTreeImageList, "StoredData", SvgIcon.FromBytes(Resources.FlowchartStoredData));
            AddImage(projectTreeImageList, "UserInput", SvgIcon.FromBytes(Resources.FlowchartUserInput));
            AddImage(projectTreeImageList, "Merge", SvgIcon.FromBytes(Resources.FlowchartMerge));
            // 'AlternateProcess' reuses FlowchartProcess, so it shows the same picture as
            // 'Process'.
            AddImage(projectTreeImageList, "AlternateProcess", SvgIcon.FromBytes(Resources.FlowchartProcess));
            AddImage(projectTreeImageList, "MultiDocument", SvgIcon.FromBytes(Resources.FlowchartMultiDocument));
            AddImage(projectTreeImageList, "OrJunction", SvgIcon.FromBytes(Resources.FlowchartOrJunction));
            AddImage(projectTreeImageList, "SummingJunction", SvgIcon.FromBytes(Resources.FlowchartSummingJunction));
            AddImage(projectTreeImageList, "Delay", SvgIcon.FromBytes(Resources.FlowchartDelay));
            AddImage(projectTreeImageList, "Extract", SvgIcon.FromBytes(Resources.FlowchartExtract));
            AddImage(projectTreeImageList, "Preparation", SvgIcon.FromBytes(Resources.FlowchartPreparation));
            AddImage(projectTreeImageList, "Display", SvgIcon.FromBytes(Resources.FlowchartDisplay));
            AddImage(projectTreeImageList, "UserOperation", SvgIcon.FromBytes(Resources.FlowchartUserOperation));
            AddImage(projectTreeImageList, "Collate", SvgIcon.FromBytes(Resources.FlowchartCollate));
            AddImage(projectTreeImageList, "Sort", SvgIcon.FromBytes(Resources.FlowchartSort));
            AddImage(projectTreeImageList, "Transfer", SvgIcon.FromBytes(Resources.FlowchartTransfer));
            AddImage(projectTreeImageList, "OffPageConnector", SvgIcon.FromBytes(Resources.FlowchartOffPageConnector));
            // These flowchart keys carry a 'Flowchart.' prefix, while 'Database' in the deployment
            // group and 'Connector' further up are plain; the dotted and plain forms are different
            // keys and each gets its own entry.
            AddImage(projectTreeImageList, "Flowchart.Database", SvgIcon.FromBytes(Resources.FlowchartDatabase));
            AddImage(projectTreeImageList, "Flowchart.Connector", SvgIcon.FromBytes(Resources.FlowchartConnector));
            AddImage(projectTreeImageList, "Flowchart.SequentialAccess", SvgIcon.FromBytes(Resources.FlowchartSequentialAccess));
            // 'Card' falls back to the generic rectangle, and 'OfflineStorage' below reuses
            // FlowchartMerge, the picture of 'Merge'.
            AddImage(projectTreeImageList, "Card", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "OfflineStorage", SvgIcon.FromBytes(Resources.FlowchartMerge));
            AddImage(projectTreeImageList, "Flowchart.Swimlane", SvgIcon.FromBytes(Resources.UmlSwimlane));

			// BPMN names start here with a 'Bpmn' prefix; 'BpmnPool' and 'BpmnLane' reuse
			// UmlSwimlane, while 'BpmnParticipant' between them has its own resource.
			AddImage(projectTreeImageList, "BpmnPool", SvgIcon.FromBytes(Resources.UmlSwimlane));
			AddImage(projectTreeImageList, "BpmnParticipant", SvgIcon.FromBytes(Resources.BpmnParticipant));
			AddImage(projectTreeImageList, "BpmnLane", SvgIcon.FromBytes(Resources.UmlSwimlane));
			// BpmnTask is shared by 'BpmnTask', 'BpmnSubProcess', 'BpmnChoreographyTask' and
			// 'BpmnChoreographySubProcess', so these four look the same.
			AddImage(projectTreeImageList, "BpmnTask", SvgIcon.FromBytes(Resources.BpmnTask));
			AddImage(projectTreeImageList, "BpmnTransaction", SvgIcon.FromBytes(Resources.BpmnTransaction));
			AddImage(projectTreeImageList, "BpmnSubProcess", SvgIcon.FromBytes(Resources.BpmnTask));
			AddImage(projectTreeImageList, "BpmnEventSubProcess", SvgIcon.FromBytes(Resources.BpmnEventSubProcess));
			AddImage(projectTreeImageList, "BpmnCallActivity", SvgIcon.FromBytes(Resources.BpmnCallActivity));
			AddImage(projectTreeImageList, "BpmnGateway", SvgIcon.FromBytes(Resources.BpmnGateway));
			AddImage(projectTreeImageList, "BpmnEvent", SvgIcon.FromBytes(Resources.BpmnEvent));
			AddImage(projectTreeImageList, "BpmnBoundaryEvent", SvgIcon.FromBytes(Resources.BpmnBoundaryEvent));
			AddImage(projectTreeImageList, "BpmnDataInput", SvgIcon.FromBytes(Resources.BpmnDataInput));
			AddImage(projectTreeImageList, "BpmnDataOutput", SvgIcon.FromBytes(Resources.BpmnDataOutput));
			// 'BpmnDataObject' and 'BpmnDataObjectReference' share BpmnDataObject, which
			// 'Drawing.Paper' reuses later; the two data stores both map to BpmnDatabase.
			AddImage(projectTreeImageList, "BpmnDataObject", SvgIcon.FromBytes(Resources.BpmnDataObject));
			AddImage(projectTreeImageList, "BpmnDataObjectReference", SvgIcon.FromBytes(Resources.BpmnDataObject));
			AddImage(projectTreeImageList, "BpmnDataStore", SvgIcon.FromBytes(Resources.BpmnDatabase));
			AddImage(projectTreeImageList, "BpmnDataStoreReference", SvgIcon.FromBytes(Resources.BpmnDatabase));
			AddImage(projectTreeImageList, "BpmnMessage", SvgIcon.FromBytes(Resources.BpmnMessage));
			// 'BpmnMessageFlow' and 'BpmnMessageConnector' share BpmnMessageFlow.
			AddImage(projectTreeImageList, "BpmnMessageFlow", SvgIcon.FromBytes(Resources.BpmnMessageFlow));
			AddImage(projectTreeImageList, "BpmnSequenceFlow", SvgIcon.FromBytes(Resources.BpmnSequenceFlow));
			AddImage(projectTreeImageList, "BpmnDefaultFlow", SvgIcon.FromBytes(Resources.BpmnDefaultFlow));
			// The resource name is spelled BpmnConditionlFlow and must be used as it stands.
			AddImage(projectTreeImageList, "BpmnConditionalFlow", SvgIcon.FromBytes(Resources.BpmnConditionlFlow));
			// 'BpmnDataAssociation' borrows the dotted dependency picture from UML rather than a
			// BPMN resource.
			AddImage(projectTreeImageList, "BpmnDataAssociation", SvgIcon.FromBytes(Resources.UmlDependency));
			AddImage(projectTreeImageList, "BpmnMessageConnector", SvgIcon.FromBytes(Resources.BpmnMessageFlow));
			AddImage(projectTreeImageList, "BpmnTextAnnotation", SvgIcon.FromBytes(Resources.BpmnTextAnnotation));
			AddImage(projectTreeImageList, "BpmnChoreographyTask", SvgIcon.FromBytes(Resources.BpmnTask));
			AddImage(projectTreeImageList, "BpmnChoreographySubProcess", SvgIcon.FromBytes(Resources.BpmnTask));
			// 'BpmnCommunication', 'BpmnConversation' and 'BpmnCallConversation' all map to
			// BpmnConversation, while 'BpmnSubConversation' has its own.
			AddImage(projectTreeImageList, "BpmnCommunication", SvgIcon.FromBytes(Resources.BpmnConversation));
			AddImage(projectTreeImageList, "BpmnConversationLink", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
			AddImage(projectTreeImageList, "BpmnForkedConversationLink", SvgIcon.FromBytes(Resources.BpmnForkedConversation));
			AddImage(projectTreeImageList, "BpmnGroup", SvgIcon.FromBytes(Resources.BpmnGroup));
			AddImage(projectTreeImageList, "BpmnConversation", SvgIcon.FromBytes(Resources.BpmnConversation));
			AddImage(projectTreeImageList, "BpmnCallConversation", SvgIcon.FromBytes(Resources.BpmnConversation));
			AddImage(projectTreeImageList, "BpmnSubConversation", SvgIcon.FromBytes(Resources.BpmnSubConversation));

            // Generic 'Action' and 'Connector' keys use the generic rectangle and generic line.
            AddImage(projectTreeImageList, "Action", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "Connector", SvgIcon.FromBytes(Resources.GenericLine));

			// Two connection endpoints differ only in line style: 'ConnectionStart' uses
			// GenericLine and 'ConnectionEnd' uses GenericDirectedLine.
			AddImage(projectTreeImageList, "Entity", SvgIcon.FromBytes(Resources.GenericRectangularElement));
			AddImage(projectTreeImageList, "ConnectionStart", SvgIcon.FromBytes(Resources.GenericLine));
			AddImage(projectTreeImageList, "ConnectionEnd", SvgIcon.FromBytes(Resources.GenericDirectedLine));

			// 'DataStream' and 'ControlledDataStream' share JsdDataStream, so the controlled
			// variant cannot be told apart by icon.
			AddImage(projectTreeImageList, "DataStream", SvgIcon.FromBytes(Resources.JsdDataStream));
			AddImage(projectTreeImageList, "ControlledDataStream", SvgIcon.FromBytes(Resources.JsdDataStream));
			AddImage(projectTreeImageList, "StateVector", SvgIcon.FromBytes(Resources.JsdStateVector));

			// 'Plan' maps to Resources.Connector, the resource 'UniversalConnector' also uses,
			// while 'Task' takes the generic rectangle.
			AddImage(projectTreeImageList, "Plan", SvgIcon.FromBytes(Resources.Connector));
			AddImage(projectTreeImageList, "Task", SvgIcon.FromBytes(Resources.GenericRectangularElement));

			// UI mock-up widgets use a 'UI' prefix; 'UINumericBox' further down reuses UIButton,
			// so it looks like a button rather than a text box.
			AddImage(projectTreeImageList, "UIButton", SvgIcon.FromBytes(Resources.UIButton));
			AddImage(projectTreeImageList, "UICheckBox", SvgIcon.FromBytes(Resources.UICheck));
			AddImage(projectTreeImageList, "UIRadioButton", SvgIcon.FromBytes(Resources.UIRadioButton));
			AddImage(projectTreeImageList, "UIWindow", SvgIcon.FromBytes(Resources.UIWindow));
			AddImage(projectTreeImageList, "UITextBox", SvgIcon.FromBytes(Resources.UITextBox));
			AddImage(projectTreeImageList, "UILabel", SvgIcon.FromBytes(Resources.UILabel));
			AddImage(projectTreeImageList, "UIListBox", SvgIcon.FromBytes(Resources.UIListBox));
            // Some resource names here differ from their keys, such as UIScrollbar for
            // 'UIScrollBar' and UIGroup for 'UIGroupBox'; the key is what a lookup must use.
            AddImage(projectTreeImageList, "UIScrollBar", SvgIcon.FromBytes(Resources.UIScrollbar));
            AddImage(projectTreeImageList, "UIProgressBar", SvgIcon.FromBytes(Resources.UIProgressBar));
            AddImage(projectTreeImageList, "UIGrid", SvgIcon.FromBytes(Resources.UIGrid));
            AddImage(projectTreeImageList, "UITrackBar", SvgIcon.FromBytes(Resources.UITrackBar));
            AddImage(projectTreeImageList, "UIGroupBox", SvgIcon.FromBytes(Resources.UIGroup));
            AddImage(projectTreeImageList, "UIMenu", SvgIcon.FromBytes(Resources.UIMenu));
            AddImage(projectTreeImageList, "UITabControl", SvgIcon.FromBytes(Resources.UITabControl));
            AddImage(projectTreeImageList, "UIComboBox", SvgIcon.FromBytes(Resources.UIComboBox));
            AddImage(projectTreeImageList, "UIArea", SvgIcon.FromBytes(Resources.UIArea));
            // 'UIPanel' falls back to the generic rectangle rather than a UI-specific picture.
            AddImage(projectTreeImageList, "UIPanel", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "UIParagraph", SvgIcon.FromBytes(Resources.UIParagraph));
            AddImage(projectTreeImageList, "UIFieldList", SvgIcon.FromBytes(Resources.UIFieldList));
            AddImage(projectTreeImageList, "UIToolbar", SvgIcon.FromBytes(Resources.UIToolbar));
            AddImage(projectTreeImageList, "UITree", SvgIcon.FromBytes(Resources.UITreeView));
			AddImage(projectTreeImageList, "UINumericBox", SvgIcon.FromBytes(Resources.UIButton));
            AddImage(projectTreeImageList, "UIOnOffButton", SvgIcon.FromBytes(Resources.UIOnOff));
			
			// This run of UI keys uses resources whose names end in 1, such as UIBreadcrumbs1; the
			// suffix belongs to the resource name only, not to the key.
			AddImage(projectTreeImageList, "UIAlert", SvgIcon.FromBytes(Resources.UIAlertPanel));
			AddImage(projectTreeImageList, "UIBreadcrumbs", SvgIcon.FromBytes(Resources.UIBreadcrumbs1));
			AddImage(projectTreeImageList, "UIButtonGroup", SvgIcon.FromBytes(Resources.UIButtonGroup1));
			AddImage(projectTreeImageList, "UICalendar", SvgIcon.FromBytes(Resources.UICalendar1));
			AddImage(projectTreeImageList, "UIPager", SvgIcon.FromBytes(Resources.UIPager1));
			AddImage(projectTreeImageList, "UISearchBox", SvgIcon.FromBytes(Resources.UISearchBox1));
			AddImage(projectTreeImageList, "UISlider", SvgIcon.FromBytes(Resources.UISlider1));
			// 'UITabs' uses UITab, a different resource from the UITabControl picture of
			// 'UITabControl'.
			AddImage(projectTreeImageList, "UITabs", SvgIcon.FromBytes(Resources.UITab));
			AddImage(projectTreeImageList, "UITitledPanel", SvgIcon.FromBytes(Resources.UITitledPanel1));
			AddImage(projectTreeImageList, "UIVideo", SvgIcon.FromBytes(Resources.UIVideo1));

            AddImage(projectTreeImageList, "UISplitter", SvgIcon.FromBytes(Resources.UISplitter));
            // Resource names such as UIRuller and UIKeyboad are spelled this way in Resources and
            // must be kept as written.
            AddImage(projectTreeImageList, "UIRuler", SvgIcon.FromBytes(Resources.UIRuller));
            AddImage(projectTreeImageList, "UITimeControl", SvgIcon.FromBytes(Resources.UITimeControl));
            AddImage(projectTreeImageList, "UIAlphabetBar", SvgIcon.FromBytes(Resources.UIAlphabetBar));
            AddImage(projectTreeImageList, "UIAccordionMenu", SvgIcon.FromBytes(Resources.UIAccordionMenu));
            AddImage(projectTreeImageList, "UIRatingBar", SvgIcon.FromBytes(Resources.UIRatingBar));
            AddImage(projectTreeImageList, "UINamedBox", SvgIcon.FromBytes(Resources.UINamedBox));
            AddImage(projectTreeImageList, "UIThumbnailView", SvgIcon.FromBytes(Resources.UIThumbnailView));
            AddImage(projectTreeImageList, "UILogin", SvgIcon.FromBytes(Resources.UILogin));
            AddImage(projectTreeImageList, "UIContextMenu", SvgIcon.FromBytes(Resources.UIContextMenu));
            AddImage(projectTreeImageList, "UIButtonPanel", SvgIcon.FromBytes(Resources.UIButtonPanel));
            AddImage(projectTreeImageList, "UISmartphone", SvgIcon.FromBytes(Resources.UIMobilePhoneContainer));
            AddImage(projectTreeImageList, "UIWebBrowser", SvgIcon.FromBytes(Resources.UIWebBrowserContainer));
            AddImage(projectTreeImageList, "UIAppTitlePanel", SvgIcon.FromBytes(Resources.UIAppTitleBar));
            AddImage(projectTreeImageList, "UIKeyboard", SvgIcon.FromBytes(Resources.UIKeyboad));
            AddImage(projectTreeImageList, "UIDropDownButton", SvgIcon.FromBytes(Resources.UIDropDown));
            // 'UICheckedListBox' shares UIFieldList with 'UIFieldList', and 'UIMultiLineTextBox'
            // further on shares UITextBox with 'UITextBox'.
            AddImage(projectTreeImageList, "UICheckedListBox", SvgIcon.FromBytes(Resources.UIFieldList));
            AddImage(projectTreeImageList, "UILoadingSpinner", SvgIcon.FromBytes(Resources.UILoadingSpinner));
            AddImage(projectTreeImageList, "UIMap", SvgIcon.FromBytes(Resources.UIMap));
            AddImage(projectTreeImageList, "UIExpansionTable", SvgIcon.FromBytes(Resources.UIExpansionTable));
            AddImage(projectTreeImageList, "UISizeLabel", SvgIcon.FromBytes(Resources.SizeLabel));
            AddImage(projectTreeImageList, "UIMultiLineTextBox", SvgIcon.FromBytes(Resources.UITextBox));

			// iStar names use an 'IStar.' prefix; the dot keeps them from matching any simple type
			// name from the DiagramTypes loop.
			AddImage(projectTreeImageList, "IStar.ActorBoundary", SvgIcon.FromBytes(Resources.IStarActorBoundary));
			AddImage(projectTreeImageList, "IStar.Actor", SvgIcon.FromBytes(Resources.IStarActor));
			AddImage(projectTreeImageList, "IStar.Agent", SvgIcon.FromBytes(Resources.IStarAgent));
			AddImage(projectTreeImageList, "IStar.Goal", SvgIcon.FromBytes(Resources.IStarGoal));
			AddImage(projectTreeImageList, "IStar.Quality", SvgIcon.FromBytes(Resources.IStarQuality));
			AddImage(projectTreeImageList, "IStar.StarRole", SvgIcon.FromBytes(Resources.IStarRole));
			// 'IStar.Resource' is the one element in this iStar block without its own resource and
			// falls back to the generic rectangle.
			AddImage(projectTreeImageList, "IStar.Resource", SvgIcon.FromBytes(Resources.GenericRectangularElement));
			AddImage(projectTreeImageList, "IStar.Task", SvgIcon.FromBytes(Resources.IStarTask));

			// Of the iStar links, 'IStar.Association' and 'IStar.ContributionLink' take a directed
			// line, 'IStar.Dependency' and 'IStar.Qualification' a plain line, and the refinements
			// and needed-by their own resources.
			AddImage(projectTreeImageList, "IStar.Association", SvgIcon.FromBytes(Resources.GenericDirectedLine));
			AddImage(projectTreeImageList, "IStar.ContributionLink", SvgIcon.FromBytes(Resources.GenericDirectedLine));
			AddImage(projectTreeImageList, "IStar.Dependency", SvgIcon.FromBytes(Resources.GenericLine));
			AddImage(projectTreeImageList, "IStar.NeededBy", SvgIcon.FromBytes(Resources.IStarNeededBy));
			AddImage(projectTreeImageList, "IStar.Qualification", SvgIcon.FromBytes(Resources.GenericLine));
			AddImage(projectTreeImageList, "IStar.RefinementAnd", SvgIcon.FromBytes(Resources.IStarRefinementAnd));
			AddImage(projectTreeImageList, "IStar.RefinementOr", SvgIcon.FromBytes(Resources.IStarRefinementOr));

			// Infographic chart names use the 'Infographic.' prefix; 'Infographic.CircularChart'
			// and 'Infographic.PieChart' share the PieChart resource.
			AddImage(projectTreeImageList, "Infographic.ArcBarChart", SvgIcon.FromBytes(Resources.ArcBarChart));
			AddImage(projectTreeImageList, "Infographic.AreaChart", SvgIcon.FromBytes(Resources.AreaChart));
			AddImage(projectTreeImageList, "Infographic.AreaBarChart", SvgIcon.FromBytes(Resources.BarChart));
			AddImage(projectTreeImageList, "Infographic.Callout", SvgIcon.FromBytes(Resources.Callout));
			AddImage(projectTreeImageList, "Infographic.CircularChart", SvgIcon.FromBytes(Resources.PieChart));
			AddImage(projectTreeImageList, "Infographic.ListPath", SvgIcon.FromBytes(Resources.List));
			AddImage(projectTreeImageList, "Infographic.Pin", SvgIcon.FromBytes(Resources.InfographicPin));
			AddImage(projectTreeImageList, "Infographic.ProgressBar", SvgIcon.FromBytes(Resources.InfographicProgressBar));
			AddImage(projectTreeImageList, "Infographic.Step", SvgIcon.FromBytes(Resources.InfographicStep));
			AddImage(projectTreeImageList, "Infographic.TableChart", SvgIcon.FromBytes(Resources.TableChart));
			AddImage(projectTreeImageList, "Infographic.SpiderChart", SvgIcon.FromBytes(Resources.SpiderChart));
			AddImage(projectTreeImageList, "Infographic.FunnelChart", SvgIcon.FromBytes(Resources.FunnelChart));
			// 'Infographic.BarChart' uses SingleBarChart, whereas 'Infographic.AreaBarChart' above
			// uses the BarChart resource.
			AddImage(projectTreeImageList, "Infographic.BarChart", SvgIcon.FromBytes(Resources.SingleBarChart));
			AddImage(projectTreeImageList, "Infographic.ArrowedCycleChart", SvgIcon.FromBytes(Resources.ArrowedCircleChart));
			AddImage(projectTreeImageList, "Infographic.DonutChart", SvgIcon.FromBytes(Resources.DonutChart));
			AddImage(projectTreeImageList, "Infographic.HalfArcChart", SvgIcon.FromBytes(Resources.HalfArcChart));
			AddImage(projectTreeImageList, "Infographic.HalfCircleChart", SvgIcon.FromBytes(Resources.HalfCircleChart));
			AddImage(projectTreeImageList, "Infographic.LineAreaChart", SvgIcon.FromBytes(Resources.LineAreaChart));
			AddImage(projectTreeImageList, "Infographic.LineChart", SvgIcon.FromBytes(Resources.LineChart));
			AddImage(projectTreeImageList, "Infographic.PointChart", SvgIcon.FromBytes(Resources.PointChart));
			AddImage(projectTreeImageList, "Infographic.PointLineAreaChart", SvgIcon.FromBytes(Resources.PointLineAreaChart));
			AddImage(projectTreeImageList, "Infographic.PointLineChart", SvgIcon.FromBytes(Resources.PointLineChart));
			AddImage(projectTreeImageList, "Infographic.CircleList", SvgIcon.FromBytes(Resources.CircleList));
			AddImage(projectTreeImageList, "Infographic.PieChart", SvgIcon.FromBytes(Resources.PieChart));
			AddImage(projectTreeImageList, "Infographic.TreeMapChart", SvgIcon.FromBytes(Resources.TreeMapChart));
			AddImage(projectTreeImageList, "Infographic.ArrowPath", SvgIcon.FromBytes(Resources.RightArrow));
			AddImage(projectTreeImageList, "Infographic.ArrowCycle", SvgIcon.FromBytes(Resources.ArrowCycle));
			AddImage(projectTreeImageList, "Infographic.DurationStopwatch", SvgIcon.FromBytes(Resources.Stopwatch));
			AddImage(projectTreeImageList, "Infographic.Clock", SvgIcon.FromBytes(Resources.Clock));
			// 'Infographic.Picture' shares Image1 with 'Drawing.Image' further down.
			AddImage(projectTreeImageList, "Infographic.Picture", SvgIcon.FromBytes(Resources.Image1));

			// CMMN names use the 'Cmmn.' prefix; note that 'Cmmn.CaseFileItem' maps to
			// CmmnCasePlanItem, not to a case-file resource.
			AddImage(projectTreeImageList, "Cmmn.Association", SvgIcon.FromBytes(Resources.CmmnAssociation));
			AddImage(projectTreeImageList, "Cmmn.CaseFileItem", SvgIcon.FromBytes(Resources.CmmnCasePlanItem));
			AddImage(projectTreeImageList, "Cmmn.CasePlanModel", SvgIcon.FromBytes(Resources.CmmnCasePlanModel));
			AddImage(projectTreeImageList, "Cmmn.CaseTask", SvgIcon.FromBytes(Resources.CmmnCaseTask));
			AddImage(projectTreeImageList, "Cmmn.Connector", SvgIcon.FromBytes(Resources.CmmnConnector));
			AddImage(projectTreeImageList, "Cmmn.DecisionTask", SvgIcon.FromBytes(Resources.CmmnDecisionTask));
			AddImage(projectTreeImageList, "Cmmn.DiscretionaryMilestone", SvgIcon.FromBytes(Resources.CmmnDiscretionaryMilestone));
			AddImage(projectTreeImageList, "Cmmn.DiscretionaryStage", SvgIcon.FromBytes(Resources.CmmnDiscretionaryStage));
			AddImage(projectTreeImageList, "Cmmn.DiscretionaryTask", SvgIcon.FromBytes(Resources.CmmnDiscretionaryTask));
			AddImage(projectTreeImageList, "Cmmn.EntryCriterion", SvgIcon.FromBytes(Resources.CmmnEntryCriterion));
			AddImage(projectTreeImageList, "Cmmn.EventListener", SvgIcon.FromBytes(Resources.CmmnEventListener));
			AddImage(projectTreeImageList, "Cmmn.ExitCriterion", SvgIcon.FromBytes(Resources.CmmnExitCriterion));
			AddImage(projectTreeImageList, "Cmmn.HumanTask", SvgIcon.FromBytes(Resources.CmmnHumanTask));
			AddImage(projectTreeImageList, "Cmmn.Milestone", SvgIcon.FromBytes(Resources.CmmnMilestone));
			AddImage(projectTreeImageList, "Cmmn.ProcessTask", SvgIcon.FromBytes(Resources.CmmnProcessTask));
			AddImage(projectTreeImageList, "Cmmn.Stage", SvgIcon.FromBytes(Resources.CmmnStage));
			AddImage(projectTreeImageList, "Cmmn.Task", SvgIcon.FromBytes(Resources.CmmnTask));
			AddImage(projectTreeImageList, "Cmmn.TimerEventListener", SvgIcon.FromBytes(Resources.CmmnTimerEventListener));
			AddImage(projectTreeImageList, "Cmmn.UserEventListener", SvgIcon.FromBytes(Resources.CmmnUserEventListener));
			// 'Cmmn.TextAnnotation' reuses the BPMN text annotation resource.
			AddImage(projectTreeImageList, "Cmmn.TextAnnotation", SvgIcon.FromBytes(Resources.BpmnTextAnnotation));
			

			// Drawing shapes use the 'Drawing.' prefix; several reuse resources registered
			// elsewhere, e.g. 'Drawing.Arrow' with RightArrow and 'Drawing.Chevron' with
			// ChevronRight.
			AddImage(projectTreeImageList, "Drawing.RoundedRectangle", SvgIcon.FromBytes(Resources.RoundedRectangle));
			AddImage(projectTreeImageList, "Drawing.SnippedRectangle", SvgIcon.FromBytes(Resources.SnippedRectangle));
			AddImage(projectTreeImageList, "Drawing.ScallopedRectangle", SvgIcon.FromBytes(Resources.ScallopedRectangle));
			AddImage(projectTreeImageList, "Drawing.Pie", SvgIcon.FromBytes(Resources.Pie));
			AddImage(projectTreeImageList, "Drawing.Chord", SvgIcon.FromBytes(Resources.Chord));
			AddImage(projectTreeImageList, "Drawing.Star", SvgIcon.FromBytes(Resources.Star));
			AddImage(projectTreeImageList, "Drawing.Polygon", SvgIcon.FromBytes(Resources.Polygon));
			AddImage(projectTreeImageList, "Drawing.ArtText", SvgIcon.FromBytes(Resources.ArtisticText));
			AddImage(projectTreeImageList, "Drawing.Image", SvgIcon.FromBytes(Resources.Image1));
			AddImage(projectTreeImageList, "Drawing.Stroke", SvgIcon.FromBytes(Resources.FreehandStroke));
			AddImage(projectTreeImageList, "Drawing.Cube", SvgIcon.FromBytes(Resources.Cube));
			AddImage(projectTreeImageList, "Drawing.Frame", SvgIcon.FromBytes(Resources.Frame));
			AddImage(projectTreeImageList, "Drawing.HalfFrame", SvgIcon.FromBytes(Resources.HalfFrame));
			AddImage(projectTreeImageList, "Drawing.Wave", SvgIcon.FromBytes(Resources.Wave));
			AddImage(projectTreeImageList, "Drawing.NotchedArrow", SvgIcon.FromBytes(Resources.NotchedArrow));
			AddImage(projectTreeImageList, "Drawing.Arrow", SvgIcon.FromBytes(Resources.RightArrow));
			AddImage(projectTreeImageList, "Drawing.BidirectionalArrow", SvgIcon.FromBytes(Resources.DoubleArrow));
			AddImage(projectTreeImageList, "Drawing.StripedArrow", SvgIcon.FromBytes(Resources.StrippedArrow));
			AddImage(projectTreeImageList, "Drawing.Chevron", SvgIcon.FromBytes(Resources.ChevronRight));
			AddImage(projectTreeImageList, "Drawing.CircleHollow", SvgIcon.FromBytes(Resources.CircleHollow));
			AddImage(projectTreeImageList, "Drawing.BlockArc", SvgIcon.FromBytes(Resources.BlockArc));
			// 'Drawing.Cylinder' uses flowchart_database, a resource separate from the
			// FlowchartDatabase used by 'Flowchart.Database'.
			AddImage(projectTreeImageList, "Drawing.Cylinder", SvgIcon.FromBytes(Resources.flowchart_database));
			AddImage(projectTreeImageList, "Drawing.Paper", SvgIcon.FromBytes(Resources.BpmnDataObject));
			AddImage(projectTreeImageList, "Drawing.Ribbon", SvgIcon.FromBytes(Resources.Ribbon));
			
			// Simple shapes use the 'SimpleShape.' prefix; 'SimpleShape.Triangle' and
			// 'SimpleShape.RightTriangle' share Triangle.
			AddImage(projectTreeImageList, "SimpleShape.Rectangle", SvgIcon.FromBytes(Resources.Rectangle));
			AddImage(projectTreeImageList, "SimpleShape.Ellipse", SvgIcon.FromBytes(Resources.Ellipse));
			AddImage(projectTreeImageList, "SimpleShape.ChevronDown", SvgIcon.FromBytes(Resources.ChevronDown));
			AddImage(projectTreeImageList, "SimpleShape.ChevronUp", SvgIcon.FromBytes(Resources.ChevronUp));
			AddImage(projectTreeImageList, "SimpleShape.ChevronLeft", SvgIcon.FromBytes(Resources.ChevronLeft));
			AddImage(projectTreeImageList, "SimpleShape.ChevronRight", SvgIcon.FromBytes(Resources.ChevronRight));
			AddImage(projectTreeImageList, "SimpleShape.ArrowDown", SvgIcon.FromBytes(Resources.UpArrow));
			AddImage(projectTreeImageList, "SimpleShape.ArrowUp", SvgIcon.FromBytes(Resources.DownArrow));
			AddImage(projectTreeImageList, "SimpleShape.ArrowLeft", SvgIcon.FromBytes(Resources.LeftArrow));
			AddImage(projectTreeImageList, "SimpleShape.ArrowRight", SvgIcon.FromBytes(Resources.RightArrow));
			AddImage(projectTreeImageList, "SimpleShape.Multiply", SvgIcon.FromBytes(Resources.Multiply));
			AddImage(projectTreeImageList, "SimpleShape.Plus", SvgIcon.FromBytes(Resources.Plus1));
			AddImage(projectTreeImageList, "SimpleShape.Diamond", SvgIcon.FromBytes(Resources.Diamond));
			AddImage(projectTreeImageList, "SimpleShape.Pentagon", SvgIcon.FromBytes(Resources.Pentagon));
			AddImage(projectTreeImageList, "SimpleShape.Hexagon", SvgIcon.FromBytes(Resources.Hexagon));
			AddImage(projectTreeImageList, "SimpleShape.Octagon", SvgIcon.FromBytes(Resources.Octagon));
			AddImage(projectTreeImageList, "SimpleShape.Triangle", SvgIcon.FromBytes(Resources.Triangle));
			AddImage(projectTreeImageList, "SimpleShape.RightTriangle", SvgIcon.FromBytes(Resources.Triangle));
			// These two keys carry the 'Drawing.' prefix even though they sit among the
			// 'SimpleShape.' lines; the key, not its place in the sequence, decides how they are
			// looked up.
			AddImage(projectTreeImageList, "Drawing.Parallelogram", SvgIcon.FromBytes(Resources.Parallelogram));
			AddImage(projectTreeImageList, "Drawing.Trapezium", SvgIcon.FromBytes(Resources.Trapezium));

			// Callout arrows use a three-part key, 'Drawing.CalloutArrow.' plus a direction, each
			// with its own resource.
			AddImage(projectTreeImageList, "Drawing.CalloutArrow.Left", SvgIcon.FromBytes(Resources.CalloutArrowLeft));
			AddImage(projectTreeImageList, "Drawing.CalloutArrow.Right", SvgIcon.FromBytes(Resources.CalloutArrowRight));
			AddImage(projectTreeImageList, "Drawing.CalloutArrow.Down", SvgIcon.FromBytes(Resources.CalloutArrowDown));
			AddImage(projectTreeImageList, "Drawing.CalloutArrow.Up", SvgIcon.FromBytes(Resources.CalloutArrowUp));

            // 'AbstractTextItem' and 'TextItem' further down share the Text resource, while
            // 'FormattedTextItem' uses FormattedText1.
            AddImage(projectTreeImageList, "AbstractTextItem", SvgIcon.FromBytes(Resources.Text));
            AddImage(projectTreeImageList, "FormattedTextItem", SvgIcon.FromBytes(Resources.FormattedText1));

            // 'AbstractShapeItem' shows the Polygon picture of 'Drawing.Polygon', and
            // 'UniversalConnector' the Connector picture of 'Plan'.
            AddImage(projectTreeImageList, "AbstractShapeItem", SvgIcon.FromBytes(Resources.Polygon));
            AddImage(projectTreeImageList, "UniversalConnector", SvgIcon.FromBytes(Resources.Connector));

			// More 'Drawing.' shapes; 'Drawing.ProhibitionSign' maps to RejectSymbol and the two
			// arrowed arcs to CircleArrow and DoubleCircleArrow.
			AddImage(projectTreeImageList, "Drawing.Line", SvgIcon.FromBytes(Resources.Line));
			AddImage(projectTreeImageList, "Drawing.Drop", SvgIcon.FromBytes(Resources.Drop));
			AddImage(projectTreeImageList, "Drawing.ProhibitionSign", SvgIcon.FromBytes(Resources.RejectSymbol));
			AddImage(projectTreeImageList, "Drawing.Gear", SvgIcon.FromBytes(Resources.Gear));
			AddImage(projectTreeImageList, "Drawing.Sun", SvgIcon.FromBytes(Resources.Sun));
			AddImage(projectTreeImageList, "Drawing.Moon", SvgIcon.FromBytes(Resources.Moon));
			AddImage(projectTreeImageList, "Drawing.DoubleArrowedArc", SvgIcon.FromBytes(Resources.DoubleCircleArrow));
			AddImage(projectTreeImageList, "Drawing.ArrowedArc", SvgIcon.FromBytes(Resources.CircleArrow));
			AddImage(projectTreeImageList, "Drawing.BeveledRectangle", SvgIcon.FromBytes(Resources.BeveledRectangle));
			AddImage(projectTreeImageList, "Drawing.Scroll", SvgIcon.FromBytes(Resources.Scroll));
			AddImage(projectTreeImageList, "Drawing.DoubleWave", SvgIcon.FromBytes(Resources.DoubleWave));
			// 'Drawing.Cross' reuses Plus1 from 'SimpleShape.Plus', and
			// 'Drawing.InvertedRoundedRectangle' reuses ScallopedRectangle from
			// 'Drawing.ScallopedRectangle'.
			AddImage(projectTreeImageList, "Drawing.Cross", SvgIcon.FromBytes(Resources.Plus1));
			AddImage(projectTreeImageList, "Drawing.InvertedRoundedRectangle", SvgIcon.FromBytes(Resources.ScallopedRectangle));

			AddImage(projectTreeImageList, "TextItem", SvgIcon.FromBytes(Resources.Text));
			
			// Tutorial overlay names use a 'Tutorial.' prefix; 'Tutorial.Cursor' maps to the
			// Selection resource while 'Tutorial.Selection' maps to TutorialSelection.
			AddImage(projectTreeImageList, "Tutorial.ConnectedLabel", SvgIcon.FromBytes(Resources.Explanation));
			AddImage(projectTreeImageList, "Tutorial.Selection", SvgIcon.FromBytes(Resources.TutorialSelection));
			AddImage(projectTreeImageList, "Tutorial.Cursor", SvgIcon.FromBytes(Resources.Selection));
			AddImage(projectTreeImageList, "Tutorial.ShortcutKey", SvgIcon.FromBytes(Resources.ShortcutKey));
			AddImage(projectTreeImageList, "Tutorial.Hand", SvgIcon.FromBytes(Resources.Hand2));
			AddImage(projectTreeImageList, "Tutorial.Stylus", SvgIcon.FromBytes(Resources.TutorialStylus));
			AddImage(projectTreeImageList, "Tutorial.Wait", SvgIcon.FromBytes(Resources.TutorialHourglass));
			AddImage(projectTreeImageList, "Tutorial.Tag", SvgIcon.FromBytes(Resources.TutorialTag));

            //ArchiMate Elements

            //Relations
            AddImage(projectTreeImageList, "ArchComposition", SvgIcon.FromBytes(Resources.UmlComposition));
            // ArchiMate relations reuse UML line pictures where they match: 'ArchComposition' and
            // 'ArchAggregation' use the UML ones, 'ArchSpecialization' uses UmlGeneralization, and
            // 'ArchUsedBy' shares UmlRealization with 'ArchRealization'.
            AddImage(projectTreeImageList, "ArchAggregation", SvgIcon.FromBytes(Resources.UmlAggregation));
            AddImage(projectTreeImageList, "ArchAssignment", SvgIcon.FromBytes(Resources.ArchiMateAssignment));
            AddImage(projectTreeImageList, "ArchSpecialization", SvgIcon.FromBytes(Resources.UmlGeneralization));
            AddImage(projectTreeImageList, "ArchRealization", SvgIcon.FromBytes(Resources.UmlRealization));
            AddImage(projectTreeImageList, "ArchUsedBy", SvgIcon.FromBytes(Resources.UmlRealization));
            // 'ArchAccess' uses UmlUsage, 'ArchServing' a generic directed line and
            // 'ArchInfluence' the UML dependency line.
            AddImage(projectTreeImageList, "ArchAccess", SvgIcon.FromBytes(Resources.UmlUsage));
            AddImage(projectTreeImageList, "ArchAssociation", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
            AddImage(projectTreeImageList, "ArchTriggering", SvgIcon.FromBytes(Resources.ArchiMateTriggering));
            // The resource is spelled ArchimateFlow, with a lower-case m, unlike most ArchiMate
            // resources here.
            AddImage(projectTreeImageList, "ArchFlow", SvgIcon.FromBytes(Resources.ArchimateFlow));
            AddImage(projectTreeImageList, "ArchServing", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "ArchInfluence", SvgIcon.FromBytes(Resources.UmlDependency));
            AddImage(projectTreeImageList, "ArchMeaning", SvgIcon.FromBytes(Resources.ArchiMateMeaning));
            AddImage(projectTreeImageList, "ArchValue", SvgIcon.FromBytes(Resources.ArchiMateValue));

            //Business Layer
            AddImage(projectTreeImageList, "ArchProduct", SvgIcon.FromBytes(Resources.ArchiMateProduct));
            // Business objects each have an ArchiMate resource except 'ArchDeliverable', which
            // reuses FlowchartDocument.
            AddImage(projectTreeImageList, "ArchObject", SvgIcon.FromBytes(Resources.ArchiMateObject));
            AddImage(projectTreeImageList, "ArchRepresentation", SvgIcon.FromBytes(Resources.ArchiMateRepresentation));
            AddImage(projectTreeImageList, "ArchDeliverable", SvgIcon.FromBytes(Resources.FlowchartDocument));
            AddImage(projectTreeImageList, "ArchArtifact", SvgIcon.FromBytes(Resources.ArchiMateArtifact));
            AddImage(projectTreeImageList, "ArchService", SvgIcon.FromBytes(Resources.ArchiMateService));
            AddImage(projectTreeImageList, "ArchProcess", SvgIcon.FromBytes(Resources.ArchiMateProcess));
            AddImage(projectTreeImageList, "ArchEvent", SvgIcon.FromBytes(Resources.ArchiMateEvent));
            AddImage(projectTreeImageList, "ArchFunction", SvgIcon.FromBytes(Resources.ArchiMateFunction));
            AddImage(projectTreeImageList, "ArchInteraction", SvgIcon.FromBytes(Resources.ArchiMateInteraction));
            AddImage(projectTreeImageList, "ArchLocation", SvgIcon.FromBytes(Resources.ArchiMateLocation));
            AddImage(projectTreeImageList, "ArchActor", SvgIcon.FromBytes(Resources.ArchiMateActor));
            AddImage(projectTreeImageList, "ArchRole", SvgIcon.FromBytes(Resources.ArchiMateRole));

            //Application Layer
            AddImage(projectTreeImageList, "ArchComponent", SvgIcon.FromBytes(Resources.ArchiMateComponent));
            // Application-layer keys are generic, such as 'ArchComponent' and 'ArchInterface', not
            // prefixed by layer, so a single key covers an element wherever it appears.
            AddImage(projectTreeImageList, "ArchCollaboration", SvgIcon.FromBytes(Resources.ArchiMateCollaboration));
            AddImage(projectTreeImageList, "ArchInterface", SvgIcon.FromBytes(Resources.ArchiMateInterface));

            //Technology Layer
            AddImage(projectTreeImageList, "ArchNode", SvgIcon.FromBytes(Resources.ArchiMateNode));
            // Technology-layer names map one to one onto ArchiMate resources.
            AddImage(projectTreeImageList, "ArchDevice", SvgIcon.FromBytes(Resources.ArchiMateDevice));
            AddImage(projectTreeImageList, "ArchNetwork", SvgIcon.FromBytes(Resources.ArchiMateNetwork));
            AddImage(projectTreeImageList, "ArchSystemSoftware", SvgIcon.FromBytes(Resources.ArchiMateSystemSoftware));
            AddImage(projectTreeImageList, "ArchCommunicationPath", SvgIcon.FromBytes(Resources.ArchiMateCommunicationPath));
            
            //Motivation Layer
            AddImage(projectTreeImageList, "ArchStakeholder", SvgIcon.FromBytes(Resources.ArchimateStakeholder));
            // 'ArchStakeholder', just above, uses ArchimateStakeholder with a lower-case m, while
            // the other motivation names use ArchiMate spellings.
            AddImage(projectTreeImageList, "ArchDriver", SvgIcon.FromBytes(Resources.ArchiMateDriver));
            AddImage(projectTreeImageList, "ArchAssessment", SvgIcon.FromBytes(Resources.ArchiMateAssessment));
            AddImage(projectTreeImageList, "ArchGoal", SvgIcon.FromBytes(Resources.ArchiMateGoal));
            AddImage(projectTreeImageList, "ArchPrinciple", SvgIcon.FromBytes(Resources.ArchiMatePrinciple));
            AddImage(projectTreeImageList, "ArchRequirement", SvgIcon.FromBytes(Resources.ArchiMateRequirement));
            AddImage(projectTreeImageList, "ArchConstraint", SvgIcon.FromBytes(Resources.ArchiMateConstraint));

            //Implementation and Migration Layer
            AddImage(projectTreeImageList, "ArchPlateau", SvgIcon.FromBytes(Resources.ArchiMatePlateau));
            // Implementation and migration names each have a dedicated resource.
            AddImage(projectTreeImageList, "ArchGap", SvgIcon.FromBytes(Resources.ArchiMateGap));
            AddImage(projectTreeImageList, "ArchWorkPackage", SvgIcon.FromBytes(Resources.ArchiMateWorkPackage));

            //Other
            AddImage(projectTreeImageList, "ArchJunction", SvgIcon.FromBytes(Resources.ArchiMateJunction));
            
            //Strategy Elements
            AddImage(projectTreeImageList, "ArchResource", SvgIcon.FromBytes(Resources.ArchiMateResource));
            // 'ArchValueStream' has no ArchiMate resource and shows ChevronRight, the picture of
            // 'Drawing.Chevron' and 'SimpleShape.ChevronRight'.
            AddImage(projectTreeImageList, "ArchCapability", SvgIcon.FromBytes(Resources.ArchiMateCapability));
            AddImage(projectTreeImageList, "ArchCourseOfAction", SvgIcon.FromBytes(Resources.ArchiMateCourseOfAction));
            AddImage(projectTreeImageList, "ArchValueStream", SvgIcon.FromBytes(Resources.ChevronRight));

            //Physical
            AddImage(projectTreeImageList, "ArchMaterial", SvgIcon.FromBytes(Resources.ArchiMateMaterial));
            // 'ArchOutcome' and 'ArchContract' sit in this group but have their own dedicated
            // resources like the physical elements.
            AddImage(projectTreeImageList, "ArchDistributionNetwork", SvgIcon.FromBytes(Resources.ArchiMateDistributionNetwork));
            AddImage(projectTreeImageList, "ArchEquipment", SvgIcon.FromBytes(Resources.ArchiMateEquipment));
            AddImage(projectTreeImageList, "ArchOutcome", SvgIcon.FromBytes(Resources.ArchiMateOutcome));
            AddImage(projectTreeImageList, "ArchContract", SvgIcon.FromBytes(Resources.ArchiMateContract));
            AddImage(projectTreeImageList, "ArchFacility", SvgIcon.FromBytes(Resources.ArchiMateFacility));
            
            //UML Function Blocks
            AddImage(projectTreeImageList, "ControlModule", SvgIcon.FromBytes(Resources.GenericRectangularElement));

            //Structure Chart
            AddImage(projectTreeImageList, "LibraryModule", SvgIcon.FromBytes(Resources.StructureChartLibraryModule));
            // Structure-chart names are plain words such as 'Condition' and 'Loop', so a
            // DiagramTypes type with the same simple name would reach AddImage under the same key.
            AddImage(projectTreeImageList, "Condition", SvgIcon.FromBytes(Resources.StructureChartCondition));
            AddImage(projectTreeImageList, "Loop", SvgIcon.FromBytes(Resources.StructureChartLoop));
            AddImage(projectTreeImageList, "ControlCouple", SvgIcon.FromBytes(Resources.StructureChartControlCouple));
            AddImage(projectTreeImageList, "DataCouple", SvgIcon.FromBytes(Resources.StructureChartDataCouple));

            //State Chart
            AddImage(projectTreeImageList, "EmptyNode", SvgIcon.FromBytes(Resources.StateRealization));
            // Nine state-chart names, from 'EmptyNode' to 'StateRealization', all use
            // StateRealization; only 'SystemStateRealization' has a different resource.
            AddImage(projectTreeImageList, "Event", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "ExternalInputEvent", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "ExternalOutputEvent", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "Guard", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "InternalInputEvent", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "InternalOutputEvent", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "Selection", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "StateRealization", SvgIcon.FromBytes(Resources.StateRealization));
            AddImage(projectTreeImageList, "SystemStateRealization", SvgIcon.FromBytes(Resources.SystemStateRealization));

            //ELH Function Blocks
            AddImage(projectTreeImageList, "ElhEntity", SvgIcon.FromBytes(Resources.GenericRectangularElement));

            //Concurrency Function Blocks
            AddImage(projectTreeImageList, "ConcurrencyTask", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            // Nine concurrency names, 'ConcurrencyTask' through 'PoolConcurrency', all fall back
            // to the generic rectangle, so they cannot be told apart by icon.
            AddImage(projectTreeImageList, "HardwareBoundaryConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "EventFlagConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "MailBoxConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "QueueConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SemaphoreConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "TimerConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "MutexConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "PoolConcurrency", SvgIcon.FromBytes(Resources.GenericRectangularElement));

            // 'SysMLBlock' and 'SysMLInterfaceBlock' have their own resources, while most other
            // names in this block reuse UmlClass.
            AddImage(projectTreeImageList, "SysMLBlock", SvgIcon.FromBytes(Resources.SysMLBlock));
            AddImage(projectTreeImageList, "SysMLConstraintBlock", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "SysMLInterfaceBlock", SvgIcon.FromBytes(Resources.SysMLInterfaceBlock));
            AddImage(projectTreeImageList, "SysMLUnit", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "SysMLQuantityKind", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "SysMLValueType", SvgIcon.FromBytes(Resources.UmlClass));
			AddImage(projectTreeImageList, "SysMLFlowPort", SvgIcon.FromBytes(Resources.UmlClass));
            // 'SysMLConnector' uses the unspecified association line, and 'SysMLFrame' at the end
            // of this block uses UmlFrame.
            AddImage(projectTreeImageList, "SysMLConnector", SvgIcon.FromBytes(Resources.UmlUnspecifiedAssociation));
            AddImage(projectTreeImageList, "SysMLConstraintProperty", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "SysMLProperty", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "SysMLRequirement", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "SysMLTestCase", SvgIcon.FromBytes(Resources.UmlClass));
            AddImage(projectTreeImageList, "SysMLFrame", SvgIcon.FromBytes(Resources.UmlFrame));
            
            //Chen Style ERD
            AddImage(projectTreeImageList, "ErdChenEntity", SvgIcon.FromBytes(Resources.ErdChenEntity));
            // Chen-style ERD names use an 'ErdChen' prefix; 'ErdChenWeakKeyAttribute' reuses the
            // plain attribute picture rather than the key-attribute one.
            AddImage(projectTreeImageList, "ErdChenWeakEntity", SvgIcon.FromBytes(Resources.ErdChenWeakEntity));
            AddImage(projectTreeImageList, "ErdChenRelationship", SvgIcon.FromBytes(Resources.ErdChenRelationship));
            AddImage(projectTreeImageList, "ErdChenWeakRelationship", SvgIcon.FromBytes(Resources.ErdChenWeakRelationship));
            AddImage(projectTreeImageList, "ErdChenAssociativeEntity", SvgIcon.FromBytes(Resources.ErdChenAssociativeEntity));
            AddImage(projectTreeImageList, "ErdChenAttribute", SvgIcon.FromBytes(Resources.ErdChenAttribute));
            AddImage(projectTreeImageList, "ErdChenKeyAttribute", SvgIcon.FromBytes(Resources.ErdChenKeyAttribute));
            AddImage(projectTreeImageList, "ErdChenWeakKeyAttribute", SvgIcon.FromBytes(Resources.ErdChenAttribute));
            // The resource name is spelled ErdChenMultivalueAttriburte and must be used as it
            // stands.
            AddImage(projectTreeImageList, "ErdChenMultiValueKeyAttribute", SvgIcon.FromBytes(Resources.ErdChenMultivalueAttriburte));
            AddImage(projectTreeImageList, "ErdChenDerivedAttribute", SvgIcon.FromBytes(Resources.ErdChenDerivedAttribute));
            // Attribute connectors and mandatory participation share GenericLine, while optional
            // participation has its own resource.
            AddImage(projectTreeImageList, "ErdChenAttributeConnector", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "ErdChenParticipation", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "ErdChenOptionalParticipation", SvgIcon.FromBytes(Resources.ErdChenOptionalParticipation));

            //IDEF1X Entity-Relationship
            AddImage(projectTreeImageList, "Idef1xConnector", SvgIcon.FromBytes(Resources.GenericLine));
            // IDEF1X entities take the generic rectangle and connectors and relationships the
            // generic line; only the category discriminator has a dedicated resource.
            AddImage(projectTreeImageList, "Idef1xEntity", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "Idef1xRelationship", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "Idef1xCategoryDiscriminator", SvgIcon.FromBytes(Resources.Idef1xCategoryDiscriminator));
            
            //GRAFCET
            AddImage(projectTreeImageList, "GrafcetAction", SvgIcon.FromBytes(Resources.GrafcetAction));
            // GRAFCET action variants each map to a dedicated resource; 'GrafcetAction' just above
            // is their base picture.
            AddImage(projectTreeImageList, "GrafcetActionOnActivation", SvgIcon.FromBytes(Resources.GrafcetActionOnActivation));
            AddImage(projectTreeImageList, "GrafcetActionOnDeactivation", SvgIcon.FromBytes(Resources.GrafcetActionOnDeactivation));
            AddImage(projectTreeImageList, "GrafcetActionOnEvent", SvgIcon.FromBytes(Resources.GrafcetActionOnEvent));
            AddImage(projectTreeImageList, "GrafcetActionConditional", SvgIcon.FromBytes(Resources.GrafcetActionConditional));
            AddImage(projectTreeImageList, "GrafcetActionForcingOrder", SvgIcon.FromBytes(Resources.GrafcetActionForcingOrder));

            // GRAFCET steps and logic each have their own resource, so initial, enclosing, macro
            // and task steps look different.
            AddImage(projectTreeImageList, "GrafcetAnd", SvgIcon.FromBytes(Resources.GrafcetAnd));
            AddImage(projectTreeImageList, "GrafcetEnclosingStep", SvgIcon.FromBytes(Resources.GrafcetEnclosingStep));
            AddImage(projectTreeImageList, "GrafcetInitialEnclosingStep", SvgIcon.FromBytes(Resources.GrafcetInitialEnclosingStep));
            AddImage(projectTreeImageList, "GrafcetInitialStep", SvgIcon.FromBytes(Resources.GrafcetInitialStep));
            AddImage(projectTreeImageList, "GrafcetJump", SvgIcon.FromBytes(Resources.GrafcetJump));
            AddImage(projectTreeImageList, "GrafcetOr", SvgIcon.FromBytes(Resources.GrafcetOr));
            AddImage(projectTreeImageList, "GrafcetRegularStep", SvgIcon.FromBytes(Resources.GrafcetRegularStep));
            AddImage(projectTreeImageList, "GrafcetMacroStep", SvgIcon.FromBytes(Resources.GrafcetMacroStep));
            AddImage(projectTreeImageList, "GrafcetTaskStep", SvgIcon.FromBytes(Resources.GrafcetTaskStep));

            // 'GrafcetTransition' uses a GRAFCET resource, not UmlTransition.
            AddImage(projectTreeImageList, "GrafcetTransition", SvgIcon.FromBytes(Resources.GrafcetTransition));

            //Roadmap
            AddImage(projectTreeImageList, "Roadmap", SvgIcon.FromBytes(Resources.Roadmap1));
            // Roadmap partitions, labels and milestones each have their own resource; 'Roadmap'
            // just above uses Roadmap1.
            AddImage(projectTreeImageList, "RoadmapPartition", SvgIcon.FromBytes(Resources.RoadmapPartition));
            AddImage(projectTreeImageList, "RoadmapLabel", SvgIcon.FromBytes(Resources.RoadmapLabel));
            AddImage(projectTreeImageList, "RoadmapMilestone", SvgIcon.FromBytes(Resources.RoadmapMilestone));

            //User Story
            AddImage(projectTreeImageList, "UserStory", SvgIcon.FromBytes(Resources.UserStory));
            // 'EpicUserStory' maps to UserStoryEpic, reversing word order between key and
            // resource.
            AddImage(projectTreeImageList, "EpicUserStory", SvgIcon.FromBytes(Resources.UserStoryEpic));
            AddImage(projectTreeImageList, "Sprint", SvgIcon.FromBytes(Resources.UserStorySprint));

            //Layer Diagram
            AddImage(projectTreeImageList, "Brace", SvgIcon.FromBytes(Resources.Brace));
            // Layer-diagram names are plain words; 'Component' falls back to the generic rectangle
            // and 'Dependency' to a directed line.
            AddImage(projectTreeImageList, "Component", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "Group", SvgIcon.FromBytes(Resources.LayerDiagramGroup));
            AddImage(projectTreeImageList, "Layer", SvgIcon.FromBytes(Resources.Layer));
            AddImage(projectTreeImageList, "Tier", SvgIcon.FromBytes(Resources.Tier));
            AddImage(projectTreeImageList, "Dependency", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "Responsibility", SvgIcon.FromBytes(Resources.LayerDiagramResponsibility));

            //Deployment Diagram
            AddImage(projectTreeImageList, "CellPhone", SvgIcon.FromBytes(Resources.Cellphone));
            // Deployment hardware keys are plain nouns; 'Notebook' maps to Laptop, and
            // 'SmartPhone' here is a different key from 'UISmartphone' in the UI group.
            AddImage(projectTreeImageList, "Cloud", SvgIcon.FromBytes(Resources.Cloud));
            AddImage(projectTreeImageList, "Cluster", SvgIcon.FromBytes(Resources.Cluster));
            AddImage(projectTreeImageList, "Computer", SvgIcon.FromBytes(Resources.Computer));
            AddImage(projectTreeImageList, "Database", SvgIcon.FromBytes(Resources.Database));
            AddImage(projectTreeImageList, "Firewall", SvgIcon.FromBytes(Resources.Firewall));
            AddImage(projectTreeImageList, "Internet", SvgIcon.FromBytes(Resources.Internet));
            AddImage(projectTreeImageList, "Notebook", SvgIcon.FromBytes(Resources.Laptop));
            AddImage(projectTreeImageList, "Printer", SvgIcon.FromBytes(Resources.Printer));
            AddImage(projectTreeImageList, "Router", SvgIcon.FromBytes(Resources.Router));
            AddImage(projectTreeImageList, "Server", SvgIcon.FromBytes(Resources.Server));
            AddImage(projectTreeImageList, "SmartPhone", SvgIcon.FromBytes(Resources.Smartphone));
            AddImage(projectTreeImageList, "Switch", SvgIcon.FromBytes(Resources.Switch));
            AddImage(projectTreeImageList, "Tablet", SvgIcon.FromBytes(Resources.Tablet));
            AddImage(projectTreeImageList, "User", SvgIcon.FromBytes(Resources.User));
            AddImage(projectTreeImageList, "WifiRouter", SvgIcon.FromBytes(Resources.WifiRouter));

            //Decision Table Diagram
            AddImage(projectTreeImageList, "DecisionTableElement", SvgIcon.FromBytes(Resources.DecisionTable1));

            //Fault Tree Analysis
            AddImage(projectTreeImageList, "FaultTreeAnalysis.AndGate", SvgIcon.FromBytes(Resources.FtaAndGate));
            // Fault-tree names use a 'FaultTreeAnalysis.' prefix; all have Fta resources except
            // 'FaultTreeAnalysis.IntermediateEvent', which falls back to the generic rectangle.
            AddImage(projectTreeImageList, "FaultTreeAnalysis.OrGate", SvgIcon.FromBytes(Resources.FtaOrGate));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.PriorityAndGate", SvgIcon.FromBytes(Resources.FtaPriorityAndGate));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.ExclusiveOrGate", SvgIcon.FromBytes(Resources.FtaExclusiveOrGate));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.TransferIn", SvgIcon.FromBytes(Resources.FtaTransferIn));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.TransferOut", SvgIcon.FromBytes(Resources.FtaTransferOut));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.UndevelopedEvent", SvgIcon.FromBytes(Resources.FtaUndevelopedEvent));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.ExternalEvent", SvgIcon.FromBytes(Resources.FtaExternalEvent));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.ConditioningEvent", SvgIcon.FromBytes(Resources.FtaConditioningEvent));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.BasicEvent", SvgIcon.FromBytes(Resources.FtaBasicEvent));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.InhibitGate", SvgIcon.FromBytes(Resources.FtaInhibitGate));
            AddImage(projectTreeImageList, "FaultTreeAnalysis.IntermediateEvent", SvgIcon.FromBytes(Resources.GenericRectangularElement));

            //NSD
            AddImage(projectTreeImageList, "NsdConcurrent", SvgIcon.FromBytes(Resources.NSConcurrent));
            // Nassi-Shneiderman keys use 'Nsd' while their resources use an 'NS' prefix.
            AddImage(projectTreeImageList, "NsdCondition", SvgIcon.FromBytes(Resources.NSCondition));
            AddImage(projectTreeImageList, "NsdFunction", SvgIcon.FromBytes(Resources.NSFunction));
            AddImage(projectTreeImageList, "NsdLoop", SvgIcon.FromBytes(Resources.NSLoop));

            //ORG
            AddImage(projectTreeImageList, "OrgRole", SvgIcon.FromBytes(Resources.OrgRole));

            //ORM
            AddImage(projectTreeImageList, "OrmConstraintConnector", SvgIcon.FromBytes(Resources.DashedLine));
            // ORM constraints mostly reuse circles from other notations: the disjunctive mandatory
            // constraint takes UmlFinalState and the mandatory constraint UmlInitialState.
            AddImage(projectTreeImageList, "OrmDisjunctiveMandatoryConstraint", SvgIcon.FromBytes(Resources.UmlFinalState));
            AddImage(projectTreeImageList, "OrmEntity", SvgIcon.FromBytes(Resources.Ellipse));
            AddImage(projectTreeImageList, "OrmEqualityConstraint", SvgIcon.FromBytes(Resources.GenericLine));
            // 'OrmExclusionConstraint' and 'OrmXorConstraint' share UmlFlowFinal, so the two look
            // alike.
            AddImage(projectTreeImageList, "OrmExclusionConstraint", SvgIcon.FromBytes(Resources.UmlFlowFinal));
            // External ORM constraints use letter-in-circle resources named after the constraint,
            // e.g. CircleU for uniqueness.
            AddImage(projectTreeImageList, "OrmExternalEqualityConstraint", SvgIcon.FromBytes(Resources.CircleEquality));
            AddImage(projectTreeImageList, "OrmExternalPrimaryConstraint", SvgIcon.FromBytes(Resources.CircleP));
            AddImage(projectTreeImageList, "OrmExternalSubsetConstraint", SvgIcon.FromBytes(Resources.CircleSubset));
            AddImage(projectTreeImageList, "OrmExternalUniquenessConstraint", SvgIcon.FromBytes(Resources.CircleU));
            AddImage(projectTreeImageList, "OrmIndexAnnotation", SvgIcon.FromBytes(Resources.CircleI));
            AddImage(projectTreeImageList, "OrmMandatoryConstraint", SvgIcon.FromBytes(Resources.UmlInitialState));
            AddImage(projectTreeImageList, "OrmObjectifier", SvgIcon.FromBytes(Resources.RoundedRectangle));
            AddImage(projectTreeImageList, "OrmPredicate", SvgIcon.FromBytes(Resources.OrmPredicate));
            // 'OrmPredicate' and 'OrmPredicatePart' share OrmPredicate.
            AddImage(projectTreeImageList, "OrmPredicatePart", SvgIcon.FromBytes(Resources.OrmPredicate));
            AddImage(projectTreeImageList, "OrmRoleConnector", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "OrmSubsetConstraint", SvgIcon.FromBytes(Resources.Flow));
            AddImage(projectTreeImageList, "OrmSubtypeConstraint", SvgIcon.FromBytes(Resources.Flow));
            AddImage(projectTreeImageList, "OrmValue", SvgIcon.FromBytes(Resources.UmlCollaboration));
            AddImage(projectTreeImageList, "OrmXorConstraint", SvgIcon.FromBytes(Resources.UmlFlowFinal));

            //UPN
            AddImage(projectTreeImageList, "UpnProcess", SvgIcon.FromBytes(Resources.UpnProcess));
            // UPN flows reuse Flow and resources reuse the Person picture.
            AddImage(projectTreeImageList, "UpnFlow", SvgIcon.FromBytes(Resources.Flow));
            AddImage(projectTreeImageList, "UpnResource", SvgIcon.FromBytes(Resources.Person));

            //DMN
            AddImage(projectTreeImageList, "DmnAuthorityRequirement", SvgIcon.FromBytes(Resources.AuthorityRequirement));
            // DMN decisions and decision services share the generic rectangle, input data reuses
            // the flowchart start-end symbol and knowledge sources reuse FlowchartDocument.
            AddImage(projectTreeImageList, "DmnBusinessKnowledgeModel", SvgIcon.FromBytes(Resources.BusinessKnowledgeModel));
            AddImage(projectTreeImageList, "DmnDecision", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "DmnDecisionService", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "DmnInformationRequirement", SvgIcon.FromBytes(Resources.Flow));
            AddImage(projectTreeImageList, "DmnInputData", SvgIcon.FromBytes(Resources.FlowchartStartEndSymbol));
            AddImage(projectTreeImageList, "DmnKnowledgeRequirement", SvgIcon.FromBytes(Resources.UmlDependency));
            AddImage(projectTreeImageList, "DmnKnowledgeSource", SvgIcon.FromBytes(Resources.FlowchartDocument));

            //AUTOSAR
            AddImage(projectTreeImageList, "AsAtomicSoftwareComponent", SvgIcon.FromBytes(Resources.AutosarComponent));
            // AUTOSAR names use an 'As' prefix; 'AsComponent' and 'AsAtomicSoftwareComponent'
            // share AutosarComponent.
            AddImage(projectTreeImageList, "AsClientServerPort", SvgIcon.FromBytes(Resources.AutosarClientServerPort));
            // Communication clusters, bus connections and connectors all take the generic line.
            AddImage(projectTreeImageList, "AsCommunicationCluster", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "AsComponent", SvgIcon.FromBytes(Resources.AutosarComponent));
            AddImage(projectTreeImageList, "AsComposition", SvgIcon.FromBytes(Resources.AutosarComposition));
            AddImage(projectTreeImageList, "AsConnectionToBus", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "AsConnector", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "AsEcuInstance", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "AsEcuPort", SvgIcon.FromBytes(Resources.UmlPort));

            // 'AsInterfaceConnector' uses DashedLine, a resource shared with ORM, IDEF3 and SysML
            // annotation links.
            AddImage(projectTreeImageList, "AsInterfaceConnector", SvgIcon.FromBytes(Resources.DashedLine));
            // 'AsInterRunnableVariable' shares AutosarRunnableEntity with 'AsRunnableEntity'.
            AddImage(projectTreeImageList, "AsInterRunnableVariable", SvgIcon.FromBytes(Resources.AutosarRunnableEntity));
            AddImage(projectTreeImageList, "AsModeSwitchPort", SvgIcon.FromBytes(Resources.AutosarModeSwitchPort));
            AddImage(projectTreeImageList, "AsNvDataPort", SvgIcon.FromBytes(Resources.AutosarNvDataPort));
            AddImage(projectTreeImageList, "AsParameterPort", SvgIcon.FromBytes(Resources.AutosarParameterPort));
            // 'AsPort' and 'AsEcuPort' share UmlPort; the resource AutosarSenderREceiverPort keeps
            // its unusual capitals.
            AddImage(projectTreeImageList, "AsPort", SvgIcon.FromBytes(Resources.UmlPort));
            AddImage(projectTreeImageList, "AsRunnableEntity", SvgIcon.FromBytes(Resources.AutosarRunnableEntity));
            AddImage(projectTreeImageList, "AsSenderReceiverPort", SvgIcon.FromBytes(Resources.AutosarSenderREceiverPort));
            AddImage(projectTreeImageList, "AsSensorActuatorComponent", SvgIcon.FromBytes(Resources.AutosarSensorActuator));
            AddImage(projectTreeImageList, "AsServiceComponent", SvgIcon.FromBytes(Resources.UmlComponent));
            AddImage(projectTreeImageList, "AsTriggerPort", SvgIcon.FromBytes(Resources.AutosarTriggerPort));

            //Petri Net
            AddImage(projectTreeImageList, "PnArc", SvgIcon.FromBytes(Resources.UmlEntryPoint));
            // Petri-net names reuse UML and flow pictures: 'PnPlace' shows UmlFork, 'PnTransition'
            // shows Flow.
            AddImage(projectTreeImageList, "PnPlace", SvgIcon.FromBytes(Resources.UmlFork));
            AddImage(projectTreeImageList, "PnTransition", SvgIcon.FromBytes(Resources.Flow));

            //CEG
            AddImage(projectTreeImageList, "CegNode", SvgIcon.FromBytes(Resources.UmlEntryPoint));
            // Cause-effect graph names reuse the entry-point circle and the generic line.
            AddImage(projectTreeImageList, "CegConnector", SvgIcon.FromBytes(Resources.GenericLine));

            //Infographic
            AddImage(projectTreeImageList, "ChartLegend", SvgIcon.FromBytes(Resources.ChartLegend));
            // 'Pyramid', 'PyramidSegment' and 'PieSegment' share Triangle, while 'PyramidLevel'
            // uses Trapezium; 'Block' and 'ContainerBlock' share Rectangle.
            AddImage(projectTreeImageList, "Pyramid", SvgIcon.FromBytes(Resources.Triangle));
            AddImage(projectTreeImageList, "PyramidSegment", SvgIcon.FromBytes(Resources.Triangle));
            AddImage(projectTreeImageList, "PyramidLevel", SvgIcon.FromBytes(Resources.Trapezium));
            AddImage(projectTreeImageList, "PieCycle", SvgIcon.FromBytes(Resources.PieChart));
            AddImage(projectTreeImageList, "Block", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "ContainerBlock", SvgIcon.FromBytes(Resources.Rectangle));
            // 'Timeline' reuses List, the picture of 'Infographic.ListPath', and 'Cycle' reuses
            // CircleList.
            AddImage(projectTreeImageList, "Timeline", SvgIcon.FromBytes(Resources.List));
            AddImage(projectTreeImageList, "TimelineEvent", SvgIcon.FromBytes(Resources.UmlEntryPoint));
            AddImage(projectTreeImageList, "PieSegment", SvgIcon.FromBytes(Resources.Triangle));
            AddImage(projectTreeImageList, "Cycle", SvgIcon.FromBytes(Resources.CircleList));

            //TED
            AddImage(projectTreeImageList, "TedTask", SvgIcon.FromBytes(Resources.ShortTask));

            //CD
            AddImage(projectTreeImageList, "CdTable", SvgIcon.FromBytes(Resources.Table));
            // These names use a 'Cd' prefix and reuse generic shapes: 'CdAiProcessor' a rounded
            // rectangle, 'CdValue' the flowchart_process resource and 'CdFunction' a hexagon.
            AddImage(projectTreeImageList, "CdAiProcessor", SvgIcon.FromBytes(Resources.RoundedRectangle));
            AddImage(projectTreeImageList, "CdValue", SvgIcon.FromBytes(Resources.flowchart_process));
            AddImage(projectTreeImageList, "CdConnector", SvgIcon.FromBytes(Resources.Flow));
            AddImage(projectTreeImageList, "CdFunction", SvgIcon.FromBytes(Resources.Hexagon));

            //IDEF3
            AddImage(projectTreeImageList, "Idef3UnitOfBehavior", SvgIcon.FromBytes(Resources.Idef3Uob));
            // IDEF3 junction keys spell out the type, e.g. 'Idef3SyncAndJunction', while the
            // resources are shorter names such as Idef3AndSync.
            AddImage(projectTreeImageList, "Idef3ReferentContinue", SvgIcon.FromBytes(Resources.Idef3ReferentContinue));
            AddImage(projectTreeImageList, "Idef3ReferentWait", SvgIcon.FromBytes(Resources.Idef3ReferentWait));
            AddImage(projectTreeImageList, "Idef3OrJunction", SvgIcon.FromBytes(Resources.Idef3Or));
            AddImage(projectTreeImageList, "Idef3XorJunction", SvgIcon.FromBytes(Resources.Idef3Xor));
            AddImage(projectTreeImageList, "Idef3AndJunction", SvgIcon.FromBytes(Resources.Idef3And));
            AddImage(projectTreeImageList, "Idef3SyncAndJunction", SvgIcon.FromBytes(Resources.Idef3AndSync));
            AddImage(projectTreeImageList, "Idef3SyncOrJunction", SvgIcon.FromBytes(Resources.Idef3OrSync));

            // 'Idef3RelationalLink' uses DashedLine; the constrained precedence links differ only
            // by their end markers.
            AddImage(projectTreeImageList, "Idef3RelationalLink", SvgIcon.FromBytes(Resources.DashedLine));
            AddImage(projectTreeImageList, "Idef3PrecedenceLink", SvgIcon.FromBytes(Resources.Idef3PrecedenceLink));
            AddImage(projectTreeImageList, "Idef3GeneralConstrainedPrecedenceLink", SvgIcon.FromBytes(Resources.Idef3PrecedenceLinkSquare));
            AddImage(projectTreeImageList, "Idef3DirectionConstrainedPrecedenceLink", SvgIcon.FromBytes(Resources.Idef3PrecedenceLinkRight));
            AddImage(projectTreeImageList, "Idef3ReverseConstrainedPrecedenceLink", SvgIcon.FromBytes(Resources.Idef3PrecedenceLinkLeft));
            AddImage(projectTreeImageList, "Idef3BothConstrainedPrecedenceLink", SvgIcon.FromBytes(Resources.Idef3PrecedenceLinkDiamond));
            AddImage(projectTreeImageList, "Idef3Note", SvgIcon.FromBytes(Resources.Idef3Note));
            AddImage(projectTreeImageList, "Idef3ObjectState", SvgIcon.FromBytes(Resources.Idef3ObjectState));
            AddImage(projectTreeImageList, "Idef3IndividualObjectState", SvgIcon.FromBytes(Resources.Idef3Individual));

            // Object junctions have their own resources; 'Idef3WeakTransitionLink' reuses the
            // plain precedence-link picture.
            AddImage(projectTreeImageList, "Idef3AndObjJunction", SvgIcon.FromBytes(Resources.Idef3AndObj));
            AddImage(projectTreeImageList, "Idef3OrObjJunction", SvgIcon.FromBytes(Resources.Idef3OrObj));
            AddImage(projectTreeImageList, "Idef3XorObjJunction", SvgIcon.FromBytes(Resources.Idef3XorObj));
            AddImage(projectTreeImageList, "Idef3RelationSymbol", SvgIcon.FromBytes(Resources.RoundedRectangle));
            AddImage(projectTreeImageList, "Idef3StrongTransitionLink", SvgIcon.FromBytes(Resources.Idef3StrongTransitionLink));
            AddImage(projectTreeImageList, "Idef3WeakTransitionLink", SvgIcon.FromBytes(Resources.Idef3PrecedenceLink));
            AddImage(projectTreeImageList, "Idef3ConnectingLine", SvgIcon.FromBytes(Resources.GenericLine));
            AddImage(projectTreeImageList, "Idef3SecondOrderRelation", SvgIcon.FromBytes(Resources.Idef3Relation));
            AddImage(projectTreeImageList, "Idef3DirectedConnectingLine", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "Idef3ConnectingNode", SvgIcon.FromBytes(Resources.UmlEntryPoint));

            //Graphic Organizers
            AddImage(projectTreeImageList, "Effect", SvgIcon.FromBytes(Resources.Triangle));
            // 'Effect' and 'Option' reuse Triangle and Rectangle.
            AddImage(projectTreeImageList, "Option", SvgIcon.FromBytes(Resources.Rectangle));

            //Circuit Diagram            
            AddImage(projectTreeImageList, "Wire", SvgIcon.FromBytes(Resources.Flow));
            // Circuit keys are plain component names such as 'Resistor'; most map to a 'Circuit'
            // resource, while 'Wire' reuses Flow.
            AddImage(projectTreeImageList, "Inductor", SvgIcon.FromBytes(Resources.CircuitInductor));
            AddImage(projectTreeImageList, "AndGate", SvgIcon.FromBytes(Resources.CircuitAndGate));
            AddImage(projectTreeImageList, "NandGate", SvgIcon.FromBytes(Resources.CircuitNandGate));
            AddImage(projectTreeImageList, "OrGate", SvgIcon.FromBytes(Resources.CircuitOrGate));
            AddImage(projectTreeImageList, "NorGate", SvgIcon.FromBytes(Resources.CircuitNorGate));
            AddImage(projectTreeImageList, "XorGate", SvgIcon.FromBytes(Resources.CircuitXorGate));
            AddImage(projectTreeImageList, "XnorGate", SvgIcon.FromBytes(Resources.CircuitXnorGate));
            AddImage(projectTreeImageList, "Diode", SvgIcon.FromBytes(Resources.CircuitDiode));
            AddImage(projectTreeImageList, "NotGate", SvgIcon.FromBytes(Resources.CircuitNotGate));
            AddImage(projectTreeImageList, "Buffer", SvgIcon.FromBytes(Resources.CircuitBuffer));
            AddImage(projectTreeImageList, "Resistor", SvgIcon.FromBytes(Resources.CircuitResistor));
            AddImage(projectTreeImageList, "ACVoltageSource", SvgIcon.FromBytes(Resources.CircuitACVoltageSource));
            AddImage(projectTreeImageList, "DCVoltageSource", SvgIcon.FromBytes(Resources.CircuitDCVoltageSource));
            AddImage(projectTreeImageList, "ControlledDCVoltageSource", SvgIcon.FromBytes(Resources.CircuitControlledDCVoltageSource));
            AddImage(projectTreeImageList, "CurrentSource", SvgIcon.FromBytes(Resources.CircuitCurrentSource));
            AddImage(projectTreeImageList, "ControlledCurrentSource", SvgIcon.FromBytes(Resources.CircuitControlledCurrentSource));
            AddImage(projectTreeImageList, "BridgeRectifier", SvgIcon.FromBytes(Resources.CircuitBridgeRectifier));
            // 'DCBattery' maps to CircuitCell, and the resource names CircuitAmtermeter and
            // CircuitAntenae must be used as written.
            AddImage(projectTreeImageList, "DCBattery", SvgIcon.FromBytes(Resources.CircuitCell));
            AddImage(projectTreeImageList, "Capacitor", SvgIcon.FromBytes(Resources.CircuitCapacitor));
            AddImage(projectTreeImageList, "Voltmeter", SvgIcon.FromBytes(Resources.CircuitVoltmeter));
            AddImage(projectTreeImageList, "Ammeter", SvgIcon.FromBytes(Resources.CircuitAmtermeter));
            AddImage(projectTreeImageList, "Galvanometer", SvgIcon.FromBytes(Resources.CircuitGalvanometer));
            AddImage(projectTreeImageList, "Ohmmeter", SvgIcon.FromBytes(Resources.CircuitOhmmeter));
            AddImage(projectTreeImageList, "Oscilloscope", SvgIcon.FromBytes(Resources.CircuitOscilloscope));
            AddImage(projectTreeImageList, "Fuse", SvgIcon.FromBytes(Resources.CircuitFuse));
            AddImage(projectTreeImageList, "SolarCell", SvgIcon.FromBytes(Resources.CircuitSolarCell));
            // 'Lamp' uses CircuitLamp2 and 'LightingLamp' uses CircuitLamp.
            AddImage(projectTreeImageList, "Lamp", SvgIcon.FromBytes(Resources.CircuitLamp2));
            AddImage(projectTreeImageList, "LightingLamp", SvgIcon.FromBytes(Resources.CircuitLamp));
            AddImage(projectTreeImageList, "Heater", SvgIcon.FromBytes(Resources.CircuitHeater));
            AddImage(projectTreeImageList, "Motor", SvgIcon.FromBytes(Resources.CircuitMotor));
            AddImage(projectTreeImageList, "Bell", SvgIcon.FromBytes(Resources.CircuitBell));
            AddImage(projectTreeImageList, "Buzzer", SvgIcon.FromBytes(Resources.CircuitBuzzer));
            AddImage(projectTreeImageList, "PushToMakeSwitch", SvgIcon.FromBytes(Resources.CircuitPushToMake));
            AddImage(projectTreeImageList, "PushToBreakSwitch", SvgIcon.FromBytes(Resources.CircuitPushToBreak));
            AddImage(projectTreeImageList, "SPSTSwitch", SvgIcon.FromBytes(Resources.CircuitSpst));
            AddImage(projectTreeImageList, "SPDT2WaySwitch", SvgIcon.FromBytes(Resources.CircuitSpdt));
            // 'Relay' and the eight transistor keys below it fall back to Rectangle, so these nine
            // circuit parts share one picture.
            AddImage(projectTreeImageList, "Relay", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "Rheostat", SvgIcon.FromBytes(Resources.CircuitRheostat));
            AddImage(projectTreeImageList, "TransistorNpn", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "TransistorPnp", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "TransistorJfetPChannel", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "TransistorJfetNChannel", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "TransistorMosfetNChannelDep", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "TransistorMosfetPChannelDep", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "TransistorMosfetNChannelEnh", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "TransistorMosfetPChannelEnh", SvgIcon.FromBytes(Resources.Rectangle));
            AddImage(projectTreeImageList, "Microphone", SvgIcon.FromBytes(Resources.CircuitMicrophone));
            AddImage(projectTreeImageList, "Earphone", SvgIcon.FromBytes(Resources.CircuitEarphone));
            AddImage(projectTreeImageList, "Loudspeaker", SvgIcon.FromBytes(Resources.CircuitSpeaker));
            AddImage(projectTreeImageList, "Amplifier", SvgIcon.FromBytes(Resources.CircuitAmplifier));
            AddImage(projectTreeImageList, "LED", SvgIcon.FromBytes(Resources.CircuitLed));
            AddImage(projectTreeImageList, "Potentiometer", SvgIcon.FromBytes(Resources.CircuitPotentiometer));
            AddImage(projectTreeImageList, "PresetVariableResistor", SvgIcon.FromBytes(Resources.CircuitPreset));
            AddImage(projectTreeImageList, "Thermistor", SvgIcon.FromBytes(Resources.CircuitThermistor));
            AddImage(projectTreeImageList, "TrimmerCapacitor", SvgIcon.FromBytes(Resources.CircuitTrimmerCapacitor));
            AddImage(projectTreeImageList, "PiezoTransducer", SvgIcon.FromBytes(Resources.CircuitPiezoTransducer));
            AddImage(projectTreeImageList, "Ground", SvgIcon.FromBytes(Resources.CircuitGround));
            AddImage(projectTreeImageList, "Antenna", SvgIcon.FromBytes(Resources.CircuitAntenae));
            AddImage(projectTreeImageList, "PhotoDiode", SvgIcon.FromBytes(Resources.CircuitPhotoDiode));
            AddImage(projectTreeImageList, "VariableCapacitor", SvgIcon.FromBytes(Resources.CircuitVariableCapacitor));
            AddImage(projectTreeImageList, "SchottkyDiode", SvgIcon.FromBytes(Resources.CircuitSchottkyDiode));
            AddImage(projectTreeImageList, "TunnelDiode", SvgIcon.FromBytes(Resources.CircuitTunnelDiode));
            AddImage(projectTreeImageList, "ZenerDiode", SvgIcon.FromBytes(Resources.CircuitZenerDiode));


            //SysML
            AddImage(projectTreeImageList, "SysMLComment", SvgIcon.FromBytes(Resources.UmlComment));
            // SysML names in this block use the 'SysML' prefix; 'SysMLComment' shares UmlComment
            // with 'UmlComment'.
            AddImage(projectTreeImageList, "SysMLDocumentation", SvgIcon.FromBytes(Resources.SysMLDocumentation));
            AddImage(projectTreeImageList, "SysMLTextualRepresentation", SvgIcon.FromBytes(Resources.SysMLTextRepresentation));
            AddImage(projectTreeImageList, "SysMLAnnotationLink", SvgIcon.FromBytes(Resources.DashedLine));
            AddImage(projectTreeImageList, "SysMLAction", SvgIcon.FromBytes(Resources.UmlAction));
            // Usage and definition pairs follow one pattern: '…Usage' keys mostly map to
            // SysMLUsageNode and '…Definition' keys to SysMLDefinitionNode.
            AddImage(projectTreeImageList, "SysMLActionDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLPerformActionUsage", SvgIcon.FromBytes(Resources.UmlAction));
            AddImage(projectTreeImageList, "SysMLStartNode", SvgIcon.FromBytes(Resources.UmlInitialState));
            AddImage(projectTreeImageList, "SysMLDecisionNode", SvgIcon.FromBytes(Resources.UmlDecision));
            AddImage(projectTreeImageList, "SysMLMergeNode", SvgIcon.FromBytes(Resources.UmlMerge));
            AddImage(projectTreeImageList, "SysMLForkNode", SvgIcon.FromBytes(Resources.UmlFork));
            AddImage(projectTreeImageList, "SysMLJoinNode", SvgIcon.FromBytes(Resources.UmlJoin));
            // Loop, if-then and assignment actions fall back to the generic rectangle.
            AddImage(projectTreeImageList, "SysMLWhileLoopActionUsage", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SysMLForLoopActionUsage", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SysMLIfThenAction", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SysMLSendActionUsage", SvgIcon.FromBytes(Resources.UmlSignalSend));
            AddImage(projectTreeImageList, "SysMLAcceptActionUsage", SvgIcon.FromBytes(Resources.UmlSignalReceived));
            AddImage(projectTreeImageList, "SysMLAssignmentActionUsage", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SysMLDoneNode", SvgIcon.FromBytes(Resources.UmlFinalState));
            AddImage(projectTreeImageList, "SysMLParameter", SvgIcon.FromBytes(Resources.UmlActivityParameter));
            AddImage(projectTreeImageList, "SysMLBindingConnectorAsUsage", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLCalculationUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLCalculationDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLConstraintUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLConstraintDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLFlowConnection", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLSuccessionAsUsage", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLActorMembership", SvgIcon.FromBytes(Resources.UmlActor));
            AddImage(projectTreeImageList, "SysMLUseCaseUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLUseCaseDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLIncludeUseCaseRelationship", SvgIcon.FromBytes(Resources.UmlInclude));
            AddImage(projectTreeImageList, "SysMLStakeholderMembership", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SysMLPackage", SvgIcon.FromBytes(Resources.UmlPackage));
            AddImage(projectTreeImageList, "SysMLImportedPackage", SvgIcon.FromBytes(Resources.UmlPackage));
            AddImage(projectTreeImageList, "SysMLAttributeUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLAttributeDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            // Enumeration usage reuses UmlEnumeration, and its definition uses SysMLDefinition,
            // not SysMLDefinitionNode.
            AddImage(projectTreeImageList, "SysMLEnumerationUsage", SvgIcon.FromBytes(Resources.UmlEnumeration));
            AddImage(projectTreeImageList, "SysMLEnumerationDefinition", SvgIcon.FromBytes(Resources.SysMLDefinition));
            AddImage(projectTreeImageList, "SysMLOccurrenceUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLOccurrenceDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLItemUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLItemDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLPartUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLPartDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            // Port usage and definition both use UmlPort.
            AddImage(projectTreeImageList, "SysMLPortUsage", SvgIcon.FromBytes(Resources.UmlPort));
            AddImage(projectTreeImageList, "SysMLPortDefinition", SvgIcon.FromBytes(Resources.UmlPort));
            AddImage(projectTreeImageList, "SysMLConnectionUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLConnectionDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLInterfaceUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLInterfaceDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLAllocationUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLAllocationDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLTerminateNode", SvgIcon.FromBytes(Resources.UmlFlowFinal));
            AddImage(projectTreeImageList, "SysMLStateUsage", SvgIcon.FromBytes(Resources.UmlState));
            AddImage(projectTreeImageList, "SysMLStateDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLRequirementUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLRequirementDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLAnalysisCaseUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLAnalysisCaseDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLVerificationCaseUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            // This verification definition key starts with 'Concrete', unlike the other SysML
            // names.
            AddImage(projectTreeImageList, "ConcreteSysMLVerificationDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLViewUsage", SvgIcon.FromBytes(Resources.UmlAction));
            AddImage(projectTreeImageList, "SysMLViewDefinition", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SysMLViewpointUsage", SvgIcon.FromBytes(Resources.GenericRectangularElement));
            AddImage(projectTreeImageList, "SysMLConcernUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            // SysML relationship names start here, reusing UML lines: feature membership uses
            // UmlAggregation and subclassification and subsetting use UmlGeneralization.
            AddImage(projectTreeImageList, "SysMLFeatureMembership", SvgIcon.FromBytes(Resources.UmlAggregation));
            AddImage(projectTreeImageList, "SysMLTransitionUsage", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLDependency", SvgIcon.FromBytes(Resources.UmlDependency));
            AddImage(projectTreeImageList, "SysMLSubclassification", SvgIcon.FromBytes(Resources.UmlGeneralization));
            AddImage(projectTreeImageList, "SysMLDefinitionRelationship", SvgIcon.FromBytes(Resources.SysMLDefinition));
            AddImage(projectTreeImageList, "SysMLRedefinition", SvgIcon.FromBytes(Resources.SysMLRedefinition));
            AddImage(projectTreeImageList, "SysMLReferenceSubsetting", SvgIcon.FromBytes(Resources.SysMLReference));
            AddImage(projectTreeImageList, "SysMLSubsetting", SvgIcon.FromBytes(Resources.UmlGeneralization));
            AddImage(projectTreeImageList, "SysMLVerify", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLMembership", SvgIcon.FromBytes(Resources.UmlContainment));
            AddImage(projectTreeImageList, "SysMLCausation", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLExposeRelationship", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLImport", SvgIcon.FromBytes(Resources.UmlImport));
            // 'SysMLNaryDot' and 'SysMLProxy' both reuse UmlInitialState.
            AddImage(projectTreeImageList, "SysMLNaryDot", SvgIcon.FromBytes(Resources.UmlInitialState));
            AddImage(projectTreeImageList, "SysMLPortionRelationship", SvgIcon.FromBytes(Resources.SysMLPortion));
            AddImage(projectTreeImageList, "SysMLUsageRelationship", SvgIcon.FromBytes(Resources.GenericDirectedLine));
            AddImage(projectTreeImageList, "SysMLProxy", SvgIcon.FromBytes(Resources.UmlInitialState));
            AddImage(projectTreeImageList, "SysMLMetadataDefinition", SvgIcon.FromBytes(Resources.SysMLDefinitionNode));
            AddImage(projectTreeImageList, "SysMLMetadataUsage", SvgIcon.FromBytes(Resources.SysMLUsageNode));
            AddImage(projectTreeImageList, "SysMLExhibitStateUsage", SvgIcon.FromBytes(Resources.UmlState));
            AddImage(projectTreeImageList, "SysMLMessage", SvgIcon.FromBytes(Resources.UmlMessage));
            // Last entry; 'SysMLEventOccurrence' maps to the resource named UmlDestroy, unlike the
            // 'UmlDestroy' key.
            AddImage(projectTreeImageList, "SysMLEventOccurrence", SvgIcon.FromBytes(Resources.UmlDestroy));
        }

        /// <summary>
        /// Single point through which every named entry passes, so a change here applies to all of
        /// them.
        /// </summary>
        private static void AddImage(AnyImageList list, string name, AnyImage image)
        {
            // Forwards to the list's two-argument AddImage; how a repeated name is handled is up
            // to AnyImageList.
            list.AddImage(name, image);
        }
    }
}
