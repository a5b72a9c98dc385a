/*
 * Gives SysML state usages and state definitions their diagram classes. State usages derive,
 * through a generic intermediate, from the SysML action class, so they share its layout and
 * drawing. State definitions derive from the definition-node class instead. Each constructor only
 * forwards its item and bounds to the base.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Generic layer between action and state usage with no members of its own; a state-specific
/// behaviour for every state type would go here.
/// </summary>
public abstract class ConcreteSysMLState<T> : ConcreteSysMLAction<T> where T : class, IModelElement
{
    protected ConcreteSysMLState()
    {
    }

    protected ConcreteSysMLState(T item) : base(item)
    {
    }

    protected ConcreteSysMLState(T item, RectangleF bounds) : base(item, bounds)
    {
    }
}

public class ConcreteSysMLStateUsage : ConcreteSysMLState<SysMLStateUsage>
{
    public ConcreteSysMLStateUsage()
    {
    }

    public ConcreteSysMLStateUsage(SysMLStateUsage item) : base(item)
    {
    }

    public ConcreteSysMLStateUsage(SysMLStateUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}

public class ConcreteSysMLStateDefinition : ConcreteSysMLDefinitionNode<SysMLStateDefinition>
{
    public ConcreteSysMLStateDefinition()
    {
    }

    public ConcreteSysMLStateDefinition(SysMLStateDefinition item) : base(item)
    {
    }

    public ConcreteSysMLStateDefinition(SysMLStateDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
