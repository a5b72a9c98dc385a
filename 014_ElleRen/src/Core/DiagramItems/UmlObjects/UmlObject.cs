/*
 * Models a UML object instance: a name, the classifier it instantiates (kept both as a reference
 * and as plain text) and an ordered list of attribute values. SaveDetail writes an "object"
 * element with the classifier name, the optional classifier uid and one entry per attribute.
 * SetDetailsFromXElement reads that element back with the classifier as a uid-only placeholder and
 * attribute refs as strings, and BindToEntities later swaps these for the real project elements.
 * The generic field methods send UmlObjectAttribute fields to the attribute methods, which set
 * Owner and mark the object changed. Other field kinds go to the base class.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;
using System.Text.RegularExpressions;
using ElleRen.Core.DiagramItems.MultiPartElements;
using System.Linq;
using ElleRen.Core.Projecting.Comparison;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlObject : ModelElement<ConcreteUmlObject>, IBindableFromProject, IUmlEntity, ISyntacticItem
	{
		/// <summary>
		/// List order is the display order used by GetIndexOf and InsertAttribute. Outside code
		/// only sees it read-only through Attributes, so changes pass through the methods that set
		/// Owner and MarkAsChanged.
		/// </summary>
		private List<UmlObjectAttribute> attributes = new List<UmlObjectAttribute>();

		public override string TypeName
		{
			get { return "object"; }
		}

		
		private IClassifier classifierReference;
		/// <summary>
		/// Gets or sets the classifier reference.
		/// </summary>
		/// <value>The classifier reference.</value>
		[Comparable(IsReference = true)] 
		public IClassifier ClassifierReference
		{
			get { return classifierReference; }
			// An interface-typed comparison is by reference, so assigning an equal but distinct
			// classifier object still marks the element changed.
			set 
			{
				if (classifierReference != value)
					MarkAsChanged();
				
				classifierReference = value; 
			}
		}

		private string classifierName;
		/// <summary>
		/// Gets or sets the name of the classifier.
		/// </summary>
		/// <value>The name of the classifier.</value>
		[Comparable] 
		public string ClassifierName
		{
			get { return classifierName; }
			set 
			{
				// Strings compare by value here, so setting the same text again does not mark a
				// change.
				if (classifierName != value)
					MarkAsChanged();

				classifierName = value; 
			}
		}

		/// <summary>
		/// Gets the attributes.
		/// </summary>
		/// <value>The attributes.</value>
		[Comparable(SetMethod="SetAttributes")]
		public ReadOnlyCollection<UmlObjectAttribute> Attributes
		{
			get { return attributes.AsReadOnly(); }
		}


		protected UmlObject()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObject"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The name.</param>
		public UmlObject(Project project, string name) : base(project, name)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObject"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The name.</param>
		/// <param name="id">The identifier.</param>
		public UmlObject(Project project, string name, string id) : base(project, name, id)
		{ }

		public override ConcreteUmlObject CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlObject(this, bounds);
		}

		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{
			xw.WriteStartElement("object");
			xw.WriteAttributeString("classifier-name", ClassifierName);
			// The uid is written only when a classifier is attached. On load, a missing
			// "classifier-ref" leaves ClassifierReference as it was.
			if (ClassifierReference != null)
				xw.WriteAttributeString("classifier-ref", ClassifierReference.Uid);

			xw.WriteStartElement("attributes");
			foreach (UmlObjectAttribute a in Attributes)
			{
				xw.WriteStartElement("attribute");
				// The "ref" uid exists only for attributes bound to a classifier attribute.
				// Unbound ones are saved by name and value alone.
				if (a.Attribute != null)
					xw.WriteAttributeString("ref", a.Attribute.Uid);

				xw.WriteAttributeString("name", a.Name);
				xw.WriteAttributeString("value", a.Value);
				xw.WriteEndElement(); // attribute
			}
			xw.WriteEndElement(); // attributes
			xw.WriteEndElement(); // object
		}

		public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
			// Expects the "object" element with an "attributes" child, the layout that SaveDetail
			// produces.
			var oe = elem.Element("object");

			ClassifierName = ProjectXml.SimXmlReader.GetValue(oe.Attribute("classifier-name"));

			// The placeholder carries only the uid. BindToEntities replaces it with the real
			// classifier from the project.
			if (oe.Attribute("classifier-ref") != null)
				ClassifierReference = new ClassifierPlaceholder(ProjectXml.SimXmlReader.GetValue(oe.Attribute("classifier-ref")), "");

			foreach (var item in oe.Element("attributes").Elements("attribute"))
			{
				var attributeRef = ProjectXml.SimXmlReader.GetValue(item.Attribute("ref"));
				var name = ProjectXml.SimXmlReader.GetValue(item.Attribute("name"));
				var value = ProjectXml.SimXmlReader.GetValue(item.Attribute("value"));

				// The ref stays a string inside the attribute until BindAttribute resolves it
				// against the classifier's attributes.
				UmlObjectAttribute a = new UmlObjectAttribute(name, value, attributeRef);

				AddAttribute(a);
			}
		}

		/// <summary>
		/// Returns false only when a stored classifier uid is not found in any repository, leaving
		/// the placeholder in place. With no classifier, or a classifier without attributes, it
		/// returns true and binds nothing.
		/// </summary>
		public bool BindToEntities(Project project)
		{
			if (classifierReference != null)
			{
				IClassifier c = project.FindModelElementInAllRepositories(classifierReference.Uid) as IClassifier;
				if (c == null) return false;

				classifierReference = c;

				if (c is IElementWithAttributes)
				{
					IElementWithAttributes ec = (IElementWithAttributes)c;

					Dictionary<string, AttributeField> attributeDict = new Dictionary<string, AttributeField>();
					foreach (var cattribute in ec.Attributes)
					{
						// Keyed by attribute uid. If a uid repeats, the first attribute wins, and
						// an object attribute whose ref has no match stays unbound.
						if(!attributeDict.ContainsKey(cattribute.Uid))
							attributeDict.Add(cattribute.Uid, cattribute);
					}

					foreach (UmlObjectAttribute a in attributes)
					{
						a.BindAttribute(attributeDict);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Adds the attribute.
		/// </summary>
		/// <param name="attribute">The attribute.</param>
		public void AddAttribute(UmlObjectAttribute attribute)
		{
			// Marks a change unconditionally. The same instance added twice appears twice in the
			// list.
			MarkAsChanged();

			attribute.Owner = this;
			attributes.Add(attribute);
		}

		/// <summary>
		/// Adds the attributes.
		/// </summary>
		/// <param name="attributes">The attributes.</param>
		public void AddAttributes(IEnumerable<UmlObjectAttribute> attributes)
		{
			foreach (UmlObjectAttribute a in attributes)
			{
				AddAttribute(a);
			}
		}

		/// <summary>
		/// Set the contents of the attribute collection
		/// </summary>
		/// <param name="attributes">Attributes to set as contents</param>
		/// <remarks>Use for one-shot command-ability</remarks>
		public void SetAttributes(IEnumerable<UmlObjectAttribute> attributes)
		{
			// Named as the SetMethod of Attributes for the comparison machinery, it replaces the
			// whole list in one call.
			ClearAttributes();
			AddAttributes(attributes);
		}

		/// <summary>
		/// Removes the attribute.
		/// </summary>
		/// <param name="attribute">The attribute.</param>
		public void RemoveAttribute(UmlObjectAttribute attribute)
		{
			// An attribute not in the list is ignored and causes no change mark.
			if (attributes.Contains(attribute))
			{
				MarkAsChanged();

				attribute.Owner = null;
				attributes.Remove(attribute);
			}
		}

		/// <summary>
		/// Inserts the attribute.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="attribute">The attribute.</param>
		public bool InsertAttribute(int index, UmlObjectAttribute attribute)
		{
			MarkAsChanged();

			attribute.Owner = this;
			// List.Insert throws for an index outside 0..Count, so the true result is reached only
			// after a successful insert.
			attributes.Insert(index, attribute);

			return true;
		}

		/// <summary>
		/// Clears the attributes.
		/// </summary>
		public void ClearAttributes()
		{
			// Clearing an empty list causes no change mark.
			if (attributes.Count > 0)
			{
				MarkAsChanged();
				attributes.Clear();
			}
		}

		public int GetIndexOf(UmlObjectAttribute attribute)
		{
			return attributes.IndexOf(attribute);
		}

		public override bool SetField(DiagramNavigableField field, string newValue, out Commands.Mementos.BasicMemento dependantChangeMemento)
		{
			var fid = field.Name;

			// Only the "Name" field is parsed here, as "name : classifier" text. The memento is
			// null because no other element is altered.
			if (fid == "Name")
			{
				SetNameAndType(newValue);
				dependantChangeMemento = null;
				return true;
			}

			return base.SetField(field, newValue, out dependantChangeMemento);
		}

		private void SetNameAndType(string value)
		{
			MarkAsChanged();

			// Splits at the first colon. "order1 : Order" gives name "order1" and classifier
			// "Order". "order1" gives the whole text untrimmed as the name and an empty classifier
			// name.
			int ix = value.IndexOf(':');

			string newName = "";
			string newClassifierName = "";

			if (ix < 0)
			{
				newName = value;
			}
			else
			{
				newName = value.Substring(0, ix).Trim();
				newClassifierName = value.Substring(ix + 1).Trim();
			}

			Name = newName;
			
			// The lookup may return null, leaving no reference, but ClassifierName still keeps the
			// typed text.
			ClassifierReference = Project.GetModelElementByName(newClassifierName, typeof(IClassifier)) as IClassifier;
			ClassifierName = newClassifierName;
		}

		public override void RemoveNamedFieldById(string id)
		{
			var f = attributes.FirstOrDefault(x => x.Uid == id);

			if (f != null)
			{
				RemoveAttribute(f);
			}
		}

		#region Syntax implementation

		public static Regex GetObjectRegex()
		{
			// Name takes everything before the first colon and Type the optional rest. "a:b:c"
			// yields Name "a" and Type "b:c". Neither is trimmed, unlike SetNameAndType.
			var rx = new Regex(@"(?<Name>[^:]*)(:(?<Type>.*))?");
			return rx;
		}
		public Regex GetRegex(string part = null)
		{
			return GetObjectRegex();
		}

		public Dictionary<string, FieldSubText> GetSubTextTypes()
		{
			// Only the part after the colon is marked as a type sub-text. The name part keeps
			// default handling.
			return new Dictionary<string, FieldSubText>() { {"Type", FieldSubText.Type}  };
		}

		public ISyntacticItem GetNewItem(Project project, string definition)
		{
			var o = GetRegex().Match(definition);

			string name = o.Groups["Name"].Value;
			string ctype = o.Groups["Type"].Value;

			// The new object gets the untrimmed name and type text, with the classifier looked up
			// by that type text.
			return new UmlObject(project, name) { ClassifierReference = Project.GetModelElementByName(ctype, typeof(IClassifier)) as IClassifier, ClassifierName = ctype };
		}

		public override void RemoveField(IEditableField field)
		{
			if (field is UmlObjectAttribute)
			{
				RemoveAttribute((UmlObjectAttribute)field);
				return;
			}

			base.RemoveField(field);
		}

		public override IEnumerable<IEditableField> GetFields(Type type)
		{
			// Only a request for UmlObjectAttribute returns the attribute list. Any other field
			// type goes to the base class.
			if (type == typeof(UmlObjectAttribute))
				return Attributes;

			return base.GetFields(type);
		}

		public override void AddField(IEditableField field, DiagramItems.MultiPartElements.IElementCompartment compartment)
		{
			if (field is UmlObjectAttribute)
			{
				AddAttribute((UmlObjectAttribute)field);
				return;
			}

			base.AddField(field, compartment);
		}

		public override bool InsertField(int index, IEditableField field, DiagramItems.MultiPartElements.IElementCompartment compartment)
		{
			if (field is UmlObjectAttribute)
			{
				return InsertAttribute(index, (UmlObjectAttribute)field);
			}

			return base.InsertField(index, field, compartment);
		}
		#endregion

	}
}
