/*
 * Points to an XMI element either by id, resolved through the owning file, or by an href. The
 * loaders read ids from xmi:idref attributes or plain attributes, and LoadReferenceArray also
 * splits space-separated lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using GarreTix;

namespace ElleRen.Core.Xmi.Elements
{
	public class Reference
	{
		XmiFile file;
		string id;
		string href;

		public XmiFile File
		{
			get { return file; }
		}

		public string ID
		{
			get { return id; }
		}

		public string Href
		{
			get { return href; }
			set { href = value; }
		}

		private Reference(XmiFile file)
		{
			this.file = file;
		}

		public Reference(XmiFile file, string id)
			: this(file)
		{
			this.id = id;
		}

		/// <summary>
		/// Uses the private constructor, so id stays null and GetReferencedElement returns null for
		/// an href-only reference.
		/// </summary>
		public static Reference CreateHReference(XmiFile file, string href)
		{
            Reference r = new Reference(file);
            r.href = href;
            return r;
		}

		public XmiElement GetReferencedElement()
		{
			if(id == null)
				return null;
			return file.GetElement(id);
		}

		public static Reference LoadFromElement(XmiFile file, XElement xelem)
		{
			if(xelem == null)
				return null;
			return new Reference(file, xelem.Attribute(file.XmiNamespace + "idref").GetValue());
		}

		public static Reference LoadFromParent(XmiFile file, XElement xelem, string name)
		{
			if(xelem == null)
				return null;
			XElement e = xelem.Element(name);
			// With no child element of that name, the id is read from a plain attribute on xelem
			// instead.
			if(e == null)
				return new Reference(file, xelem.Attribute(name).GetValue());
			return new Reference(file, e.Attribute(file.XmiNamespace + "idref").GetValue());
		}

		public static Reference[] LoadReferenceArray(XmiFile file, XElement elem, string name)
		{
			// The attribute form wins when present. Otherwise each child element's xmi:idref is
			// collected, and when there are no children the result is an empty array.
			if(elem.Attribute(name) == null)
			{
				List<Reference> rl = new List<Reference>();
				foreach(XElement relem in elem.Elements(name))
					rl.Add(LoadFromElement(file, relem));
				return rl.ToArray();
			}
			string id = elem.Attribute(name).GetValue();
			if(id == null)
				return new Reference[0];
			// Splits on single spaces, so "a1 b2" gives two references with the IDs a1 and b2.
			string[] refids = id.Split(new char[] { ' ' });
			List<Reference> reflist = new List<Reference>();
			foreach(string rid in refids)
				reflist.Add(new Reference(file, rid));
			return reflist.ToArray();
		}
	}
}
