/*
 * A model element with an empty type name and no diagram shape, which cannot be written to or read
 * from XML because both persistence methods throw NotSupportedException.
 */
using ElleRen.Core.Projecting;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Dialogs.Properties
{
	[Serializable]
	public class AllStereotypesElement : ModelElement
	{
		#region ModelElement

		public override string TypeName
		{
			get { return ""; }
		}

		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
		{
			// Callers get null rather than a shape, whatever bounds they pass.
			return null;
		}

		#endregion ModelElement

		#region IXmlPersistable Members

		public override void SaveDetail(XmlTextWriter xw)
		{
			throw new NotSupportedException();
		}

		public override void SetDetailsFromXElement(Core.ProjectXml.SimXmlReader reader, XElement elem)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
