using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Forms;
using ElleRen.Controls.TabSwitch;
using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Core;
using ElleRen.Resources.Properties;
using ElleRen.Core.Projecting;
using ElleRen.Core.CommandProcessing;
using ElleRen.Actions;
using System.IO;
using GarreTix.Controls;
using GarreTix.Localization;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.CustomDiagramCreation
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// Represents the user interface component for managing custom diagrams within the elleren.
    /// </summary>
    public class CustomDiagramManagerForm : MainFormChild, IThumbnailForm
    {
        private BetterToolbar mainToolbar;
        private Item addButton;
        private Item editButton;
        private Item deleteButton;
        private Item refreshButton;
        private Project project;

        private static Image myIcon = null;
        private EnhancedListBox diagramListBox;
        private int bindedChangeVersion = 0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDiagramManagerForm" /> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="project">The project.</param>
        public CustomDiagramManagerForm(MainForm mainForm, Project project)
            : base(mainForm)
        {
            // The designer controls must exist before the toolbar is docked and before BindData
            // fills diagramListBox.
            InitializeComponent();
            this.project = project;
            InitializeToolbar();
            BindData();
        }


        /// <summary>
        /// Initializes the toolbar.
        /// </summary>
        private void InitializeToolbar()
        {
            SpecializedLocalizer toolbarLocalizer = Localizer.Instance.GetLocalizer(this);
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = toolbarLocalizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);
            addButton = mainToolbar.AddButton("AddCustomDiagram", SvgIcon.FromBytes(Resources.Add1), AddCustomDiagramButton_Click, true);
            editButton = mainToolbar.AddButton("EditCustomDiagram", SvgIcon.FromBytes(Resources.Edit1), EditButton_Click, false);
            deleteButton = mainToolbar.AddButton("DeleteCustomDiagram", SvgIcon.FromBytes(Resources.Delete1), DeleteButton_Click, false);
            mainToolbar.AddSeparator();
            refreshButton = mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.RefreshWide), RefreshButton_Click, false);
            mainToolbar.AddSeparator();
            // The import and export items are also assigned to deleteButton, so after this method
            // that field refers to the export item.
            deleteButton = mainToolbar.AddButton("ImportCustomDiagram", SvgIcon.FromBytes(Resources.Open1), ImportButton_Click, false);
            deleteButton = mainToolbar.AddButton("ExportCustomDiagram", SvgIcon.FromBytes(Resources.Export1), ExportButton_Click, false);
        }

        private void ExportButton_Click(object sender, ItemEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            dialog.DefaultExt = "simcd";
            dialog.Filter = "ElleRen Custom Diagram (*.simcd)|*.simcd";
            // The dialog result is not checked; the file name list stays empty when the user
            // cancels, and that case is caught below.
            dialog.ShowDialog();
            CustomDiagramDefinition diagram = GetSelectedCustomDiagram();
            // Export needs both a selection and a chosen file name; otherwise nothing is written.
            // A copy loaded from the definition's file is saved, so the definition keeps naming its own file.
            if (diagram != null && dialog.FileNames.Length != 0)
            {
                CustomDiagramDefinition.Load(diagram.FileName).Save(dialog.FileName);
            }
        }

        /// <summary>
        /// Handles the Click event of the ImportButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemEventArgs"/> instance containing the event data.</param>
        private void ImportButton_Click(object sender, ItemEventArgs e)
        {
            this.MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ImportCustomDiagram);
        }

        /// <summary>
        /// Handles the Load event of the CustomDiagramManagerForm control.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Icon = (Icon)new ComponentResourceManager(GetType()).GetObject("$this.Icon");
        }

        /// <summary>
        /// Handles activation (checks if we need to recreate binding data...)
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // test if application has permanent feature for custom diagrams
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.CustomDiagrams))
            {
                // there is no permanent feature. close this form.
                Enabled = false; // to not fire events in runtime
                // Closing is deferred to the message loop so that Close and Dispose do not run
                // inside this activation handler.
                BeginInvoke(new MethodInvoker(CloseIt));// to close later because it is important for Dispose method to not call all this after call of close()
            }
            // The binding is rebuilt only when the manager's change version differs from the one
            // captured at the last bind, so changes made elsewhere show up on the next activation.
            if (CustomDiagramManager.Instance.ChangeVersion != bindedChangeVersion) BindData();
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void CloseIt()
        {
            Close();
        }

        /// <summary>
        /// Binds the data to the form.
        /// </summary>
        private void BindData()
        {
            // The version is captured before the list is read, so a change made during the rebuild
            // still differs on the next activation and triggers another bind.
            bindedChangeVersion = CustomDiagramManager.Instance.ChangeVersion;
            diagramListBox.Clear();
            foreach (CustomDiagramDefinition diagram in CustomDiagramManager.Instance.CustomDiagrams)
            {
                diagramListBox.AddItem(new CustomDiagramListBoxItem(diagram), false);
            }

        }

        /// <summary>
        /// Handles the Click event of the AddCustomDiagramButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AddCustomDiagramButton_Click(object sender, EventArgs e)
        {
            // A new editor is created as a sibling MDI child under the same parent as this
            // manager.
            CustomDiagramCreatorForm form = new CustomDiagramCreatorForm(this.MainForm, this.project);
            form.MdiParent = this.MdiParent;
            form.Show();
        }

        /// <summary>
        /// Gets the name of the localized form.
        /// </summary>
        /// <value>The name of the localized form.</value>
        public override string LocalizedFormName
        {
            get { return "CustomDiagramManagerForm"; }
        }

        /// <summary>
        /// Handles the Click event of the EditButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void EditButton_Click(object sender, EventArgs e)
        {
            EditSelected(); 
        }

        /// <summary>
        /// Edits the selected custom diagram.
        /// </summary>
        private void EditSelected()
        {
            CustomDiagramDefinition diagram = GetSelectedCustomDiagram();
            if (diagram != null)
            {
                // Reusing an open editor keeps two windows from editing the same definition,
                // matched by Id rather than by reference.
                if (!FindAndActivateEditorFor(diagram))
                {
                    // The editor gets a fresh copy loaded from the definition's file rather than
                    // the cached instance, so unsaved edits do not alter the listed definition.
                    CustomDiagramDefinition diagramCopy = CustomDiagramDefinition.Load(diagram.FileName);
                    CustomDiagramCreatorForm form = new CustomDiagramCreatorForm(this.MainForm, this.project, diagramCopy);
                    form.MdiParent = this.MdiParent;
                    form.Show();
                }
            }
        }

        /// <summary>
        /// Tries to find and activate editor for given diagram
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>true if editor has been found and activated</returns>
        private bool FindAndActivateEditorFor(CustomDiagramDefinition diagram)
        {
            // find in main window
            List<IMainFormChild> allChildren = this.MainForm.GetMdiChildren().ToList();
            foreach (IMainFormChild child in allChildren)
            {
                CustomDiagramCreatorForm formToTest = child as CustomDiagramCreatorForm;
                if (formToTest != null)
                {
                    // Definitions are compared by Id because an editor holds its own loaded copy,
                    // never the cached instance.
                    if (formToTest.CustomDiagram.Id == diagram.Id)
                    {
                        // found
                        MainForm.ActivateMdiChildWithoutBlink(formToTest);
                        return true;
                    }
                }
            }
            // find in windows
            foreach (MainFormChildContainer childContainer in Application.OpenForms.OfType<MainFormChildContainer>())
            {
                CustomDiagramCreatorForm formToTest = childContainer.Content as CustomDiagramCreatorForm;
                if (formToTest != null)
                {
                    if (formToTest.CustomDiagram.Id == diagram.Id)
                    {
                        //found
                        childContainer.Activate();
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Handles the Click event of the DeleteButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            CustomDiagramDefinition diagram = GetSelectedCustomDiagram();
            if (diagram != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramDeleteDiagram", diagram.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // The file is deleted before the cache entry is removed, so a failed delete
                    // throws and leaves both the cache and the list unchanged.
                    System.IO.File.Delete(diagram.FileName);
                    // delete from custom diagram manager cache list
                    CustomDiagramManager.Instance.RemoveCustomDiagram(diagram);

                    // delete item from dialog
                    EnhancedListItem item = diagramListBox.Items.FirstOrDefault(x =>
                    {
                        CustomDiagramListBoxItem itemDiagram = x as CustomDiagramListBoxItem;
                        // Items are matched by reference because they were built from the same
                        // instances the manager holds.
                        return itemDiagram != null && itemDiagram.Diagram == diagram;
                    });

                    if (item != null)
                    {
                        // Removing the single item avoids rebinding, so the binding version is not
                        // recaptured here.
                        diagramListBox.RemoveItem(item, false);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected custom diagram.
        /// </summary>
        /// <returns>The selected custom diagram (<c>null</c> if there is no selected custom diagram)</returns>
        private CustomDiagramDefinition GetSelectedCustomDiagram()
        {
            CustomDiagramListBoxItem listItem = diagramListBox.SelectedListItem as CustomDiagramListBoxItem;
            if (listItem != null) return listItem.Diagram;
            else return null;
        }

        /// <summary>
        /// Handles the Click event of the RefreshButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            // The manager's list is reloaded first so that BindData reads the refreshed
            // definitions and captures the new version.
            CustomDiagramManager.Instance.RefreshList();
            BindData();
        }

        /// <summary>
        /// Handles the DoubleClick event of the DiagramListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DiagramListBox_DoubleClick(object sender, EventArgs e)
        {
            EditSelected();
        }

        /// <summary>
        /// Gets the thumbnail.
        /// </summary>
        /// <returns>Thumbnail</returns>
        public Image GetThumbnail()
        {
            // The thumbnail is created once and kept in a static field shared by all instances of
            // this form.
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.CustomDiagrams).GetLargeIcon(this);
            return myIcon;
        }

        /// <summary>
        /// Determines is aspect ratio is maintained when drawing the thumbnail.
        /// </summary>
        /// <returns>True if aspect ratio needs to be maintained.</returns>
        public bool MaintainAspectRatio()
        {
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomDiagramManagerForm));
            this.diagramListBox = new EnhancedListBox();
            this.SuspendLayout();
            // 
            // diagramListBox
            // 
            this.diagramListBox.BackColor = Color.White;
            this.diagramListBox.BorderStyle = BorderStyle.FixedSingle;
            this.diagramListBox.CheckOnClick = false;
            this.diagramListBox.Dock = DockStyle.Fill;
            this.diagramListBox.BasicItemHeight = 40;
            this.diagramListBox.Location = new Point(0, 25);
            this.diagramListBox.Name = "diagramListBox";
            this.diagramListBox.SelectedIndex = -1;
            this.diagramListBox.ShowCheckBoxes = false;
            this.diagramListBox.Size = new Size(685, 474);
            this.diagramListBox.TabIndex = 2;
            this.diagramListBox.DoubleClick += new EventHandler(this.DiagramListBox_DoubleClick);
            // 
            // CustomDiagramManagerForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(685, 499);
            this.Controls.Add(this.diagramListBox);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "CustomDiagramManagerForm";
            this.Text = "CustomDiagramManagerForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
