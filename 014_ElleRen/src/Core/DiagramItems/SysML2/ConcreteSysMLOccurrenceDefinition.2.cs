/*
 * Abstract generic base for concrete SysML occurrence definition nodes; it adds no members and
 * passes each constructor's arguments unchanged to ConcreteSysMLDefinitionNode.
 */
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// T must be a reference type that implements IModelElement.
/// </summary>
public abstract class ConcreteSysMLOccurrenceDefinition<T> : ConcreteSysMLDefinitionNode<T> where T : class, IModelElement
{
	protected ConcreteSysMLOccurrenceDefinition()
	{
	}
	protected ConcreteSysMLOccurrenceDefinition(T item) : base(item)
	{
	}
	protected ConcreteSysMLOccurrenceDefinition(T item, RectangleF bounds) : base(item, bounds)
	{
	}
}
