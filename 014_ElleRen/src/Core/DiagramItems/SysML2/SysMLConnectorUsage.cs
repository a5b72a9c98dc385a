using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 usages drawn as lines between two elements (connections, allocations,
/// bindings, flows, successions): a usage that is also a relation, whose ends know it as one of
/// their relationships.
/// </summary>
public abstract class SysMLConnectorUsage<T> : SysMLUsage<T>, IAbstractRelation where T : IConcreteDiagramElement
{
    [OnlyReferenceCopy]
    private IModelElement fromItem;

    [OnlyReferenceCopy]
    private IModelElement toItem;

    protected SysMLConnectorUsage()
    {
    }

    protected SysMLConnectorUsage(Project project, string name) : base(project, name)
    {
    }

    protected SysMLConnectorUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public bool DisableStartChange { get; set; }

    public bool DisableEndChange { get; set; }

    public string FromItemId { get; set; }

    public string ToItemId { get; set; }

    /// <summary>
    /// The start; a locked start keeps the element it has.
    /// </summary>
    [Comparable(IsReference = true)]
    public IModelElement FromItem
    {
        get => fromItem;
        set
        {
            if (fromItem != null && DisableStartChange)
                return;
            MarkAsChanged();
            fromItem = SysMLRelationEnds.Reattach(this, fromItem, value);
            if (value != null)
                FromItemId = value.Uid;
        }
    }

    /// <summary>
    /// The end; a locked end keeps the element it has.
    /// </summary>
    [Comparable(IsReference = true)]
    public IModelElement ToItem
    {
        get => toItem;
        set
        {
            if (toItem != null && DisableEndChange)
                return;
            MarkAsChanged();
            toItem = SysMLRelationEnds.Reattach(this, toItem, value);
            if (value != null)
                ToItemId = value.Uid;
        }
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        SysMLRelationEnds.Save(xw, this);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        SysMLRelationEnds.Load(elem, this);
    }

    public override void ReplacePlaceholders()
    {
        base.ReplacePlaceholders();
        SysMLRelationEnds.Find(Project, this);
    }

    public void Reverse()
    {
        (fromItem, toItem) = (toItem, fromItem);
        (FromItemId, ToItemId) = (ToItemId, FromItemId);
    }

    public virtual bool CanBeStartItem(IModelElement item) => true;

    public virtual bool CanBeEndItem(IModelElement item) => true;

    public TEnd GetEndElement<TEnd>() => toItem is TEnd end ? end : default;

    public IModelElement GetRelationshipContainer() => Owner;

    public string GetFromRoleName() => "";

    public string GetToRoleName() => "";
}

/// <summary>
/// What the SysML v2 usages drawn as lines share about their two ends: moving the relation between
/// the ends' relationships, and saving, loading and finding the ends by uid.
/// </summary>
internal static class SysMLRelationEnds
{
    /// <summary>
    /// Takes the relation from the old end's relationships to the new end's; gives the new end.
    /// </summary>
    public static IModelElement Reattach(IAbstractRelation relation, IModelElement oldEnd, IModelElement newEnd)
    {
        oldEnd?.RemoveRelationship(relation);
        if (newEnd != null && !newEnd.ContainsRelationship(relation))
            newEnd.AddRelationship(relation);
        return newEnd;
    }

    public static void Save(XmlTextWriter xw, IAbstractRelation relation)
    {
        xw.WriteStartElement("ends");
        if (!string.IsNullOrEmpty(relation.FromItemId))
            xw.WriteAttributeString("from", relation.FromItemId);
        if (!string.IsNullOrEmpty(relation.ToItemId))
            xw.WriteAttributeString("to", relation.ToItemId);
        xw.WriteEndElement();
    }

    public static void Load(XElement elem, IAbstractRelation relation)
    {
        var ends = elem?.Element("ends");
        relation.FromItemId = XmlUtils.GetValue(ends?.Attribute("from"));
        relation.ToItemId = XmlUtils.GetValue(ends?.Attribute("to"));
    }

    /// <summary>
    /// Finds the ends that the file names by uid once the project is read.
    /// </summary>
    public static void Find(Project project, IAbstractRelation relation)
    {
        if (relation.FromItem == null && !string.IsNullOrEmpty(relation.FromItemId))
            relation.FromItem = project.FindModelElementInAllRepositories(relation.FromItemId);
        if (relation.ToItem == null && !string.IsNullOrEmpty(relation.ToItemId))
            relation.ToItem = project.FindModelElementInAllRepositories(relation.ToItemId);
    }
}
