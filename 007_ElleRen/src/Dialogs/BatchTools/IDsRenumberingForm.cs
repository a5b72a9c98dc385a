/*
 * Lets the user choose a new order for a set of model elements and assigns them new custom IDs
 * numbered from a chosen start value. The elements start in originalListBox and are moved, one at
 * a time or all at once, into newListBox. Each element gets the next ID from idCounter as it
 * arrives, and the newNumbering dictionary records that ID. Reordering or removing entries
 * rebuilds the whole new list so the numbers stay contiguous. On OK, the recorded IDs are written
 * to the elements' CustomID only once the original list is empty.
 */
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Svg;




namespace ElleRen.Dialogs.BatchTools
{
  using Resources = ElleRen.Resources.Properties.Resources;

  public class IDsRenumberingForm : GarreTix.Controls.Base.DialogForm
  {
    #region Constructors

    public IDsRenumberingForm(ElleRen.Core.Projecting.Project project, List<IModelElement> items)
    {
      InitializeComponent();

      InitializeScalingAndTheme();

      // Sets the smallest size the dialog can be resized to: 550 by 275.
      SetMinimumSize(550, 275);

      this.project = project;
      // This runs while items is still its empty initial list, so nothing is removed and allItems
      // keeps every element the project returns.
      LoadOtherItems();
      // A null argument leaves selectedItems as the empty list, which sends control to the
      // all-elements branch below.
      if (items != null)
        this.selectedItems = items;
      if (this.selectedItems.Count > 0)
      {
        this.items = this.selectedItems;
        // Checking a radio button raises its CheckedChanged handler, which points items at the
        // chosen list and calls BindData.
        selectedItemsRadioButton.Checked = true;
      }
      else
      {
        this.items = this.allItems;
        allElementsRadioButton.Checked = true;
        // No elements were passed in, so the selected-elements option is disabled.
        selectedItemsRadioButton.Enabled = false;
      }

      BindData();

      InitializeToolbar();
    }

