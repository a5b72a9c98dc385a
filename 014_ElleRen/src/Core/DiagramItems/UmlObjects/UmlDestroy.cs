/*
 * Destruction mark on a sequence-diagram lifeline. It can be placed only in a lifeline or an actor
 * and cannot be moved to another container. As an ISequenceActionEnd it exposes the UmlLifeline it
 * is bound to, which also serves as its root lifeline. It has no detail data in the project XML.
 */
using System;
using System.Drawing;
using ElleRen.Core.Collections;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlDestroy : ModelElement<ConcreteUmlDestroy>, ISequenceActionEnd {
		public override string TypeName { get { return "destroy"; } }
		public override bool AllowContainerChange { get { return false; } }
		public override Type[] AllowedContainers { get { return allowedContainers; } }
		/// <summary>
		/// One shared array for all instances lists the two allowed container types.
		/// </summary>
		private static readonly Type[] allowedContainers = new Type[] { typeof(UmlLifeline), typeof(UmlActor) };

		private UmlLifeline lifeline;
		public UmlLifeline Lifeline {
			get { return lifeline; }
			// Marks changed only when a different lifeline is assigned. Assigning null unbinds the
			// mark, which IsLifelineBound then reports.
			set {
				if (lifeline != value) {
					MarkAsChanged();
				}
				lifeline = value;
			}
		}

		public bool IsLifelineBound { get { return lifeline != null; } }

		/// <summary>
		/// The interface view returns the same field, seen as IUmlLifeline.
		/// </summary>
		IUmlLifeline ISequenceActionEnd.Lifeline { get { return lifeline; } }

		/// <summary>
		/// A destruction sits on its lifeline itself, so that lifeline is the outermost one.
		/// </summary>
		public IUmlLifeline GetRootLifeline() { return lifeline; }

		protected UmlDestroy() : base() { }

		public UmlDestroy(Projecting.Project project, string name) : base(project, name) { }

		public UmlDestroy(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlDestroy CreateTypedDiagramElement(RectangleF bounds) {
			// Bounds are ignored, because the shape is built from the element alone.
			return new ConcreteUmlDestroy(this);
		}

		public override void SaveDetail(XmlTextWriter xw) { }

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
	}

}
