/*
 * Reads an XMI file that uses the UML 1.x element layout and builds Model objects for the project.
 * ImportFile loads the XML and picks up the namespace bound to the "UML" prefix. It then walks
 * each Model's owned elements, where GetContent dispatches each child by local name to a builder
 * that creates a package, class, actor, use case or relationship. Relationships only record the
 * ids of their two ends. Once a model's content is loaded, each of its items replaces placeholders
 * and adds references. Data types are not model items; they live in a dictionary keyed by id that
 * is shared by every call on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.UmlElements;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Utils;
using ElleRen.Types;

namespace ElleRen.Core.Importing.Xmi
{
    public class XmiImporter12 : IXmiImporter
    {
        private Project project;
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        /// <summary>
        /// The value set here is replaced at the start of each ImportFile, before any element
        /// lookup uses it.
        /// </summary>
        private XNamespace umlNamespace = "href://org.omg/UML/1.3";

        /// <summary>
        /// Keyed by xmi.id. It is filled both by DataType elements and by parameters that reference
        /// a type id. Nothing clears it, so entries stay in place across imports on the same
        /// instance.
        /// </summary>
        private Dictionary<String, UmlType> types = new Dictionary<string, UmlType>();

        public XmiImporter12(Project project)
        {
            this.project = project;
        }

        public List<Model> ImportFile(String fileName)
        {
            List<Model> models = new List<Model>();

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are parsed, but with no resolver nothing external is fetched. Entity expansion
            // is capped at 10,000,000 characters, and text beyond that makes the reader throw.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            settings.MaxCharactersFromEntities = 10000000;

            XDocument doc;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                doc = XDocument.Load(reader);
            }
            // All later lookups use this namespace, so files that bind "UML" to a different URI
            // are still read.
            umlNamespace = doc.Root.GetNamespaceOfPrefix("UML");

            // Expects the root element to be XMI with an XMI.content child. If the path is absent,
            // Element returns null and the next access throws.
            XElement content = doc.Element("XMI").Element("XMI.content");
            models.AddRange(GetModels(content));

            return models;
        }

        private IEnumerable<Model> GetModels(XElement xelem)
        {
            List<Model> models = new List<Model>();
            IEnumerable<XElement> xmodels = xelem.Elements(umlNamespace + "Model");
            foreach (XElement xmodel in xmodels)
            {
                Model model = GetModel(xmodel);
                models.Add(model);
            }

            return models;
        }

        private Model GetModel(XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            Model model = new Model(project, id);
            model.Name = name;

            XElement ownedElements = xelem.Element(umlNamespace + "Namespace.ownedElement");
            GetContent(model, ownedElements);

            // This runs only after GetContent has added every item, so each item's placeholder and
            // reference steps see the whole model's item list. A nested model goes through the
            // same steps inside its own GetModel call.
            foreach (AbstractDiagramItem o in model.Items)
            {
                o.ReplacePlaceholders();
                o.AddReferences();
            }
            return model;
        }

        private void GetContent(Model model, XElement xelem)
        {
            // A model or package without an ownedElement section simply has no content.
            if (xelem == null) return;

            foreach (XElement celem in xelem.Elements())
            {
                String name = celem.Name.LocalName;
                // Matching uses only the local name, so the namespace is not checked here. Element
                // kinds not listed are skipped without error.
                switch (name)
                {
                    case "Model":
                        {
                            Model m = GetModel(celem);
                            model.AddNestedModel(m);
                        }; break;
                    case "Package":
                        {
                            // The package's own children were already added to this model inside
                            // GetPackage, before the package itself is added.
                            UmlPackage up = GetPackage(model, celem);
                            model.AddItem(up);
                        }; break;
                    case "Class":
                        {
                            UmlClass uc = GetClass(model, celem);
                            model.AddItem(uc);
                        }; break;
                    case "Actor":
                        {
                            UmlActor ua = GetActor(model, celem);
                            model.AddItem(ua);
                        }; break;
                    case "UseCase":
                        {
                            UmlUseCase uuc = GetUseCase(model, celem);
                            model.AddItem(uuc);
                        }; break;
                    case "Dependency":
                        {
                            UmlDependency udep = GetUmlDependency(model, celem);
                            model.AddItem(udep);
                        }; break;
                    case "Include":
                        {
                            UmlInclude uinc = GetUmlInclude(model, celem);
                            model.AddItem(uinc);
                        }; break;
                    case "Extend":
                        {
                            UmlExtend uextend = GetUmlExtend(model, celem);
                            model.AddItem(uextend);
                        }; break;
                    case "Generalization":
                        {
                            UmlGeneralization ugen = GetUmlGeneralization(model, celem);
                            model.AddItem(ugen);
                        }; break;
                    case "Association":
                        {
                            UmlAssociation uassoc = GetUmlAssociation(model, celem);
                            model.AddItem(uassoc);
                        }; break;
                    case "DataType":
                        {
                            // A DataType only registers or renames an entry in the types
                            // dictionary; nothing is added to the model.
                            LoadDataType(celem);
                        }; break;
                }
            }
        }

        private UmlAssociation GetUmlAssociation(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            UmlAssociation ua = new UmlAssociation(Project, name, id);
            ua.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            XElement xAssociationEnds = xelem.Element(umlNamespace + "Association.connection");
            if (xAssociationEnds != null)
            {
                // The first end becomes the From side and the start role, and the second becomes
                // the To side and the end role. Any further ends are ignored. With no ends, both
                // ids are left unset.
                XElement[] xAssocs = xAssociationEnds.Elements(umlNamespace + "AssociationEnd").ToArray();

                if (xAssocs.Length > 0)
                {
                    String participantId1 = GetParticipantOrType(xAssocs[0]);
                    ua.FromItemId = participantId1;
                    SetAssociationRole(ua.StartRole, xAssocs[0]);
                }
                if (xAssocs.Length > 1)
                {
                    String participantId2 = GetParticipantOrType(xAssocs[1]);
                    ua.ToItemId = participantId2;
                    SetAssociationRole(ua.EndRole, xAssocs[1]);
                }
            }

            return ua;
        }

        /// <summary>
        /// Supports two layouts of an association end: a plain "type" attribute, or a nested
        /// participant element whose first child carries xmi.idref.
        /// </summary>
        private String GetParticipantOrType(XElement associationEnd)
        {
            XElement xpart = associationEnd.Element(umlNamespace + "AssociationEnd.participant");
            if (xpart == null)
            {
                return XmlUtils.GetValue(associationEnd.Attribute("type"));
            }

            XElement xelem = xpart.Elements().FirstOrDefault();
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.idref"));

            return id;
        }

        /// <summary>
        /// Fills the role in place and returns the same object.
        /// </summary>
        private UmlAssociationRole SetAssociationRole(UmlAssociationRole role, XElement xelem)
        {
            role.Uid = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            role.RoleName = XmlUtils.GetValue(xelem.Attribute("name"));
            role.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
            role.Navigability = GetNavigability(xelem.Attribute("isNavigable"));
            return role;
        }

        /// <summary>
        /// Matching is case-insensitive, so "TRUE" counts as navigable. Any other value, including
        /// a missing attribute, gives Unspecified.
        /// </summary>
        private UmlAssociationNavigability GetNavigability(XAttribute xAttribute)
        {
            String value = XmlUtils.GetValue(xAttribute);

            if (String.Equals(value, "true", StringComparison.InvariantCultureIgnoreCase))
                return UmlAssociationNavigability.Navigable;

            if (String.Equals(value, "false", StringComparison.InvariantCultureIgnoreCase))
                return UmlAssociationNavigability.Unnavigable;

            return UmlAssociationNavigability.Unspecified;
        }

        private UmlGeneralization GetUmlGeneralization(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            UmlGeneralization gen = new UmlGeneralization(Project, name, id);
            gen.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            // The child and parent ids are read first from attributes. When an attribute is
            // absent, they come from a nested Generalization.child or Generalization.parent
            // element holding a Class reference.
            gen.FromItemId = XmlUtils.GetValue(xelem.Attribute("child"));
            if (gen.FromItemId == null)
            {
                gen.FromItemId = XmlUtils.GetValue(xelem.Element(umlNamespace + "Generalization.child")
                                                    .Element(umlNamespace + "Class").Attribute("xmi.idref"));
            }
            gen.ToItemId = XmlUtils.GetValue(xelem.Attribute("parent"));
            if (gen.ToItemId == null)
            {
                gen.ToItemId = XmlUtils.GetValue(xelem.Element(umlNamespace + "Generalization.parent")
                                                    .Element(umlNamespace + "Class").Attribute("xmi.idref"));
            }

            return gen;
        }

        private UmlExtend GetUmlExtend(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            // An extend relationship points from the extension use case to the base use case.
            UmlExtend uinc = new UmlExtend(Project, name, id)
            {
                Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility"))),
                FromItemId = XmlUtils.GetValue(xelem.Attribute("extension")),
                ToItemId = XmlUtils.GetValue(xelem.Attribute("base"))
            };

            return uinc;
        }

        private UmlInclude GetUmlInclude(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            // An include relationship points the other way: from the base use case to the included
            // addition.
            UmlInclude uinc = new UmlInclude(Project, name, id)
            {
                Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility"))),
                FromItemId = XmlUtils.GetValue(xelem.Attribute("base")),
                ToItemId = XmlUtils.GetValue(xelem.Attribute("addition"))
            };

            return uinc;
        }

        private UmlDependency GetUmlDependency(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            // A dependency points from the client to the supplier.
            UmlDependency udep = new UmlDependency(Project, name, id)
            {
                Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility"))),
                FromItemId = XmlUtils.GetValue(xelem.Attribute("client")),
                ToItemId = XmlUtils.GetValue(xelem.Attribute("supplier"))
            };

            return udep;
        }
        private UmlActor GetActor(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            UmlActor uactor = new UmlActor(Project, name, id);
            uactor.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            return uactor;
        }

        private UmlUseCase GetUseCase(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            UmlUseCase uecase = new UmlUseCase(Project, name, id);
            uecase.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            return uecase;
        }

        /// <summary>
        /// Content nested in the package is added to the enclosing model, not to the package
        /// object, so packages do not hold their own items.
        /// </summary>
        private UmlPackage GetPackage(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            UmlPackage uPackage = new UmlPackage(Project, name, id);

            XElement ownedElements = xelem.Element(umlNamespace + "Namespace.ownedElement");
            GetContent(model, ownedElements);

            // Visibility is set after the nested content has been loaded. This order has no effect
            // on the returned package.
            uPackage.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            return uPackage;
        }

        private void LoadDataType(XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            // If a parameter already referenced this id, GetTypeByID created a type named after
            // the id. Renaming that same object here also updates every parameter that holds it.
            if (types.ContainsKey(id))
            {
                types[id].Name = name;
            }
            else
            {
                UmlType type = new UmlType(name);
                types.Add(id, type);
            }
        }

        private UmlClass GetClass(Model model, XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            UmlClass uclass = new UmlClass(Project, name, id);
            uclass.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            XElement xFeature = xelem.Element(umlNamespace + "Classifier.feature");

            if (xFeature != null)
            {
                // Only Attribute and Operation features are read; any other feature element is
                // skipped.
                foreach (XElement cFeature in xFeature.Elements())
                {
                    String name2 = cFeature.Name.LocalName;
                    switch (name2)
                    {
                        case "Attribute":
                            {
                                uclass.AddAttribute(GetAttribute(cFeature));
                                break;
                            }
                        case "Operation":
                            {
                                uclass.AddOperation(GetOperation(cFeature));
                                break;
                            }
                    }
                }
            }


            return uclass;
        }

        private UmlAttribute GetAttribute(XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            // Only the id, name and visibility are read from the element.
            UmlAttribute uatt = new UmlAttribute(name);
            uatt.Id = id;
            uatt.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            return uatt;
        }

        private UmlOperation GetOperation(XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));

            UmlOperation uop = new UmlOperation(name);
            uop.Id = id;
            uop.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

            // Only Parameter children are kept, in document order.
            XElement xParams = xelem.Element(umlNamespace + "BehavioralFeature.parameter");
            if (xParams != null)
            {
                foreach (XElement cParam in xParams.Elements())
                {
                    String name2 = cParam.Name.LocalName;
                    switch (name2)
                    {
                        case "Parameter":
                            {
                                uop.Parameters.Add(GetParameter(cParam));
                                break;
                            }
                    }
                }
            }

            return uop;
        }

        private UmlOperationParameter GetParameter(XElement xelem)
        {
            String id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
            String name = XmlUtils.GetValue(xelem.Attribute("name"));
            String typeId = XmlUtils.GetValue(xelem.Attribute("type"));

            UmlOperationParameter uop = new UmlOperationParameter(name);
            uop.Id = id;
            uop.Type = GetTypeByID(typeId);

            return uop;
        }

        /// <summary>
        /// An empty, blank or missing id gives UmlType.Void. An unknown id gives a new type whose
        /// name is the id, and that type is cached so later references share it. For example, "T1"
        /// seen before its DataType gets the name "T1" until LoadDataType renames it.
        /// </summary>
        private UmlType GetTypeByID(String typeId)
        {
            if (typeId == null || typeId.Trim() == "")
            {
                return UmlType.Void;
            }

            if (types.ContainsKey(typeId))
            {
                return types[typeId];
            }
            else
            {
                UmlType type = new UmlType(typeId);
                types.Add(typeId, type);
                return type;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any other value, including null or "Public", is
        /// treated as private.
        /// </summary>
        private VisibilityType GetVisibilityType(String value)
        {
            switch (value)
            {
                case "public": return VisibilityTypes.Public;
                case "package": return VisibilityTypes.Package;
                case "protected": return VisibilityTypes.Protected;
                case "private": return VisibilityTypes.Private;
            }

            return VisibilityTypes.Private;
        }
    }
}
