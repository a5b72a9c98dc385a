using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Wrapper class for the UML <seealso href="http://www.omg.org/spec/UML/2.5/"/> ExecutionOccurrenceSpecification element.
    /// </summary>
    public class ExecutionOccurrenceSpecification : XmiElement, IExecutionOccurrenceSpecification
    {
        /// <summary>
        /// List-valued properties start as empty lists, so an instance built without loading can be
        /// enumerated at once. Loading replaces each list with a new one instead of adding to it.
        /// </summary>
        private List<IGeneralOrdering> _toAfter = new List<IGeneralOrdering>();
        private List<IGeneralOrdering> _toBefore = new List<IGeneralOrdering>();
        private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        #region Fields
        private IExecutionSpecification _execution;
        /// <summary>
        /// En: Execution specification covered by this occurrence.
        /// From ExecutionOccurrenceSpecification
        /// </summary>
        public IExecutionSpecification Execution
        {
            get { return _execution; }
            set { _execution = value; }
        }

        /// <summary>
        /// Unlike ExecutionSpecification, which covers a list of lifelines, this element holds a
        /// single lifeline. The explicit interface members below convert between the two shapes.
        /// </summary>
        private ILifeline _covered;
        /// <summary>
        /// En: The lifeline on which the event occurs.
        /// From OccurrenceSpecification
        /// </summary>
        public ILifeline Covered
        {
            get { return _covered; }
            set { _covered = value; }
        }

        /// <summary>
        /// En: The occurrences (other than the start and end of execution specification) that follow this one on a Lifeline.
        /// From OccurrenceSpecification
        /// </summary>
        public List<IGeneralOrdering> ToAfter
        {
            get { return _toAfter; }
            set { _toAfter = value; }
        }

        /// <summary>
        /// En: The occurrences (other than the start and end of execution specification) that immediately precede this one on a lifeline.
        /// From OccurrenceSpecification
        /// </summary>
        public List<IGeneralOrdering> ToBefore
        {
            get { return _toBefore; }
            set { _toBefore = value; }
        }

        private IInteraction _enclosingInteraction;
        /// <summary>
        /// En: References an Interaction enclosing this InteractionFragment.
        /// From InteractionFragment
        /// </summary>
        public IInteraction EnclosingInteraction
        {
            get { return _enclosingInteraction; }
            set { _enclosingInteraction = value; }
        }

        private IInteractionOperand _enclosingOperand;
        /// <summary>
        /// En: References an InteractionOperand enclosing this InteractionFragment (they may nest recursively).
        /// From InteractionFragment
        /// </summary>
        public IInteractionOperand EnclosingOperand
        {
            get { return _enclosingOperand; }
            set { _enclosingOperand = value; }
        }

        /// <summary>
        /// En: The general orderings for which this fragment is a "before" or "after".
        /// From InteractionFragment
        /// </summary>
        public List<IGeneralOrdering> GeneralOrdering
        {
            get { return _generalOrdering; }
            set { _generalOrdering = value; }
        }

        /// <summary>
        /// En: References the dependencies that reference the client.
        /// From NamedElement
        /// </summary>
        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        private IStringExpression _nameExpression;
        /// <summary>
        /// En: Specifies a string expression used for evaluating the name of this named element.
        /// From NamedElement
        /// </summary>
        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        private INamespace _namespace;
        /// <summary>
        /// En: Specifies the namespace that owns the Element.
        /// From NamedElement
        /// </summary>
        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        private string _qualifiedName;
        /// <summary>
        /// En: The name of this element qualified with the name of the original namespace from which it came.
        /// From NamedElement
        /// </summary>
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        private VisibilityKind _visibility;
        /// <summary>
        /// En: Determines whether the element will be visible to other classifiers that use the classifier that owns the element.
        /// From NamedElement
        /// </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>
        /// En: Comments owned by the element.
        /// From Element
        /// </summary>
        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        /// <summary>
        /// En: The elements owned by this element.
        /// From Element
        /// </summary>
        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        private IRedefinableElement _owner;
        /// <summary>
        /// En: The element which owns that element.
        /// From Element
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        #endregion

        #region Interface implementations

        /// <summary>
        /// The occurrence-level interface exposes the single lifeline unchanged.
        /// </summary>
        ILifeline IOccurrenceSpecification.Covered
        {
            get { return Covered; }
            set { Covered = value; }
        }

        List<IGeneralOrdering> IOccurrenceSpecification.ToAfter
        {
            get { return ToAfter; }
            set { ToAfter = value; }
        }

        List<IGeneralOrdering> IOccurrenceSpecification.ToBefore
        {
            get { return ToBefore; }
            set { ToBefore = value; }
        }

        /// <summary>
        /// The fragment-level interface sees Covered as a list. The getter builds a fresh one-item
        /// list on every call, so adding to or removing from it leaves this element unchanged. A
        /// null Covered yields a list holding one null entry, not an empty list.
        /// </summary>
        List<ILifeline> IInteractionFragment.Covered
        {
            get { return new List<ILifeline>() { Covered }; }
            // Only the first entry is kept. An empty list sets Covered to null, and a list of
            // three lifelines keeps the first and drops the other two. A null list throws
            // ArgumentNullException from FirstOrDefault.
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
            get { return GeneralOrdering; }
            set { GeneralOrdering = value; }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// This class declares no Name of its own, so this maps to the inherited Name.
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
            get { return Namespace; }
            set { Namespace = value; }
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

        #region Constructors

        /// <summary>
        /// Instances are created through Load. XmiType is set here so that every instance carries
        /// it, whichever Load path created it.
        /// </summary>
        internal ExecutionOccurrenceSpecification(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlExecutionOccurrenceSpecification;
        }

        #endregion

        #region Loading

        /// <summary>
        /// Load the element.
        /// </summary>
        /// <param name="file">Loaded file containing element.</param>
        /// <param name="owner">Owning XmiElement</param>
        /// <param name="parentXElem">Parent XML Element.</param>
        /// <param name="name">Name to look for.</param>
        /// <returns>The loaded element.  If the preceding parameters are null, it returns null.</returns>
        public static new IExecutionOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent yields null rather than an empty element, so the caller's property
            // stays null and SaveContent skips it.
            if (parentXElem == null) return null;
            // The base loader is tried first. Its result is used only when it already is an
            // execution occurrence specification; any other result falls through to building a new
            // instance below.
            IExecutionOccurrenceSpecification ret = XmiElement.Load(file, owner, parentXElem, name) as IExecutionOccurrenceSpecification;
            if (ret == null)
            {
                // When there is neither a child element nor an attribute of that name, the
                // property is absent and null is returned.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
                ret = new ExecutionOccurrenceSpecification(file, owner);
                // With only the attribute form, the value is stored as a reference and no content
                // is read. When both forms are present, the child element wins and the attribute
                // is ignored.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    (ret as ExecutionOccurrenceSpecification).LoadContent(parentXElem.Element(name));
                }

            }

            return ret;
        }

        /// <summary>
        /// Load the element
        /// </summary>
        /// <param name="file">Loaded file containing element.</param>
        /// <param name="owner">Owning XmiElement</param>
        /// <param name="xelem">XML element containing data.</param>
        /// <returns>The loaded element.</returns>
        public static new IExecutionOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            // A null element yields null instead of an empty instance.
            if (xelem == null) return null;
            IExecutionOccurrenceSpecification ret = XmiElement.Load(file, owner, xelem) as IExecutionOccurrenceSpecification;
            if (ret == null)
            {
                ret = new ExecutionOccurrenceSpecification(file, owner);
                (ret as ExecutionOccurrenceSpecification).LoadContent(xelem);
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Perform the actual loading of the content.
        /// </summary>
        /// <param name="xelem">XML element containing data.</param>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every property at its current value.
            if (xelem == null) return;
            // Base content is read first, then the properties in the same order SaveContent writes
            // them.
            base.LoadContent(xelem);
            // This instance is passed as owner, so every nested element loaded here is parented to
            // it.
            Execution = ExecutionSpecification.Load(File, this, xelem, "execution");
            Covered = Lifeline.Load(File, this, xelem, "covered");
            // Each list property is replaced with a freshly loaded list, so entries added before
            // loading are discarded.
            ToAfter = LoadList<IGeneralOrdering>(File, this, xelem, "toAfter", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
            ToBefore = LoadList<IGeneralOrdering>(File, this, xelem, "toBefore", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
            EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
            EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
            GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are read from either an attribute or a child element of that
            // name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Save the data to the passed XmlTextWriter.
        /// </summary>
        /// <param name="xw">XmlTextWriter to write into.</param>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Base content is written first, matching the order in LoadContent.
            base.SaveContent(xw);
            // Unset references are skipped, so no empty element is written for them.
            Execution?.Save(xw, "execution");
            Covered?.Save(xw, "covered");
            SaveArray(xw, "toAfter", ToAfter);
            SaveArray(xw, "toBefore", ToBefore);
            EnclosingInteraction?.Save(xw, "enclosingInteraction");
            EnclosingOperand?.Save(xw, "enclosingOperand");
            SaveArray(xw, "generalOrdering", GeneralOrdering);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // A null QualifiedName is omitted, but an empty string still writes an empty element.
            // It is always written as a child element, a form the attribute-or-element read in
            // LoadContent accepts.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
