/*
 * Represents a state invariant from an XMI model: a constraint tied to a lifeline inside an
 * interaction, along with its naming, namespace, ownership and comment data. The static Load
 * overloads either reuse what the shared XmiElement.Load returns or build a new instance and fill
 * it through LoadContent, which reads each property from attributes or child elements. SaveContent
 * writes the same properties back in nearly the same order, leaving out references that are null.
 * Explicit interface members forward to the public properties, so every interface view reads and
 * writes the same fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class StateInvariant : XmiElement, IStateInvariant
    {
        /// <summary>
        /// Holds a single lifeline, while IInteractionFragment exposes Covered as a list; the
        /// explicit members below convert between the two forms.
        /// </summary>
        private ILifeline _covered;
        private IConstraint _invariant;
        private IInteraction _enclosingInteraction;
        private IInteractionOperand _enclosingOperand;
        /// <summary>
        /// Lists start empty so a new instance has non-null collections before LoadContent runs;
        /// the setters still accept null or a replacement list.
        /// </summary>
        private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        public ILifeline Covered
        {
            get { return _covered; }
            set { _covered = value; }
        }

        public IConstraint Invariant
        {
            get { return _invariant; }
            set { _invariant = value; }
        }

        public IInteraction EnclosingInteraction
        {
            get { return _enclosingInteraction; }
            set { _enclosingInteraction = value; }
        }

        public IInteractionOperand EnclosingOperand
        {
            get { return _enclosingOperand; }
            set { _enclosingOperand = value; }
        }

        public List<IGeneralOrdering> GeneralOrdering
        {
            get { return _generalOrdering; }
            set { _generalOrdering = value; }
        }

        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        #region IInteractionFragment

        /// <summary>
        /// The getter builds a fresh one-item list on each call, so adding to the returned list
        /// never changes this element, and a null Covered yields a list holding one null entry. The
        /// setter keeps only the first entry: an empty list clears Covered, and a list of three
        /// lifelines stores just the first.
        /// </summary>
        List<ILifeline> IInteractionFragment.Covered
        {
            get { return new List<ILifeline> { Covered }; }
            set { Covered = value.FirstOrDefault(); }
        }
        IInteraction IInteractionFragment.EnclosingInteraction
        {
            get { return EnclosingInteraction; }
            set { EnclosingInteraction = value; }
        }
        IInteractionOperand IInteractionFragment.EnclosingOperand
        {
            get { return EnclosingOperand; }
            set { EnclosingOperand = value; }
        }
        List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
        {
            get { return this.GeneralOrdering; }
            set { this.GeneralOrdering = value; }
        }

        #endregion

        #region INamedElement

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }
        /// <summary>
        /// Forwards to the inherited Name so the INamedElement view and the element share one
        /// value.
        /// </summary>
        string INamedElement.Name
        {
            get { return Name; }
            set { Name = value; }
        }
        IStringExpression INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }
        INamespace INamedElement.Namespace
        {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }
        string INamedElement.QualifiedName
        {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }
        VisibilityKind INamedElement.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        #endregion

        #region IElement

        List<IComment> IElement.OwnedComment
        {
            get { return OwnedComment; }
            set { OwnedComment = value; }
        }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return OwnedElement; }
            set { OwnedElement = value; }
        }
        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        #endregion

        /// <summary>
        /// Tags the instance with its XMI type at construction, before any content is loaded.
        /// </summary>
        internal StateInvariant(XmiFile file, XmiElement parent) :
            base(file, parent)
        {
            this.XmiType = XmiType.UmlStateInvariant;
        }

        /// <summary>
        /// Resolves the property called name on parentXElem. A value returned by XmiElement.Load
        /// that is already an IStateInvariant is returned unchanged. Otherwise the result is null
        /// when neither a child element nor an attribute has that name.
        /// </summary>
        public static IStateInvariant Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            var elem = XmiElement.Load(file, owner, parentXElem, name) as IStateInvariant;
            if (elem == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
                elem = new StateInvariant(file, owner);
                // A bare attribute is treated as a reference and is not parsed. When both a child
                // element and an attribute exist, the child element wins and its content is
                // parsed.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
					elem.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                }
                else ((StateInvariant)elem).LoadContent(parentXElem.Element(name));
            }
            return elem;
        }

        /// <summary>
        /// Same resolution as the named overload, but xelem is the state invariant's own element,
        /// so there is no name lookup and no reference form.
        /// </summary>
        public static IStateInvariant Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            var elem = XmiElement.Load(file, owner, xelem) as IStateInvariant;
            if (elem == null)
            {
                elem = new StateInvariant(file, owner);
                ((StateInvariant)elem).LoadContent(xelem);
            }
            return elem;
        }
        /// <summary>
        /// Runs the base loading first, then reads each property. The element itself is passed as
        /// parent, so nested elements can reach their owner while they are being built.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            base.LoadContent(xelem);
            // Covered reads a single lifeline under "covered". Only the public single-value form
            // is filled here, never the list view.
            Covered = Lifeline.Load(File, this, xelem, "covered");
            Invariant = Constraint.Load(File, this, xelem, "invariant");
            EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
            EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
            GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings, read from either an attribute or a child
            // element of the same name.
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <summary>
        /// Writes the base content first, then each property in roughly the order LoadContent reads
        /// them. Null single references are skipped through the null-conditional calls, while the
        /// lists always go to SaveArray.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);
            Covered?.Save(xw, "covered");
            Invariant?.Save(xw, "invariant");
            EnclosingInteraction?.Save(xw, "enclosingInteraction");
            EnclosingOperand?.Save(xw, "enclosingOperand");
            SaveArray(xw, "generalOrdering", GeneralOrdering);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is always written as a child element, even if it was read from an
            // attribute. GetAttributeOrElementValue accepts either form on reload.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written last, after the owned comments and owned elements.
            Owner?.Save(xw, "owner");
        }
    }
}
