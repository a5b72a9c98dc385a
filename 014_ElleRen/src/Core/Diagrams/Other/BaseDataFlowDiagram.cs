/*
 * Base for data flow diagrams that nest inside one another, where a diagram can be owned by a
 * model element that itself sits on another data flow diagram. Both methods walk up that chain of
 * owners recursively, one to count the depth and one to build a dotted ID.
 */
using GarreTix.Common.Cloning;
using ElleRen.Core.Projecting;
using ElleRen.Synchro.Synchronization.Remote.Protocol.Operations;

namespace ElleRen.Core.Diagrams.Other;

public abstract class BaseDataFlowDiagram : Diagram
{
    protected BaseDataFlowDiagram()
    {
    }

    protected BaseDataFlowDiagram(IDiagramOwner owner) : base(owner)
    {
    }

    protected BaseDataFlowDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
    }

    public int GetDfdLevel()
    {
        // A diagram whose owner is not such an element is level 0. A diagram owned by an element
        // on it is level 1, and the next one down is level 2.
        if (this.Owner is ModelElementBase owner && owner.ObjectOwner is BaseDataFlowDiagram diagram)
        {
            return diagram.GetDfdLevel() + 1;
        }
        return 0;
    }

    public string GetParentID()
    {
        if (this.Owner is ModelElementBase owner)
        {
            // The ID is built from the outermost level inward. If an element "1" owns a child
            // diagram, that child gets "1". An element "3" on that child owning a grandchild
            // diagram gives the grandchild "1.3".
            string str = owner.CustomID;
            if (owner.ObjectOwner is BaseDataFlowDiagram diagram)
            {
                string parentID = diagram.GetParentID();
                if (!string.IsNullOrEmpty(parentID))
                {
                    str = parentID + "." + str;
                }
            }
            return str;
        }
        // A diagram not owned by a model element has an empty parent ID, so its children get no
        // leading dot.
        return "";
    }
}
