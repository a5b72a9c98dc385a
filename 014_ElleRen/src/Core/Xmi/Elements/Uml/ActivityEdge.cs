/*
 * Holds the data of a UML activity edge that is read from and written to XMI, with one backing
 * field per property. The static Load overloads either return what XmiElement.Load yields or build
 * a new ActivityEdge and fill it from a named child element, from a reference attribute, or from
 * the element itself. LoadContent loads the base content first and then each member in turn,
 * passing this edge as the owner of every nested element. SaveContent writes the isLeaf attribute
 * first and then the base content and the members. Explicit interface members forward to the
 * public properties, so both views share one state.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Every member has its own field. Only the members declared by IRedefinableElement, INamedElement
/// and IElement are also given explicit interface implementations.
/// </summary>
public class ActivityEdge : XmiElement, IActivityEdge
    {
        #region Properties
        private IActivity _activity;
        public IActivity Activity
        {
            get => _activity;
            set => _activity = value;
        }

        private IValueSpecification _guard;
        public IValueSpecification Guard
        {
            get => _guard;
            set => _guard = value;
        }

        /// <summary>
        /// List fields start as empty lists, so a freshly constructed edge exposes no null list
        /// until a setter or LoadContent assigns another value.
        /// </summary>
        private List<IActivityGroup> _inGroup = new();
        public List<IActivityGroup> InGroup
        {
            get => _inGroup;
            set => _inGroup = value;
        }

        private List<IActivityPartition> _inPartition = new();
        public List<IActivityPartition> InPartition
        {
            get => _inPartition;
            set => _inPartition = value;
        }

        private IStructuredActivityNode _inStructuredNode;
        public IStructuredActivityNode InStructuredNode
        {
            get => _inStructuredNode;
            set => _inStructuredNode = value;
        }

        private IInterruptibleActivityRegion _interrupts;
        public IInterruptibleActivityRegion Interrupts
        {
            get => _interrupts;
            set => _interrupts = value;
        }

        private List<IActivityEdge> _redefinedEdge = new();
        public List<IActivityEdge> RedefinedEdge
        {
            get => _redefinedEdge;
            set => _redefinedEdge = value;
        }

        /// <summary>
        /// Source and Target are plain references with no link back to the nodes. SaveContent skips
        /// either one while it is null.
        /// </summary>
        private IActivityNode _source;
        public IActivityNode Source
        {
            get => _source;
            set => _source = value;
        }

        private IActivityNode _target;
        public IActivityNode Target
        {
            get => _target;
            set => _target = value;
        }

        private IValueSpecification _weight;
        public IValueSpecification Weight
        {
            get => _weight;
            set => _weight = value;
        }

        private bool _isLeaf;
        public bool IsLeaf
        {
            get => _isLeaf;
            set => _isLeaf = value;
        }
        /// <summary>
        /// Forwards to the public IsLeaf, so access through IRedefinableElement and through the
        /// class reads and writes the same _isLeaf field.
        /// </summary>
        bool IRedefinableElement.IsLeaf
        {
            get => IsLeaf;
            set => IsLeaf = value;
        }

        private List<IRedefinableElement> _redefinedElement = new();
        public List<IRedefinableElement> RedefinedElement
        {
            get => _redefinedElement;
            set => _redefinedElement = value;
        }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get => RedefinedElement;
            set => RedefinedElement = value;
        }

        private List<IClassifier> _redefinitionContext = new();
        public List<IClassifier> RedefinitionContext
        {
            get => _redefinitionContext;
            set => _redefinitionContext = value;
        }
        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get => RedefinitionContext;
            set => RedefinitionContext = value;
        }

        private List<IDependency> _clientDependency = new();
        public List<IDependency> ClientDependency
        {
            get => _clientDependency;
            set => _clientDependency = value;
        }
        List<IDependency> INamedElement.ClientDependency
        {
            get => ClientDependency;
            set => ClientDependency = value;
        }

        /// <summary>
        /// No Name is declared in this class, so this forwards to the Name member inherited from
        /// XmiElement, the same member LoadContent assigns.
        /// </summary>
        string INamedElement.Name
        {
            get => Name;
            set => Name = value;
        }

        private IStringExpression _nameExpression;
        public IStringExpression NameExpression
        {
            get => _nameExpression;
            set => _nameExpression = value;
        }
        IStringExpression INamedElement.NameExpression
        {
            get => NameExpression;
            set => NameExpression = value;
        }

        private INamespace _namespace;
        public INamespace Namespace
        {
            get => _namespace;
            set => _namespace = value;
        }
        INamespace INamedElement.Namespace
        {
            get => Namespace;
            set => Namespace = value;
        }

        private string _qualifiedName;
        public string QualifiedName
        {
            get => _qualifiedName;
            set => _qualifiedName = value;
        }
        string INamedElement.QualifiedName
        {
            get => QualifiedName;
            set => QualifiedName = value;
        }

        private VisibilityKind _visibility;
        public VisibilityKind Visibility
        {
            get => _visibility;
            set => _visibility = value;
        }
        VisibilityKind INamedElement.Visibility
        {
            get => Visibility;
            set => Visibility = value;
        }

        private List<IComment> _ownedComment = new();
        public List<IComment> OwnedComment
        {
            get => _ownedComment;
            set => _ownedComment = value;
        }
        List<IComment> IElement.OwnedComment
        {
            get => OwnedComment;
            set => OwnedComment = value;
        }

        private List<IRedefinableElement> _ownedElement = new();
        public List<IRedefinableElement> OwnedElement
        {
            get => _ownedElement;
            set => _ownedElement = value;
        }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get => OwnedElement;
            set => OwnedElement = value;
        }

        private IRedefinableElement _owner;
        public IRedefinableElement Owner
        {
            get => _owner;
            set => _owner = value;
        }
        IRedefinableElement IElement.Owner
        {
            get => Owner;
            set => Owner = value;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only runs the base constructor with the file and parent. The static Load overloads call
        /// it and then fill the new instance.
        /// </summary>
        public ActivityEdge(XmiFile file, XmiElement parent):
            base(file, parent)
        {
        }

        /// <summary>
        /// Resolves the member called name under parentXElem. If XmiElement.Load yields something
        /// that is an IActivityEdge, that object is returned untouched. Otherwise the `as` cast
        /// gives null and a new ActivityEdge is built here.
        /// </summary>
        public static IActivityEdge Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            var me = XmiElement.Load(file, owner, parentXElem, name) as IActivityEdge;
            if (me == null)
            {
                // When the parent has neither a child element nor an attribute with this name, the
                // result is null rather than an empty edge, so an absent member stays null.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
                me = new ActivityEdge(file, owner);
                // The attribute path is taken only when no child element of that name exists. If
                // both are present, the child element wins and is loaded in full. Example: with
                // name "redefinedEdge" and <x redefinedEdge="e1"/>, the value "e1" goes to
                // SetReferenceFromAttribute and no content is loaded.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    me.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    (me as ActivityEdge).LoadContent(parentXElem.Element(name));
            }

            return me;
        }
        /// <summary>
        /// Loads an edge from xelem itself, for example one entry of a list. Unlike the named
        /// overload it does no existence check: whenever XmiElement.Load gives no IActivityEdge, a
        /// new edge is built and LoadContent reads xelem.
        /// </summary>
        public static IActivityEdge Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            var me = XmiElement.Load(file, owner, xelem) as IActivityEdge;
            if (me == null)
            {
                me = new ActivityEdge(file, owner);
                (me as ActivityEdge).LoadContent(xelem);
            }

            return me;
        }

        /// <summary>
        /// Assigns every property from xelem, replacing any list that is already held. A null xelem
        /// leaves the instance unchanged.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;

            // Base content is loaded before the members. As a result, whatever the base reads from
            // xelem is set before the nested Load calls receive this edge as their owner.
            base.LoadContent(xelem);
            Activity = Uml.Activity.Load(File, this, xelem, "activity");
            Guard = ValueSpecification.Load(File, this, xelem, "guard");
            InGroup = LoadList(File, this, xelem, "inGroup",
                (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
            InPartition = LoadList(File, this, xelem, "inPartition",
                (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Interrupts = InterruptibleActivityRegion.Load(File, this, xelem, "interrupts");
            // Entries are built with this class's three-argument Load, so a redefined edge may in
            // turn load its own redefinedEdge entries by recursion.
            RedefinedEdge = LoadList(File, this, xelem, "redefinedEdge",
                (XmiFile file, XmiElement parent, XElement elem) => { return Load(file, parent, elem); });
            Source = ActivityNode.Load(File, this, xelem, "source");
            Target = ActivityNode.Load(File, this, xelem, "target");
            Weight = ValueSpecification.Load(File, this, xelem, "weight");
            // IsLeaf comes from XmlUtils.GetBoolean applied to the text found under "isLeaf".
            // SaveContent writes it back as an attribute.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
                (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext",
                (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList(File, this, xelem, "clientDependency",
                (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment",
                (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList(File, this, xelem, "ownedElement",
                (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes this edge's content into an element the caller has already started. Single-valued
        /// members are written only when non-null, and list members always go through SaveArray.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // isLeaf is written before base.SaveContent and before any child element.
            // XmlTextWriter accepts an attribute only while the start tag is still open, so
            // writing it after element content would throw.
            xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());

            base.SaveContent(xw);
            Activity?.Save(xw, "activity");
            Guard?.Save(xw, "guard");
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inPartition", InPartition);
            InStructuredNode?.Save(xw, "inStructuredNode");
            Interrupts?.Save(xw, "interrupts");
            SaveArray(xw, "redefinedEdge", RedefinedEdge);
            Source?.Save(xw, "source");
            Target?.Save(xw, "target");
            Weight?.Save(xw, "weight");
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Skipped only when null. An empty string still produces a qualifiedName element.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion
    }
