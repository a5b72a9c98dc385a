/*
 * A SimDocument that adds a single reference name. The name is set by the constructor and can be
 * changed later through ReferenceName.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using ElleRen.Core.Utils;
using System.Xml.XPath;
using ElleRen.Core.Generation.Documentation.Template;
using ElleRen.ExtensionMethods;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Logging;
using ElleRen.Svg;
using RenneTo;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.Generation.Documentation
{
	public class SimDocumentReference : SimDocument
	{
		private string referenceName;

		public string ReferenceName
		{
			get { return referenceName; }
			set { referenceName = value; }
		}

		/// <summary>
		/// The name is stored exactly as given; null or empty values are not rejected.
		/// </summary>
		public SimDocumentReference(string referenceName)
		{
			this.referenceName = referenceName;
		}
	}
}
