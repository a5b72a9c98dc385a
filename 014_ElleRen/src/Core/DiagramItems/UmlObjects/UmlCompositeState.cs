/*
 * State that acts as a container, with its own type name and a composite diagram shape. Everything
 * else is inherited from UmlState.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlCompositeState : UmlState {
		public override string TypeName { get { return "composite-state"; } }
		public override bool IsContainer { get { return true; } }
		/// <summary>
		/// The allowed nested types are an empty read-only list shared by all reads on one
		/// instance.
		/// </summary>
		public override ReadOnlyCollection<Type> AllowedNestedItems { get { return allowedAllNestedItems; } }
		private readonly ReadOnlyCollection<Type> allowedAllNestedItems = new List<Type>().AsReadOnly();

		protected UmlCompositeState() : base() { }

		public UmlCompositeState(Projecting.Project project, string name) : base(project, name) { }

		public UmlCompositeState(Projecting.Project project, string name, string id) : base(project, name, id) { }

		/// <summary>
		/// The composite shape is returned through the ConcreteUmlState type that UmlState
		/// declares.
		/// </summary>
		public override ConcreteUmlState CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlCompositeState(this, bounds);
		}
	}
}
