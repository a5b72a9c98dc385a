/*
 * Reads a project from an XML file whose root is sim-project into a Project: metadata first, then
 * the style set, diagram items and models, and finally entity binding. Item classes are found by
 * reflection once per process. Each concrete AbstractDiagramItem subclass in the assembly is
 * registered under its TypeName in a static table that all readers share. Each item is built
 * through its non-public parameterless constructor and fills itself from its element.
 * Relationships whose RelationType names a specific kind are then swapped for that kind's class. A
 * reader loads only once, and static helpers turn attribute strings into booleans, visibility
 * modifiers, sizes and points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using ElleRen.DiagramItems.Drawing;
using ElleRen.DiagramItems.Special;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using ElleRen.Projecting.Styles;
using ElleRen.Utils;

namespace ElleRen.ProjectXml
{
	public class SimXmlReader
	{
		/// <summary>
		/// Number format of the invariant culture, so numbers are read the same way whatever the
		/// user's locale.
		/// </summary>
		public static readonly IFormatProvider invariantNumberFormat =
			CultureInfo.InvariantCulture.NumberFormat;

		private string fileName;
		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		private Project project = null;
		public Project Project
		{
			get { return project; }
			private set { project = value; }
		}

		public SimXmlReader(string fileName)
		{
			this.fileName = fileName;
			// The tables are filled only once, because Dictionary.Add throws for keys that are
			// already present.
			if (!allElementTypesLoaded)
				LoadAllElementTypes();
		}

		private static bool allElementTypesLoaded = false;

		/// <summary>
		/// Maps each TypeName to its item class; LoadItems looks up the item element's type
		/// attribute here.
		/// </summary>
		internal static readonly Dictionary<string, Type> allAbstractElementTypes = new Dictionary<string, Type>();
		/// <summary>
		/// Fixed names for types registered by hand rather than found by the assembly scan.
		/// </summary>
		internal static readonly Dictionary<string, Type> allConcreteElementTypes = new Dictionary<string, Type>();

		public static void LoadAllElementTypes()
		{
			Assembly thisAssembly = Assembly.GetExecutingAssembly();
			Type abstractItemType = typeof(AbstractDiagramItem);

			foreach (Type type in thisAssembly.GetTypes())
			{
				// An uninitialized instance is made without running any constructor, just to read
				// its TypeName. If two types report the same TypeName, Add throws.
				if (!type.IsAbstract && abstractItemType.IsAssignableFrom(type))
				{
					// get the [typename] of this type
					string typeName =
						((AbstractDiagramItem) FormatterServices.GetUninitializedObject(type)).
							TypeName;

					allAbstractElementTypes.Add(typeName, type);
				}
			}

			// comment connectors are hard coded as concrete type:
			allConcreteElementTypes.Add("comment-connector",
				typeof(UmlCommentConnector));

			// diagram description is hard coded as a concrete type
			allConcreteElementTypes.Add("diagram-description",
				typeof(DiagramDescription));

			// these are drawing object types
			allConcreteElementTypes.Add("drawing-line",
				typeof (LineItem));
			allConcreteElementTypes.Add("drawing-shape",
				typeof (SimpleShape));
			allConcreteElementTypes.Add("drawing-polygon", typeof (PolygonItem));
			allConcreteElementTypes.Add("drawing-text", typeof (TextItem));

			allElementTypesLoaded = true;
		}

		public Project Load()
		{
			// Each reader is single-use; a second call throws instead of loading into the same
			// Project.
			if (project != null)
				throw new InvalidOperationException("Load was already performed");

			if (!File.Exists(fileName))
				throw new FileNotFoundException();

			// The name starts empty and is overwritten from the meta element.
			project = new Project("");

			using (XmlTextReader reader = new XmlTextReader(fileName))
			{
				// With no resolver, external resources such as DTDs or entities are not fetched
				// while parsing.
				reader.XmlResolver = null;

				XDocument doc = XDocument.Load(reader);

				// If the root is not sim-project, this is null and the following steps throw
				// NullReferenceException.
				XElement projectElm = doc.Element("sim-project");

				// Init project meta
				LoadProjectMeta(projectElm);

				// Load style set
				project.StyleSet =
					StyleSet.FromXElement(projectElm.Element("style-set"));

				// Load items
				LoadItems(projectElm);

				LoadModels(projectElm);
			}

			// Binding runs only after the file is closed and all items and models are in the
			// project.
			project.BindEntities();

			return project;
		}

		private void LoadModels(XElement root)
		{
			// A file without a models element throws NullReferenceException here.
			IEnumerable<XElement> modelElms = root.Element("models").
				Elements("model");

			foreach (XElement modelElm in modelElms)
			{
				Model newModel = Model.FromXElement(project, modelElm);
				this.project.Models.Add(newModel);
			}
		}

		private void LoadItems(XElement root)
		{
			// Find all the item elements
			IEnumerable<XElement> itemElements = root.Element("items").
				Elements("item");

			// Iterate over each item element until all have been processed
			foreach (XElement itemElement in itemElements)
			{
				// Create an instance of AbstractDiagramItem
				string typeName = itemElement.Attribute("type").Value;

				// An unregistered type name throws KeyNotFoundException.
				Type type = allAbstractElementTypes[typeName];
				
				// Only non-public constructors are searched. A class whose parameterless
				// constructor is public yields null, and the Invoke below throws.
				ConstructorInfo constructor = type.GetConstructor(
					BindingFlags.Instance | BindingFlags.NonPublic, null,
				                                                  Type.EmptyTypes, null);

				// Type.EmptyTypes is an empty array here, so the constructor gets zero arguments.
				AbstractDiagramItem newItem =
					(AbstractDiagramItem)
						constructor.Invoke(Type.EmptyTypes);

				// Set the item properties (which will vary based on the type)
				newItem.SetFromXElement(project, itemElement);

				newItem = DoCompatibilityFix(newItem);

				// Add this item to the project's items
				project.AddItem(newItem);
			}
		}

		/// <summary>
		/// Only UmlRelationship items can be replaced; every other item comes back unchanged.
		/// </summary>
		private AbstractDiagramItem DoCompatibilityFix(AbstractDiagramItem newItem)
		{
			if (newItem is UmlRelationship)
				return DoCompatibilityFixForUmlRelationship((UmlRelationship)newItem);

			return newItem;
		}

		private AbstractDiagramItem DoCompatibilityFixForUmlRelationship(UmlRelationship newItem)
		{
			// For example, a relationship with RelationType Transition becomes a UmlTransition
			// with the same name, Uid and endpoint ids. Stereotypes are carried over only for
			// Extend, and any other relation type keeps the original object.
			if (newItem.RelationType == UmlRelationType.Extend)
			{
				var result = new UmlExtend(
					project, newItem.Name, newItem.Uid);
				result.FromItemId = newItem.FromItemId;
				result.ToItemId = newItem.ToItemId;
				result.Stereotypes.AddRange(newItem.Stereotypes.ToArray());
				return result;
			}
			else if (newItem.RelationType == UmlRelationType.Transition)
				return new UmlTransition(
					project, newItem.Name, newItem.Uid)
				{
					FromItemId = newItem.FromItemId,
					ToItemId = newItem.ToItemId
				};
			else if (newItem.RelationType == UmlRelationType.Dependency)
				return new UmlDependency(
					project, newItem.Name, newItem.Uid)
				{
					FromItemId = newItem.FromItemId,
					ToItemId = newItem.ToItemId
				};
			else if (newItem.RelationType == UmlRelationType.Realization)
				return new UmlRealization(
					project, newItem.Name, newItem.Uid)
				{
					FromItemId = newItem.FromItemId,
					ToItemId = newItem.ToItemId
				};
			else if (newItem.RelationType == UmlRelationType.Generalization)
				return new UmlGeneralization(
					project, newItem.Name, newItem.Uid)
				{
					FromItemId = newItem.FromItemId,
					ToItemId = newItem.ToItemId
				};
			else
				return newItem;
		}

		/// <summary>
		/// The name, description and authors elements must all exist, or this throws
		/// NullReferenceException.
		/// </summary>
		private void LoadProjectMeta(XElement parent)
		{
			XElement meta = parent.Element("meta");

			project.Name = meta.Element("name").Value;
			project.Description = meta.Element("description").Value;
			project.Authors = meta.Element("authors").Value;
		}

		// Static xml helpers
		public static bool GetBoolean(string value)
		{
			// The match is exact and case-sensitive, so "True", "1" or null all give false.
			if (value == "true")
				return true;
			else
				return false; // also default
		}

		private bool BooleanFromString(string value)
		{
			return value == "true";
		}

		/// <summary>
		/// Both null and any unknown text fall back to Private, the same as "private".
		/// </summary>
		public static VisibilityModifier GetVisibility(string value)
		{
			switch (value)
			{
				case "public":
					return VisibilityModifier.Public;
				case "package":
					return VisibilityModifier.Package;
				case "protected":
					return VisibilityModifier.Protected;
				case "private":
					return VisibilityModifier.Private;
				default:
					return VisibilityModifier.Private;
			}
		}

		/// <summary>
		/// For example, "3,4" gives width from "3" and height from "4". Null, "3" or "1,2,3" give
		/// SizeF.Empty.
		/// </summary>
		public static SizeF SizeFromString(string value)
		{
			// Make sure we can parse this string into a SizeF
			if (value == null)
				return SizeF.Empty;
			string[] parts = value.Split(',');
			if (parts.Length == 2)
				return new SizeF(
					Parsers.ParseFloatInvariant(parts[0],0f),
					Parsers.ParseFloatInvariant(parts[1],0f));
			else
				return SizeF.Empty;
		}

		/// <summary>
		/// Parsed the same way as SizeFromString: two comma-separated parts, or PointF.Empty
		/// otherwise.
		/// </summary>
		public static PointF PointFromString(string value)
		{
			// Make sure we can parse this string into a PointF
			if (value == null)
				return PointF.Empty;
			string[] parts = value.Split(',');
			if (parts.Length == 2)
				return new PointF(
					Parsers.ParseFloatInvariant(parts[0],0f),
					Parsers.ParseFloatInvariant(parts[1],0f));
			else
				return PointF.Empty;
		}

		/// <summary>
		/// Lets callers read optional attributes, returning null when the attribute is absent.
		/// </summary>
		public static string GetValue(XAttribute xAttribute)
		{
			if (xAttribute == null)
				return null;
			else
				return xAttribute.Value;
		}

		/// <summary>
		/// A missing attribute reads as false.
		/// </summary>
		public static bool GetBoolean(XAttribute xAttribute)
		{
			return GetBoolean(GetValue(xAttribute));
		}

	}
}
