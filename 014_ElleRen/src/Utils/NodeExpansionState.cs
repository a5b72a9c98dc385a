/*
 * Pairs an identifier object with an expanded flag; both can be changed after construction.
 */
namespace ElleRen.Utils
{
	public class NodeExpansionState
	{
		private object id;
		private bool isExpanded;
		
		public object Id
		{
			get { return id; }
			set { id = value; }
		}
		
		public bool IsExpanded
		{
			get { return isExpanded; }
			set { isExpanded = value; }
		}
		
		public NodeExpansionState(object id, bool isExpanded)
		{
			this.id = id;
			this.isExpanded = isExpanded;
		}
	}
}
