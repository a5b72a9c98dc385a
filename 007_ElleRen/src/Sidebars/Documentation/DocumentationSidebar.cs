/*
 * Shows and edits the documentation of one or more selected elements, sending each text change as
 * one combined command over the edited elements. EditDocumentation stores the active element, its
 * diagram and the main selection, binds the multi-documentation control, sets the title and
 * rebuilds a context menu. Picking a menu entry rebinds the control to a related model, diagram or
 * folder, or back to the main selection, without touching the stored selection. editedElements is
 * what text changes apply to, while activeElement and mainEditedElements remember the selection to
 * return to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Sidebars.Base;

using GarreTix.Common.Commands;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.StyledPanel;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls;
using System.ComponentModel;

namespace ElleRen.Sidebars.Documentation
{
    public class DocumentationSidebar : BaseSidebar
    {
        private IDocumentable activeElement;
        private Diagram activeDiagram;

        /// <summary>
        /// The selection given to EditDocumentation; menu picks leave it unchanged, and it is
        /// compared with the next selection to skip rebinding.
        /// </summary>
        private List<IDocumentable> mainEditedElements;
        /// <summary>
        /// Null until the first edit or clear, and while null, text changes are ignored.
        /// </summary>
        private List<IDocumentable> editedElements;

        /// <summary>
        /// Created by the first BuildContextMenu and reused afterwards; until then both labels
        /// ignore mouse presses.
        /// </summary>
        private BetterContextMenu contextMenu;

        // Designer fields
        private ElleRen.Controls.Documentation.MultiDocumentationControl multiDocumentationControl;
        private GarreTix.Controls.StyledPanel.SelectablePanel panel;
        private System.Windows.Forms.Label documentationTitleLabel;
        private System.Windows.Forms.Label optionsLabel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ItemDocumentation> Documentations
        {
            // Builds a new list from the control's dictionary on each get, so adding to or
            // removing from the returned list does not change the control.
            get { return multiDocumentationControl.Documentations.Values.ToList(); }
            set { multiDocumentationControl.SetDocumentations(value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IDocumentable> EditedElements
        {
            get { return editedElements; }
            set
            {
                editedElements = value;
            }
        }

        private System.ComponentModel.IContainer components = null;

        public DocumentationSidebar()
        {
            InitializeComponent();
            // Replaces the designer's ActiveCaption colors with the navigation bar style, and the
            // options label copies them so both labels match.
            documentationTitleLabel.BackColor = ApplicationRenderer.BasicStyle.NavigationBarBackgroundColor;
            documentationTitleLabel.ForeColor = ApplicationRenderer.BasicStyle.NavigationBarForeColor;
            optionsLabel.BackColor = documentationTitleLabel.BackColor;
            optionsLabel.ForeColor = documentationTitleLabel.ForeColor;
        }

        public void ClearDocumentation()
        {
            activeElement = null;
            editedElements = new List<IDocumentable>();
            documentationTitleLabel.Text = "";
            multiDocumentationControl.Clear();
        }

        private void ItemDocumentationControl_DocumentationTextChanged(object sender, EventArgs e)
        {
            if (editedElements == null) return;

            // A null command is not executed.
            Command command = multiDocumentationControl.GetCombinedChangeCommand(editedElements);
            if (command != null) ExecuteCommand(command);
        }

        internal void EditDocumentation(IDocumentable activeElement, Diagram contextDiagram = null)
        {
            EditDocumentation(activeElement, new List<IDocumentable>() { activeElement }, contextDiagram);
        }

        internal void EditDocumentation(IDocumentable activeElement, List<IDocumentable> selectedElements, Diagram contextDiagram = null)
        {
            if (activeElement == null || selectedElements == null)
            {
                ClearDocumentation();
            }
            else
            {
                // The same selection in the same diagram keeps the current binding and menu.
                if (this.activeElement == activeElement && activeDiagram == contextDiagram && mainEditedElements.SequenceEqual(selectedElements)) return;

                this.activeElement = activeElement;
                this.activeDiagram = contextDiagram;
                // Copied so later changes to the caller's list do not affect the next comparison.
                mainEditedElements = new List<IDocumentable>(selectedElements);

                BindDocumentation(Project, activeElement, selectedElements);

                // Same text BindDocumentation just set, since both use this element and selection.
                documentationTitleLabel.Text = GetTitleForMainEditedElements();

                // Built after binding because BuildContextMenu reads editedElements and
                // activeDiagram as just set.
                BuildContextMenu();
            }
        }

        private void BindDocumentation(Project project, IDocumentable activeElement, List<IDocumentable> editedElements)
        {
            multiDocumentationControl.Project = project;
            multiDocumentationControl.ActiveElement = activeElement;

            // An element without a documentation collection is bound to an empty list.
            if (activeElement.Documentations != null)
                Documentations = activeElement.Documentations.ToList();
            else
                Documentations = new List<ItemDocumentation>();
            EditedElements = editedElements;
            documentationTitleLabel.Text = GetTitleForEditedElements(activeElement, editedElements);
        }

        private string GetTitleForMainEditedElements()
        {
            return GetTitleForEditedElements(activeElement, mainEditedElements);
        }

        private string GetTitleForEditedElements(IDocumentable activeElement, List<IDocumentable> editedElements)
        {
            // Examples: one element gives "A"; A active with B gives "A && B", which a Label with
            // mnemonics on shows as "A & B"; four elements give "A + 3 elements". If the other
            // entry is also A, Except leaves nothing and the title ends in "&& ".
            string title = activeElement.Name;

            if (editedElements.Count == 2)
                title = title + " && " + editedElements.Except(new List<IDocumentable>() { activeElement }).FirstOrDefault()?.Name;
            else if (editedElements.Count > 2)
            {
                int numberOfElementsLeft = editedElements.Count - 1;
                title = $"{title} + {numberOfElementsLeft} {(numberOfElementsLeft == 1 ? "element" : "elements")}";
            }

            return title;
        }

        private void BuildContextMenu()
        {
            // First, get the list of IModelElements.

            IEnumerable<IModelElement> modelElementsAssociated = editedElements.OfType<BaseField>().Select(x => x.OwnerElement?.Model).Where(x => x != null).Distinct();
            // These queries are deferred, so they are evaluated again each time they are
            // enumerated below.
            IEnumerable<IDocumentable> elementsToConsider = modelElementsAssociated.Union(editedElements);

            // The active diagram is added unless it is itself being edited or already listed as a
            // parent.
            List<Diagram> diagrams = elementsToConsider.OfType<ConcreteDiagramElement>().Select(x => x.ParentDiagram).Where(x => x != null).Distinct().ToList();
            if (activeDiagram != null && !elementsToConsider.Contains(activeDiagram) && !diagrams.Contains(activeDiagram)) diagrams.Add(activeDiagram);

            // Folders come from three sources: the folders of the parent diagrams, the folders of
            // selected diagrams, and the owning folders of model elements; Distinct keeps each
            // folder once.
            List<Folder> folders = elementsToConsider.OfType<ConcreteDiagramElement>().Select(x => x.ParentDiagram?.Folder).Where(x => x != null)
                .Union(elementsToConsider.OfType<Diagram>().Select(x => x.Folder).Where(x => x != null))
                .Union(elementsToConsider.OfType<ModelElement>().Select(x => x.GetOwningFolder()).Where(x => x != null)).Distinct().ToList();

            if (contextMenu == null)
            {
                contextMenu = new BetterContextMenu();
                contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
                contextMenu.MenuItemClicked += ContextMenuStrip_ItemClicked;
            }

            contextMenu.ClearItems();

            // This title entry is added as text only; the click handler treats an entry with a
            // null Tag as the main selection.
            contextMenu.AddItem(GetTitleForMainEditedElements());

            AddContextMenuItems(modelElementsAssociated);
            AddContextMenuItems(diagrams);
            AddContextMenuItems(folders);
        }

        private void AddContextMenuItems(IEnumerable<IDocumentable> elements)
        {
            foreach (var element in elements)
            {
                var item = new GarreTix.Controls.BetterToolbars.Model.Item();
                item.Caption = element.Name;
                // The element kept in Tag is what the click handler rebinds to.
                item.Tag = element;
                contextMenu.AddItem(item);
            }
        }

        private void ContextMenuStrip_ItemClicked(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            // Picks rebind only the control and title; activeElement, mainEditedElements and the
            // menu stay, so this entry can always return to the original selection. Tags that are
            // not IDocumentable are ignored.
            if (e.Item.Tag == null)
            {
                // This is the item of the originally edited elements.
                BindDocumentation(Project, activeElement, mainEditedElements);
            }
            else
            {
                // This will be an item related to another diagram, etc.
                if (e.Item.Tag is IDocumentable doc)
                {
                    BindDocumentation(Project, doc, new List<IDocumentable>() { doc });
                }
            }
        }

        private void OptionsLabel_MouseDown(object sender, MouseEventArgs e)
        {
            if (contextMenu == null) return;
            
            // Both labels open the menu at the same point, below the right edge of the arrow
            // label; not as a press, whose flag a label's release never clears (a pick would
            // leave the menu open).
            contextMenu.ShowMenu(documentationTitleLabel, new System.Drawing.Point(optionsLabel.Right, optionsLabel.Bottom), true, MenuDirection.DownAlignBottom);
        }

        private void DocumentationTitleLabel_MouseDown(object sender, MouseEventArgs e)
        {
            if (contextMenu == null) return;

            contextMenu.ShowMenu(documentationTitleLabel, new System.Drawing.Point(optionsLabel.Right, optionsLabel.Bottom), true, MenuDirection.DownAlignBottom);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fill control is added before the top panel; WinForms docks in reverse z-order, so
        /// the panel takes the top 22 pixels and the documentation control fills the rest. Inside
        /// the panel, the arrow label docks right and the title fills the remainder.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.multiDocumentationControl = new ElleRen.Controls.Documentation.MultiDocumentationControl();
            this.panel = new GarreTix.Controls.StyledPanel.SelectablePanel();
            this.documentationTitleLabel = new System.Windows.Forms.Label();
            this.optionsLabel = new System.Windows.Forms.Label();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // multiDocumentationControl
            // 
            this.multiDocumentationControl.ActiveElement = null;
            this.multiDocumentationControl.AIRequest = null;
            this.multiDocumentationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiDocumentationControl.Location = new System.Drawing.Point(0, 73);
            this.multiDocumentationControl.Margin = new System.Windows.Forms.Padding(5);
            this.multiDocumentationControl.Name = "multiDocumentationControl";
            this.multiDocumentationControl.Project = null;
            this.multiDocumentationControl.ShowAIButton = false;
            this.multiDocumentationControl.Size = new System.Drawing.Size(345, 187);
            this.multiDocumentationControl.TabIndex = 1;
            this.multiDocumentationControl.FormattedTextChanged += new ElleRen.Controls.FormattedTextEditor.FormattedTextChangedEventHandler(this.ItemDocumentationControl_DocumentationTextChanged);
            // 
            // panel
            // 
            this.panel.AllowDrop = true;
            this.panel.Controls.Add(this.documentationTitleLabel);
            this.panel.Controls.Add(this.optionsLabel);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.ProcessAllKeys = true;
            this.panel.Size = new System.Drawing.Size(345, 22);
            this.panel.TabIndex = 3;
            // 
            // documentationTitleLabel
            // 
            this.documentationTitleLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.documentationTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentationTitleLabel.Location = new System.Drawing.Point(0, 0);
            this.documentationTitleLabel.Name = "documentationTitleLabel";
            this.documentationTitleLabel.Padding = new System.Windows.Forms.Padding(2);
            this.documentationTitleLabel.Size = new System.Drawing.Size(272, 22);
            this.documentationTitleLabel.TabIndex = 3;
            this.documentationTitleLabel.Text = "-";
            this.documentationTitleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DocumentationTitleLabel_MouseDown);
            // 
            // optionsLabel
            // 
            this.optionsLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.optionsLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.optionsLabel.Location = new System.Drawing.Point(272, 0);
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.Padding = new System.Windows.Forms.Padding(2);
            this.optionsLabel.Size = new System.Drawing.Size(22, 22);
            this.optionsLabel.TabIndex = 4;
            this.optionsLabel.Text = "▼";
            this.optionsLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OptionsLabel_MouseDown);
            // 
            // DocumentationSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.multiDocumentationControl);
            this.Controls.Add(this.panel);
            this.Name = "DocumentationSidebar";
            this.Size = new System.Drawing.Size(345, 260);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
