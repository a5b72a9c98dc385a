/*
 * Maps a UML operation: common XMI data, visibility and an ordered list of parameters. Load
 * returns null for a null XElement. Otherwise it reads each ownedParameter child in document order
 * with the operation as owner, so list order matches the file. Save writes visibility when it is
 * set and then every parameter through that parameter's own Save.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedOperation : OwnedElement
	{
		List<OwnedParameter> ownedParameters = new List<OwnedParameter>();
		Visibility visibility;
		Reference resultType;

		public Visibility Visibility
		{
			get { return visibility; }
			set { visibility = value; }
		}

		public List<OwnedParameter> OwnedParameters
		{
			get { return ownedParameters; }
			set { ownedParameters = value; }
		}

		public Reference ResultType
		{
			get { return resultType; }
			set { resultType = value; }
		}

		public OwnedOperation(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
			// Set in the constructor so the type tag holds for operations built without Load too.
			this.XmiType = XmiType.UmlOperation;
		}

		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			if(elem == null)
				return null;
			OwnedOperation oo = new OwnedOperation(file, owner);
			XmiElement.LoadCommon(oo, elem);

			oo.Visibility = Visibility.Parse(elem.GetAttributeOrElementValue("visibility"));
			foreach(var oparel in elem.Elements("ownedParameter"))
			{
				OwnedParameter op = OwnedParameter.Load(file, oo, oparel);
				oo.ownedParameters.Add(op);
			}
			return oo;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("ownedOperation");
			base.Save(xw);
			if(visibility != null)
				xw.WriteElementString("visibility", visibility.Name);
            foreach (var p in ownedParameters)
                p.Save(xw);
			xw.WriteEndElement();
		}
	}
}
