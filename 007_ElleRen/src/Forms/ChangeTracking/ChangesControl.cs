/*
 * Builds a tree of one item's tracked changes. The root node holds the item's name and change
 * state, and below it are the comparer's details that differ from the previous state, nested as
 * the comparison nests them. Setting ChangeItem or ChangeElement rebuilds the tree at once, and
 * UpdateChanges can be called again to refresh it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Comparison;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ChangeTracking
{
    /// <summary>
    /// The tracked changes of one item (an element, a diagram, a folder): its change state and what
    /// differs from its previous state, as the item's comparer with that state finds it.
    /// </summary>
    public class ChangesControl : UserControl, ILocalizable
    {
        private readonly TreeView changesTree = new TreeView { Name = "changesTree", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, HideSelection = false };
        private IChangeTrackingPrincipal changeItem;

        public ChangesControl()
        {
            Controls.Add(changesTree);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement ChangeElement
        {
            // Gives null when the item is not an IModelElement.
            get { return changeItem as IModelElement; }
            set { ChangeItem = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IChangeTrackingPrincipal ChangeItem
        {
            get { return changeItem; }
            set
            {
                changeItem = value;
                UpdateChanges();
            }
        }

        public string LocalizedFormName
        {
            get { return nameof(ChangesControl); }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // Without a localizer instance nothing is localized and null is returned.
            if (Localizer.Instance == null)
                return null;
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public void UpdateChanges()
        {
            // BeginUpdate and EndUpdate keep the tree from repainting while its nodes are cleared
            // and refilled.
            changesTree.BeginUpdate();
            changesTree.Nodes.Clear();
            if (changeItem != null)
            {
                // An item that is not an INamedItem gets a root text with only its state in
                // parentheses.
                var root = changesTree.Nodes.Add((changeItem as INamedItem)?.Name + " (" + changeItem.ChangeTrackingState + ")");
                // With no previous state, or no comparer, no comparison runs and the root has no
                // children.
                ComparisonResult result = changeItem.PreviousState != null
                    ? changeItem.GetComparerWithPreviousState()?.Compare()
                    : null;
                if (result != null)
                    AddDetails(root.Nodes, result.Details);
                root.ExpandAll();
            }
            changesTree.EndUpdate();
        }

        private static void AddDetails(TreeNodeCollection nodes, System.Collections.Generic.IEnumerable<ComparedItem> details)
        {
            foreach (ComparedItem detail in details)
            {
                // An identical item is skipped together with all of its nested details.
                if (detail.Result == ComparisonResultType.Identical)
                    continue;
                // A changed property shows its value in the previous state (right) and now (left).
                string values = detail.Type == ComparedItemType.Property && detail.Content is string now
                    ? ": " + detail.OtherContent + " -> " + now
                    : "";
                // For a string property whose previous content was Old and whose current content
                // is New, this gives "Name: Old -> New" followed by the result type in
                // parentheses; other items show only their name and result.
                var node = nodes.Add(detail.Name + values + " (" + detail.Result + ")");
                // The node's Tag keeps the compared item.
                node.Tag = detail;
                // Recursion places the item's nested details under its own node, to any depth.
                AddDetails(node.Nodes, detail.Details);
            }
        }
    }
}
