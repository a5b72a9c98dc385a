/*
 * Represents a UML qualifier value as an XMI element that holds a qualifier property, an input pin
 * value and the ownership links, and moves it between XElement trees and an XmlTextWriter. Both
 * static Load methods first ask the base XmiElement.Load for a match and otherwise build a new
 * instance. That instance is either a reference taken from an attribute or is filled from a child
 * element by LoadContent. SaveContent writes the same members back under the names LoadContent
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public interface IQualifierValue : IElement
{
    IProperty Qualifier { get; set; }
    IInputPin Value { get; set; }
}

public class QualifierValue : XmiElement, IQualifierValue
{
    private IProperty _qualifier;
    private IInputPin _value;
    private IRedefinableElement _owner;
    private List<IComment> _ownedComment = new List<IComment>();
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

    public IProperty Qualifier { get => _qualifier; set => _qualifier = value; }
    public IInputPin Value { get => _value; set => _value = value; }
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
    public IRedefinableElement Owner { get => _owner; set => _owner = value; }

    /// <summary>
    /// The explicit IElement members forward to the public properties, so both views read and write
    /// the same backing fields.
    /// </summary>
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

    /// <summary>
    /// The constructor is internal, so instances come from the Load methods; the XmiType tag is set
    /// after the base constructor has taken the file and parent.
    /// </summary>
    internal QualifierValue(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = XmiType.UmlQualifierValue;
    }

    public new static IQualifierValue Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null) return null;
        IQualifierValue ret = XmiElement.Load(file, owner, parentXElem, name) as IQualifierValue;
        if (ret == null)
        {
            // When parentXElem has neither a child element nor an attribute with this name, null
            // is returned and no instance is built.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
            ret = new QualifierValue(file, owner);
            // An attribute alone, as in qualifier="id", is kept as a reference. If a child element
            // exists it is used instead, even when an attribute with the same name is also
            // present.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((QualifierValue)ret).LoadContent(parentXElem.Element(name));
        }
        return ret;
    }

    public static new IQualifierValue Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null) return null;
        IQualifierValue ret = XmiElement.Load(file, owner, xelem) as IQualifierValue;
        if (ret == null)
        {
            ret = new QualifierValue(file, owner);
            ((QualifierValue)ret).LoadContent(xelem);
        }
        return ret;
    }

    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null) return;
        base.LoadContent(xelem);
        // Every member is reassigned from xelem, including the lists, so their initial empty
        // values last only until this runs.
        Qualifier = Property.Load(File, this, xelem, "qualifier");
        Value = InputPin.Load(File, this, xelem, "value");
        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        // A null single reference is skipped by ?., so a missing qualifier or value produces no
        // element at all.
        Qualifier?.Save(xw, "qualifier");
        Value?.Save(xw, "value");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
}
