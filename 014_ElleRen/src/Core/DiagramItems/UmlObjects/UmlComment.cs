/*
 * Holds a comment's free text as a model element. The text is compared through the Comparable
 * property, saved as a nested comment element, matched by text search, and edited through the
 * field named Comment. Every write goes through the CommentText setter, so a real change of text
 * reports MarkAsChanged. Comments turn off stereotypes, modifiers and documentation settings.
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
	public class UmlComment : ModelElement<ConcreteUmlComment> {

		[Comparable]
		public string CommentText {
			get { return commentText; }
			// Marks the element changed only when the text differs, then stores it either way.
			// Assigning the same string again leaves change tracking untouched.
			set {
				if (commentText != value) {
					MarkAsChanged();
				}
				commentText = value;
			}
		}
		private string commentText;

		public override string TypeName { get { return "comment"; } }
		public override bool HasStereotypes { get { return false; } }
		public override bool HasModifiers { get { return false; } }
		public override bool HasDocumentationSettings { get { return false; } }

		protected UmlComment() : base() { }

		public UmlComment(Projecting.Project project, string name, string id,
			string commentText) : base(project, name, id) {
			// Going through the setter means a non-null text differs from the initial null field,
			// so the new element is marked changed.
			CommentText = commentText;
		}

		public override ConcreteUmlComment CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlComment(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) {
			xw.WriteStartElement("comment");
			xw.WriteString(CommentText);
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem) {
			var comment = xElem.Element("comment");
			CommentText = XmlUtils.GetValue(comment);
		}

		public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null) {
			var searchInfo = base.Search(request, parentDiagramElement);
			// Adds the comment-text result to whatever the base search already found for this
			// element.
			searchInfo.Add(request.EvaluateComment(parentDiagramElement, CommentText));
			return searchInfo;
		}
		
		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento) {
			// An edit of the Comment field replaces the text and yields no dependent memento.
			// Other field names fall through to the base.
			if ("Comment" == field.Name) {
				CommentText = newValue;
				dependantChangeMemento = null;
				return true;
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}
	}

}
