/*
 * Models a UML Extend relationship between use cases that is read from and written to an XMI file.
 * A static Load either takes what XmiElement.Load returns or builds a new Extend, which then fills
 * itself through LoadContent or stores only a reference. SaveContent writes the fields back after
 * the base content in a fixed order. Besides its use-case links, the class holds named-element,
 * directed-relationship and relationship data. Explicit interface members expose that data by
 * forwarding to the public properties.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;


namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Extend : XmiElement, IExtend
    {
        /// <summary>
        /// Condition, ExtendedCase and Extension are single links that stay null until LoadContent
        /// finds a matching entry; SaveContent skips them while they are null.
        /// </summary>
        public IConstraint? Condition
        {
            get;
            set;
        }

        public IUseCase? ExtendedCase
        {
            get;
            set;
        }

        public IUseCase? Extension
        {
            get;
            set;
        }

        /// <summary>
        /// Lists start empty, so a fresh Extend has empty rather than null lists; LoadContent
        /// replaces each one with the result of LoadList.
        /// </summary>
        public List<IExtensionPoint>? ExtensionLocation
        {
            get;
            set;
        } = new();

        public List<IDependency>? ClientDependency
        {
            get;
            set;
        } = new();

        public IStringExpression? NameExpression
        {
            get;
            set;
        }

        public INamespace? Namespace
        {
            get;
            set;
        }

        public string? QualifiedName
        {
            get;
            set;
        }

        public VisibilityKind? Visibility
        {
            get;
            set;
        }

        /// <summary>
        /// Source, Target and RelatedElement are typed as redefinable elements and are loaded
        /// through RedefinableElement.Load rather than as use cases.
        /// </summary>
        public List<IRedefinableElement>? Source
        {
            get;
            set;
        } = new();

        public List<IRedefinableElement>? Target
        {
            get;
            set;
        } = new();

        public List<IComment>? OwnedComment
        {
            get;
            set;
        } = new();

        public List<IRedefinableElement>? OwnedElement
        {
            get;
            set;
        } = new();

        public IRedefinableElement? Owner
        {
            get;
            set;
        }

        public List<IRedefinableElement>? RelatedElement
        {
            get;
            set;
        } = new();

        #region IXmiElement
        /// <summary>
        /// Internal, so instances come from the Load methods or other code in this assembly;
        /// setting XmiType here tags the object as UmlExtend before any content is read.
        /// </summary>
        internal Extend(XmiFile file, XmiElement? parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlExtend;
        }

        /// <summary>
        /// Looks for the entry called name under parentXElem after XmiElement.Load has returned
        /// nothing usable. For example, Load(file, owner, parent, "extend") returns null when
        /// parent has neither an extend child nor an extend attribute, and a result that is not an
        /// IExtend is treated as missing.
        /// </summary>
        public static IExtend? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            IExtend? elem = XmiElement.Load(file, owner, parentXElem, name) as IExtend;
            if (elem == null)
            {
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
                {
                    return null;
                }

                elem = new Extend(file, owner);

                // An attribute alone makes this Extend a reference holding the attribute's value.
                // A child element, even when an attribute is also present, is loaded in full.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
                {
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)!));

                }
                else
                {
                    ((Extend)elem).LoadContent(parentXElem.Element(name));
                }
            }

            return elem;
        }

        /// <summary>
        /// Loads from xelem itself; the new Extend reads its content directly from that element.
        /// </summary>
        public static IExtend? Load(XmiFile file, XmiElement? owner, XElement? xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            IExtend? elem = XmiElement.Load(file, owner, xelem) as IExtend;
            if (elem == null)
            {
                elem = new Extend(file, owner);
                ((Extend)elem).LoadContent(xelem);
            }

            return elem;
        }

        /// <summary>
        /// A null element leaves the object unchanged. Otherwise the base content is read first,
        /// and then every property is reassigned from its named entry.
        /// </summary>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null)
            {
                return;
            }

            base.LoadContent(xelem);

            // ExtendedCase and Extension both use UseCase.Load with this Extend as owner; only the
            // entry names "extendedCase" and "extension" tell them apart.
            Condition = Constraint.Load(File, this, xelem, "condition");
            ExtendedCase = UseCase.Load(File, this, xelem, "extendedCase");
            Extension = UseCase.Load(File, this, xelem, "extension");
            // Each "extensionLocation" entry is loaded through ExtensionPoint.Load and collected
            // by LoadList.
            ExtensionLocation = LoadList(File, this, xelem, "extensionLocation", (XmiFile file, XmiElement? parent, XElement elem) => ExtensionPoint.Load(file, parent, elem)!);
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement? parent, XElement elem) => Dependency.Load(file, parent, elem)!);
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            // Source, Target and RelatedElement are read independently from their own entries.
            // RelatedElement is not assembled from Source and Target.
            Source = LoadList(File, this, xelem, "source", (XmiFile file, XmiElement? parent, XElement elem) => RedefinableElement.Load(file, parent, elem)!);
            Target = LoadList(File, this, xelem, "target", (XmiFile file, XmiElement? parent, XElement elem) => RedefinableElement.Load(file, parent, elem)!);
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement? parent, XElement elem) => Comment.Load(file, parent, elem)!);
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement? parent, XElement elem) => RedefinableElement.Load(file, parent, elem)!);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            RelatedElement = LoadList(File, this, xelem, "relatedElement", (XmiFile file, XmiElement? parent, XElement elem) => RedefinableElement.Load(file, parent, elem)!);
        }

        /// <summary>
        /// Writes the base content first, then links, lists and names in a fixed order. Null single
        /// values are skipped. QualifiedName is written as a child element only when it is set.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
        
            ((IXmiElement?)Condition)?.Save(xw, "condition");
            ((IXmiElement?)ExtendedCase)?.Save(xw, "extendedCase");
            ((IXmiElement?)Extension)?.Save(xw, "extension");
            SaveArray(xw, "extensionLocation", ExtensionLocation);
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement?)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement?)Namespace)?.Save(xw, "namespace");
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            // Visibility saves itself through its own Save with the "visibility" name, and nothing
            // is written when it is null.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "source", Source);
            SaveArray(xw, "target", Target);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement?)Owner)?.Save(xw, "owner");
            SaveArray(xw, "relatedElement", RelatedElement);
        }
        #endregion

        #region INamedElement

        /// <summary>
        /// Forwards to the public property, so reading or assigning through INamedElement uses the
        /// same storage as the class.
        /// </summary>
        List<IDependency>? INamedElement.ClientDependency
        {
            get => ClientDependency; set => ClientDependency = value;
        }

        string? INamedElement.Name
        {
            get => Name; set => Name = value;
        }

        IStringExpression? INamedElement.NameExpression
        {
            get => NameExpression; set => NameExpression = value;
        }

        INamespace? INamedElement.Namespace
        {
            get => Namespace; set => Namespace = value;
        }

        string? INamedElement.QualifiedName
        {
            get => QualifiedName; set => QualifiedName = value;
        }

        VisibilityKind? INamedElement.Visibility
        {
            get => Visibility; set => Visibility = value;
        }
        #endregion

        #region IDirectedRelationship

        /// <summary>
        /// Assigning Source or Target through IDirectedRelationship replaces the same list that the
        /// public property holds.
        /// </summary>
        List<IRedefinableElement>? IDirectedRelationship.Source
        {
            get => Source; set => Source = value;
        }

        List<IRedefinableElement>? IDirectedRelationship.Target
        {
            get => Target; set => Target = value;
        }
        #endregion

        #region IElement

        List<IComment>? IElement.OwnedComment
        {
            get => OwnedComment; set => OwnedComment = value;
        }

        List<IRedefinableElement>? IElement.OwnedElement
        {
            get => OwnedElement; set => OwnedElement = value;
        }

        IRedefinableElement? IElement.Owner
        {
            get => Owner; set => Owner = value;
        }
        #endregion

        #region IRelationship

        /// <summary>
        /// IRelationship shares the RelatedElement list with the class; each assignment replaces
        /// the list for both views.
        /// </summary>
        List<IRedefinableElement>? IRelationship.RelatedElement
        {
            get => RelatedElement; set => RelatedElement = value;
        }
        #endregion
    }
}
