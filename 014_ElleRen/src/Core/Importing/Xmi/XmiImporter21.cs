/*
 * Reads an XMI document and builds project models from it. ImportFile loads the file, takes the
 * uml and xmi namespaces from the root's prefix bindings and hands each uml:Model element to
 * GetModel. GetModel first registers the model's data types, then uses GetContent to turn each
 * packaged element into a diagram item or, for packages, a nested model. Two dictionaries are
 * shared across the whole import: types caches UmlType instances by id so repeated references
 * share one object, and loadedItems records built items so association member ends can find the
 * class owning a referenced attribute. Neither is cleared between calls, so an instance keeps both
 * across files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Core.Importing.Xmi
{
    public class XmiImporter21 : IXmiImporter
    {
        /// <summary>
        /// Default uml namespace; ImportFile replaces it with whatever the loaded root binds to the
        /// uml prefix.
        /// </summary>
        XNamespace umlNamespace = "http://schema.omg.org/spec/UML/2.1";
        /// <summary>
        /// Set only by ImportFile, so every private reader below depends on ImportFile having run
        /// first.
        /// </summary>
        XNamespace xmiNamespace;

        private Project project;
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        /// <summary>
        /// Type cache keyed by data type xmi:id from GetModel or by primitive type name from
        /// GetDataType; the first registration for a key wins.
        /// </summary>
        Dictionary<string, UmlType> types = new Dictionary<string, UmlType>();
        /// <summary>
        /// Built items keyed by Uid, first one wins; the memberEnd lookup in GetAssociation sees
        /// only items registered earlier in this pass or in earlier imports.
        /// </summary>
        Dictionary<string, AbstractDiagramItem> loadedItems = new Dictionary<string, AbstractDiagramItem>();

        public XmiImporter21(Project project)
        {
            this.project = project;
        }

        /// <summary>
        /// Expects the root element to be xmi:XMI with uml:Model children; models come back in
        /// document order.
        /// </summary>
        public List<Model> ImportFile(string fileName)
        {
            List<Model> models = new List<Model>();

            XDocument doc = XDocument.Load(fileName);
            // Namespaces come from the file's own prefix bindings rather than fixed URIs, so
            // element and attribute lookups follow however the document declares them.
            umlNamespace = doc.Root.GetNamespaceOfPrefix("uml");
            xmiNamespace = doc.Root.GetNamespaceOfPrefix("xmi");

            XElement xXmi = doc.Element(xmiNamespace +"XMI");
            models.AddRange(GetModels(xXmi));

            return models;
        }

        private IEnumerable<Model> GetModels(XElement xelem)
        {
            List<Model> models = new List<Model>();
            IEnumerable<XElement> xModels = xelem.Elements(umlNamespace + "Model");
            Model model;
            foreach (var xModel in xModels)
            {
                model = GetModel(xModel);
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// Builds one model in two passes: data types are cached first so later type references can
        /// resolve to them, then every packaged element is converted and attached.
        /// </summary>
        private Model GetModel(XElement xelem)
        {
            string id = XmlUtils.GetValue(xelem.Attribute(xmiNamespace + "id"));
            string name = XmlUtils.GetValue(xelem.Attribute("name"));

            Model model = new Model(project, id);
            model.Name = name;

            // These child names carry no namespace, so only unprefixed packagedElement and
            // ownedMember elements match; Union keeps the packagedElement children first.
            var packagedElements = xelem.Elements("packagedElement");
            packagedElements = packagedElements.Union(xelem.Elements("ownedMember"));

            var dataTypes = packagedElements.Where((e) =>
                {
                    // The comparison ignores case, so uml:DataType and uml:datatype both count.
                    return (e.Attribute(xmiNamespace + "type").Value ?? "").ToLower() == "uml:datatype";
                });

            string typeId;
            string typeName;
            foreach (var xType in dataTypes)
            {
                
                typeId = XmlUtils.GetValue(xType.Attribute(xmiNamespace + "id"));
                typeName = XmlUtils.GetValue(xType.Attribute("name"));

                // A repeated id keeps the type registered first, including one left by an earlier
                // import.
                if (!types.ContainsKey(typeId))
                {
                    types.Add(typeId, new UmlType(typeName) { Id = typeId });
                }
            }

            object content;
            foreach (XElement elem in packagedElements)
            {
                // GetContent returns a diagram item, a Model for a package, or null for an
                // unsupported type, which is skipped.
                content = GetContent(elem, model);

                if (content is AbstractDiagramItem)
                {
                    model.AddItem((AbstractDiagramItem)content);
                }
                else if (content is Model)
                {
                    model.AddNestedModel((Model)content);
                }
            }

            // Runs once, after every item and nested model of this model has been added.
            model.BindReferences();

            return model;
        }

        /// <summary>
        /// Dispatches on xmi:type, ignoring case. Activities, associations and classes have their
        /// own builders, packages return at once as a Model, and any other type falls back to
        /// GetItem.
        /// </summary>
        private object GetContent(XElement ownedElem, Model model)
        {
            if (ownedElem == null) { return null; }

            string type = XmlUtils.GetValue(ownedElem.Attribute(xmiNamespace + "type"));
            // Name and id default to empty strings when their attributes are missing.
            string name = XmlUtils.GetValue(ownedElem.Attribute("name"), "");
            string id = XmlUtils.GetValue(ownedElem.Attribute(xmiNamespace +"id"), "");
            VisibilityType visibility = GetVisibilityType(XmlUtils.GetValue(ownedElem.Attribute("visibility")));

            AbstractDiagramItem item = null;

            switch (type.ToLower())
            {
                case "uml:activity":
                    item = GetActivity(ownedElem, id);
                    break;
                case "uml:association":
                    item = GetAssociation(ownedElem, id);
                    break;
                case "uml:class":
                    item = GetClass(ownedElem, id, model);
                    break;
                case "uml:package":
                    // Returning here skips the naming, visibility and registration steps below.
                    return GetPackage(ownedElem, id, name, visibility);
            }

            // Reached only for types not handled above, since the three builders always return an
            // item.
            if (item == null)
            {
                item = GetItem(type, id);
            }

            if (item != null)
            {
                // Builders create items with empty names, so the element's name and visibility are
                // applied here for every kind.
                item.Name = name;
                item.Visibility = visibility;
                // Registers the item for later memberEnd lookups; a duplicate Uid keeps the
                // earlier item.
                if (!loadedItems.ContainsKey(item.Uid))
                {
                    loadedItems.Add(item.Uid, item);
                }
            }

            return item;
        }

        /// <summary>
        /// Builds an association whose ends come from its child elements in document order: the
        /// first end fills FromItemId and StartRole, and later ones fill ToItemId and EndRole.
        /// </summary>
        private AbstractDiagramItem GetAssociation(XElement ownedElem, string id)
        {
            UmlAssociation assoc = new UmlAssociation(project, "", id);
            IEnumerable<XElement> xElements = ownedElem.Elements();
            bool fromNotSet = true;
            bool toNotSet = true;
            UmlAssociationRole role = null;
            foreach (var item in xElements)
            {
                // An ownedEnd names the connected item directly through its type attribute and
                // carries the aggregation and navigability of that end.
                if (item.Name == "ownedEnd")
                {
                    string assocEndIdRef = XmlUtils.GetValue(item.Attribute("type"));
                    if (fromNotSet)
                    {
                        assoc.FromItemId = assocEndIdRef;
                        role = assoc.StartRole;
                        fromNotSet = false;
                    }
                    else
                    {
                        // With three or more ownedEnds, each later one overwrites this, so the
                        // last one wins.
                        assoc.ToItemId = assocEndIdRef;
                        role = assoc.EndRole;
                    }

                    if (role != null)
                    {
                        string aggregation = XmlUtils.GetValue(item.Attribute("aggregation"));
                        // Values other than aggregate or composition leave the role's association
                        // type unchanged.
                        if (aggregation == "aggregate")
                        {
                            role.AssociationType = UmlAssociationType.Aggregation;
                        }
                        else if (aggregation == "composition")
                        {
                            role.AssociationType = UmlAssociationType.Composition;
                        }

                        string isNav = XmlUtils.GetValue(item.Attribute("isNavigable"));
                        // A missing value or any value other than true or false leaves
                        // navigability unchanged.
                        if (isNav == "true")
                        {
                            role.Navigability = UmlAssociationNavigability.Navigable;
                        }
                        else if (isNav == "false")
                        {
                            role.Navigability = UmlAssociationNavigability.Unnavigable;
                        }
                    }
                }
                else if (item.Name == "memberEnd")
                {
                    // A memberEnd points at an attribute instead, and the association end becomes
                    // the class that owns it. An unresolved reference is ignored and does not use
                    // up the first slot.
                    string idRef = XmlUtils.GetValue(item.Attribute(xmiNamespace + "idref"));
                    UmlAttribute att = GetAttribute(idRef);

                    if (att != null)
                    {
                        // This uses its own flag, separate from the ownedEnd flag, so the first
                        // resolved memberEnd writes FromItemId whether or not an ownedEnd already
                        // has.
                        if (toNotSet)
                        {
                            assoc.FromItemId = att.Owner.Uid;
                            role = assoc.StartRole;
                            toNotSet = false;
                        }
                        else
                        {
                            assoc.ToItemId = att.Owner.Uid;
                            role = assoc.EndRole;
                        }
                    }
                }
            }

            return assoc;
        }

        /// <summary>
        /// Searches linearly through every attribute of every loaded class and returns the first
        /// whose Id matches, or null. A class must pass through GetContent before any association
        /// that refers to its attributes.
        /// </summary>
        private UmlAttribute GetAttribute(string uid)
        {
            UmlClass umlClass;
            foreach (var item in loadedItems)
            {
                if (item.Value is UmlClass)
                {
                    umlClass = (UmlClass)item.Value;

                    foreach (UmlAttribute att in umlClass.Attributes)
                    {
                        if (att.Id == uid)
                        {
                            return att;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an activity from its node, group and edge children, taken in that order.
        /// </summary>
        private AbstractDiagramItem GetActivity(XElement elem, string id)
        {
            UmlActivity activity = new UmlActivity(project, "", id);

            var activityNodes = elem.Elements("node");
            activityNodes = activityNodes.Union(elem.Elements("group"));
            activityNodes = activityNodes.Union(elem.Elements("edge"));
            AbstractDiagramItem aitem;
            foreach (var node in activityNodes)
            {
                aitem = GetActivityNode(node);
                // Children of unsupported types come back null and are not added to OwnedItems.
                if (aitem != null)
                {
                    activity.OwnedItems.Add(aitem);
                }
                project.AddItem((AbstractDiagramItem)aitem);          
            }

            return activity;
        }

        /// <summary>
        /// Maps an activity child by xmi:type, ignoring case. Fork and join both become
        /// UmlForkJoin, decision and merge both become UmlDecision, and call-behavior and opaque
        /// actions both become UmlAction.
        /// </summary>
        private AbstractDiagramItem GetActivityNode(XElement node)
        {
            string id = XmlUtils.GetValue(node.Attribute(xmiNamespace + "id"), "");
            string type = XmlUtils.GetValue(node.Attribute(xmiNamespace + "type"));
            string name = XmlUtils.GetValue(node.Attribute("name"), "");

            switch (type.ToLower())
            {
                case "uml:initialnode":
                    return new UmlInitialNode(Project, name, id);
                case "uml:finalnode":
                    return new UmlActivityFinalNode(Project, name, id);
                case "uml:flowfinalnode":
                    return new UmlFlowFinal(Project, name, id);
                case "uml:forknode":
                    return new UmlForkJoin(Project, name, id);
                case "uml:joinnode":
                    return new UmlForkJoin(Project, name, id);
                case "uml:decisionnode":
                    return new UmlDecision(Project, name, id);
                case "uml:mergenode":
                    return new UmlDecision(Project, name, id);
                case "uml:objectnode":
                    return new UmlObject(Project, name, id);
                case "uml:callbehavioraction":
                case "uml:opaqueaction":
                    return new UmlAction(project, name, id);
                case "uml:controlflow":
                    // A control flow keeps its source and target ids as FromItemId and ToItemId,
                    // each empty when its attribute is absent.
                    string source = XmlUtils.GetValue(node.Attribute("source"), "");
                    string target = XmlUtils.GetValue(node.Attribute("target"), "");
                    return new UmlTransition(Project, name, id) { FromItemId = source, ToItemId = target };
                case "uml:pseudostate":
                    string kind = XmlUtils.GetValue(node.Attribute("kind"), "");
                    // Pseudostate kinds are compared with case and the element name is dropped;
                    // kinds other than initial, final and junction fall through to null.
                    switch (kind)
                    {
                        case "initial":
                            return new UmlInitialNode(project, "", id);
                        case "final":
                            return new UmlActivityFinalNode(project, "", id);
                        case "junction":
                            return new UmlDecision(project, "", id);
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Fallback for simple element kinds. Items start unnamed because GetContent sets name and
        /// visibility afterwards; unknown types yield null.
        /// </summary>
        private AbstractDiagramItem GetItem(string type, string id)
        {
            switch (type.ToLower())
            {
                case "uml:action":
                    return new UmlAction(project, "", id);
                case "uml:actor":
                    return new UmlActor(project, "", id);
                case "uml:collaboration":
                    return new UmlCollaboration(project, "", id);
                case "uml:component":
                    return new UmlComponent(project, "", id);
                case "uml:node":
                    return new UmlNode(project, "", id);
                case "uml:usecase":
                    return new UmlUseCase(project, "", id);
            }

            return null;
        }

        /// <summary>
        /// Builds a nested model for a package, recursing through GetContent so packages nest to
        /// any depth. It has a single conversion pass, with no data type registration.
        /// </summary>
        private Model GetPackage(XElement xelem, string id, string name, VisibilityType visibility)
        {
            Model model = new Model(project, id);
            model.PackageType = PackageType.Package;
            var packagedElements = xelem.Elements("packagedElement");
            packagedElements = packagedElements.Union(xelem.Elements("ownedMember"));

            object content;
            foreach (XElement elem in packagedElements)
            {
                content = GetContent(elem, model);

                if (content is AbstractDiagramItem)
                {
                    model.AddItem((AbstractDiagramItem)content);
                }
                else if (content is Model)
                {
                    model.AddNestedModel((Model)content);
                }
            }

            return model;
        }

        /// <summary>
        /// The switch is case-sensitive: only private, protected, package and public match, and
        /// anything else, including null or Public, gives Private.
        /// </summary>
        private VisibilityType GetVisibilityType(string value)
        {
            switch (value)
            {
                case "private":
                    return VisibilityTypes.Private;
                case "protected":
                    return VisibilityTypes.Protected;
                case "package":
                    return VisibilityTypes.Package;
                case "public":
                    return VisibilityTypes.Public;
            }

            return VisibilityTypes.Private;
        }

        /// <summary>
        /// Reads ownedAttribute and ownedOperation children into the class. Only the first
        /// generalization child is read, and it is added to the enclosing model, not the class,
        /// before the class itself is added there.
        /// </summary>
        private AbstractDiagramItem GetClass(XElement elem, string id, Model model)
        {
            UmlClass umlClass = new UmlClass(project, "", id);

            var attributes = elem.Elements("ownedAttribute");
            foreach (var att in attributes)
            {
                umlClass.AddAttribute(GetAttribute(att));
            }

            var operations = elem.Elements("ownedOperation");
            foreach (var oper in operations)
            {
                umlClass.AddOperation(GetOperation(oper));
            }

            XElement xGeneralization = elem.Element("generalization");
            if (xGeneralization != null)
            {
                model.AddItem(GetGeneralization(xGeneralization, id));                
            }

            return umlClass;
        }

        private AbstractDiagramItem GetGeneralization(XElement elem, string fromItemId)
        {          
            // Created without an id; the class being built is the FromItemId side, and the id in
            // the general attribute is the ToItemId.
            UmlGeneralization gen = new UmlGeneralization(project, "")
            {
                ToItemId = XmlUtils.GetValue(elem.Attribute("general")),
                FromItemId = fromItemId
            };
            return gen;
        }

        /// <summary>
        /// Copies name, id and visibility, then sorts the parameters: one whose direction parses as
        /// Return sets ReturnType instead of being listed, and if several do, the last one wins.
        /// </summary>
        private UmlOperation GetOperation(XElement elem)
        {
            string name = XmlUtils.GetValue(elem.Attribute("name"));
            UmlOperation operation = new UmlOperation(name);

            operation.Id = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "id"));
            operation.Visibility = GetVisibilityType(XmlUtils.GetValue(elem.Attribute("visibility")));

            var parameters = elem.Elements("ownedParameter");
            string paramName;
            UmlOperationParameter parameter;
            string paramDir;
            foreach (var param in parameters)
            {
                paramName = XmlUtils.GetValue(param.Attribute("name"));
                parameter = new UmlOperationParameter(paramName);

                parameter.Id = XmlUtils.GetValue(param.Attribute(xmiNamespace + "id"));
                paramDir = XmlUtils.GetValue(param.Attribute("direction"));

                parameter.Direction = UmlOperationParameter.GetDirectionFromString(paramDir);

                // Only a nested type element is read; without one the parameter's type stays null.
                parameter.Type = GetDataType(param.Element("type"));

                if (parameter.Direction == UmlParameterDirectionType.Return)
                {
                    operation.ReturnType = parameter.Type;
                }
                else
                {
                    operation.Parameters.Add(parameter);
                }
            }

            return operation;
        }

        /// <summary>
        /// Resolves a type element to a cached UmlType. A class reference resolves only to an id
        /// already in the cache and otherwise gives null; a primitive type is created on first use;
        /// any other xmi:type gives null.
        /// </summary>
        private UmlType GetDataType(XElement elem)
        {
            UmlType type = null;

            if (elem != null)
            {
                string xType = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "type"));
                if (xType.ToLower() == "uml:class")
                {
                    string id = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "idref"));
                    if (types.ContainsKey(id))
                    {
                        type = types[id];
                    }
                }
                else if (xType.ToLower() == "uml:primitivetype")
                {
                    string href = XmlUtils.GetValue(elem.Attribute("href"));
                    // The type name is the part after the first '#' in href, or the whole href
                    // when there is none: Types.xmi#Integer gives Integer.
                    string[] split = href.Split(new char[] { '#' });
                    string typeName = "";
                    if (split.Length > 1)
                    {
                        typeName = split[1];
                    }
                    else
                    {
                        typeName = split[0];
                    }

                    if (types.ContainsKey(typeName))
                    {
                        type = types[typeName];
                    }
                    else
                    {
                        // The name doubles as id and cache key, so every later reference to the
                        // same primitive shares this instance.
                        UmlType t = new UmlType(typeName) { Id = typeName };
                        types.Add(typeName, t);
                        type = t;
                    }
                }
            }

            return type;
        }

        /// <summary>
        /// Reads one owned attribute. Its type follows GetDataType, and DefaultValue is set only
        /// when a defaultValue child exists, taken from that child's value attribute.
        /// </summary>
        private UmlAttribute GetAttribute(XElement elem)
        {
            string name = XmlUtils.GetValue(elem.Attribute("name"));
            UmlAttribute attribute = new UmlAttribute(name);

            attribute.Id = XmlUtils.GetValue(elem.Attribute(xmiNamespace + "id"));
            attribute.Visibility = GetVisibilityType(XmlUtils.GetValue(elem.Attribute("visibility")));

            attribute.Type = GetDataType(elem.Element("type"));

            XElement xDefaultValue = elem.Element("defaultValue");
            if (xDefaultValue != null)
            {
                attribute.DefaultValue = XmlUtils.GetValue(xDefaultValue.Attribute("value"));
            }

            return attribute;
        }
    }
}
