/*
 * Reads a UML 2.1 XMI document and rebuilds its contents as project folders and model elements.
 * Each uml:Model becomes a Folder, and each packagedElement beneath it goes through a recursive
 * dispatcher that produces classes, use cases, activities, state machines, associations and other
 * elements, along with the relationship elements that link them. Relationships are built with only
 * their source and target ids filled in, and the folder's BindReferences runs once a whole model
 * has been parsed. Dictionaries on the instance carry data between steps: types by id or name,
 * parsed elements by uid, and state-machine connection ids remapped to entry or exit points.
 * Nothing in this class clears these dictionaries, so parse order matters: an association reaches
 * only class attributes parsed before it, and a transition is remapped only through connections
 * already seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

using ElleRen.Core.Diagrams.UmlDiagrams;

using ElleRen.Types;


using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi
{
    public class XmiImporter21 : IXmiImporter
    {
        public ElleRen.Core.Projecting.Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public ElleRen.Core.Projecting.Project StereotypeProject
        {
            get { return stereotypeProject; }
            set { stereotypeProject = value; }
        }

        /// <summary>
        /// ImportFile replaces this default with whatever namespace the document binds to the uml
        /// prefix, so files using another UML namespace URI still match.
        /// </summary>
        private XNamespace umlNamespace = "http://schema.omg.org/spec/UML/2.1";
        /// <summary>
        /// Set only in ImportFile, from the xmi prefix; every id, idref and type lookup is
        /// qualified with it, so it must be set before any parsing method runs.
        /// </summary>
        private XNamespace xmiNamespace;
        /// <summary>
        /// Maps the xmi:id of a state's connection element to the id of the entry or exit point it
        /// references; ParseConnection fills it and ParseTransition reads it.
        /// </summary>
        private Dictionary<string, string> connectionMapping = new Dictionary<string, string>();
        /// <summary>
        /// Holds datatypes declared in a model, keyed by id, and primitive types referenced through
        /// href, keyed by name; GetDataType reuses entries, so every reference to the same key
        /// shares one UmlType instance.
        /// </summary>
        private Dictionary<string, UmlType> types = new Dictionary<string, UmlType>();
        /// <summary>
        /// Parsed elements keyed by Uid; the first element added for a uid is kept, and
        /// GetAttribute(string) scans the classes here to resolve association member ends.
        /// </summary>
        private Dictionary<string, ModelElement> loadedItems = new Dictionary<string,ModelElement>();

        private ElleRen.Core.Projecting.Project project = null;
        private ElleRen.Core.Projecting.Project stereotypeProject = null;

        /// <summary>
        /// The project receives every folder and element created; GetFolder calls project.AddFolder
        /// directly, so it must be set before ImportFile.
        /// </summary>
        public XmiImporter21(ElleRen.Core.Projecting.Project project)
        {
            this.project = project;
        }

        /// <summary>
        /// Returns one Folder per uml:Model found. The namespaces are read from the root element's
        /// prefixes before any lookup, because every qualified element and attribute name below
        /// depends on them.
        /// </summary>
        public List<Folder> ImportFile(string fileName)
        {
            List<Folder> items = new List<Folder>();

            XDocument doc = XDocument.Load(fileName);
            // GetNamespaceOfPrefix returns null when the root does not declare the prefix.
            umlNamespace = doc.Root.GetNamespaceOfPrefix("uml");
            xmiNamespace = doc.Root.GetNamespaceOfPrefix("xmi");

            // A document whose root is xmi:XMI may hold several models side by side; otherwise the
            // else branch treats the root as a single uml:Model and loads it directly.
            XElement root = doc.Element(xmiNamespace + "XMI");
            if (root != null)
            {
                items.AddRange(GetModels(root));
            }
            else
            {
                //try without xmi namespace(Metro insights)
                XElement model = doc.Element(umlNamespace + "Model");

                items.Add(GetFolder(model));
            }
            return items;
        }

        /// <summary>
        /// Only direct uml:Model children of the given element are taken, in document order, and
        /// each becomes its own top-level folder.
        /// </summary>
        private IEnumerable<Folder> GetModels(XElement xelem)
        {
            List<Folder> items = new List<Folder>();

            //uml:Model nodes can be under xmi:XMI or other packages when using metro-insights
            foreach (XElement model in xelem.Elements(umlNamespace + "Model"))
            {
                Folder folder = GetFolder(model);
                items.Add(folder);
            }

            return items;
        }

        /// <summary>
        /// Builds the folder for one model in two passes. Datatype declarations are registered
        /// first, so attribute and parameter types parsed in the second pass find them by id
        /// wherever they appear in the model.
        /// </summary>
        private Folder GetFolder(XElement xelem)
        {
            string id = XmlUtils.GetValue(xelem.Attribute(xmiNamespace + "id"));
            string name = XmlUtils.GetAttributeOrElementValue(xelem, "name", "");

            // The model folder keeps the model's xmi:id and name, while the nested folders created
            // below get no id.
            Folder folder = new Folder(project, id);
            folder.Name = name;

            project.AddFolder(folder);

            //first find datatypes
            var packagedElements = xelem.Elements("packagedElement");

            // Matching is case-insensitive, so "uml:DataType" and "uml:datatype" both count; a
            // datatype id already in the types dictionary keeps its first entry.
            var datatypes = packagedElements.Where(e => (e.Attribute(xmiNamespace + "type").Value ?? "").ToLower() == "uml:datatype");

            foreach (var datatype in datatypes)
            {
                string typeId = XmlUtils.GetValue(datatype.Attribute(xmiNamespace + "id"));
                string typeName = XmlUtils.GetValue(datatype.Attribute("name"));

                if (!types.ContainsKey(typeId))
                {
                    types.Add(typeId, new UmlType(typeName) { Id = typeId });
                }
            }
            //first find datatypes<end>

            foreach (XElement item in packagedElements)
            {
                // Each packaged element first gets its own nested folder, so anything its parser
                // adds to the repository (relationships, owned behaviors, nested elements) lands
                // there.
                Folder nested = new Folder(project);
                folder.AddNestedFolder(nested);

                ModelElement me = ParsePackagedItem(item, nested);
                if (me != null)
                {
                    // The nested folder is dropped when the element owns nothing and its folder
                    // holds at most one element. Only when that folder is empty is the element
                    // itself added to the model folder. Example: an actor with no generalization,
                    // children or comments leaves the nested folder empty, so the folder is
                    // removed and the actor goes straight into the model folder.
                    if (me.OwnedItems.Count == 0 && nested.Elements.Count <= 1)
                    {
                        folder.RemoveNestedFolder(nested);

                        if (nested.Elements.Count == 0)
                        {
                            folder.AddElementToRepository(me);
                        }
                    }
                }
            }

            // Runs once, after every packaged element of this model has been parsed, so all the
            // source and target ids written during parsing are set by the time it is called.
            folder.BindReferences();

            return folder;
        }

        /// <summary>
        /// Parses one packaged element and, recursively, its nested packaged elements and owned
        /// comments, returning the element, or null for a null input or an unrecognised type. Name
        /// and visibility are applied here, after dispatch, which is why the individual parse
        /// methods create elements with empty names.
        /// </summary>
        private ModelElement ParsePackagedItem(XElement packagedElem, Folder folder)
        {
            if (packagedElem == null)
            {
                return null;
            }

            // The type may come from an xmi:type attribute or a child element, through
            // GetAttributeOrElementValue.
            string type = XmlUtils.GetAttributeOrElementValue(packagedElem, xmiNamespace + "type");
            string name = XmlUtils.GetAttributeOrElementValue(packagedElem, "name", "");
            string uid = XmlUtils.GetValue(packagedElem.Attribute(xmiNamespace +"id"), "");

            VisibilityType visibility = GetVisibilityType(XmlUtils.GetAttributeOrElementValue(packagedElem, "visibility"));

            ModelElement me;
            
            // Matching here is case-sensitive; types not listed fall through to GetItem, which
            // compares in lower case and also covers components, nodes and collaborations.
            switch (type)
            {
                case "uml:Activity":
                    me = ParseActivity(packagedElem, uid, folder);
                    break;
                case "uml:Actor":
                    me = ParseActor(packagedElem, uid, folder);
                    break;
                case "uml:Association":
                    me = ParseAssociation(packagedElem, uid);
                    break;
                case "uml:Dependency":
                    me = ParseDependency(packagedElem, uid);
                    break;
                case "uml:UseCase":
                    me = ParseUseCase(packagedElem, uid, folder);
                    break;
                case "uml:Class":
                    me = ParseClass(packagedElem, uid, folder);
                    break;
                case "uml:Package":
                    me = ParsePackage(packagedElem, uid, name, visibility);
                    break;
                case "uml:Comment":
                    me = ParseComment(packagedElem, uid, folder);
                    break;
                case "uml:SendOperationEvent":
                    // Event elements become sequence actions directly: the event type chooses the
                    // action kind, and no further content is read from them.
                    me = new UmlSequenceAction(project, UmlSequenceActionType.Send, name, uid);
                    break;
                case "uml:CreationEvent":
                    me = new UmlSequenceAction(project, UmlSequenceActionType.Create, name, uid);
                    break;
                case "uml:ReceiveOperationEvent":
                    me = new UmlSequenceAction(project, UmlSequenceActionType.Reply, name, uid);
                    break;
                case "uml:DestructionEvent":
                    me = new UmlSequenceAction(project,UmlSequenceActionType.Delete,name, uid);
                    break;
                case "uml:ExecutionEvent":
                    me = new UmlSequenceAction(project,UmlSequenceActionType.Call, name, uid);
                    break;
                case "uml:StateMachine":
                    me = ParseStateMachine(packagedElem, uid, name, folder);
                    break;
                case "uml:Signal":
                    me = new UmlAcceptEventAction(project, name, uid);
                    break;
                default:
                    me = GetItem(type, uid);
                    break;
            }

            if (me != null)
            {
                me.Name = name;
                if (me is IUmlVisible)
                {
                    ((IUmlVisible)me).Visibility = visibility;
                }

                // Registering the element here is what lets later association member ends and
                // other lookups through loadedItems find it.
                AddLoadedItem(me);
            }

            //packaged elements
            foreach (XElement packagedItem in packagedElem.Elements("packagedElement"))
            {
                // Nested packaged elements are parsed into the same folder as their parent and
                // recorded as its owned items, which also keeps GetFolder from collapsing the
                // parent's nested folder.
                ModelElement pe = ParsePackagedItem(packagedItem, folder);
                me.AddOwnedItem(pe);
                AddItemToRepository(folder, pe);
            }
            //packaged elements<end>

            //comments
            foreach (XElement commentElem in packagedElem.Elements("ownedComment"))
            {
                // Owned comments receive the parent's uid, so a comment without annotatedElement
                // gets a connector pointing at the element that contains it.
                ModelElement comment = ParseComment(commentElem, uid, folder);
                AddLoadedItem(comment);
                AddItemToRepository(folder, comment);
            }
            //comments<end>

            return me;
        }

        /// <summary>
        /// Items with a null Uid are not registered, and a uid already present keeps its first
        /// item, so a repeated id never replaces the earlier element.
        /// </summary>
        private void AddLoadedItem(ModelElement item)
        {
            if (item.Uid != null)
            {
                if (!loadedItems.ContainsKey(item.Uid))
                {
                    loadedItems.Add(item.Uid, item);
                }
            }
        }

        #region parsing functions
        /// <summary>
        /// The actor is created unnamed because ParsePackagedItem names it. Only the first
        /// generalization child is read, and it goes to the folder rather than into the actor's
        /// owned items.
        /// </summary>
        private ModelElement ParseActor(XElement xElem, string id, Folder folder)
        {
            UmlActor actor = new UmlActor(project, "", id);

            XElement generalization = xElem.Element("generalization");
            if (generalization != null)
            {
                AddItemToRepository(folder, ParseGeneralization(generalization, id));
            }

            return actor;
        }

        /// <summary>
        /// Include, extend and generalization relationships all use this use case's id as their
        /// source; they are added to the folder, not owned by the use case.
        /// </summary>
        private ModelElement ParseUseCase(XElement xElem, string id, Folder folder)
        {
            UmlUseCase useCase = new UmlUseCase(project, "", id);

            //parse includes
            var includes = xElem.Elements("include");
            if (includes != null)
            {
                foreach (XElement include in includes)
                {
                    AddItemToRepository(folder, ParseInclude(include, id));
                }
            }

            //parse extends
            var extends = xElem.Elements("extend");
            if (extends != null)
            {
                foreach (XElement extend in extends)
                {
                    AddItemToRepository(folder, ParseExtend(extend, id));
                }
            }

            //parse generalizations
            XElement generalization = xElem.Element("generalization");
            if (generalization != null)
            {
                AddItemToRepository(folder, ParseGeneralization(generalization, id));
            }

            //parse owned behaviours
            var ownedBehaviors = xElem.Elements("ownedBehavior");
            if (ownedBehaviors != null)
            {
                foreach (XElement ownedBehavior in ownedBehaviors)
                {
                    // Each recognised owned behavior goes into the same folder, linked back to the
                    // use case by the containment that ParseOwnedBehavior creates.
                    ModelElement behavior = ParseOwnedBehavior(ownedBehavior, id, folder);
                    AddItemToRepository(folder, behavior);
                }
            }

            return useCase;
        }

        /// <summary>
        /// Only behavior types that GetItem knows (action, activity, collaboration, component,
        /// node) produce an element. For those, a containment relation running from the behavior to
        /// the owning element is registered and placed in the folder; unknown types return null and
        /// add nothing.
        /// </summary>
        private ModelElement ParseOwnedBehavior(XElement elem, string ownerId, Folder folder)
        {
            string type = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "type"));
            string id = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "id"));
            string name = XmlUtils.GetValue(elem.Attribute("name"));

            ModelElement behavior = GetItem(type, id);
            if (behavior != null)
            {
                behavior.Name = name;

                UmlContainment uc = new UmlContainment(project, "");
                uc.ToItemId = ownerId;
                uc.FromItemId = behavior.Uid;

                AddLoadedItem(uc);
                AddItemToRepository(folder, uc);
            }

            return behavior;
        }

        /// <summary>
        /// The extension runs from the extending use case to the one named by extendedCase, read
        /// through GetRef in either child or attribute form.
        /// </summary>
        private ModelElement ParseExtend(XElement elem, string fromItemId)
        {
            UmlExtend extend = new UmlExtend(project, "");

            extend.ToItemId = GetRef(elem, "extendedCase");
            extend.FromItemId = fromItemId;

            AddLoadedItem(extend);

            return extend;
        }

        /// <summary>
        /// The including use case is the source, and the included one comes from the addition
        /// reference.
        /// </summary>
        private ModelElement ParseInclude(XElement elem, string fromItemId)
        {
            UmlInclude include = new UmlInclude(project, "");

            include.ToItemId = GetRef(elem, "addition");
            include.FromItemId = fromItemId;

            AddLoadedItem(include);

            return include;
        }

        /// <summary>
        /// Supplier becomes the source and client the target; both are read only as plain
        /// attributes, not through GetRef.
        /// </summary>
        private ModelElement ParseDependency(XElement xElem, string id)
        {
            UmlDependency dep = new UmlDependency(project, "", id);

            dep.FromItemId = XmlUtils.GetValue(xElem.Attribute("supplier"));
            dep.ToItemId = XmlUtils.GetValue(xElem.Attribute("client"));

            AddLoadedItem(dep);

            return dep;
        }        
        
        /// <summary>
        /// Builds the comment from its body and adds exactly one connector for it, targeting the
        /// annotatedElement reference when present and ownerId otherwise. The connector's uid is
        /// the comment uid with "cc" appended; for example, comment "c7" gives connector "c7cc".
        /// </summary>
        private ModelElement ParseComment(XElement xelem,string ownerId, Folder folder)
        {
            string type = XmlUtils.GetAttributeOrElementValue(xelem, xmiNamespace + "type");
            string name = XmlUtils.GetAttributeOrElementValue(xelem, "name", "");
            string uid = XmlUtils.GetValue(xelem.Attribute(xmiNamespace +"id"),"");
            string val = XmlUtils.GetAttributeOrElementValue(xelem, "body");

            UmlComment comment = new UmlComment(project, name, uid, val);

            string annotatedElement = GetRef(xelem, "annotatedElement");
            if (annotatedElement != null)
            {
                UmlCommentConnector commentConnector = new UmlCommentConnector(project, uid + "cc");
                commentConnector.FromItem = comment;
                commentConnector.ToItemId = annotatedElement;

                AddLoadedItem(commentConnector);
                AddItemToRepository(folder, commentConnector);
            }
            else
            {
                UmlCommentConnector commentConnector = new UmlCommentConnector(project, uid + "cc");
                commentConnector.FromItem = comment;
                commentConnector.ToItemId = ownerId;

                AddLoadedItem(commentConnector);
                AddItemToRepository(folder, commentConnector);
            }

            return comment;
        }

        /// <summary>
        /// XMI allows a reference either as a child element carrying xmi:idref or as an attribute
        /// of the same name. The child form is checked first, and the attribute is read only when
        /// no such child exists.
        /// </summary>
        private string GetRef(XElement xelem, string name)
        {
            XElement refElement = xelem.Element(name);
            if (refElement == null)
            {
                return XmlUtils.GetValue(xelem.Attribute(name));
            }
            return XmlUtils.GetValue(refElement.Attribute(xmiNamespace +"idref"));
        }

        /// <summary>
        /// Reads association ends in document order. Each ownedEnd gives an end type directly: the
        /// first sets the source and every later one sets the target, so with three owned ends the
        /// last one wins. MemberEnd children are resolved through loaded class attributes and use a
        /// separate flag, so the first resolved member end sets the source even if an ownedEnd
        /// already did.
        /// </summary>
        private ModelElement ParseAssociation(XElement ownedElem, string id)
        {
            UmlAssociation assoc = new UmlAssociation(project, "", id);

            IEnumerable<XElement> associationEnds = ownedElem.Elements();
            bool first = true;
            bool from = true;

            UmlAssociationRole role = null;
            foreach (XElement associationEnd in associationEnds)
            {
                if (associationEnd.Name == "ownedEnd")
                {
                    string typeId = XmlUtils.GetValue(associationEnd.Attribute("type"));
                    if (first)
                    {
                        assoc.FromItemId = typeId;
                        role = assoc.StartRole;
                        first = false;
                    }
                    else
                    {
                        assoc.ToItemId = typeId;
                        role = assoc.EndRole;
                    }

                    if (role != null)
                    {
                        // "aggregate" maps to shared and "composition" to composite aggregation;
                        // any other value leaves the role's aggregation as it was. Navigability
                        // likewise changes only for the literal strings "true" and "false".
                        string aggregation = XmlUtils.GetValue(associationEnd.Attribute("aggregation"));
                        if (aggregation == "aggregate")
                        {
                            role.AssociationType = UmlAggregationKind.Shared;
                        }
                        else if (aggregation == "composition")
                        {
                            role.AssociationType = UmlAggregationKind.Composite;
                        }

                        string isNavigable = XmlUtils.GetValue(associationEnd.Attribute("isNavigable"));
                        if (isNavigable == "true")
                        {
                            role.Navigability = UmlAssociationNavigability.Navigable;
                        }
                        else if (isNavigable == "false")
                        {
                            role.Navigability = UmlAssociationNavigability.Unnavigable;
                        }
                    }
                }
                else if (associationEnd.Name == "memberEnd")
                {
                    // A member end names an attribute by idref, and that attribute's owning class
                    // becomes the association end. When no loaded class has the attribute, the end
                    // is skipped.
                    string uid = XmlUtils.GetValue(associationEnd.Attribute(xmiNamespace +"idref"));
                    AttributeField attr = GetAttribute(uid);
                    if (attr != null)
                    {
                        if (from)
                        {
                            assoc.FromItemId = attr.AttributeOwner.Uid;
                            role = assoc.StartRole;

                            from = false;
                        }
                        else
                        {
                            assoc.ToItemId = attr.AttributeOwner.Uid;
                            role = assoc.EndRole;
                        }
                    }
                }
            }

            AddLoadedItem(assoc);

            return assoc;
        }

        /// <summary>
        /// Scans every loaded class and its attributes, returning the first attribute whose Uid
        /// matches; classes further down the file are not loaded yet, so their attributes are not
        /// found.
        /// </summary>
        private AttributeField GetAttribute(string uid)
        {
            foreach (var item in loadedItems)
            {
                if (item.Value is UmlClass)
                {
                    foreach (var attribute in ((UmlClass)item.Value).Attributes)
                    {
                        if (attribute.Uid == uid)
                        {
                            return attribute;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Nodes, groups and edges are processed in that order. Unrecognised children yield null,
        /// are not owned by the activity, and are ignored by AddItemToRepository.
        /// </summary>
        private ModelElement ParseActivity(XElement elem, string id, Folder folder)
        {
            UmlActivity activity = new UmlActivity(project, "", id);

            IEnumerable<XElement> nodes = elem.Elements("node").Union(
                                            elem.Elements("group")).Union(
                                            elem.Elements("edge"));

            foreach (XElement node in nodes)
            {
                ModelElement me = ParseActivityNode(node);
                if (me != null)
                {
                    activity.AddOwnedItem(me);
                }
                AddItemToRepository(folder, me);
            }

            return activity;
        }

        /// <summary>
        /// Node types match case-insensitively. Control flows become protocol transitions whose
        /// ends come from the plain source and target attributes. Pseudostates are mapped by kind
        /// for initial, final and junction only; other kinds and unlisted node types return null.
        /// Nothing created here is registered in loadedItems.
        /// </summary>
        private ModelElement ParseActivityNode(XElement node)
        {
            string uid = XmlUtils.GetValue(node.Attribute(xmiNamespace + "id"), "");

            string type = XmlUtils.GetValue(node.Attribute(xmiNamespace + "type"));
            string name = XmlUtils.GetAttributeOrElementValue(node, "name", "");

            switch (type.ToLower())
            {
                case "uml:initialnode":
                    return new UmlInitialNode(Project, name,  uid);
                case "uml:finalnode":
                    return new UmlActivityFinalNode(Project, name, uid);
                case "uml:flowfinalnode":
                    return new UmlFlowFinal(Project, name, uid);
                case "uml:forknode":
                    return new UmlFork(Project, name, uid);
                case "uml:joinnode":
                    return new UmlJoin(Project, name, uid);
                case "uml:decisionnode":
                    return new UmlDecision(Project, name, uid);
                case "uml:mergenode":
                    return new UmlMerge(Project, name, uid);
                case "uml:objectnode":
                    return new UmlInstanceSpecification(Project,name,uid);
                case "uml:opaqueaction":
                case "uml:callbehavioraction":
                    return new UmlAction(project, name, uid);
                case "uml:controlflow":
                    string sourceId = XmlUtils.GetValue(node.Attribute("source"), "");
                    string targetId = XmlUtils.GetValue(node.Attribute("target"), "");

                    return new UmlProtocolTransition(Project, name, uid) { FromItemId = sourceId, ToItemId = targetId };
                case "uml:pseudostate":
                    string pseudoState = XmlUtils.GetValue(node.Attribute("kind"),"");
                    switch (pseudoState)
                    {
                        case "initial":
                            return new UmlInitialNode(project,"",uid);
                        case "final":
                            return new UmlActivityFinalNode(project,"",uid);
                        case "junction":
                            return new UmlDecision(project, "",uid);
                        default:                            
                            return null;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fallback for packaged element and owned behavior types. The comparison is
        /// case-insensitive, elements are created unnamed, and any type not listed gives null.
        /// </summary>
        private ModelElement GetItem(string type, string id)
        {
            switch(type.ToLower())
            {
                case "uml:action":
                    return new UmlAction(project, "", id);
                case "uml:activity":
                    return new UmlActivity(project, "", id);
                case "uml:collaboration":
                    return new UmlCollaboration(project, "", id);
                case "uml:component":
                    return new UmlComponent(project, "", id);
                case "uml:node":
                    return new UmlNode(project, "", id);
            }
            return null;
        }

        /// <summary>
        /// Name and id alone define the package here; ParsePackagedItem attaches its contents
        /// through its recursive packaged element loop and applies visibility.
        /// </summary>
        private ModelElement ParsePackage(XElement xelem, string id, string name, VisibilityType visibility)
        {
            return new UmlPackage(project, name, id);
        }

        /// <summary>
        /// Any value other than the four UML visibility literals, including a missing one, yields
        /// Private.
        /// </summary>
        private VisibilityType GetVisibilityType(string value)
        {
            switch (value)
            {
                case "private":
                    return VisibilityType.Private;
                case "protected":
                    return VisibilityType.Protected;
                case "package":
                    return VisibilityType.Package;
                case "public":
                    return VisibilityType.Public;
                default:
                    return VisibilityType.Private;
            }
        }

        /// <summary>
        /// Attributes and operations become fields on the class, and only the first generalization
        /// is read. Each owned behavior becomes a sequence diagram attached to the class, with its
        /// contents built by ParseBehavior.
        /// </summary>
        private ModelElement ParseClass(XElement elem, string id, Folder folder)
        {
            UmlClass umlClass = new UmlClass(project, "", id);

            IEnumerable<XElement> attributes = elem.Elements("ownedAttribute");
            foreach (XElement xattr in attributes)
            {
                umlClass.AddAttribute(GetAttribute(xattr));
            }

            IEnumerable<XElement> operations = elem.Elements("ownedOperation");
            foreach (XElement xopr in operations)
            {
                umlClass.AddOperation(GetOperation(xopr));
            }

            XElement generalization = elem.Element("generalization");
            if (generalization != null)
            {
                AddItemToRepository(folder, ParseGeneralization(generalization, id));
            }

            //parse owned behaviors
            IEnumerable<XElement> ownedBehaviors = elem.Elements("ownedBehavior");
            foreach (XElement xbeh in ownedBehaviors)
            {
                umlClass.AddAssociatedDiagram(ParseBehavior(xbeh, folder));
            }

            return umlClass;
        }

        /// <summary>
        /// Lifelines, fragments and messages are parsed in that order; lifelines and messages are
        /// registered in loadedItems and placed in the folder by their own parse methods.
        /// </summary>
        private Diagram ParseBehavior(XElement elem, Folder folder)
        {
            Diagram diagram = new UmlSequenceDiagram(folder);

            List<IModelElement> itemsInDiagram = new List<IModelElement>();

            IEnumerable<XElement> lifelines = elem.Elements("lifeline");
            foreach (XElement lifeline in lifelines)
            {
                ModelElement me = ParseLifeline(lifeline, folder);
                itemsInDiagram.Add(me);
            }

            IEnumerable<XElement> fragments = elem.Elements("fragment");
            foreach (XElement fragment in fragments)
            {
                ModelElement me = ParseFragment(fragment, folder);
                itemsInDiagram.Add(me);
            }

            IEnumerable<XElement> messages = elem.Elements("message");
            foreach (XElement message in messages)
            {
                ModelElement me = ParseMessage(message, folder);
                itemsInDiagram.Add(me);
            }

            return diagram;
        }

        private ModelElement ParseMessage(XElement elem, Folder folder)
        {
            string id = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "id"),"");

            // messageSort decides both the action kind and whether the message is asynchronous; a
            // missing or unknown sort gives a synchronous call.
            string messageSort = XmlUtils.GetValue(elem.Attribute("messageSort"));

            string name = XmlUtils.GetAttributeOrElementValue(elem, "name", "");

            UmlSequenceActionType actionType = GetMessageSort(messageSort);

            UmlSequenceAction sequenceAction = new UmlSequenceAction(project, actionType, name, id);
            sequenceAction.IsAsynchronous = IsAssynchronous( messageSort);

            AddLoadedItem(sequenceAction);
            AddItemToRepository(folder, sequenceAction);

            return sequenceAction;
        }

        /// <summary>
        /// Signals map to Send and calls map to Call whether synchronous or not, because asynchrony
        /// is recorded separately by IsAssynchronous. Example: "asynchSignal" gives Send with
        /// IsAsynchronous true.
        /// </summary>
        private UmlSequenceActionType GetMessageSort(string messageSort)
        {
            switch (messageSort)
            {
                case "reply":
                    return UmlSequenceActionType.Reply;
                case "deleteMessage":
                    return UmlSequenceActionType.Delete;
                case "synchSignal":
                    return UmlSequenceActionType.Send;
                case "synchCall":
                    return UmlSequenceActionType.Call;
                case "asynchSignal":
                    return UmlSequenceActionType.Send;
                case "asynchCall":
                    return UmlSequenceActionType.Call;
                case "createMessage":
                    return UmlSequenceActionType.Create;
                default:
                    return UmlSequenceActionType.Call;
            }
        }

        /// <summary>
        /// Only the two asynchronous sorts return true, so reply, create and delete messages count
        /// as synchronous.
        /// </summary>
        private bool IsAssynchronous(string messageSort)
        {
            if (messageSort == "asynchSignal" || messageSort == "asynchCall")
            {
                return true;
            }

            return false;
        }

        private ModelElement ParseFragment(XElement elem, Folder folder)
        {
            return new UmlFragment(project, "", "");
        }

        private ModelElement ParseLifeline(XElement elem, Folder folder)
        {
            string id = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "id"), "");

            string name = XmlUtils.GetAttributeOrElementValue(elem, "name", "");

            UmlLifeline lifeline = new UmlLifeline(project, name, id);

            AddLoadedItem(lifeline);
            AddItemToRepository(folder, lifeline);

            return lifeline;
        }

        /// <summary>
        /// The generalization runs from the specific element to the one referenced by general.
        /// </summary>
        private ModelElement ParseGeneralization(XElement elem, string fromItemId)
        {
            UmlGeneralization generalization = new UmlGeneralization(project, "");

            generalization.ToItemId = GetRef(elem, "general");
            generalization.FromItemId = fromItemId;

            AddLoadedItem(generalization);

            return generalization;
        }

        /// <summary>
        /// A parameter whose direction is return is not kept as a parameter; its type becomes the
        /// operation's type instead. Example: parameters a (in), b (out) and a return of type
        /// Integer give an operation with two parameters that returns Integer. With several return
        /// parameters, the last one's type is kept.
        /// </summary>
        private OperationField GetOperation(XElement elem)
        {
            OperationField operationField = new OperationField(XmlUtils.GetAttributeOrElementValue(elem, "name"));
            operationField.Uid = XmlUtils.GetValue(elem.Attribute(xmiNamespace+"id"));

            operationField.Visibility = GetVisibilityType(XmlUtils.GetAttributeOrElementValue(elem, "visibility"));

            var operationParameters = elem.Elements("ownedParameter");

            foreach (var operationParameter in operationParameters)
            {
                OperationParameter parameter = new OperationParameter(XmlUtils.GetAttributeOrElementValue(operationParameter, "name"));
                parameter.Uid = XmlUtils.GetValue(operationParameter.Attribute(xmiNamespace +"id"));

                string direction = XmlUtils.GetValue(operationParameter.Attribute("direction"));
                parameter.Direction =  GetDirectionFromString(direction);
                parameter.Type = this.GetDataType(operationParameter.Element("type"));

                if (parameter.Direction == ParameterDirectionType.Return)
                {
                    operationField.Type = parameter.Type;
                }
                else
                {
                    operationField.AddParameter(parameter);
                }
            }

            return operationField;
        }

        /// <summary>
        /// Unknown or missing directions map to NotSpecified.
        /// </summary>
        private ParameterDirectionType GetDirectionFromString(string direction)
        {
            switch (direction)
            {
                case "in": return ParameterDirectionType.In;
                case "out": return ParameterDirectionType.Out;
                case "return": return ParameterDirectionType.Return;
                case "ioOut": return ParameterDirectionType.InOut;
                case "notSpecified":
                default:
                    return ParameterDirectionType.NotSpecified;
            }
        }

        /// <summary>
        /// Returns null when the type element is missing. A class reference, or an untyped element
        /// carrying an idref, is looked up by id in the types dictionary and returned at once, null
        /// if unregistered, without trying href. Otherwise a primitive-type href is reduced to a
        /// name and that name is reused or registered as a new type.
        /// </summary>
        private UmlType GetDataType(XElement elem)
        {
            UmlType datatype = null;

            if (elem != null)
            {
                string type = XmlUtils.GetValue(elem.Attribute(xmiNamespace +"type"));
                string uid = XmlUtils.GetValue(elem.Attribute(xmiNamespace +"idref"));
                string href = XmlUtils.GetValue(elem.Attribute("href"));

                if (type == null || type.ToLower() == "uml:class")
                {
                    if (uid != null)
                    {
                        if (types.ContainsKey(uid))
                        {
                            datatype = types[uid];
                        }
                        return datatype;
                    }
                }

                if (type == null || type.ToLower() == "uml:primitivetype")
                {
                    if (href != null)
                    {

                        // Only the second segment is kept, so "Types.library#Integer" yields
                        // "Integer" and "x#Name#extra" yields "Name"; an href without '#' is used
                        // whole as the type name.
                        string[] paramList = href.Split('#');
                        string datatypeName = "";
                        if (paramList.Length > 1)
                        {
                            datatypeName = paramList[1];
                        }
                        else
                        {
                            datatypeName = paramList[0];
                        }

                        if (types.ContainsKey(datatypeName))
                        {
                            datatype = types[datatypeName];
                        }
                        else
                        {
                            // The name serves as both key and Id, so later attributes and
                            // parameters referring to the same primitive share this instance.
                            UmlType newtype = new UmlType(datatypeName) { Id = datatypeName };
                            types.Add(datatypeName, newtype);
                            datatype = newtype;
                        }
                    }
                }
            }

            return datatype;
        }

        /// <summary>
        /// Wraps a new property named after the element in an attribute field, with uid,
        /// visibility, type, default value and multiplicity read from the element.
        /// </summary>
        private AttributeField GetAttribute(XElement elem)
        {
            string name = XmlUtils.GetAttributeOrElementValue(elem, "name");
            AttributeField attr = new AttributeField(new UmlProperty(project, name));
            attr.Uid = XmlUtils.GetValue(elem.Attribute(xmiNamespace +"id"));

            // Visibility is read here only as an attribute, unlike name, which may also come from
            // a child element.
            attr.Visibility = GetVisibilityType(XmlUtils.GetValue(elem.Attribute("visibility")));

            attr.Type = GetDataType(elem.Element("type"));

            XElement defaultValue = elem.Element("defaultValue");
            if (defaultValue != null)
            {
                attr.DefaultValue = XmlUtils.GetAttributeOrElementValue(defaultValue, "value");
            }

            // Both bounds give "min..max", so lower 0 and upper * give "0..*". Only one bound
            // gives that bound alone, so upper 1 alone gives "1"; neither leaves the multiplicity
            // unset.
            string min = GetValueContent(elem.Element("lowerValue"));
            string max = GetValueContent(elem.Element("upperValue"));
            if (min != null || max != null)
            {
                if (min == null)
                {
                    attr.Multiplicity = max;
                }
                else if (max == null)
                {
                    attr.Multiplicity = min;
                }
                else
                {
                    attr.Multiplicity = min + ".." + max;
                }
            }

            return attr;
        }

        /// <summary>
        /// Returns null for a missing bound element; otherwise returns what XmlUtils.GetValue gives
        /// for its value child.
        /// </summary>
        private string GetValueContent(XElement xElement)
        {
            if (xElement == null)
            {
                return null;
            }

            return XmlUtils.GetValue(xElement.Element("value"));
        }

        /// <summary>
        /// Serves both uml:StateMachine and composite uml:State from ParseSubvertex, each
        /// represented as UmlState, and nested states recurse through regions and subvertices.
        /// Regions come before connection points, and each non-null child is owned by the state and
        /// placed in the folder.
        /// </summary>
        private ModelElement ParseStateMachine(XElement elem, string id, string name, Folder folder)
        {
            UmlState stateMachine = new UmlState(project, name, id);

            IEnumerable<XElement> regions = elem.Elements("region");
            foreach (XElement xRegion in regions)
            {
                UmlStateRegion state = ParseRegion(xRegion, folder);
                if (state != null)
                {
                    stateMachine.AddOwnedItem(state);
                }
                AddItemToRepository(folder, state);
            }

            IEnumerable<XElement> connectionPoints = elem.Elements("connectionPoint");
            foreach (XElement xConnPoint in connectionPoints)
            {
                ModelElement state = ParseConnectionPoint(xConnPoint);

                if (state != null)
                {
                    stateMachine.AddOwnedItem(state);
                }
                AddItemToRepository(folder, state);
            }

            return stateMachine;
        }

        /// <summary>
        /// Keeps each uid in at most one repository. A new uid goes into the given folder. If an
        /// element with that uid already sits in another repository, that existing element moves to
        /// the project repository and the new one is not added; if it already sits in this folder,
        /// nothing changes. Example: an element first placed in folder A and met again while
        /// filling folder B ends up in the project repository.
        /// </summary>
        private void AddItemToRepository(Folder folder, ModelElement item)
        {
            if (item == null) return;

            IModelElement existingItem = project.FindModelElementInAllRepositories(item.Uid);

            if (existingItem != null)
            {
                if (existingItem.Repository != folder)
                {
                    existingItem.Repository.RemoveElementFromRepository(existingItem);

                    //item is already in folder and if we add it again, it has two folders
                    //so have to choose and remove one of them. Move it project repository, from where it can be moved or removed

                    project.AddElementToRepository(existingItem);
                }
            }
            else
            {
                folder.AddElementToRepository(item);
            }
        }

        /// <summary>
        /// Subvertices are parsed before transitions, so connections declared on this region's
        /// states are already in connectionMapping when its transitions are remapped.
        /// </summary>
        private UmlStateRegion ParseRegion(XElement elem, Folder folder)
        {
            string name = XmlUtils.GetAttributeOrElementValue(elem, "name", "");
            string uid = XmlUtils.GetValue(elem.Attribute(xmiNamespace +"id"), "");

            UmlStateRegion region = new UmlStateRegion(project, name, uid);

            var subvertices = elem.Elements("subvertex");
            foreach (XElement subvertex in subvertices)
            {
                ModelElement state = ParseSubvertex(subvertex, folder);

                if (state != null)
                {
                    region.AddOwnedItem(state);
                }
                AddItemToRepository(folder, state);
            }

            var transitions = elem.Elements("transition");
            foreach (XElement transition in transitions)
            {
                ModelElement state = ParseTransition(transition);
                if (state != null)
                {
                    region.AddOwnedItem(state);
                }
                AddItemToRepository(folder, state);
            }

            return region;
        }

        /// <summary>
        /// Source and target are read with GetRef, so both the attribute form and the child idref
        /// form work.
        /// </summary>
        private ModelElement ParseTransition(XElement elem)
        {
            string name = XmlUtils.GetAttributeOrElementValue(elem, "name", "");
            string uid = XmlUtils.GetValue(elem.Attribute(xmiNamespace +"id"), "");


            UmlProtocolTransition pt = new UmlProtocolTransition(project, name, uid);

            pt.ToItemId= GetRef(elem, "target");
            pt.FromItemId = GetRef(elem, "source");

            //swap if connection points
            if (connectionMapping.ContainsKey(pt.ToItemId))
            {
                pt.ToItemId = connectionMapping[pt.ToItemId];
            }

            if (connectionMapping.ContainsKey(pt.FromItemId))
            {
                pt.FromItemId = connectionMapping[pt.FromItemId];
            }

            AddLoadedItem(pt);

            return pt;
        }

        /// <summary>
        /// Returns null for types other than State, Pseudostate and FinalState, though the
        /// connections are still parsed. Composite states recurse through ParseStateMachine, and
        /// pseudostate kinds without a case, including "initial" and an empty kind, become an
        /// initial state.
        /// </summary>
        private ModelElement ParseSubvertex(XElement xelem, Folder folder)
        {
            ModelElement me = null;

            string id = XmlUtils.GetValue(xelem.Attribute(xmiNamespace + "id"), "");
            string type = XmlUtils.GetValue(xelem.Attribute(xmiNamespace + "type"));
            string name = XmlUtils.GetAttributeOrElementValue(xelem, "name", "");
            string kind = XmlUtils.GetAttributeOrElementValue(xelem, "kind", "");

            // Type matching here is case-sensitive, unlike ParseActivityNode.
            switch (type)
            {
                case "uml:State":
                    me = ParseStateMachine(xelem, id, name, folder);
                    break;
                case "uml:Pseudostate":
                    switch (kind)
                    {
                        case "fork":
                            me = new UmlFork(project, name, id);
                            break;
                        case "join":
                            me = new UmlFork(project, name, id);
                            break;
                        case "choice":
                            me = new UmlDecision(project, name, id);
                            break;
                        case "junction":
                            me = new UmlJunction(project, name, id);
                            break;
                        case "entryPoint":
                            me = new UmlEntryPoint(project, name, id);
                            break;
                        case "exitPoint":
                            me = new UmlExitPoint(project, name, id);
                            break;
                        case "deepHistory":
                            me = new UmlHistory(project, UmlHistoryType.Deep, name, id);
                            break;
                        case "shallowHistory":
                            me = new UmlHistory(project, UmlHistoryType.Shallow, name, id);
                            break;
                        default:
                            me = new UmlInitialState(project, name, id);
                            break;
                    }
                    break;
                case "uml:FinalState":
                    me = new UmlFinalState(project, name, id);
                    break;
            }

            // Connections go into the folder only; they are not owned by the returned state.
            var connections = xelem.Elements("connection");
            foreach (XElement connection in connections)
            {
                ModelElement item = ParseConnection(connection, id);
                AddItemToRepository(folder, item);
            }

            return me;
        }

        /// <summary>
        /// Only entryPoint and exitPoint pseudostates produce an element; anything else yields
        /// null.
        /// </summary>
        private ModelElement ParseConnectionPoint(XElement xelem)
        {
            ModelElement me = null;

            string id = XmlUtils.GetValue(xelem.Attribute(xmiNamespace + "id"), "");
            string type = XmlUtils.GetValue(xelem.Attribute(xmiNamespace + "type"));
            string name = XmlUtils.GetAttributeOrElementValue(xelem, "name", "");
            string kind = XmlUtils.GetAttributeOrElementValue(xelem, "kind", "");

            if (type == "uml:Pseudostate")
            {
                switch (kind)
                {
                    case "entryPoint":
                        me = new UmlEntryPoint(project, name, id);
                        break;
                    case "exitPoint":
                        me = new UmlExitPoint(project, name, id);
                        break;
                }
            }

            AddLoadedItem(me);
            return me;
        }

        /// <summary>
        /// The created point takes the referenced entry or exit id, not the connection's own uid.
        /// So when that point was loaded earlier, AddLoadedItem keeps the earlier element and
        /// AddItemToRepository finds it. The connection uid is mapped to that id for
        /// ParseTransition; Dictionary.Add throws if the same connection uid is mapped twice. A
        /// connection with no entry reference is treated as an exit.
        /// </summary>
        private ModelElement ParseConnection(XElement elem, string ownerId)
        {
            string uid = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "id"), "");

            string entry = GetRef(elem, "entry");
            string exit = GetRef(elem, "exit");

            ModelElement me;

            if (entry != null && !String.IsNullOrEmpty(entry))
            {
                me = new UmlEntryPoint(project, "", entry);
                connectionMapping.Add(uid, entry);
            }
            else
            {
                me = new UmlExitPoint(project, "", exit);
                connectionMapping.Add(uid, exit);
            }

            AddLoadedItem(me);
            return me;
        }

        #endregion parsing functions
    }
}
