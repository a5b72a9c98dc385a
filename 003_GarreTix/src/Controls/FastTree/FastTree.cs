/*
 * Keeps a hidden root node and flattens its shown nodes into the rows list, which painting,
 * hit-testing, scrolling and keyboard navigation all index. The scroll bar's Value is the index of
 * the top row. UpdateContent rebuilds rows from expansion, Visible and the search text. Calls
 * wrapped in BeginUpdate and EndUpdate, and structure notifications from nodes, rebuild rows only
 * once the outermost update ends. Mouse, keyboard and edit handlers change the shared selection
 * list and raise events whose Cancel flag can undo or skip the default action.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Common.Lists;

namespace GarreTix.Controls.FastTree;

/// <summary>
/// An owner-drawn tree: one row per visible node, indented by LevelOffset per level, with an
/// expander, an optional check box, an icon and the text. It keeps a selection (one node, or
/// several with AllowMultipleNodesSelection), filters by the search box, edits labels in place and
/// reports clicks, selection, checks, expansion and drags through its events.
/// </summary>
public class FastTree : UserControl
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void NodeClickEventHandler(object sender, NodeClickEventArgs e);
    public delegate void NodeLabelEditEventHandler(object sender, NodeLabelEditEventArgs e);
    public delegate void NodeDragHandler(object sender, NodeDragEventArgs e);
    public delegate void NodesDragHandler(object sender, NodesDragEventArgs e);
    public delegate void CustomDrawNodeEventHandler(object sender, CustomDrawNodeEventArgs e);

    public event NodeEventHandler AfterSelect;
    public event NodeEventHandler AfterCheck;
    public event NodeEventHandler BeforeExpandChanged;
    public event NodeClickEventHandler NodeClick;
    public event NodeClickEventHandler NodeDoubleClick;
    public event NodeLabelEditEventHandler BeforeLabelEdit;
    public event NodeLabelEditEventHandler AfterLabelEdit;
    public event NodeDragHandler NodeDrag;
    public event NodesDragHandler NodesDrag;
    public delegate void NodeDropEventHandler(object sender, NodeDropEventArgs e);
    /// <summary>Dragged data was dropped on the tree: before, inside or after the node under the pointer.</summary>
    public event NodeDropEventHandler NodeDrop;
    public event CustomDrawNodeEventHandler CustomDrawNode;

    /// <summary>
    /// The hidden parent of the top-level nodes. AddRows starts from its children, so the root
    /// itself is never a row.
    /// </summary>
    private readonly FastTreeNode root;
    private readonly List<FastTreeNode> selectedNodes = new();
    private readonly VScrollBar scrollBar = new() { Dock = DockStyle.Right, Visible = false };
    private readonly TextBox searchBox = new() { Dock = DockStyle.Top, Visible = false };
    private TextBox editBox;
    private FastTreeNode editedNode;
    /// <summary>
    /// The flat list of shown nodes, rebuilt by UpdateContent. A node's index here is its row
    /// position, with the scroll bar's Value counted as row 0 on screen.
    /// </summary>
    private List<FastTreeNode> rows = new();
    /// <summary>
    /// The nesting depth of BeginUpdate calls. While it is above zero, NotifyStructureChanged does
    /// not rebuild rows.
    /// </summary>
    private int updateCount;
    /// <summary>
    /// Set on mouse down. A drag starts only once the pointer has moved far enough from this point
    /// while pressedNode is still set.
    /// </summary>
    private Point dragStart;
    private FastTreeNode pressedNode;

    public FastTree()
    {
        root = new FastTreeNode { Tree = this, IsRoot = true };
        root.IsExpanded = true;
        DoubleBuffered = true;
        BackColor = SystemColors.Window;
        Controls.Add(scrollBar);
        Controls.Add(searchBox);
        // Scrolling only changes which rows are painted, so a repaint is enough.
        scrollBar.ValueChanged += (s, e) => Invalidate();
        // Each change of the search text refilters the rows.
        searchBox.TextChanged += (s, e) => UpdateContent();
    }

    #region Settings
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IImageList ImageList { get; set; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Image DefaultNodeIcon { get; set; }
    public bool ShowCheckboxes { get; set; }
    public bool AllowRename { get; set; } = true;
    public bool AllowDragNode { get; set; } = true;
    public bool AllowMultipleNodesSelection { get; set; }
    public bool CheckAlsoNestedNodes { get; set; } = true;
    public bool ShowHorizontalScrollbar { get; set; }
    public int ItemHeight { get; set; } = 20;
    public int LevelOffset { get; set; } = 16;
    public TreeDensity Density { get; set; } = TreeDensity.Normal;

    public bool ShowSearchBox
    {
        get => searchBox.Visible;
        set => searchBox.Visible = value;
    }
    #endregion

    #region State
    [Browsable(false)]
    public FastTreeNode Root => root;

    [Browsable(false)]
    public IReadOnlyList<FastTreeNode> Nodes => root.Nodes;

    /// <summary>True while the tree itself changes the selection.</summary>
    [Browsable(false)]
    public bool Selecting { get; private set; }

    /// <summary>True while a mouse click is being handled.</summary>
    [Browsable(false)]
    public bool Clicking { get; private set; }

    [Browsable(false)]
    public IReadOnlyList<FastTreeNode> SelectedNodes => selectedNodes;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FastTreeNode SelectedNode
    {
        get => selectedNodes.FirstOrDefault();
        // Setting this replaces the whole selection, does not scroll, and raises AfterSelect.
        set => SelectNode(value, false);
    }

    /// <summary>The visible rows, top to bottom.</summary>
    [Browsable(false)]
    public IReadOnlyList<FastTreeNode> VisibleNodes => rows;
    #endregion

    #region Nodes
    public FastTreeNode AddNode(FastTreeNode node) => root.AddNode(node);

    public void AddNodes(IEnumerable<FastTreeNode> nodes)
    {
        // While updateCount is raised, NotifyStructureChanged skips rebuilding, so EndUpdate
        // rebuilds the rows once after all the additions.
        BeginUpdate();
        foreach (var node in nodes)
            root.AddNode(node);
        EndUpdate();
    }

    /// <summary>
    /// A node without a Parent is removed through the root.
    /// </summary>
    public void RemoveNode(FastTreeNode node) => (node.Parent ?? root).RemoveNode(node);

    public void RemoveSelectedNode()
    {
        if (SelectedNode != null)
            RemoveNode(SelectedNode);
    }

    public void Clear()
    {
        selectedNodes.Clear();
        root.Clear();
    }

    public List<FastTreeNode> GetAllNodes() => root.GetAllSubNodes().ToList();

    public IEnumerable<FastTreeNode> FindNodes(Func<FastTreeNode, bool> predicate) => root.GetAllSubNodes().Where(predicate);

    public IEnumerable<FastTreeNode> GetCheckedNodes() => root.GetAllSubNodes().Where(n => n.IsChecked);
    #endregion

    #region Selection
    /// <summary>
    /// Replaces the selection with one node, or with none when the node is null. Selecting stays
    /// true while AfterSelect runs, so handlers can tell this change came from the tree. Ancestors
    /// are expanded before scrolling because ExpandToSelected's EndUpdate rebuilds rows, and
    /// ScrollToSelected can only find a node that is in rows.
    /// </summary>
    public void SelectNode(FastTreeNode node, bool scrollTo)
    {
        Selecting = true;
        try
        {
            selectedNodes.Clear();
            if (node != null)
                selectedNodes.Add(node);
            if (scrollTo && node != null)
            {
                ExpandToSelected();
                ScrollToSelected();
            }
            Invalidate();
            AfterSelect?.Invoke(this, new NodeEventArgs(node));
        }
        finally
        {
            Selecting = false;
        }
    }

    public void SelectNodes(Func<FastTreeNode, bool> predicate)
    {
        selectedNodes.Clear();
        // The search covers all nodes, including those in collapsed branches or filtered out.
        // Without multiple selection, only the first match is kept.
        selectedNodes.AddRange(AllowMultipleNodesSelection ? FindNodes(predicate) : FindNodes(predicate).Take(1));
        Invalidate();
        AfterSelect?.Invoke(this, new NodeEventArgs(SelectedNode));
    }

    /// <summary>Selects every shown node (only the first one unless multiple selection is allowed).</summary>
    public void SelectAll() => SelectNodes(node => true);

    public void ClearSelection()
    {
        selectedNodes.Clear();
        Invalidate();
    }

    public void InvertSelection()
    {
        // Works only among the current rows. Selected nodes that are not shown drop out of the
        // selection, and no AfterSelect is raised.
        var inverted = rows.Where(n => !selectedNodes.Contains(n)).ToList();
        selectedNodes.Clear();
        selectedNodes.AddRange(AllowMultipleNodesSelection ? inverted : inverted.Take(1));
        Invalidate();
    }

    /// <summary>Moves the selected node one place up among its siblings.</summary>
    public void MoveUpSelected() => MoveSelected(-1);

    public void MoveDownSelected() => MoveSelected(1);

    /// <summary>
    /// Traced with siblings [A,B,C,D] and C selected. A step of +1 gives index 3. Removing C leaves
    /// [A,B,D], and inserting at 3 gives [A,B,D,C]. A step of -1 gives index 1, which yields
    /// [A,C,B,D]. The bounds check uses the count before removal, so D with +1 (index 4) stays
    /// where it is.
    /// </summary>
    private void MoveSelected(int step)
    {
        var node = SelectedNode;
        var parent = node?.Parent;
        if (parent == null)
            return;
        int index = parent.Nodes.ToList().IndexOf(node) + step;
        if (index < 0 || index >= parent.Nodes.Count)
            return;
        parent.RemoveNode(node);
        parent.InsertNode(index, node);
        // NotifyNodeRemoved takes a removed node out of the selection, so the node is added back
        // here.
        selectedNodes.Add(node);
        Invalidate();
    }
    #endregion

    #region Checks
    /// <summary>Checks the nodes whose tag the delegate accepts and unchecks the others.</summary>
    public void Check(NodeEvaluationDelegate evaluate) => SetChecks(root.GetAllSubNodes(), n => evaluate(n.Tag));

    public void CheckByTags(object[] tags) => SetChecks(root.GetAllSubNodes(), n => tags.Contains(n.Tag));

    public void CheckAll() => SetChecks(root.GetAllSubNodes(), n => true);

    public void UncheckAll() => SetChecks(root.GetAllSubNodes(), n => false);

    public void InvertChecked() => SetChecks(root.GetAllSubNodes(), n => !n.IsChecked);

    public void CheckAllVisible() => SetChecks(rows, n => true);

    public void UncheckAllVisible() => SetChecks(rows, n => false);

    public void InvertCheckedVisible() => SetChecks(rows, n => !n.IsChecked);

    /// <summary>
    /// All new values are computed before any node changes, so a predicate that reads IsChecked, as
    /// in InvertChecked, sees the original states. CheckAlsoNestedNodes is off during the loop and
    /// restored afterwards. AfterCheck is not raised.
    /// </summary>
    private void SetChecks(IEnumerable<FastTreeNode> nodes, Func<FastTreeNode, bool> value)
    {
        var list = nodes.ToList();
        var values = list.Select(value).ToList();
        bool nested = CheckAlsoNestedNodes;
        CheckAlsoNestedNodes = false;
        for (int i = 0; i < list.Count; i++)
            list[i].IsChecked = values[i];
        CheckAlsoNestedNodes = nested;
        Invalidate();
    }

    /// <summary>
    /// The check is flipped first and then reported. An AfterCheck handler that sets Cancel flips
    /// it back.
    /// </summary>
    private void ToggleCheck(FastTreeNode node)
    {
        node.IsChecked = !node.IsChecked;
        var args = new NodeEventArgs(node);
        AfterCheck?.Invoke(this, args);
        if (args.Cancel)
            node.IsChecked = !node.IsChecked;
        Invalidate();
    }
    #endregion

    #region Expansion
    /// <summary>Expands the nodes above the given level; with collapseOthers, collapses the deeper ones.</summary>
    public void Expand(int level, bool collapseOthers)
    {
        // Level 2, for example, expands the nodes whose Level is 0 or 1. With collapseOthers,
        // every deeper node is collapsed as well.
        BeginUpdate();
        foreach (var node in root.GetAllSubNodes())
        {
            if (node.Level < level)
                node.IsExpanded = true;
            else if (collapseOthers)
                node.IsExpanded = false;
        }
        EndUpdate();
    }

    /// <summary>Expands the node.</summary>
    public void Expand(FastTreeNode node)
    {
        BeginUpdate();
        node.IsExpanded = true;
        EndUpdate();
    }

    /// <summary>
    /// Every node is set, to expanded or to collapsed, by the predicate's answer.
    /// </summary>
    public void Expand(Func<FastTreeNode, bool> predicate)
    {
        BeginUpdate();
        foreach (var node in root.GetAllSubNodes())
            node.IsExpanded = predicate(node);
        EndUpdate();
    }

    public void ExpandAll(bool refresh = true, bool scrollToSelected = false)
    {
        BeginUpdate();
        foreach (var node in root.GetAllSubNodes())
            node.IsExpanded = true;
        EndUpdate();
        if (scrollToSelected)
            ScrollToSelected();
    }

    public void CollapseAll(bool refresh = true)
    {
        BeginUpdate();
        foreach (var node in root.GetAllSubNodes())
            node.IsExpanded = false;
        EndUpdate();
    }

    public void ExpandToSelected()
    {
        BeginUpdate();
        // Walks up from the selected node's parent and stops at the hidden root. The selected node
        // itself is not expanded.
        for (var parent = SelectedNode?.Parent; parent != null && parent != root; parent = parent.Parent)
            parent.IsExpanded = true;
        EndUpdate();
    }

    /// <summary>
    /// Scrolls only when the selected row is out of view. For example, with 10 rows in view, Value
    /// 0 and the selected row at 15, Value becomes 6, so row 15 is the last one shown. Nothing
    /// happens when the selection is not among the rows.
    /// </summary>
    public void ScrollToSelected()
    {
        int index = rows.IndexOf(SelectedNode);
        if (index < 0)
            return;
        int visibleRows = Math.Max(1, ListHeight / ItemHeight);
        if (index < scrollBar.Value)
            scrollBar.Value = index;
        else if (index >= scrollBar.Value + visibleRows)
            scrollBar.Value = Math.Min(scrollBar.Maximum, index - visibleRows + 1);
    }

    /// <summary>
    /// Returns false when a BeforeExpandChanged handler sets Cancel.
    /// </summary>
    internal bool NotifyBeforeExpandChanged(FastTreeNode node)
    {
        var args = new NodeEventArgs(node);
        BeforeExpandChanged?.Invoke(this, args);
        return !args.Cancel;
    }
    #endregion

    #region State
    /// <summary>
    /// Each node is keyed by its Tag, or by its Text when Tag is null, or by the node itself. A
    /// node keyed by itself can only be matched again by the same node object.
    /// </summary>
    public FastTreeSavedState SaveState()
    {
        var state = new FastTreeSavedState { ScrollOffset = scrollBar.Value };
        foreach (var node in root.GetAllSubNodes())
        {
            if (node.IsExpanded)
                state.ExpandedKeys.Add(KeyOf(node));
        }
        foreach (var node in selectedNodes)
            state.SelectedKeys.Add(KeyOf(node));
        return state;
    }

    /// <summary>
    /// Every node's expansion is set from the saved keys, so a node missing from them is collapsed.
    /// Nodes sharing a key with a saved one are restored alike. Without scrollToSelected, the saved
    /// offset is clamped to the new Maximum.
    /// </summary>
    public void RestoreState(FastTreeSavedState state, bool scrollToSelected)
    {
        BeginUpdate();
        foreach (var node in root.GetAllSubNodes())
            node.IsExpanded = state.ExpandedKeys.Contains(KeyOf(node));
        selectedNodes.Clear();
        selectedNodes.AddRange(root.GetAllSubNodes().Where(n => state.SelectedKeys.Contains(KeyOf(n))));
        EndUpdate();
        if (scrollToSelected)
            ScrollToSelected();
        else
            scrollBar.Value = Math.Min(scrollBar.Maximum, state.ScrollOffset);
    }

    private static object KeyOf(FastTreeNode node) => node.Tag ?? node.Text ?? (object)node;
    #endregion

    #region Layout
    public void BeginUpdate() => updateCount++;

    public void EndUpdate()
    {
        // Clamped at zero, so an extra EndUpdate cannot make the count negative. Only the call
        // that ends the outermost update rebuilds the rows.
        updateCount = Math.Max(0, updateCount - 1);
        if (updateCount == 0)
            UpdateContent();
    }

    /// <summary>Recomputes the visible rows from the nodes, their expansion and the search text.</summary>
    public void UpdateContent()
    {
        // A hidden search box filters nothing, even if it still holds text.
        var filter = searchBox.Visible ? searchBox.Text : "";
        var list = new List<FastTreeNode>();
        AddRows(root, filter, list);
        rows = list;
        // Drops selected nodes whose Tree is no longer this control.
        selectedNodes.RemoveAll(n => n.Tree != this);
        int visibleRows = Math.Max(1, ListHeight / ItemHeight);
        // Maximum is the index of the last row, so Value can put any row on top.
        scrollBar.Maximum = Math.Max(0, rows.Count - 1);
        scrollBar.LargeChange = visibleRows;
        // The scroll bar shows only when the rows exceed the count that fits. For example, a
        // 200-pixel list with ItemHeight 20 fits 10 rows.
        scrollBar.Visible = rows.Count > visibleRows;
        Invalidate();
    }

    public void RefreshTree(bool keepScrollPosition = false)
    {
        int offset = scrollBar.Value;
        UpdateContent();
        if (keepScrollPosition)
            scrollBar.Value = Math.Min(scrollBar.Maximum, offset);
    }

    /// <summary>
    /// Returns whether it added any node under parent. Without a filter, it adds nodes depth first
    /// and descends only into expanded ones. With a filter, it descends into every node whatever
    /// its expansion, so a collapsed parent shows together with its matching descendants. In both
    /// cases, a node that is not Visible hides its whole branch.
    /// </summary>
    private static bool AddRows(FastTreeNode parent, string filter, List<FastTreeNode> list)
    {
        bool any = false;
        foreach (var node in parent.Nodes.Where(n => n.Visible))
        {
            if (filter.Length == 0)
            {
                list.Add(node);
                if (node.IsExpanded)
                    AddRows(node, filter, list);
                any = true;
                continue;
            }
            // While searching, a node shows when it or one of its sub-nodes matches.
            var below = new List<FastTreeNode>();
            bool childMatches = AddRows(node, filter, below);
            if (childMatches || (node.Text ?? "").IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                list.Add(node);
                list.AddRange(below);
                any = true;
            }
        }
        return any;
    }

    internal void NotifyStructureChanged()
    {
        // Rebuilds right away unless an update is in progress, in which case the final EndUpdate
        // rebuilds.
        if (updateCount == 0)
            UpdateContent();
    }

    /// <summary>
    /// The removed node and all of its descendants leave the selection before the rows are rebuilt.
    /// </summary>
    internal void NotifyNodeRemoved(FastTreeNode node)
    {
        selectedNodes.Remove(node);
        foreach (var sub in node.GetAllSubNodes())
            selectedNodes.Remove(sub);
        NotifyStructureChanged();
    }

    /// <summary>The rows start below the controls docked at the top: the search box and any toolbar the owner adds.</summary>
    private int ListTop => Controls.Cast<Control>().Where(x => x.Visible && x.Dock == DockStyle.Top).Select(x => x.Bottom).DefaultIfEmpty(0).Max();

    private int ListHeight => ClientSize.Height - ListTop;

    public FastTreeNode GetNodeAt(Point point)
    {
        if (point.Y < ListTop)
            return null;
        // For example, with ListTop 23, ItemHeight 20 and Value 5, Y = 65 gives 5 + 42 / 20 = row
        // 7. Points past the last row return null.
        int index = scrollBar.Value + (point.Y - ListTop) / ItemHeight;
        return index >= 0 && index < rows.Count ? rows[index] : null;
    }

    /// <summary>
    /// Rows above the scroll offset get negative Y. The width excludes the scroll bar while it
    /// shows.
    /// </summary>
    private Rectangle GetRowBounds(int rowIndex) => new(0, ListTop + (rowIndex - scrollBar.Value) * ItemHeight, ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0), ItemHeight);

    /// <summary>
    /// A 9-by-9 box, indented by Level × LevelOffset and centred vertically in the row.
    /// </summary>
    private Rectangle GetExpanderBounds(FastTreeNode node, Rectangle row) => new(row.X + node.Level * LevelOffset + 2, row.Y + (row.Height - 9) / 2, 9, 9);

    private Rectangle GetCheckBoxBounds(FastTreeNode node, Rectangle row) => new(GetExpanderBounds(node, row).Right + 4, row.Y + (row.Height - 13) / 2, 13, 13);

    private Rectangle GetTextBounds(FastTreeNode node, Rectangle row)
    {
        // Text starts 4 pixels past the check box, or past the expander when check boxes are off.
        // A node with an icon gains 20 more pixels: 16 for the icon and a gap.
        int x = (ShowCheckboxes ? GetCheckBoxBounds(node, row).Right : GetExpanderBounds(node, row).Right) + 4;
        if (GetIcon(node) != null)
            x += 20;
        return new Rectangle(x, row.Y, Math.Max(0, row.Right - x), row.Height);
    }

    /// <summary>
    /// The order tried is the node's Image, then SelectedImageKey while the node is selected, then
    /// ImageKey, then AlternativeImageKey, and last DefaultNodeIcon. Listed images are fetched at
    /// 16×16 and 96 DPI.
    /// </summary>
    private Image GetIcon(FastTreeNode node)
    {
        if (node.Image != null)
            return node.Image;
        var key = selectedNodes.Contains(node) && node.SelectedImageKey != null ? node.SelectedImageKey : node.ImageKey;
        if (key != null && ImageList != null && ImageList.ContainsImage(key))
            return ImageList.GetImage(key, new Size(16, 16), 96);
        if (node.AlternativeImageKey != null && ImageList != null && ImageList.ContainsImage(node.AlternativeImageKey))
            return ImageList.GetImage(node.AlternativeImageKey, new Size(16, 16), 96);
        return DefaultNodeIcon;
    }
    #endregion

    #region Painting
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        // The extra row paints a row that is only partly in view at the bottom.
        int visibleRows = ListHeight / ItemHeight + 1;
        for (int i = scrollBar.Value; i < rows.Count && i < scrollBar.Value + visibleRows; i++)
        {
            var node = rows[i];
            var row = GetRowBounds(i);
            if (selectedNodes.Contains(node))
                g.FillRectangle(SystemBrushes.Highlight, row);
            // The expander is drawn as a minus sign; the vertical stroke is added while the node
            // is collapsed, turning it into a plus.
            if (node.CanExpand)
            {
                var expander = GetExpanderBounds(node, row);
                g.DrawRectangle(SystemPens.ControlDark, expander);
                g.DrawLine(SystemPens.ControlText, expander.X + 2, expander.Y + 4, expander.Right - 2, expander.Y + 4);
                if (!node.IsExpanded)
                    g.DrawLine(SystemPens.ControlText, expander.X + 4, expander.Y + 2, expander.X + 4, expander.Bottom - 2);
            }
            if (ShowCheckboxes)
                ControlPaint.DrawCheckBox(g, GetCheckBoxBounds(node, row), node.IsChecked ? ButtonState.Checked : ButtonState.Normal);
            var icon = GetIcon(node);
            var textBounds = GetTextBounds(node, row);
            if (icon != null)
                g.DrawImage(icon, new Rectangle(textBounds.X - 20, row.Y + (row.Height - 16) / 2, 16, 16));
            // With any handler attached, the handler replaces only the text drawing. The
            // highlight, expander, check box and icon are still painted.
            if (CustomDrawNode != null)
            {
                CustomDrawNode(this, new CustomDrawNodeEventArgs(node, g, textBounds));
                continue;
            }
            TextRenderer.DrawText(g, node.Text, Font, textBounds, selectedNodes.Contains(node) ? SystemColors.HighlightText : ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // A new height changes how many rows fit, which decides the scroll bar's range and
        // visibility.
        UpdateContent();
    }
    #endregion

    #region Mouse and keyboard
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        Focus();
        // Any label edit in progress is committed before the click is handled.
        ConfirmEdit();
        var node = GetNodeAt(e.Location);
        pressedNode = node;
        dragStart = e.Location;
        if (node == null)
            return;
        var row = GetRowBounds(rows.IndexOf(node));
        // Clicks on the expander or the check box neither raise NodeClick nor change the
        // selection.
        if (node.CanExpand && GetExpanderBounds(node, row).Contains(e.Location))
        {
            node.IsExpanded = !node.IsExpanded;
            return;
        }
        if (ShowCheckboxes && GetCheckBoxBounds(node, row).Contains(e.Location))
        {
            ToggleCheck(node);
            return;
        }
        Clicking = true;
        try
        {
            var args = new NodeClickEventArgs(node, e.Button);
            NodeClick?.Invoke(this, args);
            if (args.Cancel)
                return;
            // Ctrl toggles the clicked node in or out of the selection.
            if (AllowMultipleNodesSelection && (ModifierKeys & Keys.Control) != 0)
            {
                if (!selectedNodes.Remove(node))
                    selectedNodes.Add(node);
                Invalidate();
                AfterSelect?.Invoke(this, new NodeEventArgs(node));
            }
            else if (AllowMultipleNodesSelection && (ModifierKeys & Keys.Shift) != 0 && SelectedNode != null)
            {
                // Shift selects the range between the first selected node and the clicked one,
                // keeping the former first. For example, from row 2 to row 5: Skip(2).Take(4) adds
                // rows 2 to 5.
                int from = rows.IndexOf(SelectedNode), to = rows.IndexOf(node);
                var first = SelectedNode;
                selectedNodes.Clear();
                selectedNodes.Add(first);
                selectedNodes.AddRange(rows.Skip(Math.Min(from, to)).Take(Math.Abs(to - from) + 1).Where(n => n != first));
                Invalidate();
                AfterSelect?.Invoke(this, new NodeEventArgs(node));
            }
            else if (!(e.Button == MouseButtons.Right && selectedNodes.Contains(node)))
            {
                SelectNode(node, false);
            }
        }
        finally
        {
            Clicking = false;
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (pressedNode == null || !AllowDragNode || e.Button == MouseButtons.None)
            return;
        // The moved distance is measured as |dx| + |dy|. For example, with DragSize.Width 4, a
        // move of 2 and 1 pixels (3) does not yet start a drag.
        if (Math.Abs(e.X - dragStart.X) + Math.Abs(e.Y - dragStart.Y) < SystemInformation.DragSize.Width)
            return;
        var node = pressedNode;
        // Cleared so that NodeDrag is raised only once per press.
        pressedNode = null;
        NodeDrag?.Invoke(this, new NodeDragEventArgs(node, selectedNodes.ToList(), e.Button == MouseButtons.Right));
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        pressedNode = null;
    }

    protected override void OnDragDrop(DragEventArgs e)
    {
        base.OnDragDrop(e);
        var location = PointToClient(new Point(e.X, e.Y));
        var target = GetNodeAt(location);
        // In DragEventArgs.KeyState, bit 2 is the right mouse button. The target is null when the
        // drop lands below the last row.
        NodesDrag?.Invoke(this, new NodesDragEventArgs(selectedNodes.ToList(), target, e, (e.KeyState & 2) != 0));
        NodeDrop?.Invoke(this, new NodeDropEventArgs(target, e, GetCursorNodePosition(location)));
    }

    /// <summary>The top quarter of a row means before its node, the bottom quarter after it, the rest inside.</summary>
    private CursorNodePosition GetCursorNodePosition(Point location)
    {
        // For example, with ItemHeight 20, offsets 0–4 mean Before, 15–19 mean After, and 5–14
        // mean Inside.
        int offset = (location.Y - ListTop) % ItemHeight;
        return offset < ItemHeight / 4 ? CursorNodePosition.Before : offset >= ItemHeight * 3 / 4 ? CursorNodePosition.After : CursorNodePosition.Inside;
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        var node = GetNodeAt(e.Location);
        if (node == null)
            return;
        var args = new NodeClickEventArgs(node, e.Button);
        NodeDoubleClick?.Invoke(this, args);
        // A double click toggles expansion unless a NodeDoubleClick handler cancels it.
        if (!args.Cancel && node.CanExpand)
            node.IsExpanded = !node.IsExpanded;
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // Each wheel event scrolls 3 rows in the wheel's direction. Value is clamped so the last
        // page stays full. For example, with 50 rows (Maximum 49) and LargeChange 10, Value stops
        // at 40.
        int value = scrollBar.Value - Math.Sign(e.Delta) * 3;
        scrollBar.Value = Math.Max(0, Math.Min(Math.Max(0, scrollBar.Maximum - scrollBar.LargeChange + 1), value));
    }

    /// <summary>
    /// Marking the arrow keys as input keys brings them to OnKeyDown instead of letting them move
    /// focus to another control.
    /// </summary>
    protected override bool IsInputKey(Keys keyData) => keyData is Keys.Up or Keys.Down or Keys.Left or Keys.Right || base.IsInputKey(keyData);

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        var node = SelectedNode;
        // With no selection, index is -1: Up does nothing, and Down selects the first row.
        int index = rows.IndexOf(node);
        switch (e.KeyCode)
        {
            case Keys.Up when index > 0:
                SelectNode(rows[index - 1], true);
                break;
            case Keys.Down when index < rows.Count - 1:
                SelectNode(rows[index + 1], true);
                break;
            case Keys.Right when node != null:
                node.IsExpanded = true;
                break;
            case Keys.Left when node != null:
                // Left first collapses an expanded node. Otherwise it moves the selection to the
                // parent, but never to the hidden root.
                if (node.IsExpanded)
                    node.IsExpanded = false;
                else if (node.Parent != null && node.Parent != root)
                    SelectNode(node.Parent, true);
                break;
            // Space toggles the check only while check boxes are shown.
            case Keys.Space when node != null && ShowCheckboxes:
                ToggleCheck(node);
                break;
            case Keys.F2 when node != null:
                BeginEdit(node);
                break;
        }
    }
    #endregion

    #region Search and label editing
    public void FocusSearch()
    {
        if (searchBox.Visible)
            searchBox.Focus();
    }

    public bool IsTextBoxFocused() => searchBox.Focused || (editBox?.Focused ?? false);

    /// <summary>Starts editing a node's text in place, unless renaming is off or a handler cancels.</summary>
    public void BeginEdit(FastTreeNode node)
    {
        if (node == null || !AllowRename)
            return;
        var args = new NodeLabelEditEventArgs(node, node.Text);
        BeforeLabelEdit?.Invoke(this, args);
        if (args.Cancel)
            return;
        // Only a node that is currently a row can be edited, because the box is placed over that
        // row's text. The box starts with args.Text as the BeforeLabelEdit handlers left it.
        int index = rows.IndexOf(node);
        if (index < 0)
            return;
        editedNode = node;
        // The box is created on the first edit and reused afterwards. Enter commits, Escape
        // cancels, and leaving the box commits.
        if (editBox == null)
        {
            editBox = new TextBox { Visible = false };
            editBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    ConfirmEdit();
                else if (e.KeyCode == Keys.Escape)
                    CancelEdit();
            };
            editBox.Leave += (s, e) => ConfirmEdit();
            Controls.Add(editBox);
        }
        editBox.Bounds = GetTextBounds(node, GetRowBounds(index));
        editBox.Text = args.Text;
        editBox.Visible = true;
        editBox.Focus();
        editBox.SelectAll();
    }

    /// <summary>Ends an edit: the new text is kept unless an AfterLabelEdit handler cancels it.</summary>
    public void ConfirmEdit()
    {
        if (editedNode == null)
            return;
        // editedNode is cleared before the box is hidden. Hiding the focused box can raise Leave,
        // which calls ConfirmEdit again, and that second call then returns at once.
        var node = editedNode;
        editedNode = null;
        editBox.Visible = false;
        var args = new NodeLabelEditEventArgs(node, editBox.Text);
        AfterLabelEdit?.Invoke(this, args);
        if (!args.Cancel)
            node.Text = args.Text;
        Invalidate();
    }

    private void CancelEdit()
    {
        // Cleared before hiding, so a Leave raised by hiding does not commit the text.
        // AfterLabelEdit is not raised.
        editedNode = null;
        editBox.Visible = false;
    }
    #endregion
}
