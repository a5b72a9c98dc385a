/*
 * Builds one shared registry that maps diagram item types to a default display name and to an id
 * format pattern. The first read of Instance creates the object under a lock. Its constructor
 * fills both dictionaries before the instance is returned, so every caller sees fully populated
 * maps. While filling the name map, it also writes each name into the DefaultName of that map's
 * ItemType key. Callers then look entries up through EntityNames and EntityIdFormats, which hand
 * out the live dictionaries rather than copies.
 */
using ElleRen.DiagramItems.Crc;
using ElleRen.DiagramItems.DataFlow;
using ElleRen.DiagramItems.ErdItems;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.DiagramItems.UserInterface;
using System;
using System.Collections.Generic;

namespace ElleRen.DiagramItems
{
    /// <summary>
    /// Holds the item-type lookup tables; the private constructor and the locked Instance getter
    /// together mean all reads of Instance yield one shared object, created the first time Instance
    /// is read.
    /// </summary>
    public class AllItems
    {
        /// <summary>
        /// Lock object used only by the Instance getter, so that two threads reading Instance at
        /// once cannot each construct their own registry.
        /// </summary>
        private static readonly object padlock = new object();
        /// <summary>
        /// Stays null until the first read of Instance; after that it is never reset, so Initialize
        /// runs at most once.
        /// </summary>
        private static AllItems instance; 

        /// <summary>
        /// Maps each item type to the name later copied into that key's DefaultName. Values need
        /// not be unique: SimpleUIObject and ContainerUIObject both map to UIObject, and
        /// UmlLifeline and UmlCommunicationLifeline both map to Lifeline.
        /// </summary>
        private Dictionary<ItemType, string> entityNames = new Dictionary<ItemType,string>();

        /// <summary>
        /// Returns the same dictionary object each time, not a copy, so an entry a caller adds or
        /// removes is seen by every other user of Instance.
        /// </summary>
        public Dictionary<ItemType, string> EntityNames
        {
            get { return entityNames; }
            private set { entityNames = value; }
        }

        /// <summary>
        /// Maps each item type to an id pattern made of a short prefix followed by ###. Patterns
        /// may repeat across types, for example REL### for both UmlRelationship and ErdRelation,
        /// and OBJ### for both UmlObject and SimpleUIObject. Like EntityNames, the getter hands out
        /// the live dictionary.
        /// </summary>
        private Dictionary<ItemType, string> entityIdFormats = new Dictionary<ItemType, string>();
        public Dictionary<ItemType, string> EntityIdFormats
        {
            get { return entityIdFormats; }
            private set { entityIdFormats = value; }
        }
        

        /// <summary>
        /// Private so that Instance is the only way to get an object; it fills both dictionaries
        /// before returning, and because it is called inside the lock in Instance no caller can see
        /// a half-filled registry.
        /// </summary>
        private AllItems()
        {
            this.Initialize();
        }

