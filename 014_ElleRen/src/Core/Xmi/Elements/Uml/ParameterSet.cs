/*
 * Maps a UML parameter set between XMI XML and an in-memory element. Both static Load methods
 * first ask XmiElement.Load for an element. Only when that yields nothing of this interface do
 * they build a new ParameterSet, either as a reference taken from an attribute or by reading an
 * element's content. LoadContent fills the base data and then each member, and SaveContent writes
 * the members back in the same order after the base content.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class ParameterSet : XmiElement, IParameterSet
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly obtains instances through
        /// Load. Every instance is tagged with the UmlParameterSet type.
        /// </summary>
        internal ParameterSet(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = Elements.XmiType.UmlParameterSet;
        }

        /// <summary>
        /// Reads the member called name of parentXElem. A null parent, or one with neither a child
        /// element nor an attribute of that name, gives null.
        /// </summary>
        public static IParameterSet Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;

            var obj = XmiElement.Load(file, owner, parentXElem, name) as IParameterSet;
            if (obj == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                obj = new ParameterSet(file, owner);
                // An attribute alone, as in <x parameterSet="a1"/>, is passed to
                // SetReferenceFromAttribute. Whenever a child element of that name exists it is
                // loaded as content, even if an attribute is present too.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    (obj as ParameterSet).LoadContent(parentXElem.Element(name));
            }

            return obj;
        }

        /// <summary>
        /// Here xelem is the parameter set's own element rather than its parent, so there is no
        /// attribute case.
        /// </summary>
        public static IParameterSet Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;

            var obj = XmiElement.Load(file, owner, xelem) as IParameterSet;
            if (obj == null)
            {
                obj = new ParameterSet(file, owner);
                (obj as ParameterSet).LoadContent(xelem);
            }

            return obj;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;

            base.LoadContent(xelem);

            // Each list property is assigned whatever LoadList returns, replacing the list it held
            // before.
            Condition = LoadList<IConstraint>(File, this, xelem, "condition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            // The type is written as Uml.Parameter because plain Parameter would bind to this
            // class's Parameter property. Namespace below is qualified for the same reason.
            Parameter = LoadList<IParameter>(File, this, xelem, "parameter", (file, parent, elem) => Uml.Parameter.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name is not declared in this class, so it belongs to a base type. Name and
            // QualifiedName are plain strings read from an attribute or child element.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            // Base content is written first, matching the order in which LoadContent reads it.
            base.SaveContent(xw);

            SaveArray(xw, "condition", Condition);
            SaveArray(xw, "parameter", Parameter);
            SaveArray(xw, "clientDependency", ClientDependency);
            // The ?. calls skip single-valued members that are null, so those write no element.
            // QualifiedName is guarded by an explicit null check instead.
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        /// <summary>
        /// Lists start empty so an instance built without LoadContent still has non-null
        /// collections, though every setter accepts null.
        /// </summary>
        private List<IConstraint> _condition = new List<IConstraint>();
        public List<IConstraint> Condition { get => _condition; set => _condition = value; }
        private List<IParameter> _parameter = new List<IParameter>();
        public List<IParameter> Parameter { get => _parameter; set => _parameter = value; }
        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        private IStringExpression _nameExpression;
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        private INamespace _namespace;
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        private string _qualifiedName;
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

        private VisibilityKind _visibility;

        public VisibilityKind Visibility
        {
            get => _visibility;
            set => _visibility = value;
        }
        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        private IRedefinableElement _owner;
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
    }
}
