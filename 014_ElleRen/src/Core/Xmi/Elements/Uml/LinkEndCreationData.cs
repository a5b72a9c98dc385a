/*
 * Holds the data for creating one end of a link as an XMI element that can be read from XML and
 * written back. The static Load overloads reuse what the base loader returns, make a
 * reference-only instance from an attribute, or build a new instance and fill it through
 * LoadContent. SaveContent writes the IsReplaceAll flag as an attribute before the child elements.
 * The explicit ILinkEndData and IElement members forward to the public properties, so all views
 * share the same fields.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class LinkEndCreationData : XmiElement, ILinkEndCreationData
{
    private IInputPin _insertAt;
    private bool _isReplaceAll;
    private IProperty _end;
    /// <summary>
    /// The collections start empty, so a fresh instance can be saved without null checks until
    /// LoadContent replaces them.
    /// </summary>
    private List<IQualifierValue> _qualifier = new List<IQualifierValue>();
    private IInputPin _value;
    private List<IComment> _ownedComment = new List<IComment>();
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    private IRedefinableElement _owner;

    public IInputPin InsertAt
    {
        get => _insertAt;
        set => _insertAt = value;
    }

    public bool IsReplaceAll
    {
        get => _isReplaceAll;
        set => _isReplaceAll = value;
    }

    public IProperty End
    {
        get => _end;
        set => _end = value;
    }

    public List<IQualifierValue> Qualifier
    {
        get => _qualifier;
        set => _qualifier = value;
    }

    public IInputPin Value
    {
        get => _value;
        set => _value = value;
    }

    public List<IComment> OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    public List<IRedefinableElement> OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    public IRedefinableElement Owner
    {
        get => _owner;
        set => _owner = value;
    }

    /// <summary>
    /// Unlike the public loaders, the constructor is internal. It tags the instance with the
    /// link-end-creation XMI type at creation, before any content is loaded.
    /// </summary>
    internal LinkEndCreationData(XmiFile file, XmiElement parent)
    : base(file, parent)
    {
        this.XmiType = XmiType.UmlLinkEndCreationData;
    }

    /// <summary>
    /// Resolves the child named name under parentXElem. A base-loader hit of the right type is
    /// returned as is, a lone attribute becomes a reference, a child element is fully loaded, and
    /// anything else gives null.
    /// </summary>
    public static ILinkEndCreationData Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        ILinkEndCreationData result = XmiElement.Load(file, owner, parentXElem, name) as ILinkEndCreationData;
        if (result == null)
        {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            result = new LinkEndCreationData(file, owner);
            // When both a child element and an attribute exist, the child element is the one that
            // gets loaded.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((LinkEndCreationData)result).LoadContent(parentXElem.Element(name));
            }
        }

        return result;
    }

    /// <summary>
    /// Loads directly from the element itself. A base-loader result of another type is replaced by
    /// a new instance filled from xelem.
    /// </summary>
    public static ILinkEndCreationData Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        ILinkEndCreationData result = XmiElement.Load(file, owner, xelem) as ILinkEndCreationData;
        if (result == null)
        {
            result = new LinkEndCreationData(file, owner);
            ((LinkEndCreationData)result).LoadContent(xelem);
        }

        return result;
    }

    /// <summary>
    /// Base content is loaded first, then each property in turn. Lists are replaced by new ones
    /// rather than merged.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            return;
        }

        base.LoadContent(xelem);
        InsertAt = InputPin.Load(File, this, xelem, "insertAt");
        // The flag can come from an attribute or from a child element, while SaveContent always
        // writes it as an attribute.
        IsReplaceAll = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReplaceAll"));
        End = Property.Load(File, this, xelem, "end");
        Qualifier = XmiElement.LoadList<IQualifierValue>(File, this, xelem, "qualifier", (XmiFile file, XmiElement parent, XElement elem) => QualifierValue.Load(file, parent, elem));
        Value = InputPin.Load(File, this, xelem, "value");
        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// The interface members forward to the public properties instead of keeping separate state.
    /// </summary>
    IProperty ILinkEndData.End { get => End; set => End = value; }
    List<IQualifierValue> ILinkEndData.Qualifier { get => Qualifier; set => Qualifier = value; }
    IInputPin ILinkEndData.Value { get => Value; set => Value = value; }
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

    public override void SaveContent(XmlTextWriter xw)
    {
        // The attribute has to be written before base.SaveContent and the child elements, because
        // XmlTextWriter rejects attributes once element content has started.
        xw.WriteAttributeString("isReplaceAll", XmlUtils.BooleanToString(_isReplaceAll));
        base.SaveContent(xw);
        InsertAt?.Save(xw, "insertAt");
        End?.Save(xw, "end");
        SaveArray(xw, "qualifier", Qualifier);
        Value?.Save(xw, "value");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
}
