/*
 * Models the UML interaction operator kinds as a fixed set of named instances, each carrying the
 * exact text used in XMI. Every instance adds itself to a shared static list when constructed.
 * Parse looks a name up in that list, and Load and Save convert between an XML attribute or
 * element value and an instance.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class InteractionOperatorKind
{
    #region Enumeration

    private string name;

    public string Name => name;

    /// <summary>
    /// This list must be declared above the instances. Static field initializers run in textual
    /// order, and each constructor adds to the list. Moved below them, it would still be null and
    /// type initialization would throw.
    /// </summary>
    private static List<InteractionOperatorKind> items = new List<InteractionOperatorKind>();
    public static readonly InteractionOperatorKind Seq = new InteractionOperatorKind("seq");
    public static readonly InteractionOperatorKind Alt = new InteractionOperatorKind("alt");
    public static readonly InteractionOperatorKind Opt = new InteractionOperatorKind("opt");
    public static readonly InteractionOperatorKind Break = new InteractionOperatorKind("break");
    public static readonly InteractionOperatorKind Par = new InteractionOperatorKind("par");
    public static readonly InteractionOperatorKind Strict = new InteractionOperatorKind("strict");
    public static readonly InteractionOperatorKind Loop = new InteractionOperatorKind("loop");
    public static readonly InteractionOperatorKind Critical = new InteractionOperatorKind("critical");
    public static readonly InteractionOperatorKind Neg = new InteractionOperatorKind("neg");
    public static readonly InteractionOperatorKind Assert = new InteractionOperatorKind("assert");
    public static readonly InteractionOperatorKind Ignore = new InteractionOperatorKind("ignore");
    public static readonly InteractionOperatorKind Consider = new InteractionOperatorKind("consider");

    /// <summary>
    /// The constructor is public, so any further instance also joins the lookup list. For a
    /// duplicate name, Parse returns whichever was registered first.
    /// </summary>
    public InteractionOperatorKind(string name)
    {
        items.Add(this);
        this.name = name;
    }

    /// <summary>
    /// Trims the input and then compares names exactly and case-sensitively. For example, " loop "
    /// returns Loop, while "Loop" and null both return null.
    /// </summary>
    public static InteractionOperatorKind Parse(string name)
    {
        if (name == null)
        {
            return null;
        }
        name = name.Trim();
        foreach (InteractionOperatorKind itemKind in items)
        {
            if (itemKind.name == name)
            {
                return itemKind;
            }
        }
        return null;
    }

    #endregion
    #region IO

    public static InteractionOperatorKind Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentElem, string name)
    {
        return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
    }

    /// <summary>
    /// Writes the value as a child element containing the name text.
    /// </summary>
    public void Save(System.Xml.XmlTextWriter xw, string elementName)
    {
        xw.WriteElementString(elementName, name);
    }

    #endregion
}