    private void InitializeToolbar()
    {
      // Both toolbars share this localizer, which resolves the string keys passed to AddButton and
      // AddItem.
      GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetLocalizer(this);

      originalToolbar = new BetterToolbar();
      originalToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
      originalToolbar.Localizer = localizer;
      originalToolbar.AutoHeight = true;
      originalToolbar.Dock = System.Windows.Forms.DockStyle.Top;
      originalToolbar.Visible = true;
      this.originalGroupBox.Controls.Add(originalToolbar);

      filterButton = originalToolbar.AddSplitButton("Filter", SvgIcon.FromBytes(Resources.Filter1), filterButton_ButtonClick, false);
      addFilterMenuItem = filterButton.AddItem("AddFilter", SvgIcon.FromBytes(Resources.Add1), addFilterMenuItem_Click);
      removeFilterMenuItem = filterButton.AddItem("RemoveFilter", SvgIcon.FromBytes(Resources.Delete1), removeFilterMenuItem_Click);

      originalToolbar.AddSeparator();
      orderByAlphabetButton = originalToolbar.AddButton("OrderByAlphabet", SvgIcon.FromBytes(Resources.Order), orderByAlphabetButton_Click, false);
      sameWithoutGapsButton = originalToolbar.AddButton("SameWithoutGaps", sameWithoutGapsButton_Click);
      originalToolbar.AddSeparator();
      // Adds a button that moves every visible element of the original list to the new list.
      addAllButton = originalToolbar.AddButton("AddAll", SvgIcon.FromBytes(Resources.Right1), addAllButton_Click, true);



      newNumberingToolbar = new BetterToolbar();
      newNumberingToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
      newNumberingToolbar.Localizer = localizer;
      newNumberingToolbar.AutoHeight = true;
      newNumberingToolbar.Dock = System.Windows.Forms.DockStyle.Top;
      newNumberingToolbar.Visible = true;
      this.newGroupBox.Controls.Add(newNumberingToolbar);

      clearButton = newNumberingToolbar.AddButton("Clear", SvgIcon.FromBytes(Resources.Left1), clearButton_Click, false);
      newNumberingToolbar.AddSeparator();
      moveUpButton = newNumberingToolbar.AddButton("MoveUp", SvgIcon.FromBytes(Resources.Up1), moveUpButton_Click, false);
      moveDownButton = newNumberingToolbar.AddButton("MoveDown", SvgIcon.FromBytes(Resources.Down1), moveDownButton_Click, false);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Copies the project's elements into a new list, so removing entries here leaves the project's
    /// own collection untouched.
    /// </summary>
    private void LoadOtherItems()
    {
      this.allItems = new List<IModelElement>(project.GetAllModelElementsInProject());
      foreach (IModelElement item in items)
      {
        this.allItems.Remove(item);
      }
    }

    /// <summary>
    /// Refills only the original list from items. newListBox and newNumbering are left as they are,
    /// so callers that need a fresh start call Clear first.
    /// </summary>
    private void BindData()
    {
      originalListBox.Clear();
      foreach (IModelElement item in items)
      {
        string s = item.GetFullName();
        EnhancedListItem listItem = new EnhancedListItem() { Text = s, Tag = item };
        originalListBox.AddItem(listItem, false);
      }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
      if (originalListBox.Items.Count != 0)
      {
        GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("RenumberingWarning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        // Setting None cancels the OK result set on the button, so the dialog stays open until
        // every element has been moved into the new list.
        this.DialogResult = System.Windows.Forms.DialogResult.None;
      }
      else
      {
        RenumberIDs();
      }
    }

    /// <summary>
    /// Writes the previewed IDs. The dictionary indexer throws KeyNotFoundException for any element
    /// in items that has no entry in newNumbering.
    /// </summary>
    private void RenumberIDs()
    {
      foreach (IModelElement item in items)
      {
        item.CustomID = newNumbering[item];
      }
    }

    /// <summary>
    /// Asks the project to format an ID for the current counter value, then advances the caller's
    /// counter through the ref parameter.
    /// </summary>
    private string GetNewID(IModelElement item, ref int counter)
    {
      string result = "";
            result = project.GetDefaultCustomID(item, counter);
      counter++;
      return result;
    }

    private void sameWithoutGapsButton_Click(object sender, EventArgs e)
    {
      PreviewNewNumbering(items);
    }

    /// <summary>
    /// Clear also empties the original list, so every element of the given sequence moves to the
    /// new list and is numbered in that order.
    /// </summary>
    private void PreviewNewNumbering(List<IModelElement> items)
    {
      Clear();
      foreach (IModelElement item in items)
      {
        AssignNewID(item);
      }
    }

    private void AssignNewID(IModelElement item)
    {
      // An element already in newNumbering is skipped, so it can never appear twice in the new
      // list or take a second number.
      if (!newNumbering.ContainsKey(item))
      {
        string newID = GetNewID(item, ref idCounter);
        // The display text is the ID, two spaces, then "Repository::" when the element has a
        // repository, then the element name.
        string s = newID + "  " + (item.Repository == null ? "" : item.Repository.Name + "::") + item.Name;
        EnhancedListItem listItem = new EnhancedListItem() { Tag = item, Text = s };
        newListBox.AddItem(listItem, false);
        newNumbering.Add(item, newID);
      }
    }

    private void orderByAlphabetButton_Click(object sender, EventArgs e)
    {
      // OrderBy sorts by Name with the default string comparer. For example, with a start value of
      // 1, elements named "b" and "a" get the IDs for 1 and 2 in the order a, b.
      var sorted = items.OrderBy(x => x.Name).ToList();
      PreviewNewNumbering(sorted);
    }

    #endregion

    /// <summary>
    /// Number used for the next assigned ID. Clear and RenumberNewListBox reset it from the
    /// start-value text box.
    /// </summary>
    private int idCounter = 1;


    /// <summary>
    /// Empties both lists and the mapping, then refills the original list from items, which returns
    /// every element to the unassigned side.
    /// </summary>
    private void clearButton_Click(object sender, EventArgs e)
    {
      Clear();
      BindData();
    }

    private void Clear()
    {
      // Reads the start value from the text box, passing 1 as the fallback to ParseInt.
      idCounter = GarreTix.Common.Utils.Parsers.ParseInt(startFromTextBox.Text, 1);
      newListBox.Clear();
      originalListBox.Clear();
      newNumbering.Clear();
    }

    public override string LocalizedFormName
    {
      get
      {
        return "IDsRenumberingForm";
      }
    }

    /// <summary>
    /// Rebuilds the new list in its current visual order so the IDs become contiguous again from
    /// the start value. For example, A=1, B=2, C=3 with C moved up becomes A=1, C=2, B=3.
    /// </summary>
    private void RenumberNewListBox()
    {
      var sorted = newListBox.Items.Select(x => (IModelElement)x.Tag).ToList();
      // The selection and scroll position are saved because clearing the list loses them.
      var savedSelectedItemTag = newListBox.SelectedListItem?.Tag;
      var scrollY = newListBox.ScrollY;
      idCounter = GarreTix.Common.Utils.Parsers.ParseInt(startFromTextBox.Text, 1);
      newListBox.Clear();
      newNumbering.Clear();
      foreach (IModelElement item in sorted)
      {
        AssignNewID(item);
      }
      // Matches by reference on Tag to restore the selection on the rebuilt item for the same
      // element.
      newListBox.SelectedListItem = newListBox.Items.FirstOrDefault(x => x.Tag == savedSelectedItemTag);
      newListBox.ScrollY = scrollY;
      newListBox.NavigateToSelected();
    }

    /// <summary>
    /// Opens a modal filter editor. On OK, it hides the original-list entries that do not match the
    /// filter. Only visibility changes, so hidden entries still count toward the non-empty check in
    /// okButton_Click.
    /// </summary>
    private void AddFilter()
    {
      using (var form = new ElleRen.Forms.AdvancedFiltering.FilterDefinitionForm(project))
      {
        form.Owner = this;
        form.IsEmbeddedFilter = true;
        form.ShowDialog();
        if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          var filter = form.Filter;
          foreach (EnhancedListItem listItem in originalListBox.Items)
          {
            var item = (IModelElement)listItem.Tag;
            listItem.Visible = filter.Matches(item);
          }
          originalListBox.UpdateContent();
        }
      }
    }

    private void addFilterMenuItem_Click(object sender, EventArgs e)
    {
      AddFilter();
    }

    /// <summary>
    /// Makes every original-list entry visible again, undoing the effect of AddFilter.
    /// </summary>
    private void removeFilterMenuItem_Click(object sender, EventArgs e)
    {
      foreach (EnhancedListItem listItem in originalListBox.Items)
      {
        var item = (IModelElement)listItem.Tag;
        listItem.Visible = true;
      }
      originalListBox.UpdateContent();
    }

    private void moveUpButton_Click(object sender, EventArgs e)
    {
      // The move only changes display order, so the renumbering that follows reassigns IDs to
      // match the new positions.
      newListBox.MoveUpSelected();

      RenumberNewListBox();
    }

    private void moveDownButton_Click(object sender, EventArgs e)
    {
      newListBox.MoveDownSelected();

      RenumberNewListBox();
    }

    private void addAllButton_Click(object sender, EventArgs e)
    {
      // Walks a copy of the items because entries are removed from originalListBox during the
      // loop. Only visible entries are moved, so an active filter limits what is added, and the
      // moved entries continue numbering from the current idCounter.
      foreach (EnhancedListItem listItem in new List<EnhancedListItem>(originalListBox.Items))
      {
        if (listItem.Visible)
        {
          var item = (IModelElement)listItem.Tag;
          AssignNewID(item);
          originalListBox.RemoveItem(listItem, false);
        }
      }
    }

    private void allElementsRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      items = allItems;
      BindData();
    }

