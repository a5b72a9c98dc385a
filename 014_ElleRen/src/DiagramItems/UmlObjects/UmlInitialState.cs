using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents a UML Initial State.
	/// </summary>
	[Serializable]
	public class UmlInitialState : ModelElement<ConcreteUmlInitialState>, IUmlEntity
	{
		#region Pole i vlastnosti

		public override string TypeName {
			get { return "initial-state"; }
		}

		#endregion

		#region Konstruktory

		protected UmlInitialState() : base() { }

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		public UmlInitialState(Project project, string name) : base(project, name) { }

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name and Id.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		/// <param name="id">The id to give to this item.</param>
		public UmlInitialState(Project project, string name, string id) : base(project, name, id) { }

		#endregion

		#region Metode

		/// <summary>
		/// Whatever size the user drags, the shape stays 25x25; only the position is taken from the
		/// requested bounds.
		/// </summary>
		public RectangleF ApplyBoundsConstraints(RectangleF bounds)
		{
			// Force the square shape and the 25x25 size.
			return new RectangleF(bounds.X, bounds.Y, 25, 25);
		}
		
		public override ConcreteUmlInitialState CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlInitialState(this, bounds);
		}

		/// <summary>
		/// An initial state has no extra data, so nothing is written and nothing is read back.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		#endregion
	}
}
