/*
 * Lists the field patterns from the shared pattern library and applies, creates or deletes them
 * against the elements selected in the active diagram editor. The list is rebuilt by BindPatterns
 * whenever the project changes and after a create or delete. Applying, from the toolbar button or
 * a double-click, collects the selection from the active MDI child. It then wraps one add-fields
 * command per element that has a model element into a single combined command, executes it through
 * the project and redraws the editor. Mouse movement over the list keeps the tooltip matched to
 * the hovered pattern, which is tracked in lastHoverPattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.FieldPatterns;
using ElleRen.Forms;
using ElleRen.Patterns.FieldPatterns;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.FieldPatterns
{
  public partial class FieldPatternSidebar : BaseSidebar,ILocalizable
  {
    #region Fields
    /// <summary>
    /// Holds the pattern the tooltip currently describes, or null when no pattern is hovered; mouse
    /// moves compare against it so the tooltip is only rebuilt when the hovered pattern changes.
    /// </summary>
    private FieldPattern lastHoverPattern;
    #endregion
    #region Constructors
    public FieldPatternSidebar()
    {
      InitializeComponent();
      ApplyLocalization();
      mainToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
      // The whole sidebar is disabled unless the named-fields feature is available.
      Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.NamedFields);
    }
    #endregion
    #region Private methods
    private void BindPatterns()
    {
      // Without a project the list is left untouched, not cleared. Otherwise it is emptied and
      // refilled in library order, so a pattern that was just created or deleted shows up after
      // the rebind.
      if (this.Project!=null)
      {
        patternListBox.Clear();
        foreach (FieldPattern pattern in FieldPatternLibrary.Instance.Patterns)
        {
          patternListBox.AddItem(new FieldPatternListItem(pattern));
        }
      }
    }
    private void applyToolStripButton_Click(object sender, EventArgs e)
    {
      ApplyPattern();
    }
    private void createNewPatternToolStripButton_Click(object sender, EventArgs e)
    {
      // The selection is an empty list when no editor is active; the list is rebound afterwards so
      // a new pattern appears.
      var AllElements = GetSelectedElements();
      FieldPatternUtils.CreateFieldPattern(this.ParentForm, AllElements);
      BindPatterns();
    }
    private List<IConcreteDiagramElement> GetSelectedElements()
    {
      // Only an EditorForm as the active MDI child yields elements. Any other child, no child, or
      // a null selection gives an empty list, so callers never receive null.
      Form activeMdiChild = Project.RegistredForm.ActiveMdiChild;
      if (activeMdiChild is EditorForm)
      {
        IEnumerable<IConcreteDiagramElement> selectedElements = ((EditorForm)activeMdiChild).SelectedElements;
        if (selectedElements != null)
          return selectedElements.ToList<IConcreteDiagramElement>();

      }
      return new List<IConcreteDiagramElement>();
    }
    private void deletePatternToolStripButton_Click(object sender, EventArgs e)
    {
      FieldPatternListItem item = patternListBox.SelectedItem as FieldPatternListItem;
      // Nothing happens unless an item is selected and the user answers Yes; the item's text is
      // passed as the parameter of the localized question.
      if (item!=null && Localizer.Instance.ShowLocalizedMessageBox("DeleteFieldPattern",item.Text, MessageBoxButtons.YesNo,MessageBoxIcon.Question)==System.Windows.Forms.DialogResult.Yes)
      {
        FieldPatternUtils.DeleteFieldPattern(item.Pattern);
        BindPatterns();
      }
    }
    #endregion
    #region ILocalizable Members
    /// <summary>
    /// Returns the control localizer after it has localized this control, so callers can localize
    /// further items with it.
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
      SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
      localizer.AutoLocalizeControl(this);
      return localizer;
    }

    public string LocalizedFormName
    {
      get { return "FieldPatternSideBar"; }
    }
    #endregion

    /// <summary>
    /// A double-click applies the selected pattern the same way the apply button does.
    /// </summary>
    private void patternListBox_DoubleClick(object sender, EventArgs e)
    {
      ApplyPattern();
    }
    #region Private methods
    private void ApplyPattern()
    {
      FieldPatternListItem item = patternListBox.SelectedItem as FieldPatternListItem;
      if (item!=null)
      {
        FieldPattern pattern = item.Pattern;
        var selectedElements = GetSelectedElements();
        List<Command> list = new List<Command>();

        // Elements without a model element are skipped. For example, with three selected elements
        // of which one has no model element, two AddNamedFieldsCommand instances are grouped and
        // run through a single Project.Execute call. An empty selection still executes a combined
        // command with no members.
        foreach (IConcreteDiagramElement item2 in selectedElements)
        {
          if (item2.ModelElement != null)
          {
            AddNamedFieldsCommand command = new AddNamedFieldsCommand(item2.ModelElement, pattern.Fields);
            list.Add(command);
          }
        }
        CombinedCommand command2 = new CombinedCommand("ApplyPatternFields", list);
        Project.Execute(command2);
        // The active editor is redrawn only if it is an EditorForm.
        InvalidateDiagram();
      }
    }

    private void InvalidateDiagram()
    {
      Form activeMdiChild = Project.RegistredForm.ActiveMdiChild;
      if (activeMdiChild is EditorForm)
      {
        ((EditorForm)activeMdiChild).InvalidateDiagram();

      }
    }

    private Diagram GetActiveDiagram()
    {
      Form activeMdiChild = Project.RegistredForm.ActiveMdiChild;
      if (activeMdiChild is EditorForm)
        return ((EditorForm) activeMdiChild).Diagram;
      return null;
    }

    private void patternListBox_MouseMove(object sender, MouseEventArgs e)
    {
      FieldPattern pattern = null;
      if (patternListBox.HoverItem is FieldPatternListItem)
        pattern = ((FieldPatternListItem)patternListBox.HoverItem).Pattern;
      // This is a reference comparison, so moving within the same item leaves the tooltip alone.
      // Leaving all items sets the field to null and clears the title and text.
      if (pattern != lastHoverPattern)
      {
        lastHoverPattern = pattern;
        if (lastHoverPattern != null)
        {
          toolTip.ToolTipTitle = "";
          toolTip.SetToolTip(patternListBox, "");
          toolTip.ToolTipTitle = pattern.Name;
          toolTip.SetToolTip(patternListBox, pattern.ToString());
        }
        else
        {
          toolTip.ToolTipTitle = "";
          toolTip.SetToolTip(patternListBox, "");
        }
      }
    }
    /// <summary>
    /// Each project change rebuilds the list; BindPatterns does nothing while the project is null.
    /// </summary>
    protected override void OnProjectChanged(ProjectChangeEventArgs e)
    {
      base.OnProjectChanged(e);
      BindPatterns();
    }
    #endregion
  }
}
