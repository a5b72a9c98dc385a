/*
 * Duration constraint placed in a lifeline or an actor, holding free constraint text. The text is
 * compared through the Comparable property, saved as a nested duration-constraint element, and
 * edited through the field named Constraint. The element cannot change its container after
 * placement.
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
	public class UmlDurationConstraint : ModelElement<ConcreteUmlDurationConstraint> {
		public override string TypeName { get { return "duration-constraint"; } }
		public override bool AllowContainerChange { get { return false; } }
		public override Type[] AllowedContainers { get { return allowedContainers; } }
		/// <summary>
		/// One shared array for all instances lists the two allowed container types.
		/// </summary>
		private static readonly Type[] allowedContainers = new Type[] { typeof(UmlLifeline), typeof(UmlActor) };

		[Comparable]
		public string Constraint {
			get { return constraint; }
			// Marks changed only when the text differs, and stores it either way.
			set {
				if (constraint != value) {
					MarkAsChanged();
				}
				constraint = value;
			}
		}
		private string constraint;

		protected UmlDurationConstraint() : base() { }

		public UmlDurationConstraint(Projecting.Project project, string name) : base(project, name) { }

		public UmlDurationConstraint(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlDurationConstraint CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlDurationConstraint(this);
		}

		public override void SaveDetail(XmlTextWriter xw) {
			xw.WriteStartElement("duration-constraint");
			xw.WriteString(Constraint);
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem) {
			var durationConstraint = xElem.Element("duration-constraint");
			// Reads the text back from the child that SaveDetail writes, through the setter.
			Constraint = XmlUtils.GetValue(durationConstraint);
		}

		public override bool SetField(DiagramNavigableField field, string newValue,
			out Commands.Mementos.BasicMemento dependantChangeMemento) {
			// The Constraint field replaces the text without a dependent memento. Other field
			// names fall through to the base.
			if ("Constraint" == field.Name) {
				Constraint = newValue;
				dependantChangeMemento = null;
				return true;
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}

	}

}
