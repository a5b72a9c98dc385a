/*
 * Describes a UML containment relation, identified by the type name "containment", whose concrete
 * form is a ConcreteUmlContainment built from this relation.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Projecting;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	internal class UmlContainment : AbstractRelation
	{
		public override string TypeName
		{
			get { return "containment"; }
		}

		protected UmlContainment()
		{
		}

		public UmlContainment(Project project, string name)
			: base(project, name)
		{
			this.Initialize();
		}

		public UmlContainment(Project project, string name, string id)
			: base(project, name,id)
		{
			this.Initialize();
		}

		private void Initialize()
		{
		}

		/// <summary>
		/// The bounds argument is ignored; the concrete relation is built from this object alone.
		/// </summary>
		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			return new ConcreteUmlContainment(this);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		protected override void SetDetailsFromXElement(XElement xElem)
		{
		}
	}
}
