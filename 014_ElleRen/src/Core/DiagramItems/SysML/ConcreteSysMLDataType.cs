/*
 * Concrete diagram form of a SysML data type, built on the generic multi-part element. Its
 * constructors pass the model element, and optionally the initial bounds, on to the base. Its save
 * and load overrides are empty and do not call the base, so this class writes and reads no details
 * of its own.
 */
using System;
using System.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML
{
	/// <summary>
	/// Concrete multi-part classifier
	/// </summary>
	[Serializable]
	public class ConcreteSysMLDataType : ConcreteMultiPartElement<SysMLDataType, ConcreteSysMLDataType>
	{
		/// <summary>
		/// Empty constructor for cloning purposes.
		/// </summary>
		protected ConcreteSysMLDataType() { }

		public ConcreteSysMLDataType(SysMLDataType element) : base(element) { }
		public ConcreteSysMLDataType(SysMLDataType element, RectangleF bounds) : base(element, bounds) { }

		#region SaveDetails(SimXmlWriter sxw)

		/// <summary>
		/// Does not call the base, so nothing is written from here.
		/// </summary>
		public override void SaveDetails(SimXmlWriter sxw)
		{

		}

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{ }
		
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{

		}

		#endregion

	}
}
