using System;
using System.Xml.Linq;
using System.Xml;
using System.Drawing;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlCompositeState : UmlEntity {
		#region Overriden Members

		public override string TypeName {
			get { return "composite-state"; }
		}

		/// <summary>
		/// Always a container, so substates can be placed inside it.
		/// </summary>
		public override bool IsContainer {
			get { return true; }
		}

		#endregion

		#region Protected Constructors

		/// <summary>
		/// Constructs a new instance of the UmlCompositeState class.
		/// </summary>
		protected UmlCompositeState() {
		}

		#endregion

		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the UmlCompositeState class.
		/// </summary>
		public UmlCompositeState(Projecting.Project project, string name)
			: base(project, name) {
		}

		/// <summary>
		/// Constructs a new instance of the UmlCompositeState class using the given ID.
		/// </summary>
		public UmlCompositeState(Projecting.Project project, string name, string id)
			: base(project, name, id) {
		}

		#endregion

		#region Public Methods

		public override RectangleF GetDefaultBounds() {
			// Default size is 400 wide by 300 tall, the reverse of the system boundary's default.
			return new RectangleF(0.0f, 0.0f, 400.0f, 300.0f);
		}

		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds) {
			// Each call makes a new drawing element for this entity at the given bounds.
			return new ConcreteUmlCompositeState(this, bounds);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Empty, like the loader below; saving and loading must be extended together.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw) {
		}

		protected override void SetDetailsFromXElement(XElement elem) {
		}

		#endregion
	}
}
