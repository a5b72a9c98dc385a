/*
 * Holds the model data of a communication-diagram lifeline: a classifier name, an optional
 * classifier reference and a multi-object flag, with setters that mark the element changed only
 * when the value differs. SaveDetail writes these and IsActive as attributes of a
 * "communication-lifeline" child element, and SetDetailsFromXElement reads them back, putting a
 * ClassifierPlaceholder holding just the uid in place of the reference. BindToEntities later swaps
 * that placeholder for the classifier found in the project. SetField parses "name : type" text
 * typed on the diagram, and the regex and sub-text map describe the same split. Subclasses supply
 * GetNewItem.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public abstract class GenericCommunicationLifeline<T> : ModelElement<T>,
															IBindableFromProject, IUmlEntity, ISyntacticItem where T : IConcreteDiagramElement
	{
		private IClassifier classifierReference;
		private string classifierName;
		private bool isMultiObject;

		public override string TypeName
		{
			get { return "communication-lifeline"; }
		}

		public IClassifier ClassifierReference
		{
			get { return classifierReference; }

			set
			{
				// Marking happens before the assignment and only on a real change, so setting the
				// same value again leaves the element unmarked.
				if (classifierReference != value)
					MarkAsChanged();
				classifierReference = value;
			}
		}

		public string ClassifierName
		{
			get { return classifierName; }

			set
			{
				if (classifierName != value)
					MarkAsChanged();
				classifierName = value;
			}
		}

		public bool IsMultiObject
		{
			get { return isMultiObject; }

			set
			{
				if (isMultiObject != value)
					MarkAsChanged();
				isMultiObject = value;
			}
		}

		protected GenericCommunicationLifeline()
		{
		}

		public GenericCommunicationLifeline(Project project, string name) : base(project, name)
		{
		}

		public GenericCommunicationLifeline(Project project, string name, string id) : base(project, name, id)
		{
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteStartElement("communication-lifeline");

			xw.WriteAttributeString("classifier-name", ClassifierName);
			// The reference attribute is written only when a reference exists; the reader checks
			// for it the same way.
			if (ClassifierReference != null)
				xw.WriteAttributeString("classifier-ref", ClassifierReference.Uid);

			xw.WriteAttributeString("is-active", SimXmlWriter.BooleanToString(IsActive));
			xw.WriteAttributeString("is-multi-object", SimXmlWriter.BooleanToString(IsMultiObject));

			xw.WriteEndElement();
		}

		protected override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{
			XElement element = xElem.Element("communication-lifeline");
			// With no child element, the current values stay as they are.
			if (element == null)
				return;

			ClassifierName = element.Attribute("classifier-name").GetValue();
			if (element.Attribute("classifier-ref").GetValue() != null)
				ClassifierReference = new ClassifierPlaceholder(element.Attribute("classifier-ref").GetValue(), "");

			IsActive = element.Attribute("is-active").GetBoolean();
			IsMultiObject = element.Attribute("is-multi-object").GetBoolean();
		}

		public bool BindToEntities(Project project)
		{
			if (ClassifierReference != null)
			{
				// Returns false when the uid is not found, leaving the placeholder in place; with
				// no reference, or once found, it returns true.
				IClassifier classifier = (IClassifier)project.FindModelElementInAllRepositories(ClassifierReference.Uid);

				if (classifier == null)
					return false;

				ClassifierReference = classifier;
			}
			return true;
		}

		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
		{
			string fieldName = field.Name;
			if (fieldName == "Name")
			{
				// Text is split at the first colon: "a : Order" gives name "a" and type "Order",
				// while "a" gives name "a" untrimmed and an empty type, which is still looked up.
				int startPos = newValue.IndexOf(':');

				string name = "";
				string type = "";
				if (startPos < 0)
				{
					name = newValue;
				}
				else
				{
					name = newValue.Substring(0, startPos).Trim();
					type = newValue.Substring(startPos + 1).Trim();
				}

				Name = name;
				// The lookup yields null when no element with that name is an IClassifier, while
				// ClassifierName still keeps the typed text.
				ClassifierReference = Project.GetModelElementByName(type, typeof (IClassifier)) as IClassifier;
				ClassifierName = type;

				dependantChangeMemento = null;
				return true;
			}

			return base.SetField(field, newValue, out dependantChangeMemento);
		}

		public static Regex GetLifeLineRegex()
		{
			// Name takes everything before the first colon and Type everything after it, so
			// "x:A:B" gives Name "x" and Type "A:B", the same split SetField makes but without
			// trimming.
			return new Regex(@"(?<Name>[^:]*)(:(?<Type>.*))?");
		}

		public Regex GetRegex(string part = null)
		{
			// The part argument is ignored; every part uses the one lifeline pattern.
			return GetLifeLineRegex();
		}

		public System.Collections.Generic.Dictionary<string, FieldSubText> GetSubTextTypes()
		{
			return new System.Collections.Generic.Dictionary<string, FieldSubText>
			       	{
			       		{"Type", FieldSubText.Type}
			       	};
		}

		public abstract ISyntacticItem GetNewItem(Project project, string definition);
	}
}
