/*
 * Lists the custom diagram definitions held by CustomDiagramManager.Instance and lets the user
 * add, edit, delete or reload them. BindData fills the list box and records the manager's
 * ChangeVersion. OnActivated compares that version again, so returning to the form rebuilds the
 * list after any change. Editing first looks for an open CustomDiagramCreatorForm with the same
 * diagram Id and focuses it; only if none is found does it load the definition from file and open
 * a new editor.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Forms;
using System.IO;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Projecting;
using ElleRen.Controls.TabSwitch;

namespace ElleRen.CustomDiagramCreation
{
    /// <summary>
    /// Form to allow the user to manage custom diagrams.
    /// </summary>
    public partial class CustomDiagramManagerForm : MainFormChild, IThumbnailForm
    {
        // MemberVars
        private Project project;
        /// <summary>
        /// Manager ChangeVersion as of the last BindData; OnActivated rebinds whenever the
        /// manager's current value differs.
        /// </summary>
        private int bindedChangeVersion;

        /// <summary>
        /// Static, so the thumbnail image is shared by every instance of this form.
        /// </summary>
        private static Image myIcon;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="project"></param>
        public CustomDiagramManagerForm(MainForm mainForm, Project project) : base(mainForm)
        {
            // Must run before BindData, because it creates diagramListBox.
            InitializeComponent();
            this.project = project;
            // Set render.
            this.toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            BindData();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Looks the icon up in the resources of the runtime type of this form.
            Icon = (Icon)(new System.ComponentModel.ComponentResourceManager(this.GetType())).GetObject("$this.Icon");
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // When the feature is unavailable, the form is disabled and the close is queued with
            // BeginInvoke, so it runs after activation finishes. The version check below still
            // runs in this call.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.CustomDiagramming))
            {
                this.Enabled = false;
                this.BeginInvoke(new MethodInvoker(this.CloseIt));
            }

            // Check if these changed.
            if (this.bindedChangeVersion != CustomDiagramManager.Instance.ChangeVersion)
            {
                BindData();
            }
        }

        private void CloseIt()
        {
            this.Close();
        }

        private void BindData()
        {
            // Recorded before the list is rebuilt, so a later activation sees no change unless the
            // manager moves on.
            this.bindedChangeVersion = CustomDiagramManager.Instance.ChangeVersion;
            this.diagramListBox.Clear();
            foreach (CustomDiagramDefinition c in CustomDiagramManager.Instance.CustomDiagrams)
            {
                this.diagramListBox.AddItem(new CustomDiagramListBoxItem(c));
            }
        }

        private void addCustomDiagramtripButton_Click(object sender, EventArgs e)
        {
            // The new editor is shown non-modally with the same MdiParent as this form.
            new CustomDiagramCreatorForm(this.MainForm, this.project) { MdiParent = this.MdiParent }.Show();
        }

        public override string LocalizedFormName
        {
            get
            {
                return "CustomDiagramManagerForm";
            }
        }

        private void editToolStripButton_Click(object sender, EventArgs e)
        {
            EditSelected();
        }

        private void EditSelected()
        {
            CustomDiagramDefinition d = GetSelectedCustomDiagram();
            if (d != null)
            {
                // Open editors are matched by diagram Id, not by object reference.
                if (!FindAndActivateEditorFor(d))
                {
                    // No editor was found, so the definition is reloaded from its file and the
                    // loaded instance, not the listed one, goes to the new editor.
                    CustomDiagramDefinition d2 = CustomDiagramDefinition.Load(d.FileName);
                    new CustomDiagramCreatorForm(this.MainForm, this.project, d2) { MdiParent = this.MdiParent }.Show();
                }
            }
        }

        private bool FindAndActivateEditorFor(CustomDiagramDefinition diagram)
        {
            // Check this window's children.
            foreach (Form m in ((Form)this.MainForm).MdiChildren.ToList())
            {
                if (m is CustomDiagramCreatorForm)
                {
                    if (((CustomDiagramCreatorForm)m).CustomDiagram.Id == diagram.Id)
                    {
                        this.MainForm.ActivateMdiChildWithoutBlink(m);
                        return true;
                    }
                }
            }

            // Check out of window forms.
            foreach (Form f in Application.OpenForms)
            {
                // Covers editors outside the main form's MDI children. An MDI child would already
                // have matched in the first loop.
                if (f is CustomDiagramCreatorForm)
                {
                    if (((CustomDiagramCreatorForm)f).CustomDiagram.Id == diagram.Id)
                    {
                        f.Activate();
                        return true;
                    }
                }

            }

            return false;
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            CustomDiagramDefinition diagram = GetSelectedCustomDiagram();
            if (diagram != null)
            {
                // The diagram name is passed as the message argument, and only Yes goes on to
                // delete.
                if (Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramDeleteDiagram", diagram.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    // Delete the file.
                    File.Delete(diagram.FileName);
                    // Remove the item from the list box.
                    EnhancedListItem item = this.diagramListBox.Items.FirstOrDefault(x => x is CustomDiagramListBoxItem && ((CustomDiagramListBoxItem)x).Diagram == diagram);
                    if (item != null)
                    {
                        this.diagramListBox.RemoveItem(item, false);
                    }
                }
            }
        }

        private CustomDiagramDefinition GetSelectedCustomDiagram()
        {
            // Yields null when nothing is selected or the selected item is of another type.
            if (this.diagramListBox.SelectedItem is CustomDiagramListBoxItem)
            {
                return ((CustomDiagramListBoxItem)this.diagramListBox.SelectedItem).Diagram;
            }
            return null;
        }

        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            // The manager reloads its list first. BindData then rebuilds the box and updates
            // bindedChangeVersion, so the next activation does not rebind again.
            CustomDiagramManager.Instance.RefreshList();
            BindData();
        }

        private void diagramListBox_DoubleClick(object sender, EventArgs e)
        {
            this.EditSelected();
        }

        public Image GetThumbnail()
        {
            if (myIcon == null)
            {
                // Loaded on the first call and reused after that.
                myIcon = Properties.Resources.CustomDiagramEditor;
            }
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            // Tells callers that the thumbnail should keep its aspect ratio when scaled.
            return true;
        }
    }
}