        /// <summary>
        /// Every caller gets the same object; the first call also pays for building both
        /// dictionaries.
        /// </summary>
        public static AllItems Instance
        {
            get
            {
                // The lock is taken on every read, not only the first, and covers the null check
                // and the assignment together; it does not guard later reads or changes of the
                // dictionaries themselves.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new AllItems();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Fills the name map, then copies each name into its key, then fills the id format map.
        /// The copy loop must follow all name entries, or names added later would not receive a
        /// DefaultName. Dictionary.Add throws on a key equal to one already present, so whether a
        /// type may be listed twice depends on how ItemType compares.
        /// </summary>
        private void Initialize()
        {
             // Add all entity names
            entityNames.Add(new ItemType(typeof(ConcreteUmlActivationBar),null), "ActivationBar");
            // Every key is a fresh ItemType built from the type and null; the two maps hold
            // separate key objects even for the same type.
            entityNames.Add(new ItemType(typeof(UmlActivity),null), "Activity");
            entityNames.Add(new ItemType(typeof(UmlActor),null), "Actor");
            entityNames.Add(new ItemType(typeof(UmlAttribute),null), "Attribute");
            entityNames.Add(new ItemType(typeof(UmlClass), null), "Class");
            entityNames.Add(new ItemType(typeof(UmlComment), null), "Comment");
            entityNames.Add(new ItemType(typeof(UmlCommentConnector), null), "CommentConnector");
            entityNames.Add(new ItemType(typeof(UmlComponent),null), "Component");
            entityNames.Add(new ItemType(typeof(UmlDecision), null), "Decision");
            entityNames.Add(new ItemType(typeof(UmlFinalState),null), "FinalState");
            entityNames.Add(new ItemType(typeof(UmlForkJoin), null), "ForkJoin");
            entityNames.Add(new ItemType(typeof(UmlFragment),null), "Fragment");
            entityNames.Add(new ItemType(typeof(UmlInitialState), null), "InitialState");
            entityNames.Add(new ItemType(typeof(UmlLifeline),null), "Lifeline");
            entityNames.Add(new ItemType(typeof(UmlNode),null), "Node");
            entityNames.Add(new ItemType(typeof(UmlObject), null), "Object");
            entityNames.Add(new ItemType(typeof(UmlOperation), null), "Operation");
            entityNames.Add(new ItemType(typeof(UmlPackage), null), "Package");
            entityNames.Add(new ItemType(typeof(UmlRelationship), null), "Relationship");
            entityNames.Add(new ItemType(typeof(UmlSequenceAction), null), "Action");
            entityNames.Add(new ItemType(typeof(UmlSignalReceipt), null), "SignalReceipt");
            entityNames.Add(new ItemType(typeof(UmlSignalSending), null), "SignalSend");
            entityNames.Add(new ItemType(typeof(UmlState),null),"State");
            entityNames.Add(new ItemType(typeof(UmlCompositeState),null),"CompositeState");
            entityNames.Add(new ItemType(typeof(UmlSwimlane), null), "Swimlane");
            entityNames.Add(new ItemType(typeof(UmlTransition),null), "Transition");
            entityNames.Add(new ItemType(typeof(UmlUseCase),null), "UseCase");
            entityNames.Add(new ItemType(typeof(UmlCollaboration), null), "Collaboration");

            entityNames.Add(new ItemType(typeof(ErdEntity), null), "Entity");
            entityNames.Add(new ItemType(typeof(ErdRelation), null), "Relation");

            entityNames.Add(new ItemType(typeof(SimpleUIObject), null), "UIObject");
            entityNames.Add(new ItemType(typeof(ContainerUIObject), null), "UIObject");

            entityNames.Add(new ItemType(typeof(UmlSystemBoundary), null), "System");

            entityNames.Add(new ItemType(typeof(UmlCommunicationMessage), null), "Message");
            entityNames.Add(new ItemType(typeof(UmlCommunicationLifeline), null), "Lifeline");
            entityNames.Add(new ItemType(typeof(UmlInteractionOperand), null), "InteractionOperand");
            entityNames.Add(new ItemType(typeof(CrcCard), null), "CRC_Card");
            entityNames.Add(new ItemType(typeof(UmlExtend), null), "Extend");
            entityNames.Add(new ItemType(typeof(UmlInclude), null), "Include");
            entityNames.Add(new ItemType(typeof(AbstractElementGroup), null), "Group");

            entityNames.Add(new ItemType(typeof(UmlGeneralization), null), "Generalization");

            entityNames.Add(new ItemType(typeof(UmlPart), null), "Part");
            entityNames.Add(new ItemType(typeof(UmlPort), null), "Port");

            entityNames.Add(new ItemType(typeof(DfdProcess), null), "Process");
            entityNames.Add(new ItemType(typeof(DfdDataFlow),null), "DataFlow");
            entityNames.Add(new ItemType(typeof(DfdDataStore),null), "DataStore");
            entityNames.Add(new ItemType(typeof(DfdExternal),null), "External");
            entityNames.Add(new ItemType(typeof(DfdGate),null), "Gate"); ;

            entityNames.Add(new ItemType(typeof(UmlRealization),null), "Realization");
            entityNames.Add(new ItemType(typeof(UmlDependency),null), "Dependency");
            entityNames.Add(new ItemType(typeof(UmlContainment),null), "Containment");
            entityNames.Add(new ItemType(typeof(UmlInterface),null), "Interface");
            entityNames.Add(new ItemType(typeof(UmlRequiredInterface),null), "RequiredInterface");
            entityNames.Add(new ItemType(typeof(UmlNaryAssociation),null), "Association");

            entityNames.Add(new ItemType(typeof(UmlExitPoint),null), "ExitPoint");
            entityNames.Add(new ItemType(typeof(UmlEntryPoint),null), "EntryPoint");

            // Sets default names for all items
            foreach (KeyValuePair<ItemType, string> kvp in entityNames)
            {
                // Writes the name into the key object itself, so code holding an ItemType taken
                // from EntityNames can read DefaultName directly. Only the keys stored in
                // entityNames are touched; the separately created keys in entityIdFormats are not
                // updated by this loop.
                kvp.Key.DefaultName = kvp.Value;
            }


            // Initialize all standard id formats
            entityIdFormats.Add(new ItemType(typeof(UmlActivity),null), "A###");
            entityIdFormats.Add(new ItemType(typeof(UmlActivationBar),null),"AB###");
            entityIdFormats.Add(new ItemType(typeof(UmlActor),null), "AC###");
            entityIdFormats.Add(new ItemType(typeof(UmlAttribute),null), "AT###");
            entityIdFormats.Add(new ItemType(typeof(UmlClass),null), "C###");
            entityIdFormats.Add(new ItemType(typeof(UmlComment),null), "CMT###");
            entityIdFormats.Add(new ItemType(typeof(UmlCommentConnector), null), "CN###");
            entityIdFormats.Add(new ItemType(typeof(UmlDecision),null), "DC###");
            entityIdFormats.Add(new ItemType(typeof(UmlFinalState),null), "FS###");
            entityIdFormats.Add(new ItemType(typeof(UmlForkJoin), null), "FJ###");
            entityIdFormats.Add(new ItemType(typeof(UmlFragment),null), "FR###");
            entityIdFormats.Add(new ItemType(typeof(UmlInitialState), null), "IS###");
            entityIdFormats.Add(new ItemType(typeof(UmlLifeline),null), "LL###");
            entityIdFormats.Add(new ItemType(typeof(UmlObject), null), "OBJ###");
            entityIdFormats.Add(new ItemType(typeof(UmlOperation), null), "OP###");
            entityIdFormats.Add(new ItemType(typeof(UmlPackage), null), "PKG###");
            entityIdFormats.Add(new ItemType(typeof(UmlRelationship), null), "REL###");
            entityIdFormats.Add(new ItemType(typeof(UmlSequenceAction), null), "AN###");
            entityIdFormats.Add(new ItemType(typeof(UmlSignalReceipt),null), "SR###");
            entityIdFormats.Add(new ItemType(typeof(UmlSignalSending),null), "SS###");
            entityIdFormats.Add(new ItemType(typeof(UmlState),null),"ST###");
            entityIdFormats.Add(new ItemType(typeof(UmlSwimlane), null), "SL###");
            entityIdFormats.Add(new ItemType(typeof(UmlUseCase),null), "UC###");
            entityIdFormats.Add(new ItemType(typeof(UmlCollaboration), null), "CL###");

            entityIdFormats.Add(new ItemType(typeof(ErdEntity), null), "ENT###");
            entityIdFormats.Add(new ItemType(typeof(ErdRelation), null), "REL###");

            entityIdFormats.Add(new ItemType(typeof(SimpleUIObject), null), "OBJ###");
            entityIdFormats.Add(new ItemType(typeof(ContainerUIObject), null), "COBJ###");

            entityIdFormats.Add(new ItemType(typeof(UmlDestroy),null),"DES###");

            entityIdFormats.Add(new ItemType(typeof(UmlNode),null), "NOD###");
            entityIdFormats.Add(new ItemType(typeof(UmlComponent),null), "CPT###");

            entityIdFormats.Add(new ItemType(typeof(UmlTransition),null), "TR###");
            entityIdFormats.Add(new ItemType(typeof(UmlCompositeState),null),"CS###");

            entityIdFormats.Add(new ItemType(typeof(UmlSystemBoundary), null), "SYS###");
            entityIdFormats.Add(new ItemType(typeof(UmlCommunicationLifeline), null), "CLL###");
            entityIdFormats.Add(new ItemType(typeof(UmlCommunicationMessage), null), "CMSG###");
            entityIdFormats.Add(new ItemType(typeof(UmlInteractionOperand), null), "IOP###");
            entityIdFormats.Add(new ItemType(typeof(CrcCard), null), "CRC###");
            entityIdFormats.Add(new ItemType(typeof(UmlExtend), null), "EX###");
            entityIdFormats.Add(new ItemType(typeof(UmlInclude), null), "INC###");
            entityIdFormats.Add(new ItemType(typeof(AbstractElementGroup), null), "GROUP###");

            entityIdFormats.Add(new ItemType(typeof(UmlGeneralization), null), "GNR###");

            entityIdFormats.Add(new ItemType(typeof(UmlPart), null), "PAR###");
            entityIdFormats.Add(new ItemType(typeof(UmlPort), null), "PORT###");

            entityIdFormats.Add(new ItemType(typeof(DfdProcess), null), "DFP###");
            entityIdFormats.Add(new ItemType(typeof(DfdDataFlow),null), "DFF###");
            entityIdFormats.Add(new ItemType(typeof(DfdDataStore),null), "DFS###");
            entityIdFormats.Add(new ItemType(typeof(DfdExternal),null), "DFE###");
            entityIdFormats.Add(new ItemType(typeof(DfdGate),null),  "DFG###");

            entityIdFormats.Add(new ItemType(typeof(UmlDependency),null), "DEP###");
            entityIdFormats.Add(new ItemType(typeof(UmlRealization),null), "REA###");
            entityIdFormats.Add(new ItemType(typeof(UmlContainment),null), "CON###");
            entityIdFormats.Add(new ItemType(typeof(UmlInterface),null), "IFC###");
            entityIdFormats.Add(new ItemType(typeof(UmlRequiredInterface),null), "RIF###");
            entityIdFormats.Add(new ItemType(typeof(UmlNaryAssociation),null), "NAS###");

            entityIdFormats.Add(new ItemType(typeof(UmlEntryPoint),null), "ENP###");
            entityIdFormats.Add(new ItemType(typeof(UmlExitPoint),null), "EXP###");  
        }
    }
}
