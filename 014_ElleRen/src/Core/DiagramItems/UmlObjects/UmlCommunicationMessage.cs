/*
 * Relation between two communication lifelines that carries an ordered list of sequence
 * expressions. Each expression is either normal, running from FromItem to ToItem, or reverse. The
 * list is saved under a messages element together with the end Uids, and it is rebuilt on load.
 * Every mutator reports MarkAsChanged. BindToEntities and GetClassifier share one direction rule:
 * normal messages belong to the target lifeline's class, and reverse messages belong to the source
 * lifeline's class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlCommunicationMessage : AbstractRelation<ConcreteUmlCommunicationMessage>,
		IBindableFromProject {
		public override string TypeName { get { return "communication-message"; } }

		/// <summary>
		/// The property has no setter, so the Comparable attribute names SetSequenceExpressions as
		/// its set method. The getter returns a read-only view over the live list, not a copy.
		/// </summary>
		[Comparable(SetMethod="SetSequenceExpressions")]
		public ReadOnlyCollection<UmlSequenceExpression> SequenceExpressions { get { return sequenceExpressions.AsReadOnly(); } }
		private List<UmlSequenceExpression> sequenceExpressions = new List<UmlSequenceExpression>();

		protected UmlCommunicationMessage() : base() { }

		public UmlCommunicationMessage(Projecting.Project project, string name) : base(project, name) { }

		public UmlCommunicationMessage(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlCommunicationMessage CreateTypedDiagramElement(System.Drawing.RectangleF bounds) {
			return new ConcreteUmlCommunicationMessage(this);
		}

		/// <summary>
		/// The from and to attributes are left out when an end is missing. Each expression then
		/// writes itself inside messages, in list order.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw) {
			xw.WriteStartElement("communication-message");

			if (FromItem != null) {
				xw.WriteAttributeString("from", FromItem.Uid);
			}
			if (ToItem != null) {
				xw.WriteAttributeString("to", ToItem.Uid);
			}

			xw.WriteStartElement("messages");

			foreach (var item in SequenceExpressions) {
				item.Save(xw);
			}

			xw.WriteEndElement();

			xw.WriteEndElement();
		}

		/// <summary>
		/// End ids are stored here and resolved elsewhere. Each message child is appended to the
		/// current list in document order, so it goes through AddSequenceExpression and marks the
		/// element changed.
		/// </summary>
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem) {
			base.SetDetailsFromXElement(reader, xElem);
			var communicationMessage = xElem.Element("communication-message");
			base.FromItemId = SimXmlReader.GetValue(communicationMessage.Attribute("from"));
			base.ToItemId = SimXmlReader.GetValue(communicationMessage.Attribute("to"));

			var messages = communicationMessage.Element("messages");

			foreach (var messageElem in messages.Elements("message")) {
				var umlSequenceExpression = UmlSequenceExpression.FromXElement(this, messageElem);
				AddSequenceExpression(umlSequenceExpression);
			}
		}

		/// <summary>
		/// Marks changed unconditionally, even when the range below is empty.
		/// </summary>
		public void AddSequenceExpression(UmlSequenceExpression expression) {
			MarkAsChanged();
			sequenceExpressions.Add(expression);
		}

		public void AddSequenceExpressions(IEnumerable<UmlSequenceExpression> expressions) {
			MarkAsChanged();
			sequenceExpressions.AddRange(expressions);
		}

		/// <summary>
		/// Actually not setter, just convenient method for <c>ClearSequenceExpressions()</c> and
		/// <c>AddSequenceExpressions()</c>
		/// </summary>
		public void SetSequenceExpressions(IEnumerable<UmlSequenceExpression> expressions) {
			// For example, setting an empty sequence on an empty message skips the mark in Clear,
			// but AddSequenceExpressions still marks the message changed.
			ClearSequenceExpressions();
			AddSequenceExpressions(expressions);
		}

		public void RemoveSequenceExpression(UmlSequenceExpression expression) {
			// The Contains check keeps an absent expression from marking the message changed.
			// Remove takes only the first equal occurrence.
			if (sequenceExpressions.Contains(expression)) {
				MarkAsChanged();
				sequenceExpressions.Remove(expression);
			}
		}

		/// <summary>
		/// Clearing an already empty list is not reported as a change.
		/// </summary>
		public void ClearSequenceExpressions() {
			if (sequenceExpressions.Count > 0) {
				MarkAsChanged();
				sequenceExpressions.Clear();
			}
		}

		/// <summary>
		/// Ends that are not communication lifelines, or that have no classifier reference, are
		/// skipped without failing. The result becomes false only when a reference exists but its
		/// Uid does not resolve to a UmlClass in any repository. In that case the expressions for
		/// that direction stay unbound, while the other direction is still tried.
		/// </summary>
		public bool BindToEntities(Projecting.Project project) {
			bool isSuccess = true;
			if (FromItem is UmlCommunicationLifeline && ((UmlCommunicationLifeline)FromItem).ClassifierReference != null) {
				var lifeline = (UmlCommunicationLifeline)FromItem;
				var fromClass = project.FindModelElementInAllRepositories(
					lifeline.ClassifierReference.Uid) as UmlClass;
				if (fromClass != null) {
					foreach (var item in sequenceExpressions) {
						if (!item.IsReverseDirection) {
							continue;
						}
						item.BindOperation(fromClass);
					}
				}
				else {
					isSuccess = false;
				}
			}
			if (ToItem is UmlCommunicationLifeline && ((UmlCommunicationLifeline)ToItem).ClassifierReference != null) {
				var lifeline = (UmlCommunicationLifeline)ToItem;
				var toClass = project.FindModelElementInAllRepositories(
					lifeline.ClassifierReference.Uid) as UmlClass;
				if (toClass != null) {
					foreach (var item in sequenceExpressions) {
						if (item.IsReverseDirection) {
							continue;
						}
						item.BindOperation(toClass);
					}
				}
				else {
					isSuccess = false;
				}
			}
			return isSuccess;
		}

		/// <summary>
		/// Uses the same mapping as BindToEntities: false reads ToItem and true reads FromItem. A
		/// classifier that is not a UmlClass gives null.
		/// </summary>
		public UmlClass GetClassifier(bool forReverseMessage) {
			object entity = null;
			if (!forReverseMessage) {
				if (ToItem is UmlCommunicationLifeline && ((UmlCommunicationLifeline)ToItem).ClassifierReference != null) {
					entity = ((UmlCommunicationLifeline)ToItem).ClassifierReference;
				}
			}
			else if (FromItem is UmlCommunicationLifeline && ((UmlCommunicationLifeline)FromItem).ClassifierReference != null) {
				entity = ((UmlCommunicationLifeline)FromItem).ClassifierReference;
			}
			return (entity is UmlClass) ? entity as UmlClass : null;
		}

		public override bool SetField(DiagramNavigableField field,
			string newValue, out BasicMemento dependantChangeMemento) {
			// Both message kinds parse the typed text into the expression object carried by the
			// field itself and return no dependent memento.
			switch (field.Name) {
				case "NormalMessage":
					dependantChangeMemento = null;
					var normalMessage = (UmlSequenceExpression)field.FieldObject;
					UmlSequenceExpression.ParseSequenceActionIn(base.Project, normalMessage, newValue);
					return true;
				case "ReverseMessage":
					dependantChangeMemento = null;
					var reverseMessage = (UmlSequenceExpression)field.FieldObject;
					UmlSequenceExpression.ParseSequenceActionIn(base.Project, reverseMessage, newValue);
					return true;
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}

	}

}
