/*
 * Writes an ActionInputPin back out as XMI through an XmlTextWriter. Its five booleans go out as
 * attributes of the current element, base content follows, and then one child element is written
 * per reference that is set or list that is saved.
 */
using System.Globalization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public partial class ActionInputPin
	{
		/// <summary>
		/// The attributes must come before base.SaveContent and every child element, because
		/// XmlTextWriter accepts attributes only while the start tag is still open.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			xw.WriteAttributeString("isControl", XmlUtils.BooleanToString(this._isControl));
			xw.WriteAttributeString("isControlType", XmlUtils.BooleanToString(this._isControlType));
			xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(this._isOrdered));
			xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(this._isUnique));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
			base.SaveContent(xw);
			// The ?. calls skip unset references, so a null property writes no element, and
			// LoadContent reads that absence back as null.
			this.FromAction?.Save(xw, "fromAction");
			this.SaveArray(xw, "inState", this.InState);
			this.Ordering?.Save(xw, "ordering");
			this.Selection?.Save(xw, "selection");
			this.UpperBound?.Save(xw, "upperBound");
			// lower is always written, even when it is 0, and it is formatted with the invariant
			// culture to match ParseIntInvariant on load.
			xw.WriteElementString("lower", this.Lower.ToString(CultureInfo.InvariantCulture));
			this.LowerValue?.Save(xw, "lowerValue");
			// A null Upper writes nothing, so it stays distinct from any number when the pin is
			// read back.
			if (this.Upper.HasValue)
				xw.WriteElementString("upper", this.Upper.Value.ToString(CultureInfo.InvariantCulture));
			this.UpperValue?.Save(xw, "upperValue");
			this.Type?.Save(xw, "type");
			this.Activity?.Save(xw, "activity");
			this.SaveArray(xw, "inGroup", this.InGroup);
			this.SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
			this.SaveArray(xw, "inPartition", this.InPartition);
			this.InStructuredNode?.Save(xw, "inStructuredNode");
			this.SaveArray(xw, "incoming", this.Incoming);
			this.SaveArray(xw, "outgoing", this.Outgoing);
			this.SaveArray(xw, "redefinedNode", this.RedefinedNode);
			this.SaveArray(xw, "clientDependency", this.ClientDependency);
			this.NameExpression?.Save(xw, "nameExpression");
			this.Namespace?.Save(xw, "namespace");
			// qualifiedName is omitted when null and written as an empty element when it is an
			// empty string.
			if (this.QualifiedName != null)
				xw.WriteElementString("qualifiedName", this.QualifiedName);
			this.Visibility?.Save(xw, "visibility");
			this.SaveArray(xw, "ownedComment", this.OwnedComment);
			this.SaveArray(xw, "ownedElement", this.OwnedElement);
			this.Owner?.Save(xw, "owner");
			this.SaveArray(xw, "redefinedElement", this.RedefinedElement);
			this.SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
		}
	}
}
