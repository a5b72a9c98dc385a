/*
 * Models one end of a UML connector in XMI. It covers the defining end and part-with-port
 * properties, the connectable role, multiplicity settings and ownership data. The Load overloads
 * and LoadContent follow the same pattern as the connector loader, creating a new ConnectorEnd
 * only when XmiElement.Load yields nothing usable as an IConnectorEnd. The defaults are chosen so
 * that an end with no multiplicity data in the XML is unordered, unique, has lower 0 and has no
 * upper value. SaveContent writes those values back.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Connector end
	/// </summary>
	public class ConnectorEnd: XmiElement, IConnectorEnd
	{

		#region Fields

		private IProperty _definingEnd;
		private IProperty _partWithPort;
		private IConnectableElement _role;

		/// <summary>
		/// _isUnique starts as true and _lower as 0. LoadContent passes the same fallbacks when the
		/// XML is silent, so a freshly built end and a loaded empty one agree.
		/// </summary>
		private bool _isOrdered;
		private bool _isUnique = true;

		private int _lower = 0;
		private IValueSpecification _lowerValue;
		/// <summary>
		/// Null means no upper value was given, and in that case SaveContent writes no upper
		/// element.
		/// </summary>
		private int? _upper;
		private IValueSpecification _upperValue;

		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;

		#endregion


		#region Construction

		internal ConnectorEnd(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlConnectorEnd;
		}


		/// <summary>
		/// Uses the same three-way resolution as the connector version. No child or attribute gives
		/// null, an attribute alone gives a reference built from its value, and otherwise the child
		/// element is parsed.
		/// </summary>
		public static IConnectorEnd Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;
			IConnectorEnd elem = XmiElement.Load(file, owner, parentXElem, name) as IConnectorEnd;

			if (elem == null)
			{
				// Check to see if the element exists but isn't used
				if (parentXElem.Element(name) == null
						&& parentXElem.Attribute(name) == null)
				{
					return null;
				}

				elem = new ConnectorEnd(file, owner);
				if (parentXElem.Element(name) == null
						&& parentXElem.Attribute(name) != null)
				{
					elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((ConnectorEnd) elem).LoadContent(parentXElem.Element(name));
				}
			}
			return elem;
		}


		/// <summary>
		/// Used for list items, where xelem is the end element itself.
		/// </summary>
		public static IConnectorEnd Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			IConnectorEnd elem = XmiElement.Load(file, owner, xelem) as IConnectorEnd;

			if (elem == null)
			{
				elem = new ConnectorEnd(file, owner);
				((ConnectorEnd) elem).LoadContent(xelem);
			}
			return elem;
		}


		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;

			base.LoadContent(xelem);

			DefiningEnd = Property.Load(File, this, xelem, "definingEnd");
			PartWithPort = Property.Load(File, this, xelem, "partWithPort");
			Role = ConnectableElement.Load(File, this, xelem, "role");

			// IsUnique passes true as its fallback, matching the field default. IsOrdered is read
			// without an explicit fallback.
			IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
			IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);

			// Lower is given 0 as its fallback and Upper is given null, so a missing upper stays
			// null instead of becoming a number. For example, upper="3" gives 3, while no upper
			// gives null.
			Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
			LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");
			Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"), null);
			UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");

			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		#endregion


		#region IConnectorEnd implementation

		public IProperty DefiningEnd
		{
			get { return _definingEnd; }
			set { _definingEnd = value; }
		}


		public IProperty PartWithPort
		{
			get { return _partWithPort; }
			set { _partWithPort = value; }
		}


		public IConnectableElement Role
		{
			get { return _role; }
			set { _role = value; }
		}


		bool IMultiplicityElement.IsOrdered
		{
			get { return IsOrdered; }
			set { IsOrdered = value; }
		}
		public bool IsOrdered
		{
			get { return _isOrdered; }
			set { _isOrdered = value; }
		}


		bool IMultiplicityElement.IsUnique
		{
			get { return IsUnique; }
			set { IsUnique = value; }
		}
		public bool IsUnique
		{
			get { return _isUnique; }
			set { _isUnique = value; }
		}


		int IMultiplicityElement.Lower
		{
			get { return Lower; }
			set { Lower = value; }
		}
		public int Lower
		{
			get { return _lower; }
			set { _lower = value; }
		}


		IValueSpecification IMultiplicityElement.LowerValue
		{
			get { return LowerValue; }
			set { LowerValue = value; }
		}
		public IValueSpecification LowerValue
		{
			get { return _lowerValue; }
			set { _lowerValue = value; }
		}


		int? IMultiplicityElement.Upper
		{
			get { return Upper; }
			set { Upper = value; }
		}
		public int? Upper
		{
			get { return _upper; }
			set { _upper = value; }
		}


		IValueSpecification IMultiplicityElement.UpperValue
		{
			get { return UpperValue; }
			set { UpperValue = value; }
		}
		public IValueSpecification UpperValue
		{
			get { return _upperValue; }
			set { _upperValue = value; }
		}

		List<IComment> IElement.OwnedComment
		{
			get { return OwnedComment; }
			set { OwnedComment = value; }
		}
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		List<IRedefinableElement> IElement.OwnedElement
		{
			get { return OwnedElement; }
			set { OwnedElement = value; }
		}
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		IRedefinableElement IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		#endregion


		#region Saving

		public override void SaveContent(XmlTextWriter xw)
		{
			// Attributes are written before base.SaveContent because XmlTextWriter takes them only
			// while the start tag is still open.
			xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
			xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));
			base.SaveContent(xw);

			DefiningEnd?.Save(xw, "definingEnd");
			PartWithPort?.Save(xw, "partWithPort");
			Role?.Save(xw, "role");

			// Lower is always written, formatted with the invariant culture to match the invariant
			// parsing on load. An end loaded without lower therefore gains <lower>0</lower> on
			// save. Upper is written only when it has a value.
			xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
			LowerValue?.Save(xw, "lowerValue");
			if (Upper.HasValue)
				xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
			UpperValue?.Save(xw, "upperValue");

			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
		#endregion
	}
}
