/*
 * Sequence action that measures a duration. It adds only a type name and its own diagram shape to
 * UmlSequenceAction, whose constructors take the action type.
 */
using System;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlDurationMessage : UmlSequenceAction, IDisposable {
		public override string TypeName { get { return "duration-message"; } }

		protected UmlDurationMessage() : base() { }

		public UmlDurationMessage(Projecting.Project project,
			UmlSequenceActionType type, string name) : base(project, type, name) { }

		public UmlDurationMessage(Projecting.Project project,
			UmlSequenceActionType type, string name, string id) : base(project, type, name, id) { }

		/// <summary>
		/// Overrides the untyped factory and passes the requested bounds to
		/// ConcreteUmlDurationMessage.
		/// </summary>
		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
			return new ConcreteUmlDurationMessage(this, bounds);
		}
	}

}
