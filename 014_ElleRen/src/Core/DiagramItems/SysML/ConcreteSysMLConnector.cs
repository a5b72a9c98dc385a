/*
 * Draws a SysML connector as a plain relation line with its selection marking and no label text;
 * it reads no connector-specific details.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML
{
	[Serializable]
	public class ConcreteSysMLConnector : ConcreteRelation
	{
		#region Constructors
		
		/// <summary>
		/// Empty constructor for cloning purposes.
		/// </summary>
		protected ConcreteSysMLConnector() { }

		public ConcreteSysMLConnector(SysMLConnector element) : base(element) { }
		
		#endregion

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			SysMLConnector sysMLConnector = (SysMLConnector)ModelElement;

			// Selection is drawn first, so the relation line lies on top of it.
			this.DrawSelection(drawer, param);
			this.DrawRelationLine(drawer, param);
		}

		public override string GetRelationText()
		{
			// An empty string means the relation gets no label.
			return "";
		}

		#region SetDetailsFromXElement(SimXmlReader reader, XElement elem)

		/// <summary>
		/// No connector-specific XML is read.
		/// </summary>
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			
		}

		#endregion
	}
}
