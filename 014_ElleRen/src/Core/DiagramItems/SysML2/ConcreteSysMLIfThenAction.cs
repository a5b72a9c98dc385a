using System.Drawing;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Concrete action that conditionally executes its body when the guard is true.
/// </summary>
/// <typeparam name="T">
/// The element type backing this concrete action.
/// </typeparam>
//?-----------------------------------------------------------------------------------------------------------------?//
public abstract class ConcreteSysMLIfThenAction<T> : ConcreteSysMLAction<T> where T : class, IModelElement {
    /// <summary>Initializes an empty concrete SysML if-then action.</summary>
    public ConcreteSysMLIfThenAction()
        : base() { }

    /// <summary>Initializes a concrete SysML if-then action for the specified model element.</summary>
    /// <param name="item">
    /// The model element represented by this diagram item.
    /// </param>
    public ConcreteSysMLIfThenAction(T item)
        : base(item) { }

    /// <summary>Initializes a concrete SysML if-then action using the specified bounds.</summary>
    /// <param name="item">
    /// The model element represented by this diagram item.
    /// </param>
    /// <param name="bounds">
    /// The diagram-space bounds to assign to this item.
    /// </param>
    public ConcreteSysMLIfThenAction(T item, RectangleF bounds)
        : base(item, bounds) { }
    //?-----------------------------------------------------------------------------------------------------------------?//
}

/// <summary>
/// Concrete non-generic action that conditionally executes its body when the guard is true.
/// </summary>
public class ConcreteSysMLIfThenAction : ConcreteSysMLIfThenAction<SysMLIfThenAction> {

    /// <summary>
    /// The parameterless constructor calls the generic base's parameterless constructor implicitly,
    /// so the item starts empty.
    /// </summary>
    public ConcreteSysMLIfThenAction() { }

    public ConcreteSysMLIfThenAction(SysMLIfThenAction item)
        : base(item) { }

    /// <summary>
    /// The bounds are passed on unchanged and are taken to be in diagram space.
    /// </summary>
    public ConcreteSysMLIfThenAction(SysMLIfThenAction item, RectangleF bounds)
      : base(item, bounds) { }
    //?-----------------------------------------------------------------------------------------------------------------?//
    public override void LoadItemDetails(SimXmlReader reader, XElement elem) {
        // Only the base action's loading runs; the if-then action reads nothing of its own from
        // the element, so any new detail must be read here after this call and in the same order
        // it is written in SaveDetails.
        base.LoadItemDetails(reader, elem);
    }
    //?-----------------------------------------------------------------------------------------------------------------?//
    public override void SaveDetails(SimXmlWriter xw) {
        // Only the base action's details are written, which keeps the saved form readable by
        // LoadItemDetails; a detail added here must also be read back there.
        base.SaveDetails(xw);
    }
    //?-----------------------------------------------------------------------------------------------------------------?//
}
