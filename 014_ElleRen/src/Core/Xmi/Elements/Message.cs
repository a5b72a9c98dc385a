/*
 * Models a message between a send event and a receive event, optionally over a connector, with a
 * sort taken from the shared MessageSort instances. Load reads the three references and parses
 * messageSort from an attribute or a child. Save writes the send, receive and connector
 * references, then the sort name as a child element.
 */
using System.Collections.Generic;
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Message : OwnedElement
	{
		private Reference receiveEvent;
		private Reference sendEvent;
		private Reference connector;
		private MessageSort sort;
		private List<Argument> arguments = new List<Argument>();

		public List<Argument> Arguments { 
			get { return arguments; }
			set { arguments = value; }
		}
		
		public Reference ReceiveEvent { 
			get { return receiveEvent; }
			set { receiveEvent = value; }
		}
		
		public Reference SendEvent { 
			get { return sendEvent; }
			set { sendEvent = value; }
		}
		
		public Reference Connector { 
			get { return connector; }
			set { connector = value; }
		}
		
		public MessageSort Sort { 
			get { return sort; }
			set { sort = value; }
		}
		
		public Message(XmiFile file, XmiElement owner) : base (file, owner)
		{
		}
		
		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			// load base attributes
			Message result = new Message(file, owner);
			XmiElement.LoadCommon(result, elem);
			result.receiveEvent = Reference.LoadFromParent(file, elem, "receiveEvent");
			result.sendEvent = Reference.LoadFromParent(file, elem, "sendEvent");
			result.connector = Reference.LoadFromParent(file, elem, "connector");
			// An unknown or missing sort parses to null, and Save then leaves messageSort out. For
			// example, "synchCall" maps to SynchCall but "SynchCall" does not.
			result.sort = MessageSort.Parse(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(elem, "messageSort"));
			
			return result;
		}
		
		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("message");
			base.Save(xw);
			// Send event is written before receive event, the reverse of the order Load reads
			// them.
			SaveReferenceElement(xw, "sendEvent", sendEvent);
			SaveReferenceElement(xw, "receiveEvent", receiveEvent);
			SaveReferenceElement(xw, "connector", connector);
			
			if(sort != null)
				xw.WriteElementString("messageSort", sort.Name);
						
			xw.WriteEndElement();
		}
	}
}
