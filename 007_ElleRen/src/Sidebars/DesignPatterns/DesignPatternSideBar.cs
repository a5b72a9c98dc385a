using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;
using GarreTix;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs;
using ElleRen.Dialogs.Lists;
using ElleRen.Patterns.DesignPatterns;
using ElleRen.Dialogs.DesignPatterns;
using ElleRen.Sidebars.Base;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Sidebars.DesignPatterns
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// A sidebar which lists design patterns.
    /// </summary>
    public class DesignPatternSideBar : BaseSidebar, ILocalizable
    {
        #region Private Fields

        private BetterToolbar mainToolbar;
        private Item applyButton;
        private SeparatorItem separator1;
        private Item createNewPatternButton;
        private Item deletePatternButton;
        private DesignPatternListControl designPatternListControl;

        #endregion

        #region Private Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignPatternSideBar"/> class.
        /// </summary>
        public DesignPatternSideBar()
        {
            // This must run first, because designPatternListControl is created here and later
            // steps refer to it.
            InitializeComponent();
            ApplyLocalization();
            // Disabling the sidebar also disables every child control, so without this feature the
            // list and toolbar buttons cannot be used.
            Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.DesignPatternSidebar);

            // The toolbar is built after ApplyLocalization has run, so that call does not reach
            // it. That is why the toolbar gets its own control localizer for its button captions.
            InitializeToolbar();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Initializes the toolbar.
        /// </summary>
        private void InitializeToolbar()
        {            
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            // The toolbar is added after the fill-docked list from InitializeComponent. WinForms
            // docks the later-added control first, so the toolbar takes the top edge and the list
            // fills the rest.
            Controls.Add(mainToolbar);

            applyButton = mainToolbar.AddButton("ApplyPattern", applyButton_Click);
            separator1 = mainToolbar.AddSeparator();
            createNewPatternButton = mainToolbar.AddButton("CreateNewPattern", SvgIcon.FromBytes(Resources.Add1), createNewPatternButton_Click, true);
            deletePatternButton = mainToolbar.AddButton("DeletePattern", SvgIcon.FromBytes(Resources.Delete1), deletePatternButton_Click, false);
        }

        /// <summary>
        /// Handles the Click event of the applyButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void applyButton_Click(object sender, System.EventArgs e)
        {
            ApplyPattern();
        }

        /// <summary>
        /// Handles the Click event of the createNewPatternButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void createNewPatternButton_Click(object sender, System.EventArgs e)
        {
            DesignPatternUtils.CreateDesignPattern(ParentForm, GetSelectedElements());
            // The list is reloaded whenever the creation call returns. It does not check whether a
            // pattern was actually stored.
            designPatternListControl.UpdateContent();
        }

        private List<IConcreteDiagramElement> GetSelectedElements()
        {
            IWin32Window form = MainForm.GetActiveMdiChild();

            if (form is EditorForm editorForm)
            {
                var selectedElements = editorForm.SelectedElements;
                if (selectedElements != null)
                    return selectedElements.ToList();
            }
            // When no editor is active, or the editor has no selection, this returns an empty
            // list, never null.
            return new List<IConcreteDiagramElement>();
        }

        /// <summary>
        /// Handles the Click event of the deletePatternButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void deletePatternButton_Click(object sender, System.EventArgs e)
        {
            // If nothing is selected in the list, no confirmation is shown and nothing is deleted.
            DesignPattern f = designPatternListControl.SelectedDesignPattern;
            if (f != null)
            {
                // The pattern name fills in the localized confirmation text. Only an explicit Yes
                // deletes the pattern and reloads the list.
                if (Localizer.Instance.ShowLocalizedMessageBox(
                    "DeleteDesignPattern",
                    f.Name,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DesignPatternUtils.DeleteFieldPattern(f);
                    designPatternListControl.UpdateContent();
                }
            }
        }

        

        #endregion

        #region ILocalizable Implementation

        /// <summary>
        /// Applies the localization to this sidebar.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        /// <summary>
        /// Gets the name of the localized resource this control's control's properties are accessed from.
        /// </summary>
        public string LocalizedFormName
        {
            get { return "DesignPatternSideBar"; }
        }

        #endregion

        private void patternListBox_DoubleClick(object sender, System.EventArgs e)
        {
            ApplyPattern();
        }

        /// <summary>
        /// Both the toolbar button and the list's apply request end here, so they behave the same
        /// way.
        /// </summary>
        private void ApplyPattern()
        {
            DesignPattern p = designPatternListControl.SelectedDesignPattern;
            if (p != null)
            {
                // The pattern is applied through the command processor, identified by its file
                // name rather than the object. Without a selection, nothing is executed.
                MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ApplyDesignPattern, new CommandArgument(p.FileName));
            }
        }

        /// <summary>
        /// Invalidates the diagram.
        /// </summary>
        private void InvalidateDiagram()
        {
            IWin32Window form = MainForm.GetActiveMdiChild();

            if (form is EditorForm editorForm)
            {
                editorForm.InvalidateDiagram();
            }
        }

        /// <summary>
        /// Gets the active diagram.
        /// </summary>
        /// <value>The active diagram.</value>
        private Diagram GetActiveDiagram()
        {
            IWin32Window form = MainForm.GetActiveMdiChild();

            // This returns null when the active MDI child is missing or is not an EditorForm.
            return (form is EditorForm editorForm) ? editorForm.Diagram : null;
        }

        /// <summary>
        /// Raises the <see cref="E:BaseSidebar.ProjectChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            // The base handler runs before the list reloads, so base project-change handling is
            // done first.
            base.OnProjectChanged(e);

            designPatternListControl.UpdateContent();            
        }

        /// <summary>
        /// Handles the DesignPatternApplyRequested event of the designPatternListControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void designPatternListControl_DesignPatternApplyRequested(object sender, System.EventArgs e)
        {
            ApplyPattern();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer creates it, hence the null check.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignPatternSideBar));
            this.designPatternListControl = new ElleRen.Dialogs.Lists.DesignPatternListControl();
            this.SuspendLayout();
            //
            // designPatternListControl
            //
            this.designPatternListControl.BackColor = System.Drawing.SystemColors.Window;
            this.designPatternListControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.designPatternListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designPatternListControl.Location = new System.Drawing.Point(0, 25);
            this.designPatternListControl.Name = "designPatternListControl";
            this.designPatternListControl.Size = new System.Drawing.Size(403, 306);
            this.designPatternListControl.TabIndex = 4;
            this.designPatternListControl.ThumbnailSize = new System.Drawing.Size(80, 80);
            this.designPatternListControl.DesignPatternApplyRequested += new System.EventHandler(this.designPatternListControl_DesignPatternApplyRequested);
            //
            // DesignPatternSideBar
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.designPatternListControl);
            this.Name = "DesignPatternSideBar";
            this.Size = new System.Drawing.Size(403, 331);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
