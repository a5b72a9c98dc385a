/*
 * Applies the edited text of a UML object. A "name : classifier" line sets the object's name and
 * classifier directly on the object. Lines of the first extra partition become "name = value"
 * attributes, which reach the object only through a command added to Commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.PropertiesCommands;
using UmlInstanceSpecification = ElleRen.Core.DiagramItems.UmlObjects.UmlObject;
using UmlInstanceSpecificationAttribute = ElleRen.Core.DiagramItems.UmlObjects.UmlObjectAttribute;

namespace ElleRen.FastEditor.ElementParsers {
	internal class ObjectParser : ElementParser {
		private UmlInstanceSpecification Object {
			get { return (UmlInstanceSpecification)this.Element; }
		}

		private List<UmlInstanceSpecificationAttribute> attributes = new List<UmlInstanceSpecificationAttribute>();

		public ObjectParser(Project project, UmlInstanceSpecification obj) : base(project, obj) {
			// Takes a snapshot of the object's attributes when the parser is built;
			// ProcessAttribute looks up existing attributes in this list.
			attributes = new List<UmlInstanceSpecificationAttribute>(obj.Attributes);
		}

		public override void ProcessParsedName(string name) {
			// For example, "order : Order" gives the name "order" and the classifier "Order". With
			// "a:b:c", only "a" and "b" are used.
			string[] parts = name.Split(':');

			Object.Name = parts[0].Trim();
			if (parts.Length > 1) {
				var classifierName = parts[1].Trim();
				var classifier = Project.GetModelElementByName(classifierName, typeof(IUmlClassifier)) as Core.DiagramItems.IClassifier;
				// An unresolved classifier name is kept as plain text; a resolved one is set as a
				// reference.
				if (classifier == null)
					Object.ClassifierName = classifierName;
				else
					Object.ClassifierReference = classifier;
			} else {
				// Without a colon, both the classifier text and the reference are cleared.
				Object.ClassifierName = "";
				Object.ClassifierReference = null;
			}
		}

		public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts) {
			// Only partition 0 is read; other partitions are ignored.
			if (partitionIndex == 0)
				ProcessAttributes(texts);
		}

		private void ProcessAttributes(List<string> texts) {
			List<UmlInstanceSpecificationAttribute> attributeList = new List<UmlInstanceSpecificationAttribute>();
			foreach (string text in texts) {
				attributeList.Add(this.ProcessAttribute(text));
			}

			// The command carries the whole new list, so attributes missing from the text are not
			// in it.
			Commands.Add(new SetObjectAttributesCommand(Object, attributeList));
		}

		private UmlInstanceSpecificationAttribute ProcessAttribute(string text) {
			// For "count = 5" the name is "count" and the value "5". "flag" gives the value "". "a
			// = b = c" gives "a" and "b = c".
			Regex r = new Regex(@"\s*([^=]*)?=?\s*(.*)", RegexOptions.IgnoreCase);
			Match m = r.Match(text);
			var name = m.Groups[1].Value.Trim();
			var value = m.Groups[2].Value.Trim();

			// The match is by exact name, and the first match wins if names repeat.
			var attribute = attributes.FirstOrDefault(x => x.Name == name);
			if (attribute == null)
				attribute = new UmlInstanceSpecificationAttribute();
			else
				attribute = new UmlInstanceSpecificationAttribute(attribute); // let's work on a copy

			attribute.Name = name;
			attribute.Value = value;
			return attribute;
		}
	}
}
