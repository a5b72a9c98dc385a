using System;
using System.Linq;
using System.Drawing;

namespace ElleRen.Core.Layouts.Hierarchy
{
	/// <summary>
	/// Places the boxes of a hierarchy as a tree: each level a row (or column) further from the
	/// start, a parent centred over its sub-nodes. From PerpendicularBranchFromLevel on (0: never),
	/// the sub-nodes of a level are listed one after another along the level direction instead,
	/// shifted aside by PerpendicularBranchOffset. A root without text only holds the first level.
	/// </summary>
	public class HierarchyLayoutBuilder
	{
		public float DefaultWidth { get; set; } = 120;

		public float DefaultHeight { get; set; } = 40;

		public float LevelOffset { get; set; } = 40;

		public float SiblingOffset { get; set; } = 20;

		public int PerpendicularBranchFromLevel { get; set; }

		public float PerpendicularBranchOffset { get; set; } = 20;

		// True while the levels run along X (left to right, right to left).
		private bool horizontal;

		public void LayoutHierarchyTopToBottom(HierarchyNode root, float x, float y)
		{
			Layout(root, false, (cross, main, size) => new RectangleF(x + cross, y + main, size.Width, size.Height));
		}

		public void LayoutHierarchyBottomToTop(HierarchyNode root, float x, float y)
		{
			Layout(root, false, (cross, main, size) => new RectangleF(x + cross, y - main - size.Height, size.Width, size.Height));
		}

		public void LayoutHierarchyLeftToRight(HierarchyNode root, float x, float y)
		{
			Layout(root, true, (cross, main, size) => new RectangleF(x + main, y + cross, size.Width, size.Height));
		}

		public void LayoutHierarchyRightToLeft(HierarchyNode root, float x, float y)
		{
			Layout(root, true, (cross, main, size) => new RectangleF(x - main - size.Width, y + cross, size.Width, size.Height));
		}

		private void Layout(HierarchyNode root, bool levelsAlongX, Func<float, float, SizeF, RectangleF> place)
		{
			horizontal = levelsAlongX;
			if (root.Text != null)
			{
				Place(root, 0, 0, 0, place);
				return;
			}
			float cross = 0;
			foreach (HierarchyNode node in root.SubNodes)
			{
				Place(node, 0, cross, 0, place);
				cross += CrossExtent(node, 0) + SiblingOffset;
			}
		}

		private SizeF GetSize(HierarchyNode node)
		{
			return new SizeF(node.Width ?? DefaultWidth, node.Height ?? DefaultHeight);
		}

		// The size across the levels and along them.
		private float CrossSize(HierarchyNode node) => horizontal ? GetSize(node).Height : GetSize(node).Width;

		private float MainSize(HierarchyNode node) => horizontal ? GetSize(node).Width : GetSize(node).Height;

		// True when the sub-nodes of a node at the level are listed one after another.
		private bool IsPerpendicular(int level) => PerpendicularBranchFromLevel > 0 && level + 1 >= PerpendicularBranchFromLevel;

		private float CrossExtent(HierarchyNode node, int level)
		{
			if (node.SubNodes.Count == 0)
				return CrossSize(node);
			if (IsPerpendicular(level))
				return Math.Max(CrossSize(node), PerpendicularBranchOffset + node.SubNodes.Max(x => CrossExtent(x, level + 1)));
			float children = node.SubNodes.Sum(x => CrossExtent(x, level + 1)) + SiblingOffset * (node.SubNodes.Count - 1);
			return Math.Max(CrossSize(node), children);
		}

		// Used for listed sub-nodes only: the node and everything listed below it.
		private float MainExtent(HierarchyNode node, int level)
		{
			return MainSize(node) + node.SubNodes.Sum(x => SiblingOffset + MainExtent(x, level + 1));
		}

		private void Place(HierarchyNode node, int level, float crossStart, float mainStart, Func<float, float, SizeF, RectangleF> place)
		{
			if (IsPerpendicular(level))
			{
				node.Bounds = place(crossStart, mainStart, GetSize(node));
				float main = mainStart + MainSize(node);
				foreach (HierarchyNode subNode in node.SubNodes)
				{
					main += SiblingOffset;
					Place(subNode, level + 1, crossStart + PerpendicularBranchOffset, main, place);
					main += MainExtent(subNode, level + 1);
				}
				return;
			}

			float extent = CrossExtent(node, level);
			node.Bounds = place(crossStart + (extent - CrossSize(node)) / 2, mainStart, GetSize(node));
			float children = node.SubNodes.Sum(x => CrossExtent(x, level + 1)) + SiblingOffset * Math.Max(0, node.SubNodes.Count - 1);
			float cross = crossStart + (extent - children) / 2;
			foreach (HierarchyNode subNode in node.SubNodes)
			{
				Place(subNode, level + 1, cross, mainStart + MainSize(node) + LevelOffset, place);
				cross += CrossExtent(subNode, level + 1) + SiblingOffset;
			}
		}
	}
}
