/*
 * Imports the storage (SSDL) part of Entity Framework EDMX files as entity-relationship diagram
 * elements. ImportFile runs once per file: it detects which EDMX namespace version the document
 * uses, parses StorageModels into the Edmx model objects, resolves key properties and queues the
 * result. After all files, ProcessAfterImportingAllFiles turns the queue into ErdEntity and
 * ErdRelation elements, putting entities into one folder per database schema and relations into a
 * folder per file. Relations find their endpoints by name among elements already created, so each
 * file's entities are added before its associations.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Importing.EntityFramework.Edmx;
using ElleRen.Core.Importing.Common;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Importing.EntityFramework
{
	public class EdmxImporter : ClassModelImporter
	{
		protected override string ImportCommandName
		{
			get { return "EdmxImport"; }
		}
		/// <summary>
		/// These two fields change per document: ImportFile sets them to the version pair that
		/// matched, and every Process helper reads them, so parsing must finish inside that same
		/// ImportFile call.
		/// </summary>
		private XNamespace edmxNamespace = "http://schemas.microsoft.com/ado/2009/11/edmx";

		private XNamespace ssdlNamespace = "http://schemas.microsoft.com/ado/2009/11/edm/ssdl";

		private static readonly XNamespace edmxNamespace200810 = "http://schemas.microsoft.com/ado/2008/10/edmx";

		private static readonly XNamespace ssdlNamespace200902 = "http://schemas.microsoft.com/ado/2009/02/edm/ssdl";

		private static readonly XNamespace edmxNamespace200911 = "http://schemas.microsoft.com/ado/2009/11/edmx";

		private static readonly XNamespace ssdlNamespace200911 = "http://schemas.microsoft.com/ado/2009/11/edm/ssdl";

		/// <summary>
		/// Parsed files accumulate here across ImportFile calls and are only converted to diagram
		/// elements in BuildElements.
		/// </summary>
		private List<EdmxFile> edmxFiles = new List<EdmxFile>();

		public EdmxImporter(Project project) : base(project)
		{
		}

		protected override void ProcessAfterImportingAllFiles()
		{
			BuildElements();
		}

		protected override Diagram CreateDiagram(Folder parentFolder, string nmspace, List<IModelElement> elements)
		{
			return new EntityRelationshipDiagram(parentFolder);
		}

		protected override void ImportFile(string file)
		{
			XDocument xdoc = XDocument.Load(file);
			// Reset to the 2009/11 pair first so the previous file's detection does not carry
			// over; if the root is not an Edmx element in that namespace, the 2008/10 EDMX pair
			// with 2009/02 SSDL is tried.
			edmxNamespace = edmxNamespace200911;
			ssdlNamespace = ssdlNamespace200911;
			XElement edmx = xdoc.Element(edmxNamespace + "Edmx");
			if (edmx == null)
			{
				edmxNamespace = edmxNamespace200810;
				ssdlNamespace = ssdlNamespace200902;
				edmx = xdoc.Element(edmxNamespace + "Edmx");
			}
			// A document matching neither version is skipped and adds nothing to edmxFiles.
			if (edmx == null)
			{
				return;
			}
			XElement runtime = edmx.Element(edmxNamespace + "Runtime");
			XElement storageModels = runtime.Element(edmxNamespace + "StorageModels");
			XElement conceptualModels = runtime.Element(edmxNamespace + "ConceptualModels");
			XElement mappings = runtime.Element(edmxNamespace + "Mappings");
			EdmxFile file1 = new EdmxFile();
			file1.Name = System.IO.Path.GetFileNameWithoutExtension(file);
			file1.Runtime = new EdmxRuntime();
			// Only the storage model is parsed into the file object.
			file1.Runtime.StorageModels = ProcessStorageSchema(storageModels);
			// Must run after ProcessStorageSchema, since it needs both the parsed properties and
			// the key references.
			BindKeys(file1);
			this.edmxFiles.Add(file1);
		}

		/// <summary>
		/// For each entity type, turns each key property name into its property object in key
		/// order; BuildErdAttribute later checks membership in this list to set IsPrimaryKey.
		/// </summary>
		private void BindKeys(EdmxFile edmxFile)
		{
			foreach (EdmxEntityType entAttribute in edmxFile.Runtime.StorageModels.EntityTypes)
			{
				foreach (string propertyRef in entAttribute.Key.PropertyRefs)
				{
					EdmxProperty prop = entAttribute.ResolveProperty(propertyRef);
					entAttribute.Key.Properties.Add(prop);
				}
			}
		}

		private void BuildElements()
		{
			// Maps entity type name to database schema across all files; for example EntityType
			// "Self.Customer" with Schema "dbo" gives Customer → dbo.
			Dictionary<string, string> namespaceByEntityType = edmxFiles.SelectMany(f => f.Runtime.StorageModels.EntityContainer.EntitySets).ToDictionary(x => FixTypeName(x.EntityType), y => y.Schema);
			// One folder per distinct schema, shared by entities from every file.
			List<string> namespaces = namespaceByEntityType.Select(x => x.Value).Distinct().ToList();
			Dictionary<string, Folder> folderByNamespace = new Dictionary<string, Folder>();
			foreach (string nmspace in namespaces)
			{
				Folder folder = new Folder(Project);
				folder.Name = nmspace;
				folder.Namespace = nmspace;
				folderByNamespace.Add(nmspace, folder);
			}
			foreach (EdmxFile edmxFile in edmxFiles)
			{
				// Each file gets its own default folder, which receives entities without a schema
				// mapping and all of the file's relations.
				Folder defaultFolder = new Folder(Project);
				defaultFolder.Name = edmxFile.Name;
				foreach (EdmxEntityType entity in edmxFile.Runtime.StorageModels.EntityTypes)
				{
					ErdEntity e = BuildErdEntity(entity);
					// The entity name comes from the entity type's Name, so it matches the
					// dictionary key only after "Self." was stripped there.
					if (namespaceByEntityType.ContainsKey(e.Name))
					{
						string namespaceForElement = namespaceByEntityType[e.Name];
						if (folderByNamespace.ContainsKey(namespaceForElement))
						{
							Folder actualNamespaceFolder = folderByNamespace[namespaceForElement];
							AddCreatedElement(actualNamespaceFolder, e);
							continue;
						}
					}
					AddCreatedElement(defaultFolder, e);
				}
				// Built after this file's entities so GetItemByName can find both endpoints.
				foreach (EdmxAssociation assoc in edmxFile.Runtime.StorageModels.Associations)
				{
					ErdRelation rel = BuildErdRelationship(assoc);
					AddCreatedElement(defaultFolder, rel);
				}
			}
		}

		/// <summary>
		/// End1 becomes the start (FromItem) side and End2 the end (ToItem) side; endpoints are
		/// looked up among created elements, so an unknown type leaves FromItem or ToItem null.
		/// </summary>
		private ErdRelation BuildErdRelationship(EdmxAssociation association)
		{
			ErdRelation erdRelationship = new ErdRelation(Project, association.Name);
			erdRelationship.StartRole = association.End1.Role;
			erdRelationship.StartMultiplicity = MultiplicityToString(association.End1.Multiplicity);
			erdRelationship.FromItem = GetItemByName(FixTypeName(association.End1.Type));
			erdRelationship.EndRole = association.End2.Role;
			erdRelationship.EndMultiplicity = MultiplicityToString(association.End2.Multiplicity);
			erdRelationship.ToItem = GetItemByName(FixTypeName(association.End2.Type));
			if (association.ReferentialConstraint != null)
			{
				// A role that does not equal End1's role is taken to be End2's.
				ErdEntity principal = (association.ReferentialConstraint.Principal.Role == erdRelationship.StartRole ? erdRelationship.FromItem : erdRelationship.ToItem) as ErdEntity;
				ErdEntity dependent = (association.ReferentialConstraint.Dependent.Role == erdRelationship.StartRole ? erdRelationship.FromItem : erdRelationship.ToItem) as ErdEntity;
				// The as-casts give null when an endpoint was not found or is not an entity, and
				// then no foreign keys or attribute pairs are recorded.
				if (dependent != null && principal != null)
				{
					IList<ErdEntityAttribute> principalAttributes = principal.PrimaryKeys;
					// Position in the dependent's PropertyRefs, used to pair the i-th referencing
					// column with the principal's i-th primary key; for refs [OrderId, LineNo] and
					// keys [Id, No] this gives OrderId–Id and LineNo–No.
					int attributeNameKey = 0;
					foreach (string propertyRef in association.ReferentialConstraint.Dependent.PropertyRefs)
					{
						ErdEntityAttribute referencingAttribute = dependent.Attributes.FirstOrDefault(x => x.Name == propertyRef);
						if (referencingAttribute != null)
						{
							referencingAttribute.IsForeignKey = true;
							// Refs beyond the principal's key count are still flagged as foreign
							// keys but get no pair.
							if (principalAttributes.Count > attributeNameKey)
							{
								// The pair always lists the FromItem side's attribute first.
								if (principal == erdRelationship.FromItem)
								{
									erdRelationship.AttributePairs.Add(new AttributePair(principalAttributes[attributeNameKey], referencingAttribute));
								}
								else
								{
									erdRelationship.AttributePairs.Add(new AttributePair(referencingAttribute, principalAttributes[attributeNameKey]));
								}
							}
						}
						// Advanced even when the ref is not found in the dependent, so later refs
						// keep their positions.
						attributeNameKey++;
					}
				}
			}
			return erdRelationship;
		}

		/// <summary>
		/// Returns the first created element with an exactly equal name, or null; with equal names
		/// in several files the earliest added wins.
		/// </summary>
		private IModelElement GetItemByName(string name)
		{
			return this.CreatedElements.FirstOrDefault(x => x.Name == name);
		}

		/// <summary>
		/// Removes every "Self." occurrence, e.g. "Self.Order" becomes "Order".
		/// </summary>
		private string FixTypeName(string type)
		{
			return type.Replace("Self.", "");
		}

		/// <summary>
		/// Any value outside the three listed cases also yields "1".
		/// </summary>
		private string MultiplicityToString(Multiplicity multiplicity)
		{
			switch (multiplicity)
			{
				case Multiplicity.One:
					return "1";
				case Multiplicity.ZeroOrOne:
					return "0..1";
				case Multiplicity.Many:
					return "*";
			}
			return "1";
		}

		/// <summary>
		/// Attributes are added in the order the properties appear in the XML.
		/// </summary>
		private ErdEntity BuildErdEntity(EdmxEntityType type)
		{
			ErdEntity entity = new ErdEntity(Project, type.Name);
			foreach (EdmxProperty prop in type.Properties)
			{
				ErdEntityAttribute att = BuildErdAttribute(prop);
				entity.AddAttribute(att);
			}
			return entity;
		}



		/// <summary>
		/// TypeSize is chosen by priority: MaxLength above zero, else Precision above zero as
		/// "precision,scale", else "max" when the type text contains "(max)" in any casing; for
		/// example Precision 18 and Scale 2 give "18,2".
		/// </summary>
		private ErdEntityAttribute BuildErdAttribute(EdmxProperty property)
		{
			ErdEntityAttribute attribute = new ErdEntityAttribute();
			attribute.Name = property.Name;
			attribute.IsNullable = property.Nullable;
			attribute.DefaultValue = property.DefaultValue;
			// Only Identity counts as auto-increment; Computed does not.
			attribute.IsAutoIncrement = property.StoreGeneratedPattern == StoreGeneratedPattern.Identity;
			attribute.Type = Project.TypeManager.GetTypeByName(FixDataTypeName(property.Type), true);
			if (property.MaxLength > 0)
			{
				attribute.TypeSize = property.MaxLength.ToString(CultureInfo.InvariantCulture);
			}
			else if (property.Precision > 0)
			{
				attribute.TypeSize = property.Precision.ToString(CultureInfo.InvariantCulture) + "," + property.Scale.ToString(CultureInfo.InvariantCulture);
			}
			else if (property.Type.IndexOf("(max)", StringComparison.InvariantCultureIgnoreCase) != -1)
			{
				attribute.TypeSize = "max";
			}
			// Relies on Owner set in ProcessEntityType and Key.Properties filled by BindKeys
			// before BuildElements runs.
			attribute.IsPrimaryKey = property.Owner.Key.Properties.Contains(property);
			return attribute;
		}

		/// <summary>
		/// Removes only the exact "(max)" and "(MAX)" spellings, so "nvarchar(max)" becomes
		/// "nvarchar" while a mixed casing such as "(Max)" stays in the name.
		/// </summary>
		private string FixDataTypeName(string type)
		{
			return type.Replace("(max)", "").Replace("(MAX)", "");
		}

		/// <summary>
		/// Expects a Schema child containing an EntityContainer, and parses entity types, then
		/// associations, then the container.
		/// </summary>
		private EdmxSchema ProcessStorageSchema(XElement elem)
		{
			EdmxSchema schema = new EdmxSchema();
			XElement ssdl = elem.Element(ssdlNamespace + "Schema");
			foreach (XElement entityTypeNode in ssdl.Elements(ssdlNamespace + "EntityType"))
			{
				EdmxEntityType entityType = ProcessEntityType(entityTypeNode);
				schema.EntityTypes.Add(entityType);
			}
			foreach (XElement assocNode in ssdl.Elements(ssdlNamespace + "Association"))
			{
				EdmxAssociation assoc = ProcessAssociation(assocNode);
				schema.Associations.Add(assoc);
			}
			XElement container = ssdl.Element(ssdlNamespace + "EntityContainer");
			schema.EntityContainer = ProcessEntityContainer(container);
			return schema;
		}

		private EdmxEntityContainer ProcessEntityContainer(XElement elem)
		{
			EdmxEntityContainer cont = new EdmxEntityContainer();
			IEnumerable<XElement> entitySetNodes = elem.Elements(ssdlNamespace + "EntitySet");
			foreach (XElement entitySetNode in entitySetNodes)
			{
				cont.EntitySets.Add(ProcessEntitySet(entitySetNode));
			}
			IEnumerable<XElement> associationSetNodes = elem.Elements(ssdlNamespace + "AssociationSet");
			foreach (XElement associationSetNode in associationSetNodes)
			{
				cont.AssociationSets.Add(ProcessAssociationSet(associationSetNode));
			}
			return cont;
		}

		private EdmxAssociationSet ProcessAssociationSet(XElement elem)
		{
			return new EdmxAssociationSet
			{
				Name = XmlUtils.GetValue(elem.Attribute("Name")),
				AssociationRef = XmlUtils.GetValue(elem.Attribute("Association"))
			};
		}

		private EdmxEntitySet ProcessEntitySet(XElement elem)
		{
			return new EdmxEntitySet
			{
				Name = XmlUtils.GetValue(elem.Attribute("Name")),
				EntityType = XmlUtils.GetValue(elem.Attribute("EntityType")),
				Schema = XmlUtils.GetValue(elem.Attribute("Schema")),
				Type = XmlUtils.GetValue(elem.Attribute("Type")),
			};
		}

		private EdmxAssociation ProcessAssociation(XElement elem)
		{
			EdmxAssociation association = new EdmxAssociation();
			association.Name = XmlUtils.GetValue(elem.Attribute("Name"));
			// Ends are kept in document order, and a missing first or second End leaves the
			// matching property null.
			List<XElement> ends = elem.Elements(ssdlNamespace + "End").ToList();
			if (ends.Count > 0)
			{
				association.End1 = ProcessEnd(ends[0]);
			}
			if (ends.Count > 1)
			{
				association.End2 = ProcessEnd(ends[1]);
			}
			XElement constraint = elem.Element(ssdlNamespace + "ReferentialConstraint");
			association.ReferentialConstraint = constraint != null ? ProcessReferentialConstraint(constraint) : null;
			return association;
		}

		private EdmxReferentialConstraint ProcessReferentialConstraint(XElement elem)
		{
			XElement principal = elem.Element(ssdlNamespace + "Principal");
			XElement dependent = elem.Element(ssdlNamespace + "Dependent");
			EdmxReferentialConstraint constraint = new EdmxReferentialConstraint();
			constraint.Principal = ProcessPropertyRole(principal);
			constraint.Dependent = ProcessPropertyRole(dependent);
			return constraint;
		}

		/// <summary>
		/// The PropertyRef order matters because BuildErdRelationship pairs dependent refs with
		/// principal keys by position.
		/// </summary>
		private PropertyRole ProcessPropertyRole(XElement elem)
		{
			PropertyRole role = new PropertyRole();
			role.Role = XmlUtils.GetValue(elem.Attribute("Role"));
			IEnumerable<XElement> propRefNodes = elem.Elements(ssdlNamespace + "PropertyRef");
			foreach (XElement propRefNode in propRefNodes)
			{
				string propertyName = XmlUtils.GetValue(propRefNode.Attribute("Name"));
				role.PropertyRefs.Add(propertyName);
			}

			return role;
		}

		private EdmxEnd ProcessEnd(XElement elem)
		{
			return new EdmxEnd
			{
				Role = XmlUtils.GetValue(elem.Attribute("Role")),
				Type = XmlUtils.GetValue(elem.Attribute("Type")),
				Multiplicity = GetMultiplicity(XmlUtils.GetValue(elem.Attribute("Multiplicity")))
			};
		}

		private EdmxEntityType ProcessEntityType(XElement elem)
		{
			EdmxEntityType entityType = new EdmxEntityType();
			entityType.Name = XmlUtils.GetValue(elem.Attribute("Name"));
			// Properties are parsed before the key, and each gets its Owner so BuildErdAttribute
			// can reach the key through it.
			IEnumerable<XElement> propNodes = elem.Elements(ssdlNamespace + "Property");
			foreach (XElement propNode in propNodes)
			{
				EdmxProperty prop = ProcessProperty(propNode);
				prop.Owner = entityType;
				entityType.Properties.Add(prop);
			}
			XElement keyElem = elem.Element(ssdlNamespace + "Key");
			entityType.Key = ProcessKey(keyElem);
			return entityType;
		}

		private EdmxKey ProcessKey(XElement elem)
		{
			EdmxKey key = new EdmxKey();
			IEnumerable<XElement> propRefNodes = elem.Elements(ssdlNamespace + "PropertyRef");
			foreach (XElement propRefNode in propRefNodes)
			{
				string propertyName = XmlUtils.GetValue(propRefNode.Attribute("Name"));
				key.PropertyRefs.Add(propertyName);
			}
			return key;
		}

		private EdmxProperty ProcessProperty(XElement elem)
		{
			return new EdmxProperty
			{
				Name = XmlUtils.GetValue(elem.Attribute("Name")),
				Type = XmlUtils.GetValue(elem.Attribute("Type")),
				Nullable = XmlUtils.GetBooleanValue(elem.Attribute("Nullable"), true),
				MaxLength = Parsers.ParseIntInvariant(XmlUtils.GetValue(elem.Attribute("MaxLength")), 0),
				StoreGeneratedPattern = GetStoreGeneratedPattern(XmlUtils.GetValue(elem.Attribute("StoreGeneratedPattern"))),
				Precision = Parsers.ParseIntInvariant(XmlUtils.GetValue(elem.Attribute("Precision")), 0),
				Scale = Parsers.ParseIntInvariant(XmlUtils.GetValue(elem.Attribute("Scale")), 0),
				Collation = XmlUtils.GetValue(elem.Attribute("Collation")),
				DefaultValue = XmlUtils.GetValue(elem.Attribute("DefaultValue")),
				FixedLength = XmlUtils.GetBooleanValue(elem.Attribute("FixedLength"), false),
				Unicode = XmlUtils.GetBooleanValue(elem.Attribute("Unicode"), false)
			};
		}

		/// <summary>
		/// Matching is exact and case-sensitive; missing or unknown text becomes None.
		/// </summary>
		private StoreGeneratedPattern GetStoreGeneratedPattern(string value)
		{
			switch (value)
			{
				case "Computed":
				return StoreGeneratedPattern.Computed;
				case "Identity":
				return StoreGeneratedPattern.Identity;
				case "None":
				default:
				return StoreGeneratedPattern.None;
			}
		}

		/// <summary>
		/// Matching is exact; any other text, including a missing attribute, becomes One.
		/// </summary>
		private Multiplicity GetMultiplicity(string value)
		{
			switch (value)
			{
				case "1":
				return Multiplicity.One;
				case "0..1":
				return Multiplicity.ZeroOrOne;
				case "*":
				return Multiplicity.Many;
			}
			return Multiplicity.One;
		}
	}
}
