/*
 * Models a UML interval constraint for XMI: a constraint whose Specification is an IInterval,
 * together with the elements it constrains, its context namespace, and the naming, ownership and
 * template-parameter properties of its interfaces. Each static Load overload returns what
 * XmiElement.Load yields when that is already an IIntervalConstraint. Otherwise it builds a new
 * instance, either from an attribute value through SetReferenceFromAttribute or by reading a child
 * element through LoadContent. LoadContent and SaveContent handle the properties in the same order
 * and pass this instance as parent to nested loaders, and explicit interface members forward to
 * the public properties.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class IntervalConstraint : XmiElement, IIntervalConstraint
{
    /// <summary>
    /// Held as IInterval rather than as the IValueSpecification that IConstraint declares; the
    /// explicit IConstraint.Specification property bridges the two types.
    /// </summary>
    private IInterval _specification;

    /// <summary>
    /// Lists start empty and are swapped for LoadList results when content is loaded; the setters
    /// accept any list, null included.
    /// </summary>
    private List<IRedefinableElement> _constrainedElement = [];

    private INamespace _context;

    private List<IDependency> _clientDependency = [];

    private IStringExpression _nameExpression;

    private INamespace _namespace;

    private string _qualifiedName;

    private VisibilityKind _visibility;

    private List<IComment> _ownedComment = [];

    private List<IRedefinableElement> _ownedElement = [];

    private IRedefinableElement _owner;

    private ITemplateParameter _owningTemplateParameter;

    private ITemplateParameter _templateParameter;

    public IInterval Specification
    {
        get
        {
            return _specification;
        }
        set
        {
            _specification = value;
        }
    }

    List<IRedefinableElement> IConstraint.ConstrainedElement
    {
        get
        {
            return ConstrainedElement;
        }
        set
        {
            ConstrainedElement = value;
        }
    }

    INamespace IConstraint.Context
    {
        get
        {
            return Context;
        }
        set
        {
            Context = value;
        }
    }

    /// <summary>
    /// Reading widens IInterval to IValueSpecification. Writing casts back: null passes through,
    /// but a value specification that is not an IInterval raises InvalidCastException, so only
    /// intervals can be stored through IConstraint.
    /// </summary>
    IValueSpecification IConstraint.Specification
    {
        get
        {
            return Specification;
        }
        set
        {
            Specification = (IInterval)value;
        }
    }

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

    ITemplateParameter IParameterableElement.OwningTemplateParameter
    {
        get
        {
            return OwningTemplateParameter;
        }
        set
        {
            OwningTemplateParameter = value;
        }
    }

    ITemplateParameter IParameterableElement.TemplateParameter
    {
        get
        {
            return TemplateParameter;
        }
        set
        {
            TemplateParameter = value;
        }
    }

    public List<IRedefinableElement> ConstrainedElement
    {
        get
        {
            return _constrainedElement;
        }
        set
        {
            _constrainedElement = value;
        }
    }

    public INamespace Context
    {
        get
        {
            return _context;
        }
        set
        {
            _context = value;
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

    public ITemplateParameter OwningTemplateParameter
    {
        get
        {
            return _owningTemplateParameter;
        }
        set
        {
            _owningTemplateParameter = value;
        }
    }

    public ITemplateParameter TemplateParameter
    {
        get
        {
            return _templateParameter;
        }
        set
        {
            _templateParameter = value;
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
    /// Internal, so only code in this assembly can create one, as the Load overloads do; the
    /// XmiType tag is set before any content is read.
    /// </summary>
    internal IntervalConstraint(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        XmiType = XmiType.UmlIntervalConstraint;
    }

    /// <summary>
    /// Returns null for a null parentXElem. A base result that is not an IIntervalConstraint fails
    /// the as cast and falls through to building a new instance.
    /// </summary>
    public static new IIntervalConstraint Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        IIntervalConstraint intervalConstraint = XmiElement.Load(file, owner, parentXElem, name) as IIntervalConstraint;
        if (intervalConstraint == null)
        {
            // There is neither a child element nor an attribute for this name, so the constraint
            // is absent and null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            intervalConstraint = new IntervalConstraint(file, owner);
            // Only the attribute exists, so its value goes to SetReferenceFromAttribute and no
            // content is read. Otherwise the child element exists and is loaded, even when an
            // attribute with the same name is also present.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                intervalConstraint.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((IntervalConstraint)intervalConstraint).LoadContent(parentXElem.Element(name));
            }
        }

        return intervalConstraint;
    }

    /// <summary>
    /// Treats xelem itself as the constraint's content. A non-null xelem always gives a non-null
    /// result, either the base loader's object or a new one filled by LoadContent.
    /// </summary>
    public static new IIntervalConstraint Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        IIntervalConstraint intervalConstraint = XmiElement.Load(file, owner, xelem) as IIntervalConstraint;
        if (intervalConstraint == null)
        {
            intervalConstraint = new IntervalConstraint(file, owner);
            ((IntervalConstraint)intervalConstraint).LoadContent(xelem);
        }

        return intervalConstraint;
    }

    /// <summary>
    /// A null element returns at once, leaving empty lists and null references in place.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            return;
        }

        base.LoadContent(xelem);
        // Read through Interval.Load, so the specification may be a nested interval element or an
        // attribute value passed to SetReferenceFromAttribute.
        Specification = Interval.Load(File, this, xelem, "specification");
        // Items are created with RedefinableElement.Load as the factory and this constraint as
        // parent, and the result replaces the initial empty list.
        ConstrainedElement = LoadList(File, this, xelem, "constrainedElement", (XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
        Context = Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "context");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwningTemplateParameter = Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => Dependency.Load(file, parent, elem));
        // Name comes from the XmiElement base; it and QualifiedName are plain strings obtained
        // through XmlUtils.GetAttributeOrElementValue.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes the base content, then every property under the XML name that LoadContent uses for
    /// it, in the same order; this method writes no name entry.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        // Like every reference written here, the specification is skipped when null, so an unset
        // interval leaves no trace in the output.
        Specification?.Save(xw, "specification");
        SaveArray(xw, "constrainedElement", ConstrainedElement);
        Context?.Save(xw, "context");
        Visibility?.Save(xw, "visibility");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName goes out as a text element; a null value is omitted, but an empty string
        // still produces an element.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        // Owner is written last, matching where LoadContent reads it.
        Owner?.Save(xw, "owner");
    }
}
