/*
 * Holds one custom diagram type: its id, name, description, icon, element groups, element
 * definitions, the connections allowed between element pairs and the nesting allowed inside
 * container elements. Save writes everything as one "custom-diagram" XML element, and
 * GetFromXElement reads it back in the same order: groups, elements, connections, containers. Each
 * connection rule is keyed by a Connection built from its two endpoints and holds either "all
 * relationships allowed" or an explicit map from relationship element to its conditions.
 * AddConnection, SetConnectionConditions and RemoveConnection move a pair between these two modes,
 * and the nesting methods work the same way on ContainerPermissions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;
using System.IO;
using System.Globalization;

namespace ElleRen.Core.CustomDiagramming
{
	
	[Serializable]
	public class CustomDiagramDefinition
	{
		/// <summary>
		/// Raised by one on every call to Save(XmlTextWriter) before it is written, so a definition
		/// loaded with revision 4 is written out as 5.
		/// </summary>
		private int revision;

		public int Revision
		{
			get { return revision; }
		}
		/// <summary>
		/// Set only by Save(string) and Load, so it stays null for definitions built in memory or
		/// read through GetFromXElement alone.
		/// </summary>
		private string fileName;

		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>
		/// Not written by Save or read by GetFromXElement, so it only lasts for the lifetime of the
		/// object.
		/// </summary>
		private bool isPlaceholder = false;

		public bool IsPlaceholder
		{
			get { return isPlaceholder; }
			set { this.isPlaceholder = value; }
		}

		/// <summary>
		/// Chains to the parameterless constructor, which generates an id, then replaces that id
		/// with the one given.
		/// </summary>
		public CustomDiagramDefinition (string id, bool isPlaceholder) : this ()
		{
			this.id = id;
			this.isPlaceholder = isPlaceholder;
		}

		/// <summary>
		/// The id is the GUID in "N" form (32 hex digits) followed by the local clock's tick count;
		/// GetFromXElement later overwrites it with the stored id.
		/// </summary>
		public CustomDiagramDefinition ()
		{
			//Use a timestamp to prevent conflicts
			this.id = Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture) + DateTime.Now.Ticks.ToString();
		}

		private string id;

		public string Id
		{
			get { return id; }
			set { id = value; }
		}
		private string name;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string description;

		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		
		private Image icon;

		public Image Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		/// <summary>
		/// Writes to fileName plus ".saving" (for example "a.simcd.saving") and only then replaces
		/// the target, so an exception while writing leaves any previous file in place. FileName is
		/// updated before writing, even if the save then fails.
		/// </summary>
		public void Save (string fileName)
		{
			this.fileName = fileName;
			string saveToFileName = fileName + ".saving";
			using (XmlTextWriter xw = new XmlTextWriter (saveToFileName, Encoding.UTF8))
			{
				xw.Formatting = Formatting.Indented;
				xw.WriteStartDocument ();
				this.Save (xw);
				xw.WriteEndDocument ();
				xw.Flush ();
			}
			// File.Delete does nothing when the file is missing, so a first save to a new path
			// also works.
			File.Delete (fileName);
			File.Move (saveToFileName, fileName);
		}

		/// <summary>
		/// Increments revision before writing anything, so each call raises it, even one that later
		/// throws. The section order written here is the order GetFromXElement reads back.
		/// </summary>
		public void Save (XmlTextWriter xw)
		{
			revision++;

			xw.WriteStartElement ("custom-diagram");

			xw.WriteElementString ("id", id);
			xw.WriteElementString ("name", name);
			xw.WriteElementString ("description", description);
			xw.WriteElementString ("revision", revision.ToString (SimXmlWriter.InvariantNumberFormat));

			// With no icon, no "icon" element is written at all.
			if (icon != null)
			{
				XmlUtils.WriteImageElement (xw, "icon", icon, ImageFormat.Png);
			}

			xw.WriteStartElement ("groups");
			foreach (ElementGroup group in elementGroups)
			{
				group.Save (xw);
			}
			xw.WriteEndElement ();
			
			xw.WriteStartElement ("elements");
			foreach (ElementDefinition elem in elementDefinitions) 
			{
				elem.Save (xw);
			}
			xw.WriteEndElement ();

			xw.WriteStartElement ("connections");
			foreach (KeyValuePair<Connection, ConnectionPermissions> pair in connections)
			{
				Connection connection = pair.Key;
				ConnectionPermissions permissions = pair.Value;

				// Each entry is wrapped so the reader can find the "connection" and "permissions"
				// children of one pair together.
				xw.WriteStartElement ("connection-definition");

				connection.Save (xw);
				permissions.Save (xw);

				xw.WriteEndElement ();
			}
			xw.WriteEndElement ();

			xw.WriteStartElement ("containers");
			// Only the permissions are written; on load the dictionary key is recovered from
			// permissions.Container.
			foreach (KeyValuePair<ElementDefinition, ContainerPermissions> pair in containers)
			{
				ElementDefinition container = pair.Key;
				ContainerPermissions permissions = pair.Value;
				permissions.Save (xw);
			}
			xw.WriteEndElement ();
			
			xw.WriteEndElement ();
		}


		private List<ElementGroup> elementGroups = new List<ElementGroup> ();
		
		public List<ElementGroup> ElementGroups
		{
			get { return elementGroups; }
		}

		/// <summary>
		/// Expects "custom-diagram" as the root element and records the path so a later
		/// Save(string) knows where the file came from.
		/// </summary>
		public static CustomDiagramDefinition Load (string fileName)
		{
			XDocument xDoc = XDocument.Load (fileName);
			XElement xElem = xDoc.Element ("custom-diagram");
			CustomDiagramDefinition result = CustomDiagramDefinition.GetFromXElement (xElem);
			result.fileName = fileName;
			return result;
		}

		/// <summary>
		/// Any missing section is skipped and leaves its collection empty. Connections and
		/// containers are read after groups and elements, and each reader receives result, so their
		/// element references can be looked up in definitions already added. A repeated connection
		/// or container key makes Dictionary.Add throw.
		/// </summary>
		public static CustomDiagramDefinition GetFromXElement (XElement xElem)
		{
			CustomDiagramDefinition result = new CustomDiagramDefinition ();

			result.id = XmlUtils.GetValue (xElem.Element ("id"));
			result.name = XmlUtils.GetValue (xElem.Element ("name"));
			result.description = XmlUtils.GetValue (xElem.Element ("description"));
			result.revision =Parsers.ParseIntInvariant(XmlUtils.GetValue (xElem.Element ("revision")), 0);

			result.icon = XmlUtils.GetImageFromXElement (xElem.Element ("icon"));


			XElement groupsElem = xElem.Element ("groups");
			if (groupsElem != null)
			{
				foreach (XElement xGroup in groupsElem.Elements ("group"))
				{
					ElementGroup group = ElementGroup.GetFromXElement(result, xGroup);
					result.elementGroups.Add (group);
				}
			}


			XElement elementsElem = xElem.Element ("elements");
			if (elementsElem != null)
			{
				foreach (XElement xElementDefinition in elementsElem.Elements ("element"))
				{
					ElementDefinition elementDefinition = ElementDefinition.GetFromXElement (result, xElementDefinition);
					result.elementDefinitions.Add (elementDefinition);
				}
			}

			XElement connectionsElem = xElem.Element ("connections");
			if (connectionsElem != null)
			{
				foreach (XElement xConnectionDefinition in connectionsElem.Elements ("connection-definition"))
				{
					Connection connection = Connection.FromXElement (xConnectionDefinition.Element ("connection"), result);
					ConnectionPermissions permissions = ConnectionPermissions.FromXElement (xConnectionDefinition.Element ("permissions"), result);

					result.connections.Add (connection, permissions);
				}
			}

			XElement containersElem = xElem.Element ("containers");
			if (containersElem != null)
			{
				foreach (XElement xContainer in containersElem.Elements ("container-permissions"))
				{
					ContainerPermissions permissions = ContainerPermissions.FromXElement (xContainer, result);
					result.containers.Add (permissions.Container, permissions);
				}
			}

			return result;
		}		
		
		
		/// <summary>
		/// Searches only the top-level element list, not the groups, and returns null when no ID
		/// matches.
		/// </summary>
		public ElementDefinition GetElementDefinition (string id)
		{
			return elementDefinitions.FirstOrDefault(x => x.ID == id);	
		}

		private List<ElementDefinition> elementDefinitions = new List<ElementDefinition> ();
		
		public List<ElementDefinition> ElementDefinitions
		{
			get { return elementDefinitions; }
		}

		private Dictionary<Connection, ConnectionPermissions> connections = new Dictionary<Connection, ConnectionPermissions> ();
		
		public Dictionary<Connection, ConnectionPermissions> Connections
		{
			get { return connections; }
		}

		private Dictionary<ElementDefinition, ContainerPermissions> containers = new Dictionary<ElementDefinition, ContainerPermissions> ();

		public Dictionary<ElementDefinition, ContainerPermissions> Containers
		{
			get { return containers; }
		}

		
		/// <summary>
		/// A missing pair gives false. A pair with all relationships allowed gives true for any
		/// withRelation, null included. Otherwise a null withRelation gives false and any other
		/// value is looked up in the explicit map.
		/// </summary>
		public bool HasConnection (ElementDefinition fromElement, ElementDefinition toElement, ElementDefinition withRelation)
		{
			Connection newConnection = new Connection (fromElement, toElement);

			if (connections.ContainsKey (newConnection))
			{
				ConnectionPermissions permissions = connections[newConnection];

				if (permissions.AllRelationshipAllowed)
				{
					return true;
				}
				else if (withRelation == null)
				{
					return false;
				}
				else
				{
					return permissions.AllowedRelationships.ContainsKey (withRelation);
				}
			}
			else
			{
				return false;
			}
		}

		public void AddConnection (ElementDefinition fromElement, ElementDefinition toElement)
		{
			this.AddConnection (fromElement, toElement, null, null);
		}

		/// <summary>
		/// A null withRelation opens the pair to all relationships, dropping any explicit entries,
		/// and conditions become the pair-wide ones. Once a pair allows all relationships, later
		/// calls change nothing, not even its conditions. Adding a relation already in the map
		/// keeps its old conditions.
		/// </summary>
		public void AddConnection (ElementDefinition fromElement, ElementDefinition toElement, ElementDefinition withRelation, ConnectorConditions conditions)
		{
			Connection newConnection = new Connection (fromElement, toElement);
			
			if  (!connections.ContainsKey (newConnection))
			{
				connections.Add (newConnection, new ConnectionPermissions ());
			}

			var permissions = connections[newConnection];
			if  (!permissions.AllRelationshipAllowed)
			{
				if (withRelation == null)
				{
					permissions.AllowedRelationships.Clear ();
					permissions.AllRelationshipAllowed = true;
					permissions.Conditions = conditions;
				}
				else
				{
					if  (!permissions.AllowedRelationships.ContainsKey (withRelation))
					{
						permissions.AllowedRelationships.Add (withRelation, conditions);
					}
				}
			}
		}

		/// <summary>
		/// Does nothing for an unknown pair. A null withRelation sets the pair-wide conditions.
		/// Conditions for one relation are stored only if that relation is a key in the explicit
		/// map.
		/// </summary>
		public void SetConnectionConditions (ElementDefinition fromElement, ElementDefinition toElement, ElementDefinition withRelation, ConnectorConditions conditions)
		{
			Connection newConnection = new Connection (fromElement, toElement);

			if (!connections.ContainsKey (newConnection))
			{
				return;
			}

			if (withRelation == null)
			{
				connections[newConnection].Conditions = conditions;
			}
			else
			{
				ConnectionPermissions permissions = connections[newConnection];
				if (permissions.AllRelationshipAllowed)
				{
					permissions.AllRelationshipAllowed = false;
					permissions.AllowedRelationships.Clear ();
					foreach (ElementDefinition allowedRelationship in elementDefinitions.Where (x => x.BasicType == BasicElementType.Relationship && x != withRelation).ToList ())
					{
						permissions.AllowedRelationships.Add (allowedRelationship, null);
					}
				}

				if (permissions.AllowedRelationships.ContainsKey (withRelation))
				{
					permissions.AllowedRelationships[withRelation] = conditions;
				}
			}
		}

		/// <summary>
		/// Does nothing for an unknown pair, and a null withRelation deletes the whole pair.
		/// </summary>
		public void RemoveConnection (ElementDefinition fromElement, ElementDefinition toElement, ElementDefinition withRelation)
		{
			Connection newConnection = new Connection (fromElement, toElement);

			if (!connections.ContainsKey (newConnection))
			{
				return;
			}
			
			if (withRelation == null)
			{
				connections.Remove (newConnection);
			}
			else
			{
				ConnectionPermissions permissions = connections[newConnection];
				// Turns "all allowed" into an explicit list of every top-level relationship
				// element except withRelation, each with null conditions. For example, with
				// relationships A, B and C all allowed, removing B leaves the map {A: null, C:
				// null}, and the pair-wide permission is gone.
				if (permissions.AllRelationshipAllowed)
				{
					permissions.AllRelationshipAllowed = false;
					permissions.AllowedRelationships.Clear ();
					foreach (ElementDefinition allowedRelationship in elementDefinitions.Where (x => x.BasicType == BasicElementType.Relationship && x != withRelation).ToList ())
					{
						permissions.AllowedRelationships.Add (allowedRelationship, null);
					}
				}
				else
				{
					//Remove from allowed relationships
					if (permissions.AllowedRelationships.ContainsKey (withRelation))
					{
						permissions.AllowedRelationships.Remove (withRelation);
					}
				}
			}
		}
		

		public void RemoveConnection (ElementDefinition fromElement, ElementDefinition toElement)
		{
			RemoveConnection (fromElement, toElement, null);
		}

		/// <summary>
		/// Unlike GetElementDefinition, this checks every group as well as the top-level list.
		/// </summary>
		public bool ContainsElementID (string id)
		{
			foreach (ElementGroup group in this.elementGroups)
			{
				if (group.ElementDefinitions.Any (x => x.ID == id))
				{
					return true;
				}
			}
			
			return this.elementDefinitions.Any (x => x.ID == id);
		}

		public override string ToString ()
		{
			return name;
		}

		/// <summary>
		/// A container with no permissions entry allows nothing to be nested in it.
		/// </summary>
		public bool IsNestingAllowed (ElementDefinition container, ElementDefinition checkingElement)
		{
			if (containers.ContainsKey (container))
			{
				return containers[container].IsAllowedForNesting (checkingElement);
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Creates an empty permissions entry on first use. If the container already allows all
		/// elements, nothing changes, and an element already in the list is not added twice.
		/// </summary>
		public void AddAllowedNesting (ElementDefinition container, ElementDefinition nestedElement)
		{
			if (!containers.ContainsKey (container))
			{
				containers.Add (container, new ContainerPermissions (container, new List<ElementDefinition> ()));
			}

			ContainerPermissions permissions = containers[container];
			if (!permissions.AllElementsAllowed)
			{
				if (!permissions.AllowedElements.Contains (nestedElement))
				{
					permissions.AllowedElements.Add (nestedElement);
				}
			}
		}

		/// <summary>
		/// Does nothing for a container that has no permissions entry.
		/// </summary>
		public void RemoveAllowedNesting (ElementDefinition container, ElementDefinition nestedElement)
		{
			if (!containers.ContainsKey (container))
			{
				return;
			}
			
			ContainerPermissions permissions = containers[container];
			if (permissions.AllElementsAllowed)
			{
				foreach (ElementDefinition containerPossibleElement in container.DiagramDefinition.elementDefinitions)
				{
					if (nestedElement != containerPossibleElement)
					{
						permissions.AllowedElements.Add (containerPossibleElement);
					}
				}
			}
			else
			{
				if (permissions.AllowedElements.Contains (nestedElement))
				{
					permissions.AllowedElements.Remove (nestedElement);
				}
			}
		}		

		
		/// <summary>
		/// Removes the element from the top-level list and from every group. Connection and nesting
		/// entries that refer to it are left as they are.
		/// </summary>
		public void DeleteElementDefinition (ElementDefinition element)
		{
			elementDefinitions.Remove (element);
			foreach (ElementGroup group in this.elementGroups)
			{
				group.ElementDefinitions.Remove (element);
			}
		}

		
		public void DeleteGroup (ElementGroup group)
		{
			elementGroups.Remove (group);
		}
		
		/// <summary>
		/// Sets the group's back-reference before adding it, which adding directly to ElementGroups
		/// does not do.
		/// </summary>
		public void AddElementGroup (ElementGroup group)
		{
			group.DiagramDefinition = this;
			elementGroups.Add (group);
		}

	}
}
