/*
 * Model-level SysML property: it identifies itself as "sysml-property", reports itself as a
 * container, and creates a ConcreteSysMLProperty for the bounds it is given. SaveDetail and
 * SetDetailsFromXElement are empty, so no property-specific XML is written or read.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML
{
	/// <summary>
	/// SysML property element
	/// </summary>
	[Serializable]
	public class SysMLProperty : ModelElement<ConcreteSysMLProperty>, ISysMLEntity
	{
		#region TypeName

		public override string TypeName
		{
			get { return "sysml-property"; }
		}

		#endregion
		#region IsContainer

		public override bool IsContainer
		{
			// Always true.
			get { return true; }
		}

		#endregion

		#region constructors

		protected SysMLProperty() { }

		public SysMLProperty(Project project, string name) : base(project, name) { }

		public SysMLProperty(Project project, string name, string id) : base(project, name, id) { }

		#endregion

		/// <summary>
		/// The new concrete item is bound to this element and starts at the supplied bounds.
		/// </summary>
		public override ConcreteSysMLProperty CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteSysMLProperty(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
