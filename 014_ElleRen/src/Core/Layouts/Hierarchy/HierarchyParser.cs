using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Layouts.Hierarchy
{
	/// <summary>
	/// Reads a hierarchy from text: one node a line, a line's sub-nodes are the lines below it indented deeper
	/// (tabs, spaces or dashes, as the mind map's text writes a level); blank lines are skipped.
	/// </summary>
	public class HierarchyParser
	{
		/// <summary>
		/// Returns a root node without text whose sub-nodes are the least indented lines.
		/// </summary>
		public HierarchyNode ParseHierarchy(string text)
		{
			HierarchyNode root = new HierarchyNode(null);
			// Open nodes with the indentation of their line; the root stands below every line.
			List<KeyValuePair<int, HierarchyNode>> open = new List<KeyValuePair<int, HierarchyNode>>();
			open.Add(new KeyValuePair<int, HierarchyNode>(-1, root));

			foreach (string line in (text ?? string.Empty).Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
			{
				string name = line.TrimStart(' ', '\t', '-').Trim();
				if (name.Length == 0)
					continue;

				int indent = GetIndentation(line);
				while (open[open.Count - 1].Key >= indent)
					open.RemoveAt(open.Count - 1);

				HierarchyNode node = new HierarchyNode(name);
				open[open.Count - 1].Value.Add(node);
				open.Add(new KeyValuePair<int, HierarchyNode>(indent, node));
			}

			return root;
		}

		/// <summary>
		/// The hierarchy of the text, with branch labels: the n-th non-blank line of branchLabels labels
		/// the n-th branch, the one to the n-th node that has a parent box (in the order of the lines).
		/// </summary>
		public HierarchyNode ParseHierarchy(string text, string branchLabels)
		{
			HierarchyNode root = ParseHierarchy(text);
			List<string> labels = new List<string>();
			foreach (string line in (branchLabels ?? string.Empty).Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
			{
				if (line.Trim().Length > 0)
					labels.Add(line.Trim());
			}
			int index = 0;
			// The nodes of the first level hang from the root without text: no branch leads to them.
			foreach (HierarchyNode node in GetNodesInOrder(root).Where(x => x.Parent.Text != null))
			{
				if (index >= labels.Count)
					break;
				node.BranchLabel = labels[index++];
			}
			return root;
		}

		private static IEnumerable<HierarchyNode> GetNodesInOrder(HierarchyNode node)
		{
			foreach (HierarchyNode subNode in node.SubNodes)
			{
				yield return subNode;
				foreach (HierarchyNode descendant in GetNodesInOrder(subNode))
					yield return descendant;
			}
		}

		private static int GetIndentation(string line)
		{
			int indent = 0;
			foreach (char c in line)
			{
				if (c == '\t')
					indent += 4;
				else if (c == ' ' || c == '-')
					indent++;
				else
					break;
			}
			return indent;
		}
	}
}
