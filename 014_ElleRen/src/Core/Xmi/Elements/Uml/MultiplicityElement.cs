/*
 * Represents a UML multiplicity element in XMI: ordering and uniqueness flags, lower and upper
 * bounds held both as numbers and as value specifications, plus the common element data. The
 * static Load overloads reuse what XmiElement.Load returns if it implements IMultiplicityElement.
 * Otherwise they build a new instance, either as an attribute reference or by LoadContent from a
 * child element. SaveContent writes the two flags as attributes and the bounds as child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Controls;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class MultiplicityElement : XmiElement, IMultiplicityElement
    {
        private bool _isOrdered;

        public bool IsOrdered
        {
            get { return _isOrdered; }
            set { _isOrdered = value; }
        }

        /// <summary>
        /// Uniqueness starts as true here, and LoadContent passes true to GetBoolean for isUnique,
        /// while IsOrdered starts as false.
        /// </summary>
        private bool _isUnique = true;

        public bool IsUnique
        {
            get { return _isUnique; }
            set { _isUnique = value; }
        }

        /// <summary>
        /// LoadContent passes 0 to ParseIntInvariant for this value, and SaveContent always writes
        /// it, even when it is 0.
        /// </summary>
        private int _lower;

        public int Lower
        {
            get { return _lower; }
            set { _lower = value; }
        }

        private IValueSpecification _lowerValue;

        public IValueSpecification LowerValue
        {
            get { return _lowerValue; }
            set { _lowerValue = value; }
        }

        /// <summary>
        /// Null means no numeric upper bound is held, and SaveContent then writes no upper element.
        /// LowerValue and UpperValue hold the bounds as separate value specifications and are not
        /// kept in step with Lower and Upper.
        /// </summary>
        private int? _upper;

        public int? Upper
        {
            get { return _upper; }
            set { _upper = value; }
        }

        private IValueSpecification _upperValue;

        public IValueSpecification UpperValue
        {
            get { return _upperValue; }
            set { _upperValue = value; }
        }

        private List<IComment> _ownedComment = new List<IComment>();

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        private IRedefinableElement _owner;

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }



        #region Bridge for IElement.OwnedComment ...
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        #endregion
        #region Bridge for IElement.OwnedElement ...
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        #endregion
        #region Bridge for IElement.Owner ...
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion
        /// <summary>
        /// Public, so callers may create an instance directly and fill its properties before
        /// saving.
        /// </summary>
        public MultiplicityElement(XmiFile file, XmiElement parent) : base(file, parent)
        {
        }

        public static IMultiplicityElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            IMultiplicityElement result = XmiElement.Load(file, owner, parentXElem, name) as IMultiplicityElement;

            if (result == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;

                result = new MultiplicityElement(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((MultiplicityElement)result).LoadContent(parentXElem.Element(name));
            }
            return result;
        }

        public static IMultiplicityElement Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IMultiplicityElement result = XmiElement.Load(file, owner, xelem) as IMultiplicityElement;
            if (result == null)
            {
                result = new MultiplicityElement(file, owner);
                ((MultiplicityElement)result).LoadContent(xelem);
            }
            return result;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);
            IsOrdered = xelem.GetAttributeOrElementValue("isOrdered").GetBoolean();
            IsUnique = xelem.GetAttributeOrElementValue("isUnique").GetBoolean(true);
            Lower = xelem.GetAttributeOrElementValue("lower").ParseIntInvariant(0);

            LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");

            Upper = xelem.GetAttributeOrElementValue("upper").ParseNullableIntInvariant();
            UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");

            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));

            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

            Owner = RedefinableElement.Load(File, this, xelem, "owner");

        }

        /// <summary>
        /// The flags are written before base.SaveContent because XmlWriter accepts attributes only
        /// while the current start tag is still open, and any child content written first would
        /// make these calls fail. Both flags are always written, so their defaults become explicit
        /// on save.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            xw.WriteAttributeString("isOrdered", _isOrdered.BooleanToString());
            xw.WriteAttributeString("isUnique", _isUnique.BooleanToString());
            base.SaveContent(xw);
            // Invariant culture keeps the number as plain digits whatever the machine's culture,
            // matching the invariant parsing on load. Example: Lower 3 and Upper 5 are written as
            // lower and upper elements containing 3 and 5.
            xw.WriteElementString("lower", Lower.ToString(System.Globalization.CultureInfo.InvariantCulture));

            LowerValue?.Save(xw, "lowerValue");
            if (Upper.HasValue)
                xw.WriteElementString("upper", Upper.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

            UpperValue?.Save(xw, "upperValue");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");

        }

    }
}
