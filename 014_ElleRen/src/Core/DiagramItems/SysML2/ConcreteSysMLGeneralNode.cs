using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 nodes (packages, type nodes); the model element holds the details,
/// so the node itself writes none.
/// </summary>
public abstract class ConcreteSysMLGeneralNode<T> : ConcreteEntity<T> where T : class, IModelElement
{
    protected ConcreteSysMLGeneralNode()
    {
    }

    protected ConcreteSysMLGeneralNode(T item) : base(item)
    {
    }

    protected ConcreteSysMLGeneralNode(T item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Whether the SysML fields are shown; null follows the default, which shows them.
    /// </summary>
    public bool? ShowSysMLFields { get; set; }

    public bool AreSysMLFieldsDisplayed => ShowSysMLFields ?? true;

    /// <summary>
    /// The model element's SysML fields while they are displayed, else none.
    /// </summary>
    public IList<SysMLField> GetAllDisplayedFields()
    {
        return AreSysMLFieldsDisplayed && ModelElement is IElementWithSysMLFields element ? element.SysMLFields : [];
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
