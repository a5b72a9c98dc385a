using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 perform action usage: drawn as an action, or as the perform
/// relationship from the performer (its start) to the action it performs (its end).
/// </summary>
public class SysMLPerformActionUsage : SysMLPerformActionUsage<ConcreteSysMLPerformActionUsage>, IAbstractRelation, IAbstractBox
{
    private IModelElement fromItem;
    private IModelElement toItem;

    public override string TypeName => "sysml2-perform-action";

    public SysMLPerformActionUsage()
    {
    }

    public SysMLPerformActionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLPerformActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPerformActionUsage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPerformActionUsage(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "perform";
    }

    public bool DisableStartChange { get; set; }

    public bool DisableEndChange { get; set; }

    public string FromItemId { get; set; }

    public string ToItemId { get; set; }

    /// <summary>
    /// The performer; a locked start keeps the element it has.
    /// </summary>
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
    /// The performed action; a locked end keeps the element it has.
    /// </summary>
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

    /// <summary>
    /// Finds the performer and the performed action that the file names by uid.
    /// </summary>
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

    public bool CanBeStartItem(IModelElement item) => true;

    public bool CanBeEndItem(IModelElement item) => true;

    public TEnd GetEndElement<TEnd>() => toItem is TEnd end ? end : default;

    public IModelElement GetRelationshipContainer() => Owner;

    public string GetFromRoleName() => "";

    public string GetToRoleName() => "";
}
