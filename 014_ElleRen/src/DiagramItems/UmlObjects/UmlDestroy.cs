using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects {

	/// <summary>
	/// UML destroy action in sequence diagram
	/// </summary>
	[Serializable()]
	public class UmlDestroy: AbstractDiagramItem {

		#region properties

		/// <summary>
		/// <see cref="Projecting.AbstractDiagramItem.TypeName"/>
		/// </summary>
		public override string TypeName {
			get {
				// Type key used to identify this item kind.
				return "destroy";
			}
		}

		#endregion

		#region constructors

		/// <summary>
		/// Deserialization constructor!
		/// </summary>
		protected UmlDestroy() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlDestroy"/> class.
		/// <see cref="Projecting.AbstractDiagramItem(Project,string)"/>
		/// </summary>
		public UmlDestroy(Project project, string name): base(project, name) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlDestroy"/> class.
		/// <see cref="Projecting.AbstractDiagramItem(Project,string,string)"/>
		/// </summary>
		public UmlDestroy(Project project, string name, string id): base(project, name, id) {
		}

		#endregion

		#region methods

		/// <summary>
		/// The requested bounds are ignored; the concrete item uses its own.
		/// </summary>
		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
			return new ConcreteUmlDestroy(this);
		}

		public override void SaveDetail(XmlTextWriter xw) {
		}

		protected override void SetDetailsFromXElement(XElement elem) {
		}

		#endregion
	}
}
