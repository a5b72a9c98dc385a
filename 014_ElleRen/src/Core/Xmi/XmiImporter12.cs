/*
 * Reads an XMI file whose elements use the document's "UML" namespace prefix and turns each
 * top-level Model into a Folder of UML elements. ImportFile loads the document, and GetFolder and
 * GetContent then walk the owned-element trees recursively, building classes, use cases, actors,
 * packages and relationship items. Relationships store only the ids of their ends, taken from
 * attributes or child elements. Data types and parameter types share one id-keyed cache, so a type
 * referenced before its DataType declaration becomes the same object once the declaration is read.
 * After a folder's content is read, each of its elements gets ReplacePlaceholders and then
 * AddReferences.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi
{
	public class XmiImporter12 : IXmiImporter
	{
		/// <summary>
		/// Default namespace; ImportFile overwrites it with the namespace bound to the document's
		/// "UML" prefix before any element lookup.
		/// </summary>
		XNamespace umlNamespace = "href://org.omg/UML/1.3";

		private Project project;
		public Project Project { get { return project; } set { project = value; } }

		private Project stereotypeProject;
		public Project StereotypeProject { get { return stereotypeProject; } set { stereotypeProject = value; } }

		/// <summary>
		/// Cache of types keyed by xmi.id, filled by both LoadDataType and GetTypeByID. It is never
		/// cleared, so entries carry over between ImportFile calls on the same instance.
		/// </summary>
		private Dictionary<string, UmlType> types = new Dictionary<string, UmlType>();

		public XmiImporter12(Project project)
		{
			this.project = project;
		}

		public List<Folder> ImportFile(string fileName)
		{
			var folders = new List<Folder>();

			XDocument xdoc = XDocument.Load(fileName);

			// Must run before GetFolders, because every element lookup below combines this
			// namespace with a local name.
			umlNamespace = xdoc.Root.GetNamespaceOfPrefix("UML");

			XElement xContent = xdoc.Element("XMI").Element("XMI.content");

			folders.AddRange(GetFolders(xContent));

			return folders;
		}

		private IEnumerable<Folder> GetFolders(XElement xelem)
		{
			var folders = new List<Folder>();

			// Only direct Model children of XMI.content become folders; other children are ignored
			// here.
			foreach (XElement xmodel in xelem.Elements(umlNamespace + "Model"))
			{
				var folder = GetFolder(xmodel);
				folders.Add(folder);
			}

			return folders;
		}

		private Folder GetFolder(XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var folder = new Folder(project, id);
			folder.Name = name;

			XElement xcontent = xelem.Element(umlNamespace + "Namespace.ownedElement");
			GetContent(folder, xcontent);

			// Runs only after GetContent has added the whole subtree to the folder, so these calls
			// see every element read for it.
			foreach (IModelElement element in folder.Elements)
			{
				element.ReplacePlaceholders();
				element.AddReferences();
			}
			return folder;
		}

		private void GetContent(Folder folder, XElement xelem)
		{
			if (xelem == null)
				return;
			// Children whose local names match no case below are skipped without error.
			foreach (XElement xit in xelem.Elements())
			{
				string elemName = xit.Name.LocalName;

				switch (elemName)
				{
					case "Model":
						{
							// A nested Model becomes a nested folder, which gets its own
							// placeholder and reference pass inside GetFolder.
							var uf = GetFolder(xit);
							folder.AddNestedFolder(uf);
						}
						break;
					case "Package":
						{
							var pack = GetPackage(folder, xit);
							folder.AddElementToRepository(pack);
						}
						break;
					case "Class":
						{
							var mclass = GetClass(folder, xit);
							folder.AddElementToRepository(mclass);
						}
						break;
					case "Actor":
						{
							var actor = GetActor(folder, xit);
							folder.AddElementToRepository(actor);
						}
						break;
					case "UseCase":
						{
							var useCase = GetUseCase(folder, xit);
							folder.AddElementToRepository(useCase);
						}
						break;
					case "Dependency":
						{
							var dep = GetUmlDependency(folder, xit);
							folder.AddElementToRepository(dep);
						}
						break;
					case "Include":
						{
							var include = GetUmlInclude(folder, xit);
							folder.AddElementToRepository(include);
						}
						break;
					case "Extend":
						{
							var extend = GetUmlExtend(folder, xit);
							folder.AddElementToRepository(extend);
						}
						break;
					case "Generalization":
						{
							var generalization = GetUmlGeneralization(folder, xit);
							folder.AddElementToRepository(generalization);
						}
						break;
					case "Association":
						{
							var association = GetUmlAssociation(folder, xit);
							folder.AddElementToRepository(association);
						}
						break;
					case "DataType":
						{
							// Data types are only registered in the type cache, not added to the
							// folder.
							LoadDataType(xit);
						}
						break;
				}
			}
		}

		private UmlAssociation GetUmlAssociation(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var uassociation = new UmlAssociation(Project, name, id);

			uassociation.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

			XElement xconnection = xelem.Element(umlNamespace + "Association.connection");

			if (xconnection != null)
			{
				// The first end is the from side and fills StartRole. The second end is the to
				// side and fills EndRole. Any further ends are not read.
				XElement[] associationEnds = xconnection.Elements(umlNamespace + "AssociationEnd").ToArray();

				if (associationEnds.Length > 0)
				{
					string fromParticipantId = GetParticipantOrType(associationEnds[0]);
					uassociation.FromItemId = fromParticipantId;
					var role = SetAssociationRole(uassociation.StartRole, associationEnds[0]);
				}
				if (associationEnds.Length > 1)
				{
					string toParticipantId = GetParticipantOrType(associationEnds[1]);
					uassociation.ToItemId = toParticipantId;
					var role = SetAssociationRole(uassociation.EndRole, associationEnds[1]);
				}
			}

			return uassociation;
		}

		/// <summary>
		/// Returns the id of the first child of AssociationEnd.participant, read from its xmi.idref
		/// attribute. If there is no participant element, it falls back to the end's type
		/// attribute.
		/// </summary>
		private string GetParticipantOrType(XElement associationEnd)
		{
			XElement xparticipant = associationEnd.Element(umlNamespace + "AssociationEnd.participant");

			if (xparticipant == null) // edge case (Visio):
			{
				// There doesn't seem to be a proper participant associated with this association. Just type:
				return XmlUtils.GetValue(associationEnd.Attribute("type"));
			}

			string toParticipantId = XmlUtils.GetValue(xparticipant.Elements().FirstOrDefault().Attribute("xmi.idref"));
			return toParticipantId;
		}

		/// <summary>
		/// Fills the passed role object in place, taken from the association, and returns that same
		/// object.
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
		/// Matching ignores case, so "TRUE" gives Navigable. A missing attribute or any other text
		/// gives Unspecified.
		/// </summary>
		private UmlAssociationNavigability GetNavigability(XAttribute xAttribute)
		{
			string value = XmlUtils.GetValue(xAttribute);
			if (String.Equals(value, "true", StringComparison.InvariantCultureIgnoreCase))
				return UmlAssociationNavigability.Navigable;
			if (String.Equals(value, "false", StringComparison.InvariantCultureIgnoreCase))
				return UmlAssociationNavigability.Unnavigable;
			return UmlAssociationNavigability.Unspecified;
		}

		private UmlGeneralization GetUmlGeneralization(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var generalization = new UmlGeneralization(Project, name, id);

			generalization.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			// The flat form with child and parent attributes is tried first. If it yields null,
			// the nested Generalization.child or Generalization.parent form is used, and only a
			// Class reference inside it is looked at.
			generalization.FromItemId = XmlUtils.GetValue(xelem.Attribute("child"));
			if (generalization.FromItemId == null)
			{
				generalization.FromItemId = XmlUtils.GetValue(xelem.Element(umlNamespace + "Generalization.child")?.Element(umlNamespace + "Class")?.Attribute("xmi.idref"));
			}
			generalization.ToItemId = XmlUtils.GetValue(xelem.Attribute("parent"));
			if (generalization.ToItemId == null)
			{
				generalization.ToItemId = XmlUtils.GetValue(xelem.Element(umlNamespace + "Generalization.parent")?.Element(umlNamespace + "Class")?.Attribute("xmi.idref"));
			}
			return generalization;
		}

		private UmlExtend GetUmlExtend(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var extend = new UmlExtend(Project, name, id);

			extend.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			// For an extend, the extension use case is the from end and the base is the to end.
			// This is the reverse of GetUmlInclude.
			extend.FromItemId = XmlUtils.GetValue(xelem.Attribute("extension"));
			extend.ToItemId = XmlUtils.GetValue(xelem.Attribute("base"));
			return extend;
		}

		private UmlInclude GetUmlInclude(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var include = new UmlInclude(Project, name, id);

			include.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			// For an include, the base is the from end and the addition is the to end.
			include.FromItemId = XmlUtils.GetValue(xelem.Attribute("base"));
			include.ToItemId = XmlUtils.GetValue(xelem.Attribute("addition"));

			return include;
		}

		private UmlDependency GetUmlDependency(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));
			var dependency = new UmlDependency(Project, name, id);

			dependency.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			// The client is the from end and the supplier is the to end.
			dependency.FromItemId = XmlUtils.GetValue(xelem.Attribute("client"));
			dependency.ToItemId = XmlUtils.GetValue(xelem.Attribute("supplier"));

			return dependency;
		}

		private UmlActor GetActor(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var actor = new UmlActor(Project, name, id);
			actor.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			return actor;
		}

		private UmlUseCase GetUseCase(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var useCase = new UmlUseCase(Project, name, id);
			useCase.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			return useCase;
		}

		private UmlPackage GetPackage(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var package = new UmlPackage(Project, name, id);

			// The package's owned elements go into the enclosing folder passed in, not into the
			// package. They are added during this call, before the package itself is added to that
			// folder by GetContent.
			XElement xcontent = xelem.Element(umlNamespace + "Namespace.ownedElement");
			GetContent(folder, xcontent);
			package.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			return package;
		}

		private void LoadDataType(XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			// A parameter that referenced this id earlier got a type named after the id from
			// GetTypeByID. Renaming that cached object updates every parameter holding it. For
			// example, a parameter with type="dt1" gets UmlType("dt1"), and a later DataType dt1
			// named "int" changes that same object's Name to "int".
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

		private UmlClass GetClass(Folder folder, XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			var umlClass = new UmlClass(Project, name, id);
			umlClass.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

			XElement xfeatures = xelem.Element(umlNamespace + "Classifier.feature");

			if (xfeatures != null)
			{
				// Attributes and operations are added in document order. Any other feature kinds
				// are skipped.
				foreach (XElement xfeature in xfeatures.Elements())
				{
					switch (xfeature.Name.LocalName)
					{
						case "Attribute":
							umlClass.AddAttribute(GetAttribute(xfeature));
							break;
						case "Operation":
							umlClass.AddOperation(GetOperation(xfeature));
							break;
					}
				}
			}

			return umlClass;
		}

		private AttributeField GetAttribute(XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			// Only id, name and visibility are read for an attribute; no type attribute is looked
			// at.
			AttributeField attribute = new AttributeField(new UmlProperty(project, name));
			attribute.Uid = id;

			attribute.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));
			return attribute;
		}

		private OperationField GetOperation(XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));

			OperationField operation = new OperationField(name);
			operation.Uid = id;
			operation.Visibility = GetVisibilityType(XmlUtils.GetValue(xelem.Attribute("visibility")));

			XElement xparameters = xelem.Element(umlNamespace + "BehavioralFeature.parameter");

			if (xparameters != null)
			{
				// Only Parameter children are kept, in document order.
				foreach (XElement xparameter in xparameters.Elements())
				{
					if (xparameter.Name.LocalName == "Parameter")
					{
						operation.AddParameter(GetParameter(xparameter));
					}
				}
			}

			return operation;
		}

		private OperationParameter GetParameter(XElement xelem)
		{
			string id = XmlUtils.GetValue(xelem.Attribute("xmi.id"));
			string name = XmlUtils.GetValue(xelem.Attribute("name"));
			string typeId = XmlUtils.GetValue(xelem.Attribute("type"));

			OperationParameter parameter = new OperationParameter(name);
			parameter.Uid = id;
			parameter.Type = GetTypeByID(typeId);
			return parameter;
		}

		/// <summary>
		/// A missing, empty or whitespace-only id gives UmlType.Void. An unknown id creates a type
		/// named after the id and caches it, so later lookups and a later DataType declaration
		/// share that object.
		/// </summary>
		private UmlType GetTypeByID(string typeId)
		{
			if (typeId == null || typeId.Trim() == "")
				return UmlType.Void;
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

		private VisibilityType GetVisibilityType(string value)
		{
			// Values are: 
			// public, package, protected, private

			switch (value)
			{
				case "public": return VisibilityType.Public;
				case "package": return VisibilityType.Package;
				case "protected": return VisibilityType.Protected;
				case "private": return VisibilityType.Private;
				default: return VisibilityType.Private;
			}
		}

	}

}
