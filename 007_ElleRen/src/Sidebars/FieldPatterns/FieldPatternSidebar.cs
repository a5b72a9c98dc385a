/*
 * Lists the field patterns of the shared pattern library and applies the selected pattern to the
 * model elements selected in the active editor window. The toolbar is built in code rather than in
 * the designer and offers apply, create and delete. The list is refilled from the library when the
 * project changes and after a pattern is created or deleted. Applying clones the pattern's fields
 * separately for each selected element and executes all additions as one combined command on the
 * project. While the mouse moves over the list, a balloon tooltip shows the hovered pattern and is
 * reset only when that pattern changes.
 */
namespace ElleRen.Sidebars.FieldPatterns
{
    using GarreTix.Controls.BetterToolbars.Model;
    using GarreTix.Controls.BetterToolbars.Toolbar;
    using System;
    using System.Collections.Generic;
    using GarreTix.Controls;
    using System.Windows.Forms;
    using ElleRen.Core;
    using ElleRen.Core.Commands;
    using ElleRen.Core.DiagramItems;
    using ElleRen.Core.Projecting;
    using ElleRen.Patterns.FieldPatterns;
    using ElleRen.Sidebars.Base;
    using ElleRen.Svg;
    using ElleRen.Core.Cloning;
    using GarreTix.Common.Commands;
    using GarreTix.Localization;
    using ElleRen.Resources.Properties;
    using ElleRen.Forms;
    using Command = GarreTix.Common.Commands.Command;
    using CombinedCommand = GarreTix.Common.Commands.CombinedCommand;

    public partial class FieldPatternSidebar : BaseSidebar, ILocalizable
    {
        /// <summary>
        /// Pattern whose tooltip is shown, or null. Each mouse move compares the hovered pattern
        /// against it to decide whether the tooltip needs resetting.
        /// </summary>
        private FieldPattern lastHoverPattern = null;

        public FieldPatternSidebar()
        {
            this.InitializeComponent();

            this.ApplyLocalization();

            // The whole sidebar is disabled when the field patterns feature is not available,
            // though the toolbar is still built below.
            this.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.FieldPatterns);

            this.InitializeToolbar();

        }

        private void InitializeToolbar()
        {
            this.mainToolbar = new BetterToolbar();
            this.mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
            this.mainToolbar.AutoHeight = true;
            this.mainToolbar.Dock = DockStyle.Top;
            this.Controls.Add(this.mainToolbar);

            // Each AddButton call returns the toolbar item, which is stored in the fields declared
            // in the designer file.
            this.applyButton = this.mainToolbar.AddButton("ApplyPattern", this.applyButton_Click);
            this.separator1 = this.mainToolbar.AddSeparator();
            this.createNewPatternButton = this.mainToolbar.AddButton("CreateNewPattern", SvgIcon.FromBytes(Resources.Add1), this.createNewPatternButton_Click, true);
            this.deletePatternButton = this.mainToolbar.AddButton("DeletePattern", SvgIcon.FromBytes(Resources.Delete1), this.deletePatternButton_Click, false);
        }


		/// <summary>
		/// The list is rebuilt only while a project is loaded; with no project it keeps its
		/// previous items. The patterns come from the library instance, not from the project.
		/// </summary>
		private void BindPatterns()
		{
			if (this.Project != null)
			{
				this.patternListBox.Clear();
				foreach (FieldPattern fp in FieldPatternLibrary.Instance.Patterns)
				{
					this.patternListBox.AddItem(new FieldPatternListItem(fp));
				}
			}
		}

        #region Toolbar
        private void applyButton_Click(object sender, EventArgs e)
        {
            this.ApplyPattern();
        }

        private void createNewPatternButton_Click(object sender, EventArgs e)
        {
            // Passes the owning form and the current selection to the creation helper, then
            // rebinds so the new pattern appears in the list.
            FieldPatternUtils.CreateFieldPattern(ParentForm, this.GetSelectedElements());
            BindPatterns();
        }

        /// <summary>
        /// Copies the active editor's selection into a new list. It returns an empty list when the
        /// active MDI child is not an EditorForm or has no selection, so callers can iterate
        /// without null checks.
        /// </summary>
        private List<IConcreteDiagramElement> GetSelectedElements()
        {
            IWin32Window activeMdi = this.MainForm.GetActiveMdiChild();
            EditorForm child = activeMdi as EditorForm;
            if (child != null)
            {
                IEnumerable<IConcreteDiagramElement> ret = child.SelectedElements;
                if (ret != null)
                    return new List<IConcreteDiagramElement>(ret);
            }

            return new List<IConcreteDiagramElement>();
        }

