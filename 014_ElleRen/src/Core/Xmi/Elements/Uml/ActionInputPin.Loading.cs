/*
 * Builds ActionInputPin objects from XMI XML read with System.Xml.Linq. Both static Load overloads
 * first ask XmiElement.Load for a result, and they construct a new pin only when that result is
 * null or is not an IActionInputPin. The named overload also accepts a pin written only as an
 * attribute, and turns that attribute's value into a reference instead of parsing content.
 * LoadContent then fills every property from attributes or child elements of the pin's own
 * element, handing nested objects to their types' Load methods with this pin as the owner.
 */
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public partial class ActionInputPin
	{
		/// <summary>
		/// Finds the pin stored under name inside parentXElem and returns null when parentXElem is
		/// null or holds nothing under that name.
		/// </summary>
		public static IActionInputPin Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;
			// The as-cast turns a result of any other type into null, so that case falls through
			// to building a fresh pin.
			IActionInputPin ret = XmiElement.Load(file, owner, parentXElem, name) as IActionInputPin;
			if (ret == null)
			{
				// A new pin is created only when name appears as a child element or an attribute,
				// so an absent entry gives null rather than an empty pin.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;
				ret = new ActionInputPin(file, owner);
				// An attribute alone is treated as a reference through SetReferenceFromAttribute.
				// When a child element exists, the else branch parses it, even if an attribute of
				// the same name is also present.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((ActionInputPin) ret).LoadContent(parentXElem.Element(name));
			}
			return ret;
		}

		/// <summary>
		/// Loads a pin from an element the caller has already selected, with no attribute-reference
		/// case.
		/// </summary>
		public static IActionInputPin Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			IActionInputPin ret = XmiElement.Load(file, owner, xelem) as IActionInputPin;
			if (ret == null)
			{
				ret = new ActionInputPin(file, owner);
				((ActionInputPin) ret).LoadContent(xelem);
			}
			return ret;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;
			// base.LoadContent runs first, so inherited state is read before this class's own
			// properties.
			base.LoadContent(xelem);
			this.FromAction = Action.Load(this.File, this, xelem, "fromAction");
			this.IsControl = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControl"));
			// Each LoadList call replaces the list instance, so the empty lists from the field
			// initializers are dropped rather than appended to.
			this.InState = XmiElement.LoadList(this.File, this, xelem, "inState", (file, parent, elem) => { return State.Load(file, parent, elem); });
			this.IsControlType = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControlType"));
			this.Ordering = ObjectNodeOrderingKind.Load(this.File, this, xelem, "ordering");
			this.Selection = Behavior.Load(this.File, this, xelem, "selection");
			this.UpperBound = ValueSpecification.Load(this.File, this, xelem, "upperBound");
			this.IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
			// Passes true as the extra argument, matching the _isUnique initializer, so a pin
			// without isUnique stays unique.
			this.IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);
			// A missing or unparsable lower falls back to 0, while a missing upper stays null.
			// SaveContent writes upper only when it has a value, so its absence survives a save
			// and reload.
			this.Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
			this.LowerValue = ValueSpecification.Load(this.File, this, xelem, "lowerValue");
			this.Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"), null);
			this.UpperValue = ValueSpecification.Load(this.File, this, xelem, "upperValue");
			this.Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(this.File, this, xelem, "type");
			this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(this.File, this, xelem, "activity");
			this.InGroup = XmiElement.LoadList(this.File, this, xelem, "inGroup", (file, parent, elem) => { return ActivityGroup.Load(file, parent, elem); });
			this.InInterruptibleRegion = XmiElement.LoadList(this.File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
			this.InPartition = XmiElement.LoadList(this.File, this, xelem, "inPartition", (file, parent, elem) => { return ActivityPartition.Load(file, parent, elem); });
			this.InStructuredNode = StructuredActivityNode.Load(this.File, this, xelem, "inStructuredNode");
			this.Incoming = XmiElement.LoadList(this.File, this, xelem, "incoming", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
			this.Outgoing = XmiElement.LoadList(this.File, this, xelem, "outgoing", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
			this.RedefinedNode = XmiElement.LoadList(this.File, this, xelem, "redefinedNode", (file, parent, elem) => { return ActivityNode.Load(file, parent, elem); });
			this.ClientDependency = XmiElement.LoadList(this.File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
			// Name is not declared in this class; it is the inherited member that
			// INamedElement.Name forwards to.
			this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
			this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
			this.OwnedComment = XmiElement.LoadList(this.File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
			this.OwnedElement = XmiElement.LoadList(this.File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
			// This Owner is read from the "owner" content and is a separate thing from the owner
			// argument passed to Load, which is only the parent given to the constructor.
			this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
			this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			this.RedefinedElement = XmiElement.LoadList(this.File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
			this.RedefinitionContext = XmiElement.LoadList(this.File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
		}
	}
}
