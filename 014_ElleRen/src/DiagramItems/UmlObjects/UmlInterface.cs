using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects {

	#region uml interface

	[Serializable()]
	public class UmlInterface: UmlEntity {

		#region properties

		/// <summary>
		/// <see cref="Projecting.AbstractDiagramItem.TypeName"/>
		/// </summary>
		public override string TypeName {
			get {
				// Type key used to identify this item kind; changing it affects how items of this
				// kind are matched by type name.
				return "uml-interface";
			}
		}

		#endregion

		#region constructors

		/// <summary>
		/// Deserialization constructor!
		/// </summary>
		protected UmlInterface() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlInterface"/> class.
		/// <see cref="Projecting.AbstractDiagramItem(Project,string)"/>
		/// </summary>
		public UmlInterface(Project project, string name): base(project, name) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlInterface"/> class.
		/// <see cref="Projecting.AbstractDiagramItem(Project,string,string)"/>
		/// </summary>
		public UmlInterface(Project project, string name, string id): base(project, name, id) {
		}

		#endregion

		#region methods

		/// <summary>
		/// Default size of 80 by 40 for a new interface.
		/// </summary>
		public override RectangleF GetDefaultBounds() {
			return new RectangleF(0, 0, 80, 40);
		}

		/// <summary>
		/// The interface is drawn as a lollipop circle through ConcreteUmlInterface.
		/// </summary>
		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
			return new ConcreteUmlInterface(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) {
		}

		protected override void SetDetailsFromXElement(XElement elem) {
		}

		#endregion

	}

	#endregion
}
