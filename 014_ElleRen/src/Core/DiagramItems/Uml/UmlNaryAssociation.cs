/*
 * Defines the model element for a UML n-ary association, saved under the type name
 * "uml-n-ary-association" and reporting that it supports stereotypes. When placed on a diagram it
 * creates a ConcreteUmlNaryAssociation with the given bounds.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
	[System.Serializable]
	public class UmlNaryAssociation : ModelElement<ConcreteUmlNaryAssociation>, IUmlEntity
	{
		public override string TypeName
		{
			get
			{
				return "uml-n-ary-association";
			}
		}

		public override bool HasStereotypes
		{
			get
			{
				return true;
			}
		}

		protected UmlNaryAssociation()
		{
		}

		public UmlNaryAssociation(Project project, string name) : base(project, name)
		{
		}

		public UmlNaryAssociation(Project project, string name, string id) : base(project, name, id)
		{
		}

		/// <summary>
		/// Ties this model element to its diagram shape, so every shape created here refers back to
		/// this association.
		/// </summary>
		public override ConcreteUmlNaryAssociation CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlNaryAssociation(this, bounds);
		}

		/// <summary>
		/// Writes no extra detail, so nothing specific to this class goes into the saved XML.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		/// <summary>
		/// Reads nothing back, matching SaveDetail, which writes no detail.
		/// </summary>
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