    private void selectedItemsRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      items = selectedItems;
      BindData();
    }

    private void originalListBox_DoubleClick(object sender, EventArgs e)
    {
      // A negative index means nothing is selected, so the double-click is ignored.
      if (originalListBox.SelectedIndex >= 0)
      {
        var item = (IModelElement)originalListBox.SelectedListItem.Tag;
        AssignNewID(item);
        originalListBox.RemoveAt(originalListBox.SelectedIndex);
      }
    }

    /// <summary>
    /// Sends the selected element back to the end of the original list. The renumbering that
    /// follows rebuilds newNumbering from the remaining entries, which drops this element's ID and
    /// closes the gap.
    /// </summary>
    private void newListBox_DoubleClick(object sender, EventArgs e)
    {
      if (newListBox.SelectedListItem != null)
      {
        var item = (IModelElement)newListBox.SelectedListItem.Tag;
        var text = item.GetFullName();
        originalListBox.AddItem(new EnhancedListItem { Text = text, Tag = item }, false);
        newListBox.RemoveAt(newListBox.SelectedIndex);
        RenumberNewListBox();
      }
    }

    private void filterButton_ButtonClick(object sender, EventArgs e)
    {
      AddFilter();
    }


    #region Designer generated code

    /// <summary>
    /// allItems and selectedItems are the two candidate sets. items holds a reference to one of
    /// them, not a copy.
    /// </summary>
    private System.Collections.Generic.List<IModelElement> allItems = new List<IModelElement>();
    private System.Collections.Generic.List<IModelElement> selectedItems = new List<IModelElement>();
    private System.Collections.Generic.List<IModelElement> items = new List<IModelElement>();
    /// <summary>
    /// Maps each element in newListBox to its previewed ID. Every path that changes newListBox
    /// updates or rebuilds this map alongside it.
    /// </summary>
    private System.Collections.Generic.Dictionary<IModelElement, string> newNumbering = new Dictionary<IModelElement, string>();
    private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar originalToolbar;
    private GarreTix.Controls.BetterToolbars.Model.Item filterButton;
    private GarreTix.Controls.BetterToolbars.Model.Item addFilterMenuItem;
    private GarreTix.Controls.BetterToolbars.Model.Item removeFilterMenuItem;
    private GarreTix.Controls.BetterToolbars.Model.Item orderByAlphabetButton;
    private GarreTix.Controls.BetterToolbars.Model.Item sameWithoutGapsButton;
    private GarreTix.Controls.BetterToolbars.Model.Item addAllButton;
    private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar newNumberingToolbar;
    private GarreTix.Controls.BetterToolbars.Model.Item clearButton;
    private GarreTix.Controls.BetterToolbars.Model.Item moveUpButton;
    private GarreTix.Controls.BetterToolbars.Model.Item moveDownButton;
    private ElleRen.Core.Projecting.Project project;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.GroupBox newGroupBox;
    private GarreTix.Controls.EnhancedList.EnhancedListBox newListBox;
    private System.Windows.Forms.GroupBox originalGroupBox;
    private GarreTix.Controls.EnhancedList.EnhancedListBox originalListBox;
    private System.Windows.Forms.GroupBox optionsGroupBox;
    private System.Windows.Forms.RadioButton selectedItemsRadioButton;
    private System.Windows.Forms.RadioButton allElementsRadioButton;
    private GarreTix.Controls.ThemedControls.ThemedTextBox startFromTextBox;
    private System.Windows.Forms.Label startFromLabel;
    private System.Windows.Forms.SplitContainer splitContainer;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer component container only on an explicit Dispose call, before the
      // base form releases its own resources.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.newGroupBox = new System.Windows.Forms.GroupBox();
      this.newListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
      this.originalGroupBox = new System.Windows.Forms.GroupBox();
      this.originalListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
      this.optionsGroupBox = new System.Windows.Forms.GroupBox();
      this.selectedItemsRadioButton = new System.Windows.Forms.RadioButton();
      this.allElementsRadioButton = new System.Windows.Forms.RadioButton();
      this.startFromTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
      this.startFromLabel = new System.Windows.Forms.Label();
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.newGroupBox.SuspendLayout();
      this.originalGroupBox.SuspendLayout();
      this.optionsGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // okButton
      // 
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(560, 449);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 2;
      this.okButton.Text = "%%Buttons.OK";
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(641, 449);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 3;
      this.cancelButton.Text = "%%Buttons.Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // newGroupBox
      // 
      this.newGroupBox.Controls.Add(this.newListBox);
      this.newGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.newGroupBox.Location = new System.Drawing.Point(0, 0);
      this.newGroupBox.Name = "newGroupBox";
      this.newGroupBox.Size = new System.Drawing.Size(359, 353);
      this.newGroupBox.TabIndex = 0;
      this.newGroupBox.TabStop = false;
      this.newGroupBox.Text = "##NewNumbering";
      // 
      // newListBox
      // 
      this.newListBox.AllowDrop = true;
      this.newListBox.AllowItemMoving = false;
      this.newListBox.AutoHideScrollbar = false;
      this.newListBox.BackColor = System.Drawing.SystemColors.Window;
      this.newListBox.BasicGroupHeaderHeight = 18;
      this.newListBox.BasicItemHeight = 20;
      this.newListBox.CheckOnClick = false;
      this.newListBox.CustomItemDrawing = false;
      this.newListBox.DisplayMember = null;
      this.newListBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.newListBox.ForeColor = System.Drawing.SystemColors.WindowText;
      this.newListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.newListBox.ItemPadding = new System.Windows.Forms.Padding(0);
      this.newListBox.LineBackgroundAlternating = true;
      this.newListBox.ListBoxType = null;
      this.newListBox.Location = new System.Drawing.Point(3, 19);
      this.newListBox.Name = "newListBox";
      this.newListBox.ScrollY = 0;
      this.newListBox.SelectedIndex = -1;
      this.newListBox.SelectedValue = null;
      this.newListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
      this.newListBox.ShowCheckBoxes = false;
      this.newListBox.ShowEmptyGroups = true;
      this.newListBox.Size = new System.Drawing.Size(353, 331);
      this.newListBox.TabIndex = 1;
      this.newListBox.UseDefaultTheme = true;
      this.newListBox.UseDifferentStyleForUnfocusedSelection = true;
      this.newListBox.ValueMember = null;
      this.newListBox.DoubleClick += new System.EventHandler(this.newListBox_DoubleClick);
      // 
      // originalGroupBox
      // 
      this.originalGroupBox.Controls.Add(this.originalListBox);
      this.originalGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.originalGroupBox.Location = new System.Drawing.Point(0, 0);
      this.originalGroupBox.Name = "originalGroupBox";
      this.originalGroupBox.Size = new System.Drawing.Size(341, 353);
      this.originalGroupBox.TabIndex = 0;
      this.originalGroupBox.TabStop = false;
      this.originalGroupBox.Text = "##OriginalNumbering";
      // 
      // originalListBox
      // 
      this.originalListBox.AllowDrop = true;
      this.originalListBox.AllowItemMoving = false;
      this.originalListBox.AutoHideScrollbar = false;
      this.originalListBox.BackColor = System.Drawing.SystemColors.Window;
      this.originalListBox.BasicGroupHeaderHeight = 18;
      this.originalListBox.BasicItemHeight = 20;
      this.originalListBox.CheckOnClick = false;
      this.originalListBox.CustomItemDrawing = false;
      this.originalListBox.DisplayMember = null;
      this.originalListBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.originalListBox.ForeColor = System.Drawing.SystemColors.WindowText;
      this.originalListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.originalListBox.ItemPadding = new System.Windows.Forms.Padding(0);
      this.originalListBox.LineBackgroundAlternating = true;
      this.originalListBox.ListBoxType = null;
      this.originalListBox.Location = new System.Drawing.Point(3, 19);
      this.originalListBox.Name = "originalListBox";
      this.originalListBox.ScrollY = 0;
      this.originalListBox.SelectedIndex = -1;
      this.originalListBox.SelectedValue = null;
      this.originalListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
      this.originalListBox.ShowCheckBoxes = false;
      this.originalListBox.ShowEmptyGroups = true;
      this.originalListBox.Size = new System.Drawing.Size(335, 331);
      this.originalListBox.TabIndex = 1;
      this.originalListBox.UseDefaultTheme = true;
      this.originalListBox.UseDifferentStyleForUnfocusedSelection = true;
      this.originalListBox.ValueMember = null;
      this.originalListBox.DoubleClick += new System.EventHandler(this.originalListBox_DoubleClick);
      // 
      // optionsGroupBox
      // 
      this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.optionsGroupBox.Controls.Add(this.selectedItemsRadioButton);
      this.optionsGroupBox.Controls.Add(this.allElementsRadioButton);
      this.optionsGroupBox.Controls.Add(this.startFromTextBox);
      this.optionsGroupBox.Controls.Add(this.startFromLabel);
      this.optionsGroupBox.Location = new System.Drawing.Point(12, 12);
      this.optionsGroupBox.Name = "optionsGroupBox";
      this.optionsGroupBox.Size = new System.Drawing.Size(704, 72);
      this.optionsGroupBox.TabIndex = 0;
      this.optionsGroupBox.TabStop = false;
      this.optionsGroupBox.Text = "##Options";
      // 
      // selectedItemsRadioButton
      // 
      this.selectedItemsRadioButton.AutoSize = true;
      this.selectedItemsRadioButton.Location = new System.Drawing.Point(9, 42);
      this.selectedItemsRadioButton.Name = "selectedItemsRadioButton";
      this.selectedItemsRadioButton.Size = new System.Drawing.Size(131, 19);
      this.selectedItemsRadioButton.TabIndex = 1;
      this.selectedItemsRadioButton.TabStop = true;
      this.selectedItemsRadioButton.Text = "##SelectedElements";
      this.selectedItemsRadioButton.UseVisualStyleBackColor = true;
      this.selectedItemsRadioButton.CheckedChanged += new System.EventHandler(this.selectedItemsRadioButton_CheckedChanged);
      // 
      // allElementsRadioButton
      // 
      this.allElementsRadioButton.AutoSize = true;
      this.allElementsRadioButton.Location = new System.Drawing.Point(9, 19);
      this.allElementsRadioButton.Name = "allElementsRadioButton";
      this.allElementsRadioButton.Size = new System.Drawing.Size(101, 19);
      this.allElementsRadioButton.TabIndex = 0;
      this.allElementsRadioButton.TabStop = true;
      this.allElementsRadioButton.Text = "##AllElements";
      this.allElementsRadioButton.UseVisualStyleBackColor = true;
      this.allElementsRadioButton.CheckedChanged += new System.EventHandler(this.allElementsRadioButton_CheckedChanged);
      // 
      // startFromTextBox
      // 
      this.startFromTextBox.AcceptsReturn = false;
      this.startFromTextBox.AcceptsTab = false;
      this.startFromTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
      this.startFromTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.startFromTextBox.AutoHeight = true;
      this.startFromTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.startFromTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
      this.startFromTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.startFromTextBox.Lines = new string[] {
        "1"};
      this.startFromTextBox.Location = new System.Drawing.Point(395, 18);
      this.startFromTextBox.MaxLength = 32767;
      this.startFromTextBox.Modified = false;
      this.startFromTextBox.Multiline = false;
      this.startFromTextBox.Name = "startFromTextBox";
      this.startFromTextBox.PasswordChar = '\0';
      this.startFromTextBox.ReadOnly = false;
      this.startFromTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.startFromTextBox.SelectedText = "";
      this.startFromTextBox.SelectionLength = 0;
      this.startFromTextBox.SelectionStart = 0;
      this.startFromTextBox.ShowBorder = true;
      this.startFromTextBox.Size = new System.Drawing.Size(100, 22);
      this.startFromTextBox.TabIndex = 3;
      this.startFromTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.startFromTextBox.UseDefaultTheme = true;
      this.startFromTextBox.UseSystemPasswordChar = false;
      this.startFromTextBox.UseSystemTheme = true;
      this.startFromTextBox.WaterMarkText = "";
      this.startFromTextBox.WordWrap = true;
      // 
      // startFromLabel
      // 
      this.startFromLabel.AutoSize = true;
      this.startFromLabel.Location = new System.Drawing.Point(251, 21);
      this.startFromLabel.Name = "startFromLabel";
      this.startFromLabel.Size = new System.Drawing.Size(134, 15);
      this.startFromLabel.TabIndex = 2;
      this.startFromLabel.Text = "##StartNumberingFrom";
      // 
      // splitContainer
      // 
      this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainer.Location = new System.Drawing.Point(12, 90);
      this.splitContainer.Name = "splitContainer";
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.originalGroupBox);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.newGroupBox);
      this.splitContainer.Size = new System.Drawing.Size(704, 353);
      this.splitContainer.SplitterDistance = 341;
      this.splitContainer.TabIndex = 1;
      // 
      // IDsRenumberingForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(728, 484);
      this.Controls.Add(this.splitContainer);
      this.Controls.Add(this.optionsGroupBox);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "IDsRenumberingForm";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "IDs Renumbering";
      this.newGroupBox.ResumeLayout(false);
      this.originalGroupBox.ResumeLayout(false);
      this.optionsGroupBox.ResumeLayout(false);
      this.optionsGroupBox.PerformLayout();
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #endregion
  }
}
