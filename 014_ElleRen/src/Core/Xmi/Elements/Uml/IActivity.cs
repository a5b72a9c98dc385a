namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Defines a behavior that holds an activity's edges, groups, nodes, partitions, structured nodes
/// and variables as lists. It also has read-only and single-execution flags.
/// </summary>
public interface IActivity : IBehavior
{
	List<IActivityEdge> Edge { get; set; }
	List<IActivityGroup> Group { get; set; }
	bool IsReadOnly { get; set; }
	bool IsSingleExecution { get; set; }
	List<IActivityNode> Node { get; set; }
	List<IActivityPartition> Partition { get; set; }
	List<IStructuredActivityNode> StructuredNode { get; set; }
	List<IVariable> Variable { get; set; }	
}
