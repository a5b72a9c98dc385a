/*
 * Holds a UML control flow, an activity edge, and converts it between an XElement tree and an
 * XmlTextWriter. A lookup through the base XmiElement.Load comes first in both static Load
 * overloads. If that gives no IControlFlow, they create an instance that either keeps an attribute
 * reference or fills itself via LoadContent. LoadContent reads the edge members, the redefinition
 * members, the naming members and the element members in turn, after the base has loaded its part.
 * SaveContent writes isLeaf as an attribute and then, after the base, each member that is present,
 * in the same order LoadContent reads them.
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
    /// The setters store the references they are given directly, so lists assigned from outside
    /// stay shared with the caller.
    /// </summary>
    public class ControlFlow : XmiElement, IControlFlow
    {
        #region Private members
        private IActivity _activity = null;

        /// <summary>
        /// Guard and weight are value specifications loaded like any other reference and stay null
        /// when the XMI gives none.
        /// </summary>
        private IValueSpecification _guard = null;

        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();

        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();

        private IStructuredActivityNode _inStructuredNode = null;

        private IInterruptibleActivityRegion _interrupts = null;

        private List<IActivityEdge> _redefinedEdge = new List<IActivityEdge>();

        /// <summary>
        /// Source and target are both typed as activity nodes and are loaded by the same
        /// ActivityNode.Load call under different names.
        /// </summary>
        private IActivityNode _source = null;

        private IActivityNode _target = null;

        private IValueSpecification _weight = null;

        /// <summary>
        /// Starts as false, and LoadContent calls GetBoolean with no default argument when reading
        /// isLeaf.
        /// </summary>
        private bool _isLeaf = false;

        /// <summary>
        /// Every collection starts empty rather than null, so a new instance can be enumerated
        /// before it is loaded.
        /// </summary>
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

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
        // Properties of: ActivityEdge
        public IActivity Activity { get => _activity; set => _activity = value; }

        public IValueSpecification Guard { get => _guard; set => _guard = value; }

        public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }

        public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }

        public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }

        public IInterruptibleActivityRegion Interrupts { get => _interrupts; set => _interrupts = value; }

        public List<IActivityEdge> RedefinedEdge { get => _redefinedEdge; set => _redefinedEdge = value; }

        public IActivityNode Source { get => _source; set => _source = value; }

        public IActivityNode Target { get => _target; set => _target = value; }

        public IValueSpecification Weight { get => _weight; set => _weight = value; }

        // Properties of: RedefinableElement
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }

        public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }

        public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }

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
        
        // IActivityEdge properties
        IActivity IActivityEdge.Activity { get => Activity; set => Activity = value; }
        /// <summary>
        /// Each explicit IActivityEdge member goes through the matching public property, so both
        /// views share one backing field.
        /// </summary>
        IValueSpecification IActivityEdge.Guard { get => Guard; set => Guard = value; }
        List<IActivityGroup> IActivityEdge.InGroup { get => InGroup; set => InGroup = value; }
        List<IActivityPartition> IActivityEdge.InPartition { get => InPartition; set => InPartition = value; }
        IStructuredActivityNode IActivityEdge.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
        IInterruptibleActivityRegion IActivityEdge.Interrupts { get => Interrupts; set => Interrupts = value; }
        List<IActivityEdge> IActivityEdge.RedefinedEdge { get => RedefinedEdge; set => RedefinedEdge = value; }
        IActivityNode IActivityEdge.Source { get => Source; set => Source = value; }
        IActivityNode IActivityEdge.Target { get => Target; set => Target = value; }
        IValueSpecification IActivityEdge.Weight { get => Weight; set => Weight = value; }

        // IRedefinableElement properties
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
        /// <summary>
        /// The IRedefinableElement view forwards in the same way, to IsLeaf, RedefinedElement and
        /// RedefinitionContext.
        /// </summary>
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

        // INamedElement properties
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        /// <summary>
        /// Name comes from the base class; this class keeps no field for it.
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
        /// The constructor is internal, so instances are created inside the assembly, mainly by the
        /// Load overloads; each is tagged with XmiType.UmlControlFlow.
        /// </summary>
        internal ControlFlow(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = XmiType.UmlControlFlow;
        }
        #endregion

        #region Loading functions
        /// <summary>
        /// Returns null for a null parent, or when the base lookup finds nothing and parentXElem
        /// has neither a child element nor an attribute called name.
        /// </summary>
        public static IControlFlow Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            IControlFlow ret = XmiElement.Load(file, owner, parentXElem, name) as IControlFlow;
            if (ret == null)
            {
                // With no element and no attribute of this name there is nothing to load, so no
                // instance is built.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                // No duplicates: Create the item now and load its contents
                ret = new ControlFlow(file, owner);
                // Only an attribute, with no child element, gives an instance that holds just the
                // attribute's value through SetReferenceFromAttribute and loads no content. A
                // child element always takes precedence over an attribute of the same name.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((ControlFlow)ret).LoadContent(parentXElem.Element(name));
            }

            return ret;
        }

        /// <summary>
        /// This overload is for a caller that already has the element, such as a LoadList callback.
        /// It has no name lookup, so any non-null xelem produces an instance.
        /// </summary>
        public static IControlFlow Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IControlFlow ret = XmiElement.Load(file, owner, xelem) as IControlFlow;
            if (ret == null)
            {
                // No duplicates: Create the item now and load its contents
                ret = new ControlFlow(file, owner);
                ((ControlFlow)ret).LoadContent(xelem);
            }

            return ret;
        }

        /// <summary>
        /// Every field is reassigned here, so a second load replaces the collections instead of
        /// adding to them. Each nested member gets this instance as its owner argument.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            // The base content is loaded before this class's members are read.
            base.LoadContent(xelem);

            // The type is written with its full namespace because the Activity property would
            // otherwise hide the Activity type inside this class.
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            Guard = ValueSpecification.Load(File, this, xelem, "guard");
            InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Interrupts = InterruptibleActivityRegion.Load(File, this, xelem, "interrupts");
            RedefinedEdge = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "redefinedEdge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            // Source and target go through the same loader under different names, so swapping
            // these two names would reverse the edge's direction.
            Source = ActivityNode.Load(File, this, xelem, "source");
            Target = ActivityNode.Load(File, this, xelem, "target");
            Weight = ValueSpecification.Load(File, this, xelem, "weight");
            // GetBoolean is called without a default here, unlike Continuation's setting, which
            // passes true.
            IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
            RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // redefinitionContext items are loaded as classifiers through Classifier.Load, not as
            // redefinable elements.
            RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // Qualified for the same reason as Activity: the Namespace property hides the
            // Namespace type.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // The owner is loaded through RedefinableElement.Load, the same loader used for the
            // ownedElement entries.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        #endregion

        #region Saving functions
        /// <summary>
        /// Writes the content of the element that is currently open on the writer.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // isLeaf goes first because XmlTextWriter accepts attributes only while the start tag
            // is open, before the base content and before any child element.
            xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
            base.SaveContent(xw);

            // A null reference writes nothing, so an absent activity, guard, node or region leaves
            // no empty element behind.
            Activity?.Save(xw, "activity");
            Guard?.Save(xw, "guard");
            // Collections go through SaveArray under the same names LoadContent reads them by.
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inPartition", InPartition);
            InStructuredNode?.Save(xw, "inStructuredNode");
            Interrupts?.Save(xw, "interrupts");
            SaveArray(xw, "redefinedEdge", RedefinedEdge);
            // Source and target are written under their own names, which keeps the edge's
            // direction on reload.
            Source?.Save(xw, "source");
            Target?.Save(xw, "target");
            Weight?.Save(xw, "weight");
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is written as a child element only when it is set; on reload
            // LoadContent accepts it as either an attribute or an element.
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
