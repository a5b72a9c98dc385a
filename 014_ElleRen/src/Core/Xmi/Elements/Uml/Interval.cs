/*
 * Models a UML interval that is read from and written back to XMI. It holds a pair of value
 * specifications, Max and Min, plus the naming, ownership and template-parameter properties that
 * its interfaces require. Each static Load overload returns what XmiElement.Load yields when that
 * is already an IInterval, and otherwise builds a new Interval and fills it through LoadContent.
 * LoadContent passes this instance as parent to every nested loader. SaveContent writes the same
 * properties, in the same order, after the base content, and each explicit interface property
 * forwards to its public counterpart, so both paths share one backing field.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Interval : XmiElement, IInterval
{
    /// <summary>
    /// Upper and lower bounds of the interval; either may stay null, and SaveContent then writes
    /// nothing for it.
    /// </summary>
    private IValueSpecification _max;

    private IValueSpecification _min;

    private IType _type;

    private VisibilityKind _visibility;

    /// <summary>
    /// Collections start as empty lists, but LoadContent replaces each one with the list LoadList
    /// returns, and the public setters accept any list, null included.
    /// </summary>
    private List<IDependency> _clientDependency = [];

    private IStringExpression _nameExpression;

    private INamespace _namespace;

    private string _qualifiedName;

    private List<IComment> _ownedComment = [];

    private List<IRedefinableElement> _ownedElement = [];

    private IRedefinableElement _owner;

    private ITemplateParameter _owningTemplateParameter;

    private ITemplateParameter _templateParameter;

    public IValueSpecification Max
    {
        get
        {
            return _max;
        }
        set
        {
            _max = value;
        }
    }

    public IValueSpecification Min
    {
        get
        {
            return _min;
        }
        set
        {
            _min = value;
        }
    }

    /// <summary>
    /// The explicit implementation lets IInterval be used wherever ITypedElement is, and it reads
    /// and writes the same _type field as the public Type property.
    /// </summary>
    IType ITypedElement.Type
    {
        get
        {
            return Type;
        }
        set
        {
            Type = value;
        }
    }

    public IType Type
    {
        get
        {
            return _type;
        }
        set
        {
            _type = value;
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

    /// <summary>
    /// Internal, so only code in this assembly can create one, as both Load overloads do; the
    /// XmiType tag is set before any content is read.
    /// </summary>
    internal Interval(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        XmiType = XmiType.UmlInterval;
    }

    /// <summary>
    /// Returns null for a null parentXElem. If the base loader already yields an IInterval, that
    /// object is returned unchanged; a result of any other type fails the as cast and is handled
    /// like no result.
    /// </summary>
    public static new IInterval Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        IInterval interval = XmiElement.Load(file, owner, parentXElem, name) as IInterval;
        if (interval == null)
        {
            // Neither a child element nor an attribute carries this name, so the property is
            // absent and no object is created.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            interval = new Interval(file, owner);
            // Only an attribute is present, so its value goes to SetReferenceFromAttribute and no
            // content is loaded. When a child element exists, that element wins even if an
            // attribute with the same name is also there, and its content is read instead.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                interval.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((Interval)interval).LoadContent(parentXElem.Element(name));
            }
        }

        return interval;
    }

    /// <summary>
    /// Loads an interval whose content is xelem itself rather than a named child of it. There is no
    /// attribute path here, so a non-null xelem always yields a non-null result, either from the
    /// base loader or newly built.
    /// </summary>
    public static new IInterval Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        IInterval interval = XmiElement.Load(file, owner, xelem) as IInterval;
        if (interval == null)
        {
            interval = new Interval(file, owner);
            ((Interval)interval).LoadContent(xelem);
        }

        return interval;
    }

    /// <summary>
    /// A null element leaves the instance with its defaults: the lists stay empty and the
    /// references stay null.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            return;
        }

        // Base content is read before the UML properties, and each nested loader receives this as
        // its parent.
        base.LoadContent(xelem);
        Max = ValueSpecification.Load(File, this, xelem, "max");
        Min = ValueSpecification.Load(File, this, xelem, "min");
        Type = Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        // The list is replaced rather than appended to, with Dependency.Load serving as the
        // factory for each item.
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => Dependency.Load(file, parent, elem));
        // Name is not declared in this class and comes from the XmiElement base; it and
        // QualifiedName are plain strings obtained through XmlUtils.GetAttributeOrElementValue.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
    }

    /// <summary>
    /// Writes the base content first, then each property under the same XML name that LoadContent
    /// reads; this method writes no name entry.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        // The null-conditional call skips unset references, so a missing bound produces no output
        // at all rather than an empty entry.
        Max?.Save(xw, "max");
        Min?.Save(xw, "min");
        Type?.Save(xw, "type");
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a simple text element; null omits it, while an empty string
        // still produces an element.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        TemplateParameter?.Save(xw, "templateParameter");
    }
}
