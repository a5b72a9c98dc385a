/*
 * Relation that links a comment to another element. It carries no name, since every constructor
 * passes an empty one, and it has no detail data of its own.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlCommentConnector : AbstractRelation<ConcreteUmlCommentConnector> {
		public override string TypeName { get { return "comment-connector"; } }

		/// <summary>
		/// This constructor also passes a null project.
		/// </summary>
		private UmlCommentConnector() : base(null, "") { }

		public UmlCommentConnector(Project project, string uid) : base(project, "", uid) { }

		public UmlCommentConnector(Project project) : base(project, "") { }

		/// <summary>
		/// Bounds are ignored, because the connector shape is built from the relation alone.
		/// </summary>
		public override ConcreteUmlCommentConnector CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlCommentConnector(this);
		}

		public override void SaveDetail(XmlTextWriter xw) { }
	}

}
