/*
 * Handles the ribbon's quick access context menu, mirroring each add or remove on screen into a
 * per-user differential ribbon definition that is saved to the user ribbon file. The form also
 * exposes its ribbon, main menu and toolbox through its interface, and forwards command executions
 * as a change event. On disposal it unhooks project and auto-update event handlers.
 */
namespace ElleRen {
    #region Using directives.

    using System;
    using System.Windows.Forms;
    using GarreTix;
    using GarreTix.Controls.ExpanderToolbar;
    using GarreTix.Localization;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.AutoUpdate;
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Forms;
    using ElleRen.RibbonDefinition;
    using GarreTix.Controls.Base;
    using ElleRen.Printing;
    using System.ComponentModel;

    #endregion Using directives.

    public partial class MainForm : EnhancedRibbonForm, IMainForm, IWin32Window, IApplicationCommandProcessorProvider {

        // The fields stand in the designer's piece and the main piece.

        #region RibbonCloneContextMenu related handlers.

        private void addToQuickAccessToolStripMenuItem_Click(object sender, EventArgs e) {
            // The add entry works on the right-clicked item of the main ribbon, and its Tag must
            // hold the RibbonItemDefinition used to rebuild it.
            if (ribbonBar.ContextItem != null) {
                RibbonItemDefinition definition = (RibbonItemDefinition)ribbonBar.ContextItem.Tag;
                RibbonBuilder builder = new RibbonBuilder(null);
                RibbonItem item = builder.BuildRibbonItem(this, RibbonTitle.TitleCommandsGroup, definition);
                RibbonTitle.UpdateLayout();

                // The rebuilt button takes the label and tooltip shown on the clicked item, so it
                // looks the same as the item it was copied from.
                if (item != null) {
                    item.Label = ribbonBar.ContextItem.Label;
                    item.TooltipDescription = ribbonBar.ContextItem.TooltipDescription;
                }

                RibbonDefinition.RibbonDefinition differentialDefinition =
                    ApplicationMainRibbon.LoadDifferentialDefinition(this, true);

                // The button is added on screen even when no differential definition is returned,
                // but in that case the change is not saved.
                if (differentialDefinition != null) {
                    differentialDefinition.QuickAccessBar.AddItem(definition);

                    //Save user defined ribbon differences
                    RibbonDefinitionSaver saver = new RibbonDefinitionSaver(ApplicationPaths.Instance.UserRibbonFileName);
                    saver.Save(differentialDefinition);
                }
            }
        }

        private void removeFromQuickAccessToolStripMenuItem_Click(object sender, EventArgs e) {
            // Removal works on the title ribbon's context item, not on the main ribbon's.
            if (RibbonTitle.TitleRibbon.ContextItem != null) {
                RibbonItemDefinition definition = (RibbonItemDefinition)RibbonTitle.TitleRibbon.ContextItem.Tag;
                // The index must be read before the button is removed, or IndexOf would no longer
                // find it. The minus one maps the group position to the saved list: a button at
                // group index 3 matches saved entry 2.
                int index = RibbonTitle.TitleCommandsGroup.Items.IndexOf(RibbonTitle.TitleRibbon.ContextItem) - 1;
                RibbonTitle.RemoveCommandButton(RibbonTitle.TitleRibbon.ContextItem);

                RibbonDefinition.RibbonDefinition differentialDefinition =
                    ApplicationMainRibbon.LoadDifferentialDefinition(this, false);

                if (differentialDefinition != null) {
                    RibbonItemDefinition savedDefinition = differentialDefinition.QuickAccessBar.Items[index];

                    // The entry is removed only if its action matches the clicked button's, so a
                    // misaligned index leaves the saved list unchanged, although it is still
                    // saved.
                    if (savedDefinition.Action == definition.Action) {
                        differentialDefinition.QuickAccessBar.RemoveItem(savedDefinition);
                    }

                    // Save user defined ribbon differences
                    RibbonDefinitionSaver saver = new RibbonDefinitionSaver(ApplicationPaths.Instance.UserRibbonFileName);
                    saver.Save(differentialDefinition);
                }
            }
        }

        private void guiStyleContextMenuStrip_Opening(object sender, CancelEventArgs e) {
            // Adding to quick access and its separator only make sense when the menu was opened
            // over a ribbon item.
            bool visible = ribbonBar.ContextItem != null;
            addToQuickAccessToolStripMenuItem.Visible = visible;
            afterItemContextPartSearator.Visible = visible;
        }

        #endregion RibbonCloneContextMenu related.

        #region Status strip related handlers.

        private void statusStrip_MouseMove(object sender, MouseEventArgs e) {
        }

        #endregion Status strip related handlers.

        public RibbonBar GetRibbon() {
            return ribbonBar;
        }

        public GarreTix.Controls.BetterToolbars.Menu.BetterMenuBar GetMainMenu() {
            return classicMenuStrip;
        }

        public ExpanderToolbar GetToolbox() {
            return mainToolbox;
        }

        /// <summary>
        /// The command definition is not used; any executed command raises the same change event.
        /// </summary>
        public void NotifyActionExecution(CommandDefinition commandDefinition) {
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.CommandExecutedChangeEvent.Instance, applicationProcessor);
        }

        public void ActivateDiagramEditor() { 
            // A context editor is entered only if none is active and the active MDI child is an
            // editor form.
            if (ApplicationProcessor.ContextDiagramEditor == null && this.ActiveMdiChild is EditorForm) {
                ApplicationProcessor.EnterContextEditor(((EditorForm)this.ActiveMdiChild).ActiveDiagramControl);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            // These handlers are removed whether or not disposing is true.
            this.DetachProjectEvents();

            // AutoUpdater.Instance outlives this form, so its event subscription would keep the
            // disposed form referenced and still receiving progress callbacks.
            if (AutoUpdater.Instance != null) {
                AutoUpdater.Instance.DownloadProgressChanged -= AutoUpdater_DownloadProgressChanged;
            }

            base.Dispose(disposing);
        }
    }
}
