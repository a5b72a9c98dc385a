/*
 * Keeps an interaction constraint as an in-memory object that is read from XMI XML and written
 * back to it. Each model property lives in a private field behind a public property. The explicit
 * IConstraint, INamedElement, IParameterableElement and IElement members forward to those same
 * properties, so every view shares one state. The static Load overloads first try XmiElement.Load
 * and keep its result when it implements IInteractionConstraint. Otherwise they build a new
 * instance and fill it either as a reference from an attribute or through LoadContent, and
 * SaveContent writes the base content first and then each set property in a fixed order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
    {
        /// <summary>
        /// Besides the base XmiElement members, it carries Maxint, Minint and the constraint,
        /// named-element, parameterable and element properties, all as plain get/set wrappers with
        /// no checks, so any value, null included, is accepted.
        /// </summary>
        public class InteractionConstraint : XmiElement, IInteractionConstraint
        {
            #region InteractionConstraint GENERATED SOURCE
    
            /// <summary>
            /// Null means no upper bound was loaded; SaveContent then skips writing maxint.
            /// </summary>
            private IValueSpecification _maxint;
            /// <summary>
            /// The maximum number of iterations of a loop.
            /// </summary>
            public IValueSpecification Maxint
            {
                get => _maxint;
                set => _maxint = value;
            }
    
            /// <summary>
            /// Null means no lower bound was loaded; SaveContent then skips writing minint.
            /// </summary>
            private IValueSpecification _minint;
            /// <summary>
            /// The minimum number of iterations of a loop.
            /// </summary>
            public IValueSpecification Minint
            {
                get => _minint;
                set => _minint = value;
            }
    
            /// <summary>
            /// Starts as an empty list so callers can add items before any load; LoadContent
            /// assigns a whole new list from LoadList rather than appending to this one.
            /// </summary>
            private List<IRedefinableElement> _constrainedElement = [];
            /// <summary>
            /// The Elements referenced by this Constraint.
            /// </summary>
            public List<IRedefinableElement> ConstrainedElement
            {
                get => _constrainedElement;
                set => _constrainedElement = value;
            }
            /// <summary>
            /// Explicit IConstraint member that reads and writes through the public property, so
            /// code holding the interface and code holding the class see the same list instance.
            /// </summary>
            List<IRedefinableElement> IConstraint.ConstrainedElement
            {
                 get => ConstrainedElement;
                 set => ConstrainedElement = value;
            }
            private INamespace _context;
            /// <summary>
            /// The namespace that owns this Constraint.
            /// </summary>
            public INamespace Context
            {
                get => _context;
                set => _context = value;
            }
            INamespace IConstraint.Context
            {
                 get => Context;
                 set => Context = value;
            }
            private IValueSpecification _specification;
            /// <summary>
            /// A condition that must be true when evaluated in order for the Constraint to be satisfied.
            /// </summary>
            public IValueSpecification Specification
            {
                get => _specification;
                set => _specification = value;
            }
            IValueSpecification IConstraint.Specification
            {
                 get => Specification;
                 set => Specification = value;
            }
            /// <summary>
            /// VisibilityKind is saved with ?.Save, which the language allows only on a reference
            /// or nullable type, so this field can be null and is then left out of the output.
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
            private ITemplateParameter _owningTemplateParameter;
            /// <summary>
            /// Specifies the template parameter that owns this parameterable element.
            /// </summary>
            public ITemplateParameter OwningTemplateParameter
            {
                get => _owningTemplateParameter;
                set => _owningTemplateParameter = value;
            }
            ITemplateParameter IParameterableElement.OwningTemplateParameter
            {
                 get => OwningTemplateParameter;
                 set => OwningTemplateParameter = value;
            }
            private ITemplateParameter _templateParameter;
            /// <summary>
            /// Specifies the template parameter in which this parameterable element is exposed.
            /// </summary>
            public ITemplateParameter TemplateParameter
            {
                get => _templateParameter;
                set => _templateParameter = value;
            }
            ITemplateParameter IParameterableElement.TemplateParameter
            {
                 get => TemplateParameter;
                 set => TemplateParameter = value;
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
            /// Has no field in this class; reads and writes go to the Name member inherited from
            /// XmiElement, which LoadContent fills from the name attribute or element.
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
            /// <summary>
            /// Plain text read by GetAttributeOrElementValue rather than a linked element, so it is
            /// written with WriteElementString instead of a Save call.
            /// </summary>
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
            /// Internal, so code outside this assembly gets instances through Load; the body tags
            /// the object with the UmlInteractionConstraint XmiType after the base constructor has
            /// run.
            /// </summary>
            internal InteractionConstraint(XmiFile file, XmiElement parent) : base(file, parent)
            {
                XmiType = Elements.XmiType.UmlInteractionConstraint;
            }

            /// <summary>
            /// Resolves the member called name beneath parentXElem. Example: with name
            /// specification and only an attribute specification present, there is no child
            /// element, so the new object just gets a reference from the attribute text and
            /// LoadContent never runs. When a child element specification exists it is loaded in
            /// full, even if an attribute of the same name is also there.
            /// </summary>
            public static new IInteractionConstraint? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
            {
                // A missing parent yields null before XmiElement.Load is even called.
                if (parentXElem == null) return null;

                // The pattern fails both when the base call returns null and when it returns an
                // object that is not an IInteractionConstraint; in either case a fresh instance is
                // built below.
                if (XmiElement.Load(file, owner, parentXElem, name) is not IInteractionConstraint item)
                {
                    // Neither a child element nor an attribute carries the name, so the member is
                    // treated as absent and null is returned instead of an empty object.
                    if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;

                    item = new InteractionConstraint(file, owner);
    
                    /* Load like an element */
                    if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    {
                        // Only the attribute exists, so its text is stored as a reference to
                        // another element and none of this object's properties are filled.
                        item.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                    }
                    else
                    {
                        ((InteractionConstraint)item).LoadContent(parentXElem.Element(name));
                    }
                }
                return item;
            }

            /// <summary>
            /// Loads from the element itself rather than from a named child; there is no attribute
            /// case, so a new instance is always filled through LoadContent.
            /// </summary>
            public static new IInteractionConstraint? Load(XmiFile file, XmiElement? owner, XElement? xelem)
            {
                if (xelem == null) return null;

                if (XmiElement.Load(file, owner, xelem) is not IInteractionConstraint item)
                {
                    item = new InteractionConstraint(file, owner);

                    ((InteractionConstraint)item).LoadContent(xelem);
               }
                return item;
            }

            /// <summary>
            /// Runs the base load first, then reads each property in turn, passing this as the
            /// owner argument of every nested load. Each assignment replaces the current value, so
            /// calling it twice leaves only the results of the second call.
            /// </summary>
            protected override void LoadContent(XElement? xelem)
            {
                // A null element leaves every property as it was.
                if (xelem == null) return;
   
                base.LoadContent(xelem);
   
                Maxint = ValueSpecification.Load(File, this, xelem, "maxint");
                Minint = ValueSpecification.Load(File, this, xelem, "minint");
                // The lambda adapts RedefinableElement.Load to the file, parent, element shape
                // that LoadList calls for each item under constrainedElement.
                ConstrainedElement = LoadList<IRedefinableElement>(File, this, xelem, "constrainedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
                // Fully qualified because inside this class the simple name Namespace would bind
                // to the Namespace property, not the type.
                Context = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "context");
                Specification = ValueSpecification.Load(File, this, xelem, "specification");
                Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
                // Same reason as for Namespace: the TemplateParameter property would otherwise
                // hide the TemplateParameter type.
                OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
                TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
                ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
                Name = xelem.GetAttributeOrElementValue("name");
                NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
                Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
                QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
                OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
                OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
                Owner = RedefinableElement.Load(File, this, xelem, "owner");
            }

            /// <summary>
            /// Appends this object's members after the base content; single references are skipped
            /// when null through ?., and lists are handed to SaveArray.
            /// </summary>
            public override void SaveContent(XmlTextWriter xw)
            {
                base.SaveContent(xw);

                Maxint?.Save(xw, "maxint");
                Minint?.Save(xw, "minint");
                SaveArray(xw, "constrainedElement", ConstrainedElement);
                Context?.Save(xw, "context");
                Specification?.Save(xw, "specification");
                 Visibility?.Save(xw, "visibility");
                OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
                TemplateParameter?.Save(xw, "templateParameter");
                SaveArray(xw, "clientDependency", ClientDependency);
                 NameExpression?.Save(xw, "nameExpression");
                Namespace?.Save(xw, "namespace");
                // Guarded because, unlike the other members, the qualified name is a string
                // written directly rather than an object with its own Save.
                if (QualifiedName != null)
                {
                     xw.WriteElementString("qualifiedName", QualifiedName);
                }
                SaveArray(xw, "ownedComment", OwnedComment);
                SaveArray(xw, "ownedElement", OwnedElement);
                Owner?.Save(xw, "owner");
            }
            #endregion
        }
    }
