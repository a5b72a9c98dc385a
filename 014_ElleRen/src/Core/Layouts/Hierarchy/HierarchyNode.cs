using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.Layouts.Hierarchy
{
	/// <summary>
	/// One node of a hierarchy read from indented text: its text, the item it stands for and its sub-nodes.
	/// </summary>
	public class HierarchyNode
	{
		public HierarchyNode(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		/// <summary>
		/// The item (a diagram element, for instance) this node stands for; null for parsed nodes.
		/// </summary>
		public object Tag { get; set; }

		/// <summary>
		/// The size of the box this node stands for; null where none is known.
		/// </summary>
		public float? Width { get; set; }

		public float? Height { get; set; }

		public HierarchyNode Parent { get; private set; }

		public List<HierarchyNode> SubNodes { get; } = new List<HierarchyNode>();

		public void Add(HierarchyNode node)
		{
			node.Parent = this;
			SubNodes.Add(node);
		}

		/// <summary>
		/// The label of the branch (the connector) that leads to this node from its parent; null for none.
		/// </summary>
		public string BranchLabel { get; set; }

		/// <summary>
		/// Where a layout placed the node's box.
		/// </summary>
		public RectangleF Bounds { get; set; }
	}
}