        private void deletePatternButton_Click(object sender, EventArgs e)
        {
            FieldPatternListItem currentItem = this.patternListBox.SelectedListItem as FieldPatternListItem;
            if (currentItem != null)
            {
                // The pattern is deleted only after the user answers Yes to a localized prompt
                // that names it. Nothing happens when no pattern item is selected.
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteFieldPattern", currentItem.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FieldPatternUtils.DeleteFieldPattern(currentItem.Pattern);
                    BindPatterns();
                }
            }
        }
        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            // Localizes the sidebar's controls and returns the localizer that did so.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName { get { return "FieldPatternSideBar"; } }

        #endregion

        #region List Events
        private void patternListBox_DoubleClick(object sender, EventArgs e)
        {
            // A double click does the same as the Apply toolbar button.
            this.ApplyPattern();
        }

        /// <summary>
        /// Does nothing without a selected pattern item. Selected elements that have no model
        /// element are skipped.
        /// </summary>
        private void ApplyPattern()
        {
            FieldPatternListItem currentItem = this.patternListBox.SelectedListItem as FieldPatternListItem;
            if (currentItem != null)
            {
                FieldPattern p = currentItem.Pattern;
                List<IConcreteDiagramElement> elements = this.GetSelectedElements();
                List<Command> commands = new List<Command>();
                foreach (IConcreteDiagramElement element in elements)
                {
                    if (element.ModelElement != null)
                    {
                        // A fresh clone for each element means no two model elements receive the
                        // same field objects. For example, applying a two-field pattern to three
                        // elements builds three commands, each adding two new fields.
                        List<INamedField> copiedFields = new ProjectCloner(true, true).Clone(p.Fields);
                        // The explicit cast requires the model element to be a ModelElement; any
                        // other implementation of IModelElement throws InvalidCastException.
                        AddNamedFieldsCommand anfc = new AddNamedFieldsCommand((ModelElement)element.ModelElement, copiedFields);
                        commands.Add(anfc);
                    }
                }
                // All per-element additions go to the project as one combined command. It is
                // executed even when the list of commands is empty.
                CombinedCommand var = new CombinedCommand("ApplyPatternFields", commands);
                this.Project.Execute(var);
                // Repaints the active editor's diagram, if the active MDI child is an EditorForm.
                this.InvalidateDiagram();
            }
        }

        private void InvalidateDiagram()
        {
            IWin32Window activeMdi = this.MainForm.GetActiveMdiChild();
            EditorForm child = activeMdi as EditorForm;
            if (child != null)
            {
                child.InvalidateDiagram();
            }
        }

        private Diagram GetActiveDiagram()
        {
            IWin32Window activeMdi = this.MainForm.GetActiveMdiChild();
            EditorForm child = activeMdi as EditorForm;
            if (child != null)
            {
                return child.Diagram;
            }

            return null;
        }

        private void patternListBox_MouseMove(object sender, MouseEventArgs e)
        {
            FieldPattern hoverPattern = null;
            // HoverListItem gives the item under the mouse; anything other than a pattern item
            // counts as no pattern.
            FieldPatternListItem currentItem = this.patternListBox.HoverListItem as FieldPatternListItem;
            if (currentItem != null)
            {
                hoverPattern = currentItem.Pattern;
            }

            if (hoverPattern != this.lastHoverPattern)
            {
                this.lastHoverPattern = hoverPattern;
                if (this.lastHoverPattern != null)
                {
                    this.toolTip.ToolTipTitle = "";
                    this.toolTip.SetToolTip(this.patternListBox, "");
                    this.toolTip.ToolTipTitle = hoverPattern.Name;
                    // The tooltip title is the pattern's name, and its body is the pattern's
                    // ToString text.
                    this.toolTip.SetToolTip(this.patternListBox, hoverPattern.ToString());
                }
                else
                {
                    //Clear the tooltip.
                    this.toolTip.ToolTipTitle = "";
                    this.toolTip.SetToolTip(this.patternListBox, "");
                }
            }
        }
        #endregion

        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            // Rebinds after the base handling has run for the changed project.
            this.BindPatterns();
        }
    }
}
