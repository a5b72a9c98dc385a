/*
 * Models an interaction fragment that may reference a covered element, an event, a message, a
 * start and a finish. Load reads all five references by name after the common fields. Save writes
 * them back in the same order, as child reference elements inside a "fragment" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Fragment : OwnedElement
	{
		private Reference covered;
		/// <summary>
		/// The underscore prefix is needed because event is a C# keyword. The property exposes it
		/// as Event, and its XML name is "event".
		/// </summary>
		private Reference _event;
		private Reference message;
		private Reference start;
		private Reference finish;
		
		public Reference Covered { 
			get { return covered; }
			set { covered = value; }
		}
		
		public Reference Event { 
			get { return _event; }
			set { _event = value; }
		}
		
		public Reference Message { 
			get { return message; }
			set { message = value; }
		}
		
		public Reference Start { 
			get { return start; }
			set { start = value; }
		}
		
		public Reference Finish { 
			get { return finish; }
			set { finish = value; }
		}
		
		public Fragment(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		/// <summary>
		/// There is no null guard, so every call constructs a Fragment.
		/// </summary>
		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			// load base attributes
			Fragment result = new Fragment(file, owner);
			XmiElement.LoadCommon(result, elem);
			result.covered = Reference.LoadFromParent(file, elem, "covered");
			result._event = Reference.LoadFromParent(file, elem, "event");
			result.message = Reference.LoadFromParent(file, elem, "message");
			result.start = Reference.LoadFromParent(file, elem, "start");
			result.finish = Reference.LoadFromParent(file, elem, "finish");
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("fragment");
			base.Save(xw);
			SaveReferenceElement(xw, "covered", covered);
			SaveReferenceElement(xw, "event", _event);
			SaveReferenceElement(xw, "message", message);
			SaveReferenceElement(xw, "start", start);
			SaveReferenceElement(xw, "finish", finish);
			xw.WriteEndElement();
		}
	}
}
