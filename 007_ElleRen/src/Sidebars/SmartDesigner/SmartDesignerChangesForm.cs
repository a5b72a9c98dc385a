/*
 * Builds a modal dialog that lists proposed Smart Designer changes as a tree before they are
 * applied. Changes are grouped under the element that owns them, or under the changed item itself
 * when it has no owner. Each group gets one line per change, and model elements also get a line
 * naming the diagrams that reference them. All captions go through L, which uses the English
 * fallback when no usable translation exists. Apply closes the dialog with OK and Cancel closes it
 * with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core.AI.SmartDesigner;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;

namespace ElleRen.Sidebars.SmartDesigner;

/// <summary>The user-visible project changes, grouped by element and labeled clearly.</summary>
public sealed class SmartDesignerChangesForm : DialogForm
{
    private GarreTix.Controls.FastTree.FastTree changesTree;
    private Label questionLabel;
    private Button applyButton;
    private Button cancelButton;

    public override string LocalizedFormName => "SmartDesignerChangesForm";

    public SmartDesignerChangesForm(Project project, IReadOnlyList<SmartDesignerChange> changes)
    {
        InitializeComponent();
        ApplyLocalization();
        changesTree.ImageList = ProjectTreeIcons.ImageList;
        // Grouping by Owner ?? Item puts a field's changes under its owning element, so one
        // element with three changed fields shows as a single node with three children.
        foreach (var group in changes.GroupBy(x => x.Owner ?? x.Item))
        {
            var owner = group.Key;
            var node = new FastTreeNode(owner.Name) { ImageKey = owner.GetType().Name };
            changesTree.AddNode(node);
            foreach (var change in group)
            {
                // Any property not listed here, including plain renames, gets the fallback "Name".
                // L still looks up the raw Property string as its key.
                var property = change.Property switch
                {
                    "DataType" => "Data type",
                    "AddField" => "Add field",
                    "AddElement" => "Add element",
                    "AddRelationship" => "Add relationship",
                    _ => "Name",
                };
                var label = L(change.Property, property);
                // An empty Before marks an addition and gives "Add field: Id". Otherwise both
                // values are shown, as in "Data type: int → string".
                var text = string.IsNullOrEmpty(change.Before)
                    ? label + ": " + change.After
                    : label + ": " + change.Before + " → " + change.After;
                // The child item's name is added only when the change targets something other than
                // the group's owner.
                if (change.Item != owner) text = change.Item.Name + " — " + text;
                node.AddNode(new FastTreeNode(text));
            }
            if (owner is IModelElement element)
            {
                // Distinct lists a diagram once even if it references the element several times.
                var diagrams = project.GetAllReferencesOf(element).Values.Distinct().Select(x => x.Name).ToArray();
                if (diagrams.Length > 0) node.AddNode(new FastTreeNode(L("UsedIn", "Used in") + ": " + string.Join(", ", diagrams)));
            }
            node.Expand();
        }
        changesTree.UpdateContent();
        // Cancel gets focus first, so pressing Enter on the focused button cancels rather than
        // applies.
        ActiveControl = cancelButton;
    }

    private string L(string key, string fallback)
    {
        var value = Localizer.Instance?.GetFormLocalizer(this)?.Get(key, true);
        // The fallback is used when there is no localizer, or when the lookup is blank, echoes the
        // key, or starts with "##".
        return string.IsNullOrWhiteSpace(value) || value == key || value.StartsWith("##", StringComparison.Ordinal) ? fallback : value;
    }

    public override SpecializedLocalizer ApplyLocalization()
    {
        Text = L("Title", "Review Smart Designer changes");
        questionLabel.Text = L("Question", "Apply the following changes to these project elements? Model changes also affect their appearances in other diagrams.");
        applyButton.Text = L("Apply", "Apply changes");
        cancelButton.Text = L("Cancel", "Cancel");
        return Localizer.Instance?.GetFormLocalizer(this);
    }

    private void InitializeComponent()
    {
        changesTree = new GarreTix.Controls.FastTree.FastTree();
        questionLabel = new Label();
        applyButton = new Button();
        cancelButton = new Button();

        var layout = new TableLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(12), ColumnCount = 1, RowCount = 3 };
        SuspendLayout();
        layout.SuspendLayout();
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        questionLabel.Dock = DockStyle.Fill;
        questionLabel.AutoSize = true;
        questionLabel.Margin = new Padding(0, 0, 0, 12);
        questionLabel.MinimumSize = new Size(0, 40);
        changesTree.Dock = DockStyle.Fill;
        changesTree.Margin = Padding.Empty;
        changesTree.AllowRename = false; changesTree.AllowDragNode = false; changesTree.AllowDrop = false; changesTree.ShowCheckboxes = false;
        changesTree.BackColor = SystemColors.Window; changesTree.ForeColor = SystemColors.WindowText;
        changesTree.ItemHeight = 22; changesTree.LevelOffset = 20;
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Margin = new Padding(0, 10, 0, 0) };
        buttons.SuspendLayout();
        applyButton.AutoSize = cancelButton.AutoSize = true; applyButton.MinimumSize = new Size(110, 28); cancelButton.MinimumSize = new Size(88, 28);
        applyButton.DialogResult = DialogResult.OK; cancelButton.DialogResult = DialogResult.Cancel;
        buttons.Controls.Add(cancelButton); buttons.Controls.Add(applyButton);
        layout.Controls.Add(questionLabel, 0, 0); layout.Controls.Add(changesTree, 0, 1); layout.Controls.Add(buttons, 0, 2);
        Controls.Add(layout); Name = "SmartDesignerChangesForm"; AutoScaleMode = AutoScaleMode.None; ClientSize = new Size(720, 480); MinimumSize = new Size(440, 320);
        StartPosition = FormStartPosition.CenterParent; ShowIcon = false; MinimizeBox = false; AcceptButton = applyButton; CancelButton = cancelButton;
        buttons.ResumeLayout(false);
        buttons.PerformLayout();
        layout.ResumeLayout(false);
        layout.PerformLayout();
        ResumeLayout(false);
    }
}
