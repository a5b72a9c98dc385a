/*
 * Models a connection that ties an entry reference to an exit reference. Load reads both by name
 * from the source element. Save writes the inherited fields, then both references as child
 * reference elements, inside a "connection" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Connection : OwnedElement
	{
		private Reference entry;
		private Reference exit;

		public Reference Entry {
			get { return entry; }
			set { entry = value; }
		}
		
		public Reference Exit {
			get { return exit; }
			set { exit = value; }
		}
		
		public Connection(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		/// <summary>
		/// A null element gives null, so callers can pass a child that may be absent straight in.
		/// </summary>
		public static Connection Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Connection result = new Connection(file, owner);
			XmiElement.LoadCommon(result, xelem);
			result.entry = Reference.LoadFromParent(file, xelem, "entry");
			result.exit = Reference.LoadFromParent(file, xelem, "exit");
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("connection");
			base.Save(xw);
			SaveReferenceElement(xw, "entry", entry);
			SaveReferenceElement(xw, "exit", exit);
			xw.WriteEndElement();
		}
	}
}
