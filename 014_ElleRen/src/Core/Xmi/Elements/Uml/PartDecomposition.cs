/*
 * Maps a UML part decomposition between XMI XML and an in-memory element. The two static Load
 * methods try XmiElement.Load first. Only when that gives null, or an object that is not an
 * IPartDecomposition, do they construct a new one from an attribute reference or from element
 * content. LoadContent reads the base data and then every member in a fixed sequence. SaveContent
 * repeats that sequence after the base content, so members that are saved and loaded again return
 * under the same names.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class PartDecomposition : XmiElement, IPartDecomposition
    {
        /// <summary>
        /// The constructor is internal and tags each instance with the UmlPartDecomposition type,
        /// so outside the assembly new objects come from Load.
        /// </summary>
        internal PartDecomposition(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = Elements.XmiType.UmlPartDecomposition;
        }

        /// <summary>
        /// Looks up the member called name on parentXElem. For a parent &lt;m
        /// decomposition="d7"/&gt; and name "decomposition", there is no child element but the
        /// attribute exists, so a new PartDecomposition is built and "d7" is passed to
        /// SetReferenceFromAttribute.
        /// </summary>
        public static IPartDecomposition Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;

            var obj = XmiElement.Load(file, owner, parentXElem, name) as IPartDecomposition;
            if (obj == null)
            {
                // Neither a child element nor an attribute of that name means there is nothing to
                // load, so null is returned.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                obj = new PartDecomposition(file, owner);
                // The reference path is taken only when the attribute exists and no child element
                // does. With both present, the child element's content wins.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    (obj as PartDecomposition).LoadContent(parentXElem.Element(name));
            }

            return obj;
        }

        /// <summary>
        /// xelem is the decomposition's own element, which is how LoadList items arrive, so there
        /// is no attribute case and a null element gives null.
        /// </summary>
        public static IPartDecomposition Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;

            var obj = XmiElement.Load(file, owner, xelem) as IPartDecomposition;
            if (obj == null)
            {
                obj = new PartDecomposition(file, owner);
                (obj as PartDecomposition).LoadContent(xelem);
            }

            return obj;
        }

        protected override void LoadContent(XElement xelem)
        {
            // A null element returns before the base load, leaving every member as it was.
            if (xelem == null) return;

            base.LoadContent(xelem);

            // Each list property is assigned whatever LoadList returns, replacing the previous
            // list. Each item is built by the lambda's Load call with this object as parent.
            ActualGate = LoadList<IGate>(File, this, xelem, "actualGate", (file, parent, elem) => Gate.Load(file, parent, elem));
            Argument = LoadList<IValueSpecification>(File, this, xelem, "argument", (file, parent, elem) => ValueSpecification.Load(file, parent, elem));
            // RefersTo and EnclosingInteraction both use Interaction.Load, and differ only in the
            // XML name they read.
            RefersTo = Interaction.Load(File, this, xelem, "refersTo");
            ReturnValue = ValueSpecification.Load(File, this, xelem, "returnValue");
            ReturnValueRecipient = Property.Load(File, this, xelem, "returnValueRecipient");
            Covered = LoadList<ILifeline>(File, this, xelem, "covered", (file, parent, elem) => Lifeline.Load(file, parent, elem));
            EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
            EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
            // The type is written as Uml.GeneralOrdering because the bare name would bind to this
            // class's GeneralOrdering property. Namespace below is qualified for the same reason.
            GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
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
            // The base content is written before the members, in the same order LoadContent reads
            // them.
            base.SaveContent(xw);

            SaveArray(xw, "actualGate", ActualGate);
            SaveArray(xw, "argument", Argument);
            // The ?. skips single-valued members that are null, so an unset reference writes no
            // element and reads back as null.
            RefersTo?.Save(xw, "refersTo");
            ReturnValue?.Save(xw, "returnValue");
            ReturnValueRecipient?.Save(xw, "returnValueRecipient");
            SaveArray(xw, "covered", Covered);
            EnclosingInteraction?.Save(xw, "enclosingInteraction");
            EnclosingOperand?.Save(xw, "enclosingOperand");
            SaveArray(xw, "generalOrdering", GeneralOrdering);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is written only when non-null, so an unset name is omitted and not
            // written as an empty element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        /// <summary>
        /// Lists begin empty, so an instance that never went through LoadContent still has non-null
        /// collections. Every setter still accepts null.
        /// </summary>
        private List<IGate> _actualGate = new List<IGate>();
        public List<IGate> ActualGate { get => _actualGate; set => _actualGate = value; }
        private List<IValueSpecification> _argument = new List<IValueSpecification>();
        public List<IValueSpecification> Argument { get => _argument; set => _argument = value; }
        /// <summary>
        /// Single-valued members start null, and SaveContent relies on that to omit them.
        /// </summary>
        private IInteraction _refersTo;
        public IInteraction RefersTo { get => _refersTo; set => _refersTo = value; }
        private IValueSpecification _returnValue;
        public IValueSpecification ReturnValue { get => _returnValue; set => _returnValue = value; }
        private IProperty _returnValueRecipient;
        public IProperty ReturnValueRecipient { get => _returnValueRecipient; set => _returnValueRecipient = value; }
        private List<ILifeline> _covered = new List<ILifeline>();
        public List<ILifeline> Covered { get => _covered; set => _covered = value; }
        private IInteraction _enclosingInteraction;
        public IInteraction EnclosingInteraction { get => _enclosingInteraction; set => _enclosingInteraction = value; }
        private IInteractionOperand _enclosingOperand;
        public IInteractionOperand EnclosingOperand { get => _enclosingOperand; set => _enclosingOperand = value; }
        private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();
        public List<IGeneralOrdering> GeneralOrdering { get => _generalOrdering; set => _generalOrdering = value; }
        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        private IStringExpression _nameExpression;
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        private INamespace _namespace;
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        private string _qualifiedName;
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

        /// <summary>
        /// Visibility holds one of the shared VisibilityKind instances produced by
        /// VisibilityKind.Load, or null when the XML has none.
        /// </summary>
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
