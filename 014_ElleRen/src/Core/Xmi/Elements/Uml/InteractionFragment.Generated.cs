/*
 * Keeps an interaction fragment as an in-memory object read from XMI XML and written back to it,
 * with the same load and save flow as InteractionConstraint above. The fragment's own members,
 * Covered, EnclosingInteraction, EnclosingOperand and GeneralOrdering, have only public
 * properties. The INamedElement and IElement members are also exposed explicitly and forward to
 * the public ones. Load tries XmiElement.Load first and builds a new fragment only when that
 * yields no IInteractionFragment; LoadContent reads base content before every property, and
 * SaveContent writes base content before every set property.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
    {
        public class InteractionFragment : XmiElement, IInteractionFragment
        {
            #region InteractionFragment GENERATED SOURCE
    
            /// <summary>
            /// Starts empty; LoadContent replaces it with the list LoadList builds from the covered
            /// entries, passing each through Lifeline.Load.
            /// </summary>
            private List<ILifeline> _covered = [];
            /// <summary>
            /// References the Lifelines that are covered by this InteractionFragment. These are ordered with respect to the vertical positioning within the enclosing InteractionFragment.
            /// </summary>
            public List<ILifeline> Covered
            {
                get => _covered;
                set => _covered = value;
            }
            /// <summary>
            /// Single reference; null when none was loaded, and SaveContent then writes nothing for
            /// enclosingInteraction.
            /// </summary>
            private IInteraction _enclosingInteraction;
            /// <summary>
            /// The Interaction enclosing this InteractionFragment (if it is directly owned). (Subset of Element::namespace)
            /// </summary>
            public IInteraction EnclosingInteraction
            {
                get => _enclosingInteraction;
                set => _enclosingInteraction = value;
            }
            /// <summary>
            /// Loaded from enclosingOperand through InteractionOperand.Load and saved only when not
            /// null.
            /// </summary>
            private IInteractionOperand _enclosingOperand;
            /// <summary>
            /// References the InteractionOperand enclosing this InteractionFragment (if there is one and only one).
            /// </summary>
            public IInteractionOperand EnclosingOperand
            {
                get => _enclosingOperand;
                set => _enclosingOperand = value;
            }
            /// <summary>
            /// Starts empty; LoadContent swaps in the list LoadList builds from generalOrdering
            /// entries, each through GeneralOrdering.Load.
            /// </summary>
            private List<IGeneralOrdering> _generalOrdering = [];
            /// <summary>
            /// References the GeneralOrderings that are directly contained in the Interaction. They are ordered according to when they occur, with those occurring first being first.
            /// </summary>
            public List<IGeneralOrdering> GeneralOrdering
            {
                get => _generalOrdering;
                set => _generalOrdering = value;
            }
            private List<IDependency> _clientDependency = [];
            /// <summary>
            /// References the Dependencies owned by the NamedElement.
            /// </summary>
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
            /// Has no field here; it forwards to the Name member inherited from XmiElement.
            /// </summary>
            string INamedElement.Name
            {
                 get => Name;
                 set => Name = value;
            }
            private IStringExpression _nameExpression;
            /// <summary>
            /// An expression that evaluates to a string that appears as the name of a NamedElement
            /// </summary>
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
            /// <summary>
            ///  The package that owns this NamedElement
            /// </summary>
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
            /// <summary>
            /// The fully qualified name of the NamedElement
            /// </summary>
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
            /// <summary>
            /// Saved with ?.Save, so VisibilityKind is a reference or nullable type here and an
            /// unset value is simply left out.
            /// </summary>
            private VisibilityKind _visibility;
            /// <summary>
            /// The visibility of an individual package member or template parameter (i.e., whether it can be used or accessed outside the package or instantiation it is owned by).
            /// </summary>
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
            private List<IComment> _ownedComment = [];
            /// <summary>
            /// The Comments owned by this element 
            /// </summary>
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
            private List<IRedefinableElement> _ownedElement = [];
            /// <summary>
            /// The Elements owned by this element.
            /// </summary>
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
            /// <summary>
            /// The Element that owns this element.
            /// </summary>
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
           
            /// <summary>
            /// Public, unlike the InteractionConstraint constructor, and it does not assign
            /// XmiType, so the value is whatever the base constructor leaves.
            /// </summary>
            public InteractionFragment(XmiFile file, XmiElement parent) : base(file, parent)
            {
            }

            /// <summary>
            /// Resolves the member called name beneath parentXElem: a child element is loaded in
            /// full through LoadContent, an attribute alone becomes a reference, and if both exist
            /// the child element wins.
            /// </summary>
            public static new IInteractionFragment? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
            {
                if (parentXElem == null) return null;

                // Falls through both when the base call returns null and when it returns something
                // that is not an IInteractionFragment.
                if (XmiElement.Load(file, owner, parentXElem, name) is not IInteractionFragment item)
                {
                    // No child element and no attribute with that name, so the member is absent
                    // and null is returned.
                    if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;

                    item = new InteractionFragment(file, owner);
    
                    /* Load like an element */
                    if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    {
                        // Only the attribute exists; its text becomes a reference and no
                        // properties of the new fragment are read.
                        item.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                    }
                    else
                    {
                        ((InteractionFragment)item).LoadContent(parentXElem.Element(name));
                    }
                }
                return item;
            }

            /// <summary>
            /// Loads from xelem itself; with no attribute case, a new fragment is always filled
            /// through LoadContent.
            /// </summary>
            public static new IInteractionFragment? Load(XmiFile file, XmiElement? owner, XElement? xelem)
            {
                if (xelem == null) return null;

                if (XmiElement.Load(file, owner, xelem) is not IInteractionFragment item)
                {
                    item = new InteractionFragment(file, owner);

                    ((InteractionFragment)item).LoadContent(xelem);
               }
                return item;
            }

            /// <summary>
            /// Base content is read first, then each property is overwritten with its loader's
            /// result, with this passed as the owner of nested loads; a second call therefore
            /// replaces everything from the first.
            /// </summary>
            protected override void LoadContent(XElement? xelem)
            {
                // A null element leaves every property unchanged.
                if (xelem == null) return;
   
                base.LoadContent(xelem);
   
                Covered = LoadList<ILifeline>(File, this, xelem, "covered", (file, parent, elem) => Lifeline.Load(file, parent, elem));
                EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
                EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
                // Fully qualified because the GeneralOrdering property would otherwise hide the
                // type of the same name inside this class.
                GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem));
                ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
                // Name and QualifiedName are plain text taken from an attribute or child element,
                // not linked objects.
                Name = xelem.GetAttributeOrElementValue("name");
                NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
                // Qualified for the same reason: the Namespace property shadows the Namespace type
                // here.
                Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
                QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
                Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
                OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
                OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
                Owner = RedefinableElement.Load(File, this, xelem, "owner");
            }

            /// <summary>
            /// Appends this fragment's members after the base content: lists through SaveArray,
            /// single references only when not null.
            /// </summary>
            public override void SaveContent(XmlTextWriter xw)
            {
                base.SaveContent(xw);

                SaveArray(xw, "covered", Covered);
                EnclosingInteraction?.Save(xw, "enclosingInteraction");
                EnclosingOperand?.Save(xw, "enclosingOperand");
                SaveArray(xw, "generalOrdering", GeneralOrdering);
                SaveArray(xw, "clientDependency", ClientDependency);
                 NameExpression?.Save(xw, "nameExpression");
                Namespace?.Save(xw, "namespace");
                // The qualified name is a plain string, so it is written directly as an element
                // and only when set.
                if (QualifiedName != null)
                {
                     xw.WriteElementString("qualifiedName", QualifiedName);
                }
                 Visibility?.Save(xw, "visibility");
                SaveArray(xw, "ownedComment", OwnedComment);
                SaveArray(xw, "ownedElement", OwnedElement);
                Owner?.Save(xw, "owner");
            }
            #endregion
        }
    }
