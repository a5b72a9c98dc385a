/*
 * Holds a UML continuation's members and converts them between an XElement tree and an
 * XmlTextWriter. The two static Load overloads first try the base XmiElement.Load. Only when that
 * yields no IContinuation do they build a new instance, which either keeps a reference taken from
 * an attribute or fills itself through LoadContent. LoadContent runs the base loader and then
 * assigns every member from the attribute or child element of the same name. SaveContent writes
 * the setting attribute, lets the base write its part, and then emits each member that is present.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each member lives in a private field, and the setters store the reference they are given
    /// without copying it, so a caller that keeps a list it assigned can still change this
    /// element's contents later.
    /// </summary>
    public class Continuation : XmiElement, IContinuation
    {
        #region Private members
        /// <summary>
        /// Starts as true, so a new instance that is never loaded reports true.
        /// </summary>
        private bool _setting = true;

        /// <summary>
        /// Collections start as empty lists rather than null, so a new instance can be enumerated
        /// before loading; LoadContent later replaces each list with the one LoadList returns.
        /// </summary>
        private List<ILifeline> _covered = new List<ILifeline>();

        private IInteraction _enclosingInteraction = null;

        private IInteractionOperand _enclosingOperand = null;

        private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();

        private List<IDependency> _clientDependency = new List<IDependency>();

        private IStringExpression _nameExpression = null;

        private INamespace _namespace = null;

        private string _qualifiedName = null;

        private VisibilityKind _visibility = null;

        private List<IComment> _ownedComment = new List<IComment>();

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        private IRedefinableElement _owner = null;
        #endregion

        #region Public properties
        // Properties of: Continuation
        public bool Setting { get => _setting; set => _setting = value; }

        // Properties of: InteractionFragment
        public List<ILifeline> Covered { get => _covered; set => _covered = value; }

        public IInteraction EnclosingInteraction { get => _enclosingInteraction; set => _enclosingInteraction = value; }

        public IInteractionOperand EnclosingOperand { get => _enclosingOperand; set => _enclosingOperand = value; }

        public List<IGeneralOrdering> GeneralOrdering { get => _generalOrdering; set => _generalOrdering = value; }

        // Properties of: NamedElement
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }

        public INamespace Namespace { get => _namespace; set => _namespace = value; }

        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }

        // Properties of: Element
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
        
        // IInteractionFragment properties
        List<ILifeline> IInteractionFragment.Covered { get => Covered; set => Covered = value; }
        /// <summary>
        /// The explicit interface members forward through the public properties rather than the
        /// fields, so reading or writing through IInteractionFragment and through the class reaches
        /// the same field.
        /// </summary>
        IInteraction IInteractionFragment.EnclosingInteraction { get => EnclosingInteraction; set => EnclosingInteraction = value; }
        IInteractionOperand IInteractionFragment.EnclosingOperand { get => EnclosingOperand; set => EnclosingOperand = value; }
        List<IGeneralOrdering> IInteractionFragment.GeneralOrdering { get => GeneralOrdering; set => GeneralOrdering = value; }

        // INamedElement properties
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        /// <summary>
        /// Name is not declared in this class; it forwards to the Name member of the base class.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        // IElement properties
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor is internal, so code outside the assembly gets instances only through
        /// Load; it tags each one with XmiType.UmlContinuation.
        /// </summary>
        internal Continuation(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = XmiType.UmlContinuation;
        }
        #endregion

        #region Loading functions
        /// <summary>
        /// Looks up the member called name under parentXElem; it returns null when the parent is
        /// null or when nothing under that name exists.
        /// </summary>
        public static IContinuation Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            IContinuation ret = XmiElement.Load(file, owner, parentXElem, name) as IContinuation;
            if (ret == null)
            {
                // Neither a child element nor an attribute with this name is present, so there is
                // nothing to build and null comes back.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                // No duplicates: Create the item now and load its contents
                ret = new Continuation(file, owner);
                // An attribute on its own gives an instance that only records the attribute's
                // value through SetReferenceFromAttribute and loads no content. When a child
                // element exists, that element is loaded instead, even if an attribute with the
                // same name is also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((Continuation)ret).LoadContent(parentXElem.Element(name));
            }

            return ret;
        }

        /// <summary>
        /// This overload is for a caller that already holds the element. It does no name lookup, so
        /// a non-null xelem always returns an instance, either from the base lookup or newly
        /// loaded.
        /// </summary>
        public static IContinuation Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IContinuation ret = XmiElement.Load(file, owner, xelem) as IContinuation;
            if (ret == null)
            {
                // No duplicates: Create the item now and load its contents
                ret = new Continuation(file, owner);
                ((Continuation)ret).LoadContent(xelem);
            }

            return ret;
        }

        /// <summary>
        /// Each assignment below overwrites its field, so loading twice replaces collections
        /// instead of merging them. Each nested item is given this instance as its owner argument.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            // GetBoolean is passed true here, the same value _setting starts with; ControlFlow
            // reads isLeaf with no argument instead.
            Setting = xelem.GetAttributeOrElementValue("setting").GetBoolean(true);
            Covered = XmiElement.LoadList<ILifeline>(File, this, xelem, "covered", (file, parent, elem) => Lifeline.Load(file, parent, elem));
            EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
            EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
            // The full namespace path is needed because inside this class the name GeneralOrdering
            // resolves to the list property, not the type.
            GeneralOrdering = XmiElement.LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem));
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // The namespace is qualified for the same reason: the Namespace property would
            // otherwise hide the Namespace type.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        #endregion

        #region Saving functions
        /// <summary>
        /// Writes the instance's content into the element that is currently open on the writer.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only while the start tag is still open, so setting
            // is written before the base content and before any child element.
            xw.WriteAttributeString("setting", _setting.BooleanToString());
            base.SaveContent(xw);

            SaveArray(xw, "covered", Covered);
            // A null single reference is skipped, so an absent member produces no element at all
            // rather than an empty one.
            EnclosingInteraction?.Save(xw, "enclosingInteraction");
            EnclosingOperand?.Save(xw, "enclosingOperand");
            SaveArray(xw, "generalOrdering", GeneralOrdering);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is written as a child element only when it is set; LoadContent reads
            // it back from either an attribute or an element, so the value survives a save and
            // reload.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion
    }
}
