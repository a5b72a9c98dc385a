/*
 * A closed set of named transition kinds kept as shared instances. Each constructed kind registers
 * itself in a static list, Parse matches trimmed text against that list, and Load and Save read
 * and write the name as XML text.
 */
using System.Collections.Generic;

using System.Xml.Linq;





using GarreTix.Common.Utils;
using System.Xml;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class TransitionKind
{
    #region Fields

    private string name;

    public string Name
    {
        get
        {
            return name;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Every new instance is added to items, so a kind made with this public constructor also
    /// becomes parseable.
    /// </summary>
    public TransitionKind(string name)
    {
        items.Add(this);
        this.name = name;
    }

    #region IXmiElement

    /// <summary>
    /// Returns null for null or unmatched text. Matching is exact and case-sensitive after
    /// trimming, so " local " gives Local but "Local" gives null. If two kinds share a name, the
    /// first registered wins.
    /// </summary>
    public static TransitionKind Parse(string name)
    {
        if (name is null)
        {
            return null;
        }
        name = name.Trim();
        foreach (var curItem in items)
        {
            if (curItem.name == name)
            {
                return curItem;
            }
        }

        return null;
    }
    public static TransitionKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
    {
        return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
    }
    public void Save(XmlTextWriter xw, string elementName)
    {
        xw.WriteElementString(elementName, name);
    }

    #endregion

    #endregion

    /// <summary>
    /// Static initializers run in textual order, so items must stay above the three instances;
    /// otherwise their constructors would call Add on a null list.
    /// </summary>
    private static List<TransitionKind> items = [];
    public static readonly TransitionKind Internal = new("internal");
    public static readonly TransitionKind Local = new("local");
    public static readonly TransitionKind External = new("external");
}
