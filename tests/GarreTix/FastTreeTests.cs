/*
 * Checks how FastTree turns a chain of nodes built with AddNode into visible rows. New nodes start
 * collapsed, and Expand, ExpandAll and CollapseAll change which rows VisibleNodes lists. Selecting
 * a node deep inside a collapsed branch is expected to open its parents, so the node becomes a
 * visible row.
 */
using GarreTix.Controls.FastTree;
using Xunit;

namespace Tests.GarreTixTests
{
    public class FastTreeTests
    {
        [Fact]
        public void ExpandingAndCollapsingChangesTheVisibleRows()
        {
            using var tree = new FastTree { Size = new Size(200, 400) };
            var project = tree.AddNode(new FastTreeNode("Project"));
            var model = project.AddNode(new FastTreeNode("Model"));
            model.AddNode(new FastTreeNode("Class"));

            // Project, Model and Class form a chain, but nothing is expanded yet, so only the
            // top-level node is a row.
            Assert.Equal(new[] { "Project" }, tree.VisibleNodes.Select(n => n.Text));

            // Only Project opens here, so Model appears while Class stays hidden under the
            // collapsed Model.
            tree.Expand(1, false);
            Assert.Equal(new[] { "Project", "Model" }, tree.VisibleNodes.Select(n => n.Text));

            tree.ExpandAll();
            Assert.Equal(3, tree.VisibleNodes.Count);

            tree.CollapseAll();
            Assert.Single(tree.VisibleNodes);
        }

        [Fact]
        public void SelectingANodeInsideACollapsedBranchExpandsItsParents()
        {
            using var tree = new FastTree { Size = new Size(200, 400) };
            var leaf = tree.AddNode(new FastTreeNode("Project")).AddNode(new FastTreeNode("Model")).AddNode(new FastTreeNode("Class", "tag"));

            // FindNodes reaches the leaf through collapsed parents; SelectNode with true is then
            // expected to open Project and Model so the leaf shows.
            tree.SelectNode(tree.FindNodes(n => (string)n.Tag == "tag").Single(), true);

            Assert.Same(leaf, tree.SelectedNode);
            Assert.Contains(leaf, tree.VisibleNodes);
        }
    }
}
