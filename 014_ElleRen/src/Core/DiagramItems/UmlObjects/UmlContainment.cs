/*
 * Relation showing that one element contains another. It has a type name and no detail data of its
 * own.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlContainment : AbstractRelation<ConcreteUmlContainment> {
		public override string TypeName { get { return "containment"; } }

		protected UmlContainment() : base() { }

		/// <summary>
		/// Both public constructors call Initialize after the base; the parameterless one does not.
		/// </summary>
		public UmlContainment(Projecting.Project project, string name) : base(project, name) {
			Initialize();
		}

		public UmlContainment(Projecting.Project project, string name, string id) : base(project, name, id) {
			Initialize();
		}

		private void Initialize() { }

		/// <summary>
		/// Bounds are ignored, because the relation shape is built from the element alone.
		/// </summary>
		public override ConcreteUmlContainment CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlContainment(this);
		}

		public override void SaveDetail(XmlTextWriter xw) { }
	}

}
