/*
 * Lists a diagram's layers in a checked list under a toolbar. Each user action becomes a command
 * executed through the diagram's project, and the list is then rebuilt from the diagram. Checking
 * an entry maps to ShowLayerCommand or HideLayerCommand, and selecting one maps to
 * SetActiveLayerCommand. The toolbar buttons map to the add, delete, rename, move and lock
 * commands. The updating flag marks rebuilds, so the list's own events during RefreshLayers issue
 * no commands.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using ElleRen.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.Layers
{
    /// <summary>
    /// The layers of the diagram shown: a check shows or hides a layer, the chosen one is the
    /// active layer; the toolbar adds, deletes, renames and moves layers. Every change is an
    /// undoable command of the diagram's project.
    /// </summary>
    public class LayersSidebar : BaseSidebar
    {
        private readonly BetterToolbar toolbar = new BetterToolbar { Dock = DockStyle.Top };
        private readonly CheckedListBox layerList = new CheckedListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false };
        private Diagram diagram;
        private bool updating;

        public LayersSidebar()
        {
            toolbar.AddButton("AddLayer", (s, e) => Execute(new AddLayerCommand(diagram)));
            // A diagram's last layer cannot be deleted: with a single layer the factory returns
            // null, which Execute ignores.
            toolbar.AddButton("DeleteLayer", (s, e) => ExecuteOnSelected(layer => diagram.Layers.Count > 1 ? new DeleteLayerCommand(diagram, layer) : null));
            toolbar.AddButton("RenameLayer", RenameButton_Click);
            toolbar.AddButton("MoveLayerUp", (s, e) => ExecuteOnSelected(layer => new MoveLayerUpCommand(diagram, layer)));
            toolbar.AddButton("MoveLayerDown", (s, e) => ExecuteOnSelected(layer => new MoveLayerDownCommand(diagram, layer)));
            // SwitchLayerLockCommand turns the selected layer's lock. The rebuild afterwards
            // updates the lock mark that LayerEntry adds.
            toolbar.AddButton("LockLayer", (s, e) => ExecuteOnSelected(layer => new SwitchLayerLockCommand(diagram, layer)));
            layerList.ItemCheck += LayerList_ItemCheck;
            layerList.SelectedIndexChanged += LayerList_SelectedIndexChanged;
            Controls.Add(layerList);
            Controls.Add(toolbar);
        }

        public override bool NeedsProject => false;

        /// <summary>The diagram whose layers are listed (none when no diagram is shown).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Diagram Diagram
        {
            get { return diagram; }
            set
            {
                diagram = value;
                RefreshLayers();
            }
        }

        /// <summary>Lists the diagram's layers again: checked where shown, the active one selected, a locked one marked.</summary>
        public void RefreshLayers()
        {
            // Setting SelectedIndex below raises SelectedIndexChanged. The flag keeps that
            // handler, and ItemCheck, from issuing commands during the rebuild.
            updating = true;
            layerList.BeginUpdate();
            layerList.Items.Clear();
            if (diagram != null)
            {
                foreach (var layer in diagram.Layers)
                    layerList.Items.Add(new LayerEntry(layer), layer.Visible);
                // IndexOf gives -1 when CurrentLayer is not in Layers, and SelectedIndex -1 leaves
                // no entry selected.
                layerList.SelectedIndex = diagram.Layers.IndexOf(diagram.CurrentLayer);
            }
            layerList.EndUpdate();
            // With no diagram the list stays empty and the whole sidebar is disabled.
            Enabled = diagram != null;
            updating = false;
        }

        private DiagramLayer SelectedLayer => (layerList.SelectedItem as LayerEntry)?.Layer;

        private void Execute(GarreTix.Common.Commands.Command command)
        {
            // A null command comes from a factory that declined, as delete does for a single
            // layer, and is skipped.
            if (diagram == null || command == null)
                return;
            diagram.Project.Execute(command);
            // The list is rebuilt after every command, so order, names, checks and lock marks
            // follow the diagram. After MoveLayerUpCommand, for example, the entries swap places.
            RefreshLayers();
        }

        private void ExecuteOnSelected(Func<DiagramLayer, GarreTix.Common.Commands.Command> createCommand)
        {
            if (diagram != null && SelectedLayer != null)
                Execute(createCommand(SelectedLayer));
        }

        private void LayerList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (updating || diagram == null)
                return;
            var layer = ((LayerEntry)layerList.Items[e.Index]).Layer;
            // ItemCheck is raised before the check changes, so NewValue holds the state the entry
            // is about to take.
            GarreTix.Common.Commands.Command command = e.NewValue == CheckState.Checked ? new ShowLayerCommand(diagram, layer) : new HideLayerCommand(diagram, layer);
            // The command, and the rebuild that clears the items, run later through BeginInvoke.
            // By then the list has finished applying the check it is still in the middle of here.
            BeginInvoke(new Action(() => Execute(command)));
        }

        private void LayerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a choice different from the current active layer issues SetActiveLayerCommand.
            // Reselecting the active layer and the selection set during a rebuild therefore do
            // nothing.
            if (!updating && diagram != null && SelectedLayer != null && SelectedLayer != diagram.CurrentLayer)
                Execute(new SetActiveLayerCommand(diagram, SelectedLayer));
        }

        /// <summary>The chosen layer takes the name typed over its entry.</summary>
        private void RenameButton_Click(object sender, ItemEventArgs e)
        {
            var layer = SelectedLayer;
            if (layer == null)
                return;
            // The edit box sits over the selected entry's rectangle, as a child of the list, so it
            // covers just that entry.
            var bounds = layerList.GetItemRectangle(layerList.SelectedIndex);
            var editBox = new TextBox { Text = layer.Name, Bounds = bounds };
            void Finish(bool apply)
            {
                // Finish can run twice, for example on Enter and then on the LostFocus that
                // removing the box causes. After the first run the box has no parent, so the
                // second call returns at once.
                if (editBox.Parent == null)
                    return;
                // The text is read before the box is disposed. Trimming turns "  Base " into
                // "Base".
                string name = editBox.Text.Trim();
                layerList.Controls.Remove(editBox);
                editBox.Dispose();
                // Empty, blank and unchanged names are dropped without a command.
                if (apply && name.Length > 0 && name != layer.Name)
                    Execute(new RenameLayerCommand(layer, name));
            }
            editBox.KeyDown += (s, k) =>
            {
                if (k.KeyCode == Keys.Enter || k.KeyCode == Keys.Escape)
                {
                    // SuppressKeyPress keeps Enter and Escape from being handled further by the
                    // box.
                    k.SuppressKeyPress = true;
                    Finish(k.KeyCode == Keys.Enter);
                }
            };
            // Leaving the box keeps the typed name, as Enter does; only Escape discards it.
            editBox.LostFocus += (s, a) => Finish(true);
            layerList.Controls.Add(editBox);
            editBox.Focus();
            editBox.SelectAll();
        }

        /// <summary>A layer as the list shows it: its name, marked when locked.</summary>
        private sealed class LayerEntry
        {
            public LayerEntry(DiagramLayer layer)
            {
                Layer = layer;
            }

            public DiagramLayer Layer { get; }

            /// <summary>
            /// The list shows an entry through ToString, so a locked layer appears with a lock
            /// symbol after its name.
            /// </summary>
            public override string ToString() => Layer.Locked ? Layer.Name + " \U0001F512" : Layer.Name;
        }
    }
}
