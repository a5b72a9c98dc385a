namespace ElleRen.DiagramItems.UmlObjects {
	using System;
	using System.Drawing;
	using System.Xml;
	using System.Xml.Linq;

	using ElleRen.Projecting;
	using ElleRen.ProjectXml;
	using ElleRen.Utils;

	/// <summary>
	/// Represents a UML include relation between use cases.
	/// </summary>
	[Serializable()]
	public class UmlInclude : AbstractRelation {
		/// <summary>
		/// Gets the name of the type of item.
		/// </summary>
		/// <value>The name of the type.</value>
		public override string TypeName {
			get {
				// This string identifies the item type and must stay stable for anything that
				// looks items up by type name.
				return "include";
			}
		}

		/// <summary>
		/// Initializes a new instance of the UmlInclude class.
		/// </summary>
		/// <remarks>This constructor is used for deserialization only.</remarks>
		protected UmlInclude() {
		}

		/// <summary>
		/// Initializes a new instance of the UmlInclude class.
		/// </summary>
		/// <param name="project">The project that this object will live in.</param>
		/// <param name="name">The name of this object.</param>
		public UmlInclude(Project project, string name) : base(project, name) {
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the UmlInclude class.
		/// </summary>
		/// <param name="project">The project that this object will live in.</param>
		/// <param name="name">The name of this object.</param>
		/// <param name="id">The ID of this object.</param>
		public UmlInclude(Project project, string name, string id) : base(project, name, id) {
			Initialize();
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		private void Initialize() {
			// Every include relation built through the public constructors starts with the
			// "include" stereotype. The protected constructor skips this, so a deserialized
			// instance gets it only from whatever the base class loads.
			this.Stereotypes.Add("include");
		}

		/// <summary>
		/// Gets a concrete item that will be shown on a diagram.
		/// </summary>
		/// <param name="bounds">The bounds of the item.</param>
		/// <returns>A diagram item.</returns>
		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
			// The bounds are ignored here, unlike in UmlClass, so the concrete item gets its
			// geometry from elsewhere.
			return new ConcreteUmlInclude(this);
		}


		/// <summary>
		/// Saves the details of this item.
		/// </summary>
		/// <param name="xw">The XmlTextWriter to use.</param>
		public override void SaveDetail(XmlTextWriter xw) {
		}

		/// <summary>
		/// Sets the details from the xml element.
		/// </summary>
		/// <param name="xElem">The xml element to read from.</param>
		protected override void SetDetailsFromXElement(XElement xElem) {
		}
	}
}
