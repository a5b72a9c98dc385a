/*
 * A WinForms control that shows tagged values in a grid and lets the user add, edit, remove,
 * reorder and repeat them. Each data row holds a narrow fixed cell, a name cell, a value cell and
 * an optional add button, and its Tag keeps the TaggedValue it came from so its type, definition
 * and hidden flag survive edits. The TaggedValues property rebuilds a new list from the rows on
 * every read and refills the grid on every write. GetTaggedValuesCommand turns that list into a
 * SetTaggedValuesCommand. Adding and editing go through TaggedValueEditorForm, reference cells go
 * through ProjectItemPickerForm, and changes raise TaggedValuesChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Dialogs.Pickers;
using ElleRen.Properties;
using ElleRen.Svg;
using Button = System.Windows.Forms.Button;
using Image = System.Drawing.Image;

namespace ElleRen.Dialogs.Properties;

using Settings = ElleRen.Properties.Settings;

public class TaggedValuesControl : UserControl, ILocalizable, ISaveableEditor
{
   /// <summary>
   /// Image for the add-column button on multi-value rows; rebuilt in the constructor and on every
   /// BackColor change, and handed to each new GridButton.
   /// </summary>
   private Image addIcon;
   /// <summary>
   /// One editor shared by every FormattedText cell; EditorShowing shows it in the grid and Dispose
   /// releases it.
   /// </summary>
   private FormattedTextEditor customTextEditor;
   private Project project;
   /// <summary>
   /// Column objects created in InitializeGrid and used as keys for every GetCell and SetCell call,
   /// so InitializeGrid must run before any row is read or written.
   /// </summary>
   private GridColumn nameColumn;
   private GridColumn valueColumn;
   private GridColumn addColumn;

   private IContainer components;
   private Button addButton;
   private Button removeButton;
   private FastGrid taggedValuesGrid;
   private Button editButton;
   private Button moveUpButton;
   private Button moveDownButton;

   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public Project Project
   {
      get => project;
      set => project = value;
   }

   public event EventHandler TaggedValuesChanged;

   private void OnTaggedValuesChanged(EventArgs e)
   {
      TaggedValuesChanged?.Invoke(this, e);
   }

   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   internal List<TaggedValue> TaggedValues
   {
      get
      {
         var result = new List<TaggedValue>();

         for (var i = 1; i < taggedValuesGrid.Data.Rows.Count; i++)
         {
            var originalTv = taggedValuesGrid.Data.Rows[i].Tag as TaggedValue;
            var type = originalTv?.Type ?? TaggedValueType.String;
            var name = (string)taggedValuesGrid.Data.GetCell(nameColumn, i).Value;
            var value = taggedValuesGrid.Data.GetCell(valueColumn, i).Value;
            TaggedValue tv;
            if (value is GridTaggedValue gtv)
               tv = new TaggedValue(name, type, gtv.Item);
            else
               tv = new TaggedValue(name, type, value);

            // Preserve descriptor data from the original tagged value
            if (originalTv != null)
            {
               tv.Definition = originalTv.Definition;
               tv.TypeDefinition = originalTv.TypeDefinition;
               tv.IsHidden = originalTv.IsHidden;
            }

            if (tv != null)
               result.Add(tv);
         }

         return result;
      }
      set
      {
         taggedValuesGrid.BeginUpdate();

         taggedValuesGrid.ClearNonFixedRows();

         foreach (var taggedValue in value)
         {
            AddTaggedValueToGrid(taggedValuesGrid, taggedValue);
         }

         taggedValuesGrid.EndUpdate();
      }
   }

   public TaggedValuesControl()
   {
      components = null;

      // Order matters: the grid exists only after InitializeComponent, and ApplyLocalization
      // writes headers on the columns that InitializeGrid creates.
      InitializeComponent();

      // for form editor renderer
      customTextEditor = new FormattedTextEditor();

      InitializeGrid();

      ApplyLocalization();

      var useOutlineIcons = Settings.Default.UseOutlineRibbonIcons;

      // Uses the outline icon only when the setting is on and WorkspaceCommandIcons has an "Add"
      // icon; in every other case it uses the embedded SVG.
      addIcon =
         (useOutlineIcons ? WorkspaceCommandIcons.Get("Add")?.GetSmallIcon(this) : null) ??
         SvgIcon.FromBytes(Resources.Properties.Resources.Add1).GetSmallIcon(this);
   }

   protected override void OnLoad(EventArgs e)
   {
      base.OnLoad(e);
      // Sets the images of the two move buttons once the control loads; OnBackColorChanged sets
      // them again.
      SetButtonImages();
   }

   private void SetButtonImages()
   {
      var useOutlineIcons = Settings.Default.UseOutlineRibbonIcons;
      ControlUtils.SetButtonImage(moveDownButton,
                                  (useOutlineIcons ? WorkspaceCommandIcons.Get("MoveDown") : null) ??
                                  SvgIcon.FromBytes(Resources.Properties.Resources.Down1), this);
      ControlUtils.SetButtonImage(moveUpButton,
                                  (useOutlineIcons ? WorkspaceCommandIcons.Get("MoveUp") : null) ??
                                  SvgIcon.FromBytes(Resources.Properties.Resources.Up1), this);
   }

   protected override void OnBackColorChanged(EventArgs e)
   {
      base.OnBackColorChanged(e);
      var useOutlineIcons = Settings.Default.UseOutlineRibbonIcons;

      // Rebuilt because GetSmallIcon receives this control; rows added after this get the new
      // icon.
      addIcon =
         (useOutlineIcons ? WorkspaceCommandIcons.Get("Add")?.GetSmallIcon(this) : null) ??
         SvgIcon.FromBytes(Resources.Properties.Resources.Add1).GetSmallIcon(this);
      SetButtonImages();
   }

   private void InitializeGrid()
   {
      // Column 0 is the 20-pixel fixed column, so each cell array passed to AddRow starts with ""
      // and then gives name, value and add cells in the order the columns are added below.
      taggedValuesGrid.Data.FixedColumns = 1;
      taggedValuesGrid.Data.Columns[0].BasicWidth = 20;

      nameColumn = new GridColumn(taggedValuesGrid.Data, "Name", "");
      nameColumn.IsEditable = true;
      nameColumn.EditorType = ValueEditorType.TextBox;
      taggedValuesGrid.AddColumn(nameColumn);

      valueColumn = new GridColumn(taggedValuesGrid.Data, "Value", "");
      valueColumn.IsEditable = true;
      valueColumn.EditorType = ValueEditorType.Automatic;
      taggedValuesGrid.AddColumn(valueColumn);

      addColumn = new GridColumn(taggedValuesGrid.Data, "Add", "");
      addColumn.BasicWidth = 20;
      addColumn.IsEditable = false;
      addColumn.EditorType = ValueEditorType.Automatic;
      taggedValuesGrid.AddColumn(addColumn);
   }

   private void AddButton_Click(object sender, EventArgs e)
   {
      // Suggested names come from the grid and the project. Values that are
      // IIdentifiableProjectItem are wrapped in GridTaggedValue so BeforeEditing picks the
      // model-item editor. This path does not call AdjustValue and adds no add-column button.
      var allNames = GetAllTagNames();

      using (var ted = new TaggedValueEditorForm(project, allNames))
      {
         ted.ShowDialog(this);
         if (ted.Result != null)
         {
            taggedValuesGrid.BeginUpdate();
            GridRow row;
            if (ted.Result.Value is IIdentifiableProjectItem pi)
               row = taggedValuesGrid.AddRow("", ted.Result.Name, new GridTaggedValue(pi));
            else
               row = taggedValuesGrid.AddRow("", ted.Result.Name, ted.Result.Value);
            row.Tag = ted.Result;
            if (ted.Result.Type == TaggedValueType.Notes || ted.Result.Type == TaggedValueType.Memo)
            {
               // Notes and Memo rows get 60 pixels instead of the default 25 so several lines fit,
               // and the layout must be recomputed after the height changes.
               row.BasicHeight = 60;
               taggedValuesGrid.Data.UpdateLayout();
            }

            taggedValuesGrid.EndUpdate();
            OnTaggedValuesChanged(EventArgs.Empty);
         }
      }
   }

   private string[] GetAllTagNames()
   {
      // With no project there are no suggestions, not even the names already in the grid.
      if (project == null)
         return Array.Empty<string>();

      var defaults = project.GetAllTaggedValueNames();

      // Union drops duplicates with the default case-sensitive comparison, so "Owner" and "owner"
      // are both kept.
      return TaggedValues.Select(x => x.Name).Union(defaults).Distinct().ToArray();
   }

   private void RemoveButton_Click(object sender, EventArgs e)
   {
      taggedValuesGrid.RemoveSelectedRows();
   }

   public SpecializedLocalizer ApplyLocalization()
   {
      if (Localizer.Instance == null)
         return null;
      var loc = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");

      nameColumn.Header = loc.Get("Name", true);
      valueColumn.Header = loc.Get("Value", true);

      var btnLoc = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
      btnLoc.Localize("Add", addButton);
      btnLoc.Localize("Edit", editButton);
      btnLoc.Localize("Remove", removeButton);

      return loc;
   }

   public string LocalizedFormName => "TaggedValueControl";

   private void TaggedValuesGrid_DataChanged(object sender, EventArgs e)
   {
      OnTaggedValuesChanged(EventArgs.Empty);
   }

   public Command GetTaggedValuesCommand(ITaggedValuable element)
   {
      // Reads a fresh list from the rows and clones each entry, so the command holds none of the
      // row Tag objects.
      var tvs = TaggedValues;
      var tvsNew = new List<TaggedValue>();
      foreach (var tv in tvs)
      {
         // Each value is copied (Clone) before it is handed to the command.
         tvsNew.Add(tv.Clone());
      }

      return new SetTaggedValuesCommand(element, tvsNew);
   }

   private void EditButton_Click(object sender, EventArgs e)
   {
      var allNames = GetAllTagNames();

      // Does nothing unless a data row, not the header, is current.
      var sel = GetSelectedTaggedValue();

      if (sel == null)
         return;

      using (var ted = new TaggedValueEditorForm(project, allNames, sel))
      {
         ted.ShowDialog(this);
         if (ted.Result != null)
         {
            taggedValuesGrid.BeginUpdate();

            taggedValuesGrid.Data.SetCell(nameColumn, taggedValuesGrid.CurrentRowIndex, ted.Result.Name);

            // String results store their Text, reference results are wrapped in GridTaggedValue,
            // and every other type stores its raw Value.
            if (ted.Result.Type == TaggedValueType.String)
               taggedValuesGrid.Data.SetCell(valueColumn, taggedValuesGrid.CurrentRowIndex, ted.Result.Text);
            else if (ted.Result.Type == TaggedValueType.ModelReference ||
                     ted.Result.Type == TaggedValueType.TypeReference)
               taggedValuesGrid.Data.SetCell(valueColumn, taggedValuesGrid.CurrentRowIndex,
                                             new GridTaggedValue(ted.Result.Reference));
            else
               taggedValuesGrid.Data.SetCell(valueColumn, taggedValuesGrid.CurrentRowIndex, ted.Result.Value);

            // The Tag is replaced with the result, so the type and definitions read by the
            // TaggedValues getter follow the edit.
            taggedValuesGrid.Data.Rows[taggedValuesGrid.CurrentRowIndex].Tag = ted.Result;
            taggedValuesGrid.EndUpdate();
            OnTaggedValuesChanged(EventArgs.Empty);
            taggedValuesGrid.Invalidate();
         }
      }
   }

   private TaggedValue GetSelectedTaggedValue()
   {
      // Returns null for no selection and for the header row.
      if (taggedValuesGrid.CurrentRow == null || taggedValuesGrid.CurrentRow.IsFixed())
         return null;

      var name = taggedValuesGrid.Data.GetCell(nameColumn, taggedValuesGrid.CurrentRowIndex).Value as string;

      var value = taggedValuesGrid.Data.GetCell(valueColumn, taggedValuesGrid.CurrentRowIndex).Value;

      var originalTv = taggedValuesGrid.Data.Rows[taggedValuesGrid.CurrentRowIndex].Tag as TaggedValue;
      var type = originalTv?.Type ?? TaggedValueType.String;
      TaggedValue tv = null;
      if (value is string s)
         tv = new TaggedValue(name, type, s);
      else if (value is GridTaggedValue gtv)
         tv = new TaggedValue(name, type, gtv.Item);
      else
      {
         // Values that are neither strings nor references are rebuilt from a clone of the row's
         // Tag, which keeps its type data. In the string and reference branches only the hidden
         // flag is carried over.
         tv = originalTv.Clone();
         tv.Name = name;
         tv.Value = value;
      }

      // Preserve descriptor data from the original tagged value
      if (tv != null)
         tv.IsHidden = originalTv?.IsHidden ?? false;

      return tv;
   }

   private void TaggedValuesGrid_BeforeEditing(object sender, CellEventArgs e)
   {
      // A cell holding a GridTaggedValue always gets the model-item editor, whatever its column.
      if (e.Cell.Value is GridTaggedValue gtv)
      {
         e.Editor = ValueEditorType.ModelItem;
      }
      else if (valueColumn.Index == e.ColumnIndex)
      {
         var tv = taggedValuesGrid.Data.Rows[e.RowIndex].Tag as TaggedValue;
         if (tv != null)
         {
            e.Editor = GetEditorType(tv.Type);

            // Items belongs to the whole column, so it is replaced before each edit with the items
            // of this row's enumeration, sorted by Text; two list rows with different enumerations
            // each get their own list.
            if (tv.Type == TaggedValueType.ListOfValues && tv.TypeDefinition is EnumerationDefinition ed)
            {
               valueColumn.Items = ed.Items.OrderBy(x => x.Text).Cast<object>().ToList();
            }
         }
      }
   }

   private ValueEditorType GetEditorType(TaggedValueType type)
   {
      // Integer, Float, Date, Color and any unlisted type are edited as plain text.
      return type switch
      {
         TaggedValueType.Boolean => ValueEditorType.Checkbox,
         TaggedValueType.Url => ValueEditorType.Url,
         TaggedValueType.Integer => ValueEditorType.TextBox,
         TaggedValueType.Notes => ValueEditorType.FormattedText,
         TaggedValueType.Float => ValueEditorType.TextBox,
         TaggedValueType.Memo => ValueEditorType.Memo,
         TaggedValueType.ListOfValues => ValueEditorType.ComboBox,
         TaggedValueType.ModelReference => ValueEditorType.ModelItem,
         TaggedValueType.Date => ValueEditorType.TextBox,
         TaggedValueType.Color => ValueEditorType.TextBox,
         TaggedValueType.TypeReference => ValueEditorType.ModelItem,
         _ => ValueEditorType.TextBox
      };
   }

   public void AddDefaultTaggedValues(IModelElement element)
   {
      var type = element.TypeName;
      // The cast throws InvalidCastException when the element is not IStereotypable.
      var stereotypes = ((IStereotypable)element).Stereotypes;

      AddDefaultTaggedValues(type, stereotypes);
   }

   public void AddDefaultTaggedValues(string typeName, IEnumerable<Stereotype> stereotypes)
   {
      // A null stereotype list is treated as empty.
      if (stereotypes == null)
         stereotypes = new List<Stereotype>();

      var type = MetaModel.Instance.GetElementTypeById(typeName);

      var tvs = TaggedValueManager.Instance.GetDefaultTaggedValuesFor(type, stereotypes.ToArray());
      var current = TaggedValues;
      foreach (var defaultTaggedValue in tvs)
      {
         // Matches only by definition Id, read from a snapshot taken before the loop. A row the
         // user typed with the same name but no Definition never matches, so the default is added
         // beside it.
         if (current.Any(x => x.Definition != null && x.Definition.Id == defaultTaggedValue.Id) == false)
         {
            // no tagged value with that definition found, so adding it
            var gridRow = AddTaggedValueToGrid(taggedValuesGrid, defaultTaggedValue.CreateTaggedValue());
         }
      }
   }

   GridRow AddTaggedValueToGrid(FastGrid taggedValuesGrid, TaggedValue taggedValue, int index = -1)
   {
      GridRow row;
      // AdjustValue converts the stored value into what the cell editors expect; the second cell
      // is the name column.
      var cells = new object[] {"", taggedValue.Name, AdjustValue(taggedValue, taggedValue.Value)};
      // -1 appends at the end; any other index inserts a row at that position.
      if (index == -1)
         row = taggedValuesGrid.AddRow(cells);
      else
         row = taggedValuesGrid.InsertRow(index, cells);
      // The TaggedValue itself is stored, not a copy, so later changes to the Tag, as in
      // SetReference, also reach whoever passed it in.
      row.Tag = taggedValue;
      if (taggedValue.Type == TaggedValueType.Notes || taggedValue.Type == TaggedValueType.Memo)
      {
         row.BasicHeight = 60;
         taggedValuesGrid.Data.UpdateLayout();
      }
      // Only multi-value rows get the button that adds another row for the same tag.
      if (taggedValue.MultipleValues)
      {
         row.SetCell(addColumn, new GridButton("", addIcon));
      }
      return row;
   }

   private object AdjustValue(TaggedValue taggedValue, object value)
   {
      var type = taggedValue.Type;
      // Both reference types show their Reference wrapped in GridTaggedValue, not the raw value.
      if (type == TaggedValueType.ModelReference)
         return new GridTaggedValue(taggedValue.Reference);
      else if (type == TaggedValueType.TypeReference)
         return new GridTaggedValue(taggedValue.Reference);
      else if (type == TaggedValueType.Boolean)
         return value ?? false;
      else if (type == TaggedValueType.ListOfValues && taggedValue.TypeDefinition is EnumerationDefinition ed && value is string str)
      {
         // Maps a stored string to the enumeration item with the same Text, and returns null when
         // none matches.
         return ed.Items.FirstOrDefault(x => x.Text == str as string);
      }

      return value;
   }

   private void TaggedValuesGrid_EditorShown(object sender, EditorEventArgs e)
   {
   }

   private void TaggedValuesGrid_ButtonClicked(object sender, GridButtonEventArgs e)
   {
      // In the value column only reference rows react: they open the project item picker.
      if (e.ColumnIndex == valueColumn.Index)
      {
         var tv = taggedValuesGrid.Data.Rows[e.RowIndex].Tag as TaggedValue;
         if (tv != null)
         {
            if (tv.Type == TaggedValueType.ModelReference || tv.Type == TaggedValueType.TypeReference)
            {
               SetReference(tv, e.RowIndex);
            }
         }
      }
      else if (e.ColumnIndex == addColumn.Index)
      {
         if (taggedValuesGrid.Data.Rows[e.RowIndex].Tag is TaggedValue tv)
         {
            // Puts a clone of the row just below it; for example, a click on row 3 inserts at 4,
            // makes the new row's value cell current and starts editing it.
            var row = AddTaggedValueToGrid(taggedValuesGrid, tv.Clone(), e.RowIndex + 1);
            row.SetCell(addColumn, new GridButton("", addIcon));
            taggedValuesGrid.CurrentRowIndex = e.RowIndex + 1;
            taggedValuesGrid.CurrentColumnIndex = valueColumn.Index;
            taggedValuesGrid.BeginEditing();
         }
      }
   }

   private void SetReference(TaggedValue taggedValue, int rowIndex)
   {
      // Only OK changes anything. An OK with no selection clears both the Tag's value and the
      // cell; a cancel leaves both as they were.
      using (var picker = new ProjectItemPickerForm(project))
      {
         if (picker.ShowDialog(this) == DialogResult.OK)
         {
            if (picker.SelectedItem == null)
            {
               taggedValue.Value = null;
               taggedValuesGrid.Data.SetCell(valueColumn, rowIndex, new GridTaggedValue(null));
            }
            else
            {
               taggedValue.Value = picker.SelectedItem;
               taggedValuesGrid.Data.SetCell(valueColumn, rowIndex, new GridTaggedValue(picker.SelectedItem));
            }
         }
      }
   }

   private void MoveDownButton_Click(object sender, EventArgs e)
   {
      taggedValuesGrid.MoveDownSelectedRows();
   }

   private void MoveUpButton_Click(object sender, EventArgs e)
   {
      taggedValuesGrid.MoveUpSelectedRows();
   }

   private void TaggedValuesGrid_EditorShowing(object sender, CustomEditorEventArgs e)
   {
      // Any FormattedText cell, in any column, uses the shared rich-text editor.
      if (e.Cell.Value is FormattedText)
      {
         customTextEditor.ShowInGrid(e);
      }
   }

    // *********** ISaveableEditor stuff ********** //

    public object GetEditorState()
    {
       // Returns the list built by the TaggedValues getter, so the state holds new objects, not
       // the row Tags.
       return TaggedValues;
    }

    public void SetEditorState(object state)
    {
       // Any state that is not a List<TaggedValue> is ignored and the grid is left unchanged.
       if (state is List<TaggedValue> taggedValues)
       {
          TaggedValues = taggedValues;
       }
    }

   protected override void Dispose(bool disposing)
   {
      if (disposing && components != null)
      {
         components.Dispose();
      }

      if (disposing)
      {
         // The icon is only dropped; the text editor is disposed because this control created it.
         addIcon = null;
         customTextEditor?.Dispose();
         customTextEditor = null;
      }

      base.Dispose(disposing);
   }

   /// <summary>
   /// Designer layout. The grid has one fixed header row and one fixed column, does not add or
   /// delete rows on its own, and sends its data, editing and button events to the handlers above.
   /// </summary>
   private void InitializeComponent()
   {
      addButton = new Button();
      removeButton = new Button();
      editButton = new Button();
      taggedValuesGrid = new FastGrid();
      moveUpButton = new Button();
      moveDownButton = new Button();
      SuspendLayout();
      //
      // addButton
      //
      addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      addButton.Location = new System.Drawing.Point(277, 3);
      addButton.Name = "addButton";
      addButton.Size = new System.Drawing.Size(75, 23);
      addButton.TabIndex = 1;
      addButton.Text = "&Add";
      addButton.UseVisualStyleBackColor = true;
      addButton.Click += AddButton_Click;
      //
      // removeButton
      //
      removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      removeButton.Location = new System.Drawing.Point(277, 61);
      removeButton.Name = "removeButton";
      removeButton.Size = new System.Drawing.Size(75, 23);
      removeButton.TabIndex = 3;
      removeButton.Text = "&Remove";
      removeButton.UseVisualStyleBackColor = true;
      removeButton.Click += RemoveButton_Click;
      //
      // editButton
      //
      editButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      editButton.Location = new System.Drawing.Point(277, 32);
      editButton.Name = "editButton";
      editButton.Size = new System.Drawing.Size(75, 23);
      editButton.TabIndex = 2;
      editButton.Text = "&Edit";
      editButton.UseVisualStyleBackColor = true;
      editButton.Click += EditButton_Click;
      //
      // taggedValuesGrid
      //
      taggedValuesGrid.AllowAddNewRow = false;
      taggedValuesGrid.AllowColumnDrag = false;
      taggedValuesGrid.AllowDeleteRow = false;
      taggedValuesGrid.AllowEditing = true;
      taggedValuesGrid.AllowMultiSelect = false;
      taggedValuesGrid.AllowPasteRows = true;
      taggedValuesGrid.AllowRowDrag = false;
      taggedValuesGrid.AllowRowResizing = false;
      taggedValuesGrid.AllowSort = true;
      taggedValuesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      taggedValuesGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
      taggedValuesGrid.AutoScrollAreaSize = 20;
      taggedValuesGrid.BackColor = System.Drawing.SystemColors.Window;
      taggedValuesGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
      taggedValuesGrid.CheckOnlyOnExactClick = false;
      taggedValuesGrid.ColumnAutoSize = false;
      taggedValuesGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
      taggedValuesGrid.DefaultRowHeight = 25;
      taggedValuesGrid.EditStyle = EditStyle.SingleClick;
      taggedValuesGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
      taggedValuesGrid.ExtendLastColumn = false;
      taggedValuesGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
      taggedValuesGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
      taggedValuesGrid.FixedCellEditStyle = EditStyle.Default;
      taggedValuesGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
      taggedValuesGrid.FixedColumns = 1;
      taggedValuesGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
      taggedValuesGrid.FixedRows = 1;
      taggedValuesGrid.ForeColor = System.Drawing.SystemColors.WindowText;
      taggedValuesGrid.IconColor = System.Drawing.SystemColors.WindowText;
      taggedValuesGrid.Location = new System.Drawing.Point(3, 3);
      taggedValuesGrid.Name = "taggedValuesGrid";
      taggedValuesGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
      taggedValuesGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
      taggedValuesGrid.OffsetOnlyTreeColumn = false;
      taggedValuesGrid.SelectedArrowColor = System.Drawing.Color.Black;
      taggedValuesGrid.ShowColumnLines = true;
      taggedValuesGrid.ShowRowLines = true;
      taggedValuesGrid.Size = new System.Drawing.Size(268, 390);
      taggedValuesGrid.SymbolColor = System.Drawing.Color.Black;
      taggedValuesGrid.TabIndex = 0;
      taggedValuesGrid.VerticalTextInColumns = false;
      taggedValuesGrid.DataChanged += TaggedValuesGrid_DataChanged;
      taggedValuesGrid.BeforeEditing += TaggedValuesGrid_BeforeEditing;
      taggedValuesGrid.EditorShown += TaggedValuesGrid_EditorShown;
      taggedValuesGrid.EditorShowing += TaggedValuesGrid_EditorShowing;
      taggedValuesGrid.ButtonClicked += TaggedValuesGrid_ButtonClicked;
      //
      // moveUpButton
      //
      moveUpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      moveUpButton.Location = new System.Drawing.Point(277, 341);
      moveUpButton.Name = "moveUpButton";
      moveUpButton.Size = new System.Drawing.Size(35, 23);
      moveUpButton.TabIndex = 11;
      moveUpButton.UseVisualStyleBackColor = true;
      moveUpButton.Click += MoveUpButton_Click;
      //
      // moveDownButton
      //
      moveDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      moveDownButton.Location = new System.Drawing.Point(277, 370);
      moveDownButton.Name = "moveDownButton";
      moveDownButton.Size = new System.Drawing.Size(35, 23);
      moveDownButton.TabIndex = 10;
      moveDownButton.UseVisualStyleBackColor = true;
      moveDownButton.Click += MoveDownButton_Click;
      //
      // TaggedValuesControl
      //
      AutoScaleMode = AutoScaleMode.None;
      Controls.Add(moveUpButton);
      Controls.Add(moveDownButton);
      Controls.Add(editButton);
      Controls.Add(removeButton);
      Controls.Add(addButton);
      Controls.Add(taggedValuesGrid);
      Name = "TaggedValuesControl";
      Size = new System.Drawing.Size(355, 396);
      ResumeLayout(false);
   }
}
