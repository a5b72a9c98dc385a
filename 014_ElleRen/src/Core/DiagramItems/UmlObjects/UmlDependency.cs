/*
 * Dependency relation between two elements, with a type name and no detail data of its own.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlDependency : AbstractRelation<ConcreteUmlDependency> {
		public override string TypeName { get { return "dependency"; } }

		protected UmlDependency() : base() { }

		public UmlDependency(Projecting.Project project, string name) : base(project, name) { }

		public UmlDependency(Projecting.Project project, string name, string id) : base(project, name, id) { }

		/// <summary>
		/// Bounds are ignored, because the dependency shape is built from the relation alone.
		/// </summary>
		public override ConcreteUmlDependency CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlDependency(this);
		}

		public override void SaveDetail(XmlTextWriter xw) { }
	}

}
