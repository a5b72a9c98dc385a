/*
 * Holds one activity group of an XMI model in memory and reads it from, or writes it back to, XML.
 * The static Load methods first try XmiElement.Load and keep its result when that is an
 * IActivityGroup. Otherwise they build a new ActivityGroup, which is either filled through
 * LoadContent or, when only an attribute names the member, turned into a reference through
 * SetReferenceFromAttribute. LoadContent and SaveContent each handle the base content first and
 * then the members in matching order, under the same XML names. The explicit interface members
 * forward to the public properties, so both views share one set of fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using GarreTix.Common.Utils;

    public class ActivityGroup: XmiElement, IActivityGroup
    {
        /// <summary>
        /// Collection fields start as empty lists rather than null, so a group built without
        /// loading can be added to at once. LoadContent later assigns a new list to each of them
        /// instead of adding to these.
        /// </summary>
        private List<IActivityEdge> _containedEdge = new List<IActivityEdge>();

        private List<IActivityNode> _containedNode = new List<IActivityNode>();

        /// <summary>
        /// Single-valued links like this one stay null until LoadContent finds a matching element
        /// or attribute. SaveContent writes nothing for them while they are null.
        /// </summary>
        private IActivity _inActivity;

        private List<IActivityGroup> _subgroup = new List<IActivityGroup>();

        private IActivityGroup _superGroup;

        private List<IDependency> _clientDependency = new List<IDependency>();

        private IStringExpression _nameExpression;

        private INamespace _namespace;

        /// <summary>
        /// Kept as a plain string and not resolved against Namespace. LoadContent reads it from an
        /// attribute or an element, but SaveContent writes it only as an element.
        /// </summary>
        private string _qualifiedName;

        private VisibilityKind _visibility;

        private List<IComment> _ownedComment = new List<IComment>();

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        private IRedefinableElement _owner;

        /// <summary>
        /// The static Load methods pass their owner argument as parent here, so a loaded group
        /// hangs under the element that asked for it.
        /// </summary>
        public ActivityGroup(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        public List<IActivityEdge> ContainedEdge
        {
            get
            {
                return _containedEdge;
            }

            // Replaces the list reference itself, so a list taken earlier from the getter no
            // longer reflects the group after this runs.
            set
            {
                _containedEdge = value;
            }
        }

        public List<IActivityNode> ContainedNode
        {
            get
            {
                return _containedNode;
            }

            set
            {
                _containedNode = value;
            }
        }

        public IActivity InActivity
        {
            get
            {
                return _inActivity;
            }

            set
            {
                _inActivity = value;
            }
        }

        public List<IActivityGroup> Subgroup
        {
            get
            {
                return _subgroup;
            }

            set
            {
                _subgroup = value;
            }
        }

        public IActivityGroup SuperGroup
        {
            get
            {
                return _superGroup;
            }

            set
            {
                _superGroup = value;
            }
        }

        public List<IDependency> ClientDependency
        {
            get
            {
                return _clientDependency;
            }

            set
            {
                _clientDependency = value;
            }
        }

        public IStringExpression NameExpression
        {
            get
            {
                return _nameExpression;
            }
            set
            {
                _nameExpression = value;
            }
        }

        public INamespace Namespace
        {
            get
            {
                return _namespace;
            }
            set
            {
                _namespace = value;
            }
        }

        public string QualifiedName
        {
            get
            {
                return _qualifiedName;
            }
            set
            {
                _qualifiedName = value;
            }
        }

        public VisibilityKind Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }

        public List<IComment> OwnedComment
        {
            get
            {
                return _ownedComment;
            }
            set
            {
                _ownedComment = value;
            }
        }

        public List<IRedefinableElement> OwnedElement
        {
            get
            {
                return _ownedElement;
            }
            set
            {
                _ownedElement = value;
            }
        }

        public IRedefinableElement Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        /// <summary>
        /// Explicit INamedElement members forward to the public properties rather than to the
        /// fields, so interface callers and direct callers see the same state.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return ClientDependency;
            }

            set
            {
                ClientDependency = value;
            }
        }

        string INamedElement.Name
        {
            get
            {
                return Name;
            }

            set
            {
                Name = value;
            }
        }

        IStringExpression INamedElement.NameExpression
        {
            get
            {
                return NameExpression;
            }

            set
            {
                NameExpression = value;
            }
        }

        INamespace INamedElement.Namespace
        {
            get
            {
                return Namespace;
            }

            set
            {
                Namespace = value;
            }
        }

        string INamedElement.QualifiedName
        {
            get
            {
                return QualifiedName;
            }

            set
            {
                QualifiedName = value;
            }
        }

        VisibilityKind INamedElement.Visibility
        {
            get
            {
                return Visibility;
            }

            set
            {
                Visibility = value;
            }
        }

        /// <summary>
        /// IElement members forward the same way, to OwnedComment, OwnedElement and Owner.
        /// </summary>
        List<IComment> IElement.OwnedComment
        {
            get
            {
                return OwnedComment;
            }

            set
            {
                OwnedComment = value;
            }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return OwnedElement;
            }

            set
            {
                OwnedElement = value;
            }
        }

        IRedefinableElement IElement.Owner
        {
            get
            {
                return Owner;
            }

            set
            {
                Owner = value;
            }
        }

        /// <summary>
        /// Loads the member called name from inside parentXElem, which may be a full child element
        /// or an attribute that refers to one. For example, with name "superGroup" and a parent
        /// carrying only a superGroup="g1" attribute, a new group is made and receives "g1" through
        /// SetReferenceFromAttribute.
        /// </summary>
        public static IActivityGroup Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            // The as cast yields null both when nothing was resolved and when the resolved element
            // has another type, so both cases fall through to building a new group.
            IActivityGroup activityGroup = XmiElement.Load(file, owner, parentXElem, name) as IActivityGroup;
            if (activityGroup == null)
            {
                // Neither a child nor an attribute with this name exists, so the member is absent:
                // null is returned and no object is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                activityGroup = new ActivityGroup(file, owner);
                // An attribute alone makes the new group a reference. If a child element exists,
                // it wins even when an attribute of the same name is also present, and its content
                // is parsed in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    activityGroup.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ActivityGroup)activityGroup).LoadContent(parentXElem.Element(name));
                }
            }

            return activityGroup;
        }

        /// <summary>
        /// Takes the group's own element rather than its parent. List items and subgroups come
        /// through here, so this overload has no attribute-reference path.
        /// </summary>
        public static IActivityGroup Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            IActivityGroup activityGroup = XmiElement.Load(file, owner, xelem) as IActivityGroup;
            if (activityGroup == null)
            {
                activityGroup = new ActivityGroup(file, owner);
                ((ActivityGroup)activityGroup).LoadContent(xelem);
            }

            return activityGroup;
        }

        /// <summary>
        /// The null guard lets callers pass a lookup result that may be missing without checking it
        /// first.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            base.LoadContent(xelem);
            // Each member is loaded with this group as parent, so nested elements point back to
            // it.
            ContainedEdge = LoadList<IActivityEdge>(File, this, xelem, "containedEdge", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
            ContainedNode = LoadList<IActivityNode>(File, this, xelem, "containedNode", (file, parent, elem) => { return ActivityNode.Load(file, parent, elem); });
            InActivity = Activity.Load(File, this, xelem, "inActivity");
            // Subgroups recurse through the element overload, once per listed element. SuperGroup
            // uses the named overload instead, so it may come from an attribute as a reference.
            Subgroup = LoadList<IActivityGroup>(File, this, xelem, "subgroup", (file, parent, elem) => { return Load(file, parent, elem); });
            SuperGroup = Load(File, this, xelem, "superGroup");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
            // Name and QualifiedName accept either an attribute or a child element of that name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // The type name is fully qualified because, inside this class, a plain Namespace
            // refers to the property.
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the base content, then the members in the order LoadContent reads them.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            // Single-valued members below are cast to IXmiElement and saved through a
            // null-conditional call, so a null member writes nothing at all.
            SaveArray(xw, "containedEdge", ContainedEdge);
            SaveArray(xw, "containedNode", ContainedNode);
            ((IXmiElement)InActivity)?.Save(xw, "inActivity");
            SaveArray(xw, "subgroup", Subgroup);
            ((IXmiElement)SuperGroup)?.Save(xw, "superGroup");
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // Written only when set. LoadContent accepts this element form as well as an
            // attribute.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            // A null Visibility is skipped, and on a later load the property stays whatever
            // VisibilityKind.Load returns for a missing entry.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
        }
    }
}
