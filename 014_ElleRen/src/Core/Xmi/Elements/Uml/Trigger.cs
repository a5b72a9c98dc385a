/*
 * Models a UML trigger as an XMI element: the event it reacts to, the ports it listens on, and the
 * named-element and element data it carries. The static Load methods either reuse what
 * XmiElement.Load returns or build a new Trigger, which LoadContent fills from XML or
 * SetReferenceFromAttribute turns into a reference. SaveContent writes the same members back in
 * the order LoadContent reads them, going through explicit interface properties that forward to
 * the public properties.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Utils;

using System.Xml.Linq;






using System.Xml;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// As with the other model elements here, every interface member has a public property over a
/// private field plus an explicit implementation that forwards to it.
/// </summary>
public class Trigger : XmiElement, ITrigger
{
    #region Fields

    /// <summary>
    /// List fields start empty, so a Trigger that has only been constructed never exposes null
    /// lists; LoadContent replaces them with LoadList results.
    /// </summary>
    private List<IPort> _port = [];

    private List<IDependency> _clientDependency = [];

    private List<IComment> _ownedComment = [];

    private List<IRedefinableElement> _ownedElement = [];

    private IStringExpression _nameExpression;

    private INamespace _namespace;

    private string _qualifiedName;

    private VisibilityKind _visibility;

    private IRedefinableElement _owner;

    #region ITrigger Interface Properties

    /// <summary>
    /// Loaded from "event"; stays null when the XML has none, and SaveContent then omits it.
    /// </summary>
    public IEvent Event
    {
        get
        {
            return _event;
        }
        set
        {
            _event = value;
        }
    }
    #region ITrigger Interface Fields

    private IEvent _event;

    #endregion
    /// <summary>
    /// Ports loaded from "port" entries; the setter swaps the whole list.
    /// </summary>
    public List<IPort> Port
    {
        get
        {
            return _port;
        }
        set
        {
            _port = value;
        }
    }
    #endregion
    #region INamedElement Interface Properties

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
    /// <summary>
    /// Name is not declared in Trigger; this forwards to the Name member inherited from XmiElement.
    /// </summary>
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
    #endregion
    #region IElement Interface Properties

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
    #endregion

    #endregion
    #region Methods

    #region Constructors
    /// <summary>
    /// Sets XmiType.UmlTrigger and loads nothing; Load is the path that returns a filled object.
    /// </summary>
    internal Trigger(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        XmiType = XmiType.UmlTrigger;
    }
    /// <summary>
    /// Finds the trigger stored under name in parentXElem. It returns null if parentXElem is null,
    /// or if XmiElement.Load gives no ITrigger and neither a child element nor an attribute with
    /// that name exists.
    /// </summary>
    public static ITrigger Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem is null)
        {
            return null;
        }

        // A result that is not an ITrigger counts as null and leads to a new Trigger.
        ITrigger val = XmiElement.Load(file, owner, parentXElem, name) as ITrigger;

        if (val is null)
        {
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
            {//no element to load
                return null;
            }

            val = new Trigger(file, owner);
            // An attribute alone means a reference; with both an element and an attribute present,
            // the element's content is loaded.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is not null)
            {//loading a reference
                val.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((Trigger)val).LoadContent(parentXElem.Element(name));
            }
        }

        return val;
    }
    /// <summary>
    /// Loads from an element that is the trigger itself, so there is no name lookup and no
    /// reference case.
    /// </summary>
    public static ITrigger Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem is null)
        {
            return null;
        }

        ITrigger val = XmiElement.Load(file, owner, xelem) as ITrigger;

        if (val is null)
        {
            val = new Trigger(file, owner);
            ((Trigger)val).LoadContent(xelem);
        }

        return val;
    }
    #endregion
    #region XmiElement Overrides

    /// <summary>
    /// Reads every Trigger property from xelem with this as owner of nested elements; a null xelem
    /// returns without changing anything.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem is null)
        {
            return;
        }

        // Base content comes first so inherited data exists before nested elements are created.
        base.LoadContent(xelem);

        #region ITrigger Interface Load Content

        ((ITrigger)this).Event = Uml.Event.Load(File, this, xelem, "event");

        ((ITrigger)this).Port = LoadList<IPort>(File, this, xelem, "port", (file, parent, elem) => Uml.Port.Load(file, parent, elem));
        #endregion

        #region INamedElement Interface Load Content

        ((INamedElement)this).ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));

        ((INamedElement)this).Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");

        ((INamedElement)this).NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

        ((INamedElement)this).Namespace = global::ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

        ((INamedElement)this).QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");

        ((INamedElement)this).Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");

        #endregion

        #region IElement Interface Load Content

        ((IElement)this).OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));

        ((IElement)this).OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

        ((IElement)this).Owner = RedefinableElement.Load(File, this, xelem, "owner");

        #endregion
    }
    /// <summary>
    /// Unlike Transition, no attribute is written here, so base.SaveContent can run first without
    /// closing an attribute window this class needs.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);

        #region ITrigger Interface Save Content

        ((IXmiElement)((ITrigger)this).Event)?.Save(xw, "event");

        // Ports are saved under "port", the same name LoadContent reads.
        SaveArray(xw, "port", ((ITrigger)this).Port);
        #endregion

        #region INamedElement Interface Save Content

        SaveArray(xw, "clientDependency", ((INamedElement)this).ClientDependency);

        ((IXmiElement)((INamedElement)this).NameExpression)?.Save(xw, "nameExpression");

        ((IXmiElement)((INamedElement)this).Namespace)?.Save(xw, "namespace");

        // The qualifiedName element is emitted only when the value is not null.
        if (((INamedElement)this).QualifiedName is not null)
        {
            xw.WriteElementString("qualifiedName", ((INamedElement)this).QualifiedName);
        }

        ((INamedElement)this).Visibility?.Save(xw, "visibility");

        #endregion

        #region IElement Interface Save Content

        // Element-level lists and Owner are written last, mirroring the end of LoadContent.
        SaveArray(xw, "ownedComment", ((IElement)this).OwnedComment);

        SaveArray(xw, "ownedElement", ((IElement)this).OwnedElement);

        ((IXmiElement)((IElement)this).Owner)?.Save(xw, "owner");

        #endregion
    }
    #endregion

    #endregion
}
