/*
 * Holds a constraint's text as a model element. The text is compared through the Comparable
 * property, saved as a nested constraint element, matched by search as a constraint, and edited
 * through the field named Constraint. Unlike comments, constraints allow stereotypes, while
 * modifiers and documentation settings stay off.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlConstraint : ModelElement<ConcreteUmlConstraint> {

		[Comparable]
		public string Constraint {
			get { return constraint; }
			// Marks the element changed only when the text differs, and stores it either way.
			set {
				if (constraint != value) {
					MarkAsChanged();
				}
				constraint = value;
			}
		}

		private string constraint;

		public override string TypeName { get { return "constraint"; } }
		public override bool HasStereotypes { get { return true; } }
		public override bool HasModifiers { get { return false; } }
		public override bool HasDocumentationSettings { get { return false; } }

		protected UmlConstraint() : base() { }

		public UmlConstraint(Projecting.Project project,
			string name, string id, string constraint) : base(project, name, id) {
			// The field starts null, so passing any non-null text marks the new element changed.
			Constraint = constraint;
		}

		public override ConcreteUmlConstraint CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlConstraint(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) {
			xw.WriteStartElement("constraint");
			xw.WriteString(Constraint);
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem) {
			var constraint = xElem.Element("constraint");
			// Reads the text from the constraint child that SaveDetail writes, through the setter.
			Constraint = XmlUtils.GetValue(constraint);
		}

		public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null) {
			var searchInfo = base.Search(request, parentDiagramElement);
			// Text matches are reported as the request reports constraints (a rule part of this element).
			searchInfo.Add(request.EvaluateConstraint(parentDiagramElement, this, Constraint));
			return searchInfo;
		}

		public override bool SetField(DiagramNavigableField field,
			string newValue, out BasicMemento dependantChangeMemento) {
			// The Constraint field replaces the text and yields no dependent memento. Other field
			// names go to the base.
			if ("Constraint" == field.Name) {
				Constraint = newValue;
				dependantChangeMemento = null;
				return true;
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}
	}

}
