/*
 * A WinForms user control that edits the paragraph, text and table styles of a DocumentTheme.
 * Setting EditedTheme rebuilds a tree with three group nodes, and each style node carries its
 * style object as the node Tag. Selecting a node sends that Tag to one of three docked editors,
 * and only the matching editor is shown. Before every switch or save, SaveCurrentStyle writes the
 * open editor's style back into the theme dictionary under the style's name and copies the
 * editor's change flag into WasChanged. Toolbar actions add styles under unique names, remove the
 * selected style, and save the theme to its own file or to a chosen one.
 */
using GarreTix.Common.Lists;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.ImmediateSplitContainerControl;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Generation;
using ElleRen.Core.Generation.DocumentThemes;
using ElleRen.Forms.ProjectDocumenting.Themes;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.ProjectDocumenting
{
  public class DocumentationThemeEditor : UserControl, ILocalizable
  {
    /// <summary>
    /// Set by BindStyles while it clears and refills the tree, so that SaveCurrentStyle returns
    /// early instead of writing an editor back during the rebuild.
    /// </summary>
    private bool updating = false;

    /// <summary>
    /// Image-list keys, used as ImageKey on both the group nodes and the style nodes of the
    /// matching kind.
    /// </summary>
    private const string ThemeTextStyle = "ThemeTextStyle";
    private const string ThemeParagraphStyle = "ThemeParagraphStyle";
    private const string ThemeTableStyle = "ThemeTableStyle";

    private BetterToolbar mainToolbar;
    private DropDownButton addStyleButton;
    /// <summary>
    /// These three items are kept so the EditedTheme setter can show them only for global themes.
    /// </summary>
    private Item saveButton;
    private Item saveAsButton;
    private Item saveSeparator;

    /// <summary>
    /// The Tag of the last node sent to LoadStyle: a TableStyle, ParagraphStyle, TextStyle, or
    /// anything else including null, which loads no editor.
    /// </summary>
    private object editedStyle;
    private DocumentTheme editedTheme;

    /// <summary>
    /// SaveCurrentStyle sets this field directly and never clears it; only the EditedTheme setter
    /// resets it through the property.
    /// </summary>
    private bool wasChanged;

    private GarreTix.Controls.FastTree.FastTree stylesTree;
    private ImmediateSplitContainer splitContainer;
    private TableStyleEditor tableStyleEditor;
    private ParagraphStyleEditor paragraphStyleEditor;
    private TextStyleEditor textStyleEditor;

    private System.ComponentModel.IContainer components = null;

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DocumentTheme EditedTheme
    {
      get { return editedTheme; }

      set
      {
        editedTheme = value;
        // Cleared first so that a later SaveCurrentStyle cannot write a style from the previous
        // theme into the new one.
        this.editedStyle = null;

        BindStyles();
        this.stylesTree.ExpandAll(false, false);

        // No style is selected after a theme change, so every editor starts hidden.
        this.tableStyleEditor.Visible = false;
        this.paragraphStyleEditor.Visible = false;
        this.textStyleEditor.Visible = false;

        // The toolbar items do not exist until InitializeToolbar has run. A null theme counts as
        // not global, which hides all three items.
        if (saveSeparator != null)
        {
          this.saveSeparator.Available = (this.EditedTheme?.IsGlobal ?? false);
          this.saveButton.Available = (this.EditedTheme?.IsGlobal ?? false); ;
          this.saveAsButton.Available = (this.EditedTheme?.IsGlobal ?? false); ;
          this.mainToolbar.UpdateLayout();
        }

        // Reset last, so that nothing done while loading the new theme counts as a change.
        this.WasChanged = false;
      }
    }

    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WasChanged
    {
      get { return wasChanged; }
      set { wasChanged = value; }
    }

    public string LocalizedFormName => "DocumentationThemeEditor";

    public DocumentationThemeEditor()
    {
      InitializeComponent();
      InitializeToolbar();
      InitializeTreeIcons();
    }

    private void InitializeToolbar()
    {
      var controlLocalizer = Localizer.Instance.GetControlLocalizer(this);

      mainToolbar = new BetterToolbar
      {
        Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer,
        Localizer = controlLocalizer,
        AutoHeight = true,
        Dock = DockStyle.Top,
        Visible = true
      };

      this.Controls.Add(mainToolbar);

      // The drop-down carries one item for each style kind; each handler adds a style of that
      // kind.
      this.addStyleButton = mainToolbar.AddDropDownButton("AddStyle", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), true) as DropDownButton;
      addStyleButton.AddItem("AddParagraphStyle", this.AddParagraphStyle_Click);

      addStyleButton.AddItem("AddTextStyle", this.AddTextStyle_Click);

      addStyleButton.AddItem("AddTableStyle", this.AddTableStyle_Click);

      mainToolbar.AddButton("RemoveStyle", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), this.RemoveStyle_Click, false);

      this.saveSeparator = mainToolbar.AddSeparator();

      this.saveButton = mainToolbar.AddButton("Save", SvgIcon.FromBytes(Resources.Properties.Resources.Save1), this.saveButton_Click, true);
      this.saveAsButton = mainToolbar.AddButton("SaveAs", SvgIcon.FromBytes(Resources.Properties.Resources.Save1), this.saveAsButton_Click, true);
    }

    private void saveButton_Click(object sender, EventArgs e)
    {
      this.SaveTheme();
    }

    /// <summary>
    /// Flushes the open editor first so its edits reach the theme before writing. A theme with no
    /// file path goes through the Save As dialog instead.
    /// </summary>
    private void SaveTheme()
    {
      SaveCurrentStyle();

      if (editedTheme.Filename == null || string.IsNullOrEmpty(editedTheme.Filename.NormalizedPath))
      {
        this.SaveThemeAs();
      }
      else
      {
        editedTheme.Save(editedTheme.Filename);
      }
    }

    private void saveAsButton_Click(object sender, EventArgs e)
    {
      SaveThemeAs();
    }

    /// <summary>
    /// Does nothing without a theme. Cancelling the dialog saves nothing. The dialog starts in the
    /// documentation templates folder.
    /// </summary>
    private void SaveThemeAs()
    {
      if (editedTheme == null) return;

      var dialog = new SaveFileDialog();
      dialog.InitialDirectory = ApplicationPaths.Instance.DocumentationTemplatesPath;
      dialog.Filter = Localizer.Instance.Localize("<SimDocumentTheme> (*.simdth)|*.simdth|<AllFiles> (*.*)|*.*");
      if (dialog.ShowDialog(this) == DialogResult.OK)
      {
        editedTheme.Save(dialog.FileName);
      }
    }


    /// <summary>
    /// Registers one icon under each of the three key constants that BindStyles assigns as
    /// ImageKey.
    /// </summary>
    private void InitializeTreeIcons()
    {
      var images = new AnyImageList();

      images.AddImage(ThemeTextStyle,      SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ThemeTextStyle));
      images.AddImage(ThemeParagraphStyle, SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ThemeParagraphStyle));
      images.AddImage(ThemeTableStyle,     SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ThemeTableStyle));

      this.stylesTree.ImageList = images;
    }

    /// <summary>
    /// Only style nodes have an IFormattedTextStyle Tag; group nodes have none, so selecting one
    /// and pressing Remove does nothing. The user confirms first, with the style name in the
    /// message.
    /// </summary>
    private void RemoveStyle_Click(object sender, ItemEventArgs e)
    {
      var name = this.stylesTree.SelectedNode?.Tag;

      if (name is IFormattedTextStyle && Localizer.Instance.ShowLocalizedMessageBox("DeleteThemeStyle", ((IFormattedTextStyle)name).Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
      {
        this.editedTheme.Remove((IFormattedTextStyle)name);
        this.stylesTree.RemoveSelectedNode();
        // LoadStyle flushes the removed style through SaveCurrentStyle, which writes back only if
        // its name is still a key, then hides every editor.
        this.LoadStyle(null);
        this.WasChanged = true;
      }
    }

    /// <summary>
    /// Adds a style under a free name, rebuilds the tree, then selects the node whose Tag is the
    /// new object, found by reference.
    /// </summary>
    private void AddTableStyle_Click(object sender, ItemEventArgs e)
    {
      var newName = this.GetUniqueName(this.editedTheme.TableStyles.Keys, "TableStyle");
      var newStyle = new TableStyle(newName);

      this.editedTheme.TableStyles.Add(newName, newStyle);

      this.BindStyles();
      this.stylesTree.SelectNode(this.stylesTree.FindNodes(x => x.Tag == newStyle).FirstOrDefault(), true);
      this.WasChanged = true;
    }

    /// <summary>
    /// Appends 1, 2, … until the name is free. For example, with keys {"TableStyle", "TableStyle1"}
    /// it tries TableStyle, then TableStyle1, and returns TableStyle2. With no clash it returns the
    /// name unchanged.
    /// </summary>
    private string GetUniqueName(IEnumerable<string> keys, string name)
    {
      int i = 1;
      string newName = name;

      while (keys.Contains(newName))
      {
        newName = $"{name}{i++}";
      }

      return newName;
    }

    /// <summary>
    /// Same flow as AddTableStyle, for the text style dictionary.
    /// </summary>
    private void AddTextStyle_Click(object sender, ItemEventArgs e)
    {
      var newName = this.GetUniqueName(this.editedTheme.TextStyles.Keys, "TextStyle");
      var newStyle = new TextStyle { Name = newName };

      this.editedTheme.TextStyles.Add(newName, newStyle);

      this.BindStyles();
      this.stylesTree.SelectNode(this.stylesTree.FindNodes(x => x.Tag == newStyle).FirstOrDefault(), true);
      this.WasChanged = true;
    }

    /// <summary>
    /// Same flow as AddTableStyle, for the paragraph style dictionary.
    /// </summary>
    private void AddParagraphStyle_Click(object sender, ItemEventArgs e)
    {
      var newName = this.GetUniqueName(this.editedTheme.ParagraphStyles.Keys, "ParagraphStyle");
      var newStyle = new ParagraphStyle { Name = newName };

      this.editedTheme.ParagraphStyles.Add(newName, newStyle);

      this.BindStyles();
      this.stylesTree.SelectNode(this.stylesTree.FindNodes(x => x.Tag == newStyle).FirstOrDefault(), true);
      this.WasChanged = true;
    }

    /// <summary>
    /// Records the expansion state and the selection before clearing, so they can be restored after
    /// the rebuild.
    /// </summary>
    private void BindStyles()
    {
      updating = true;
      var savedState = stylesTree.SaveState();
      var selectedNode = this.stylesTree.SelectedNode;

      stylesTree.Clear();

      // With no theme the tree stays empty.
      if (this.editedTheme == null) return;

      var localizer = Localizer.Instance.GetControlLocalizer(this);

      // Group nodes get no Tag; that is how RemoveStyle, BeforeLabelEdit and LoadStyle tell them
      // apart from style nodes. Children follow the dictionary's enumeration order.
      var paragraphNode = this.stylesTree.AddNode(new FastTreeNode(localizer.Get("ParagraphStyles", true)) { ImageKey = ThemeParagraphStyle });
      foreach (var item in this.editedTheme.ParagraphStyles)
      {
        paragraphNode.AddNode(new FastTreeNode(item.Key) { Tag = item.Value, ImageKey = ThemeParagraphStyle });
      }

      var textNode = this.stylesTree.AddNode(new FastTreeNode(localizer.Get("TextStyles", true)) { ImageKey = ThemeTextStyle });
      foreach (var item in this.editedTheme.TextStyles)
      {
        textNode.AddNode(new FastTreeNode(item.Key) { Tag = item.Value, ImageKey = ThemeTextStyle });
      }

      var tableNode = this.stylesTree.AddNode(new FastTreeNode(localizer.Get("TableStyles", true)) { ImageKey = ThemeTableStyle });
      foreach (var item in this.editedTheme.TableStyles)
      {
        tableNode.AddNode(new FastTreeNode(item.Key) { Tag = item.Value, ImageKey = ThemeTableStyle });
      }

      stylesTree.UpdateContent();

      stylesTree.RestoreState(savedState, false);
      stylesTree.SelectedNode = selectedNode;
      stylesTree.ExpandToSelected();
      stylesTree.ScrollToSelected();

      updating = false;
    }

    /// <summary>
    /// A group node's Tag is null, which makes LoadStyle hide every editor.
    /// </summary>
    private void StylesTree_AfterSelect(object sender, NodeEventArgs e)
    {
      var tag = e.Node.Tag;
      this.LoadStyle(tag);
    }

    private void LoadStyle(object style)
    {
      // Must run before editedStyle is replaced; otherwise the previous editor's contents would be
      // written under the newly selected style.
      SaveCurrentStyle();
      this.editedStyle = style;

      var tableStyle = style as TableStyle;
      if (tableStyle != null)
      {
        this.tableStyleEditor.Visible = true;
        this.paragraphStyleEditor.Visible = false;
        this.textStyleEditor.Visible = false;

        this.tableStyleEditor.TableStyle = tableStyle;
        return;
      }

      var paragraphStyle = style as ParagraphStyle;
      if (paragraphStyle != null)
      {
        this.tableStyleEditor.Visible = false;
        this.paragraphStyleEditor.Visible = true;
        this.textStyleEditor.Visible = false;

        this.paragraphStyleEditor.ParagraphStyle = paragraphStyle;
        return;
      }

      var textStyle = style as TextStyle;
      if (textStyle != null)
      {
        this.tableStyleEditor.Visible = false;
        this.paragraphStyleEditor.Visible = false;
        this.textStyleEditor.Visible = true;

        this.textStyleEditor.TextStyle = textStyle;
        return;
      }

      // Reached for null or any other Tag type.
      this.tableStyleEditor.Visible = false;
      this.paragraphStyleEditor.Visible = false;
      this.textStyleEditor.Visible = false;
    }

    /// <summary>
    /// Writes the open editor's style object into the dictionary entry keyed by the edited style's
    /// Name. A name that is no longer a key is skipped, so the entry is not added back. The
    /// editor's WasChanged can only raise this control's flag, never lower it.
    /// </summary>
    private void SaveCurrentStyle()
    {
      if (updating) return;

      var tableStyle = editedStyle as TableStyle;
      if (tableStyle != null)
      {
        if (tableStyleEditor.WasChanged) wasChanged = true;
        if (editedTheme.TableStyles.ContainsKey(tableStyle.Name)) editedTheme.TableStyles[tableStyle.Name] = tableStyleEditor.TableStyle;
        return;
      }

      var paragraphStyle = editedStyle as ParagraphStyle;
      if (paragraphStyle != null)
      {
        if (paragraphStyleEditor.WasChanged) wasChanged = true;
        if (editedTheme.ParagraphStyles.ContainsKey(paragraphStyle.Name)) editedTheme.ParagraphStyles[paragraphStyle.Name] = paragraphStyleEditor.ParagraphStyle;
        return;
      }

      var textStyle = editedStyle as TextStyle;
      if (textStyle != null)
      {
        if (textStyleEditor.WasChanged) wasChanged = true;
        if (editedTheme.TextStyles.ContainsKey(textStyle.Name)) editedTheme.TextStyles[textStyle.Name] = textStyleEditor.TextStyle;
        return;
      }
    }

    /// <summary>
    /// Localizes the control tree and returns the localizer it used.
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
      var controlLocalizer = Localizer.Instance.GetControlLocalizer(this);

      controlLocalizer.AutoLocalizeControl(this);

      return controlLocalizer;
    }

    /// <summary>
    /// Passes the trimmed text to the theme's Rename, then shows style.Name, so the node displays
    /// whatever name the theme actually kept.
    /// </summary>
    private void StylesTree_AfterLabelEdit(object sender, GarreTix.Controls.FastTree.NodeLabelEditEventArgs e)
    {
      var style = e.Node.Tag as IFormattedTextStyle;
      if (style != null)
      {
        editedTheme.Rename(style, e.Text.Trim());
        e.Node.Text = style.Name;
      }
    }

    /// <summary>
    /// Group nodes (no Tag) cannot be renamed; for style nodes, the edit box starts with the
    /// current name.
    /// </summary>
    private void StylesTree_BeforeLabelEdit(object sender, GarreTix.Controls.FastTree.NodeLabelEditEventArgs e)
    {
      if (e.Node == null || e.Node.Tag == null)
      {
        e.Cancel = true;
      }
      else
      {
        e.Text = e.Node.Text;
      }
    }

    /// <summary>
    /// Each editor's change event marks the theme as changed at once, not only when the editor is
    /// flushed.
    /// </summary>
    private void TextStyleEditor_TextStyleChanged(object sender, EventArgs e)
    {
      this.WasChanged = true;
    }

    private void ParagraphStyleEditor_ParagraphStyleChanged(object sender, EventArgs e)
    {
      this.WasChanged = true;
    }

    private void TableStyleEditor_TableStyleChanged(object sender, EventArgs e)
    {
      this.WasChanged = true;
    }

    /// <summary>
    /// Disposes designer components when called from Dispose rather than a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Puts the tree in a fixed 212-pixel left panel and stacks the three editors, all hidden,
    /// filling the right panel. Also wires the tree and editor events, and loads the text editor's
    /// initial style from resources.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentationThemeEditor));
      this.stylesTree = new GarreTix.Controls.FastTree.FastTree();
      this.splitContainer = new ImmediateSplitContainer();
      this.tableStyleEditor = new TableStyleEditor();
      this.paragraphStyleEditor = new ParagraphStyleEditor();
      this.textStyleEditor = new TextStyleEditor();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // stylesTree
      // 
      this.stylesTree.AllowDragNode = true;
      this.stylesTree.AllowDrop = true;
      this.stylesTree.AllowMultipleNodesSelection = true;
      this.stylesTree.AllowRename = true;
      this.stylesTree.BackColor = System.Drawing.SystemColors.Window;
      this.stylesTree.CheckAlsoNestedNodes = false;
      this.stylesTree.DefaultNodeIcon = null;
      this.stylesTree.Dock = DockStyle.Fill;
      this.stylesTree.ForeColor = System.Drawing.SystemColors.WindowText;
      this.stylesTree.ImageList = null;
      this.stylesTree.ItemHeight = 20;
      this.stylesTree.LevelOffset = 20;
      this.stylesTree.Location = new System.Drawing.Point(0, 0);
      this.stylesTree.Name = "stylesTree";
      this.stylesTree.SelectedNode = null;
      this.stylesTree.ShowCheckboxes = false;
      this.stylesTree.ShowHorizontalScrollbar = true;
      this.stylesTree.ShowSearchBox = true;
      this.stylesTree.Size = new System.Drawing.Size(212, 398);
      this.stylesTree.TabIndex = 0;
      this.stylesTree.BeforeLabelEdit += this.StylesTree_BeforeLabelEdit;
      this.stylesTree.AfterLabelEdit += this.StylesTree_AfterLabelEdit;
      this.stylesTree.AfterSelect += this.StylesTree_AfterSelect;
      // 
      // splitContainer
      // 
      this.splitContainer.Dock = DockStyle.Fill;
      this.splitContainer.Location = new System.Drawing.Point(0, 0);
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Orientation = ImmediateSplitContainer.SplitterOrientation.Horizontal;
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.stylesTree);
      this.splitContainer.Panel1.Dock = DockStyle.Left;
      this.splitContainer.Panel1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer.Panel1.Name = "Panel1";
      this.splitContainer.Panel1.Size = new System.Drawing.Size(212, 398);
      this.splitContainer.Panel1.TabIndex = 2;
      this.splitContainer.Panel1Collapsed = false;
      this.splitContainer.Panel1Fixed = true;
      this.splitContainer.Panel1MinSize = 50;
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.tableStyleEditor);
      this.splitContainer.Panel2.Controls.Add(this.paragraphStyleEditor);
      this.splitContainer.Panel2.Controls.Add(this.textStyleEditor);
      this.splitContainer.Panel2.Dock = DockStyle.Fill;
      this.splitContainer.Panel2.Location = new System.Drawing.Point(217, 0);
      this.splitContainer.Panel2.Name = "Panel2";
      this.splitContainer.Panel2.Size = new System.Drawing.Size(466, 398);
      this.splitContainer.Panel2.TabIndex = 0;
      this.splitContainer.Panel2Collapsed = false;
      this.splitContainer.Panel2Fixed = false;
      this.splitContainer.Panel2MinSize = 50;
      this.splitContainer.Size = new System.Drawing.Size(683, 398);
      this.splitContainer.SplitterDistance = 212;
      this.splitContainer.TabIndex = 1;
      // 
      // tableStyleEditor
      // 
      this.tableStyleEditor.Dock = DockStyle.Fill;
      this.tableStyleEditor.Location = new System.Drawing.Point(0, 0);
      this.tableStyleEditor.Name = "tableStyleEditor";
      this.tableStyleEditor.Size = new System.Drawing.Size(466, 398);
      this.tableStyleEditor.TabIndex = 0;
      this.tableStyleEditor.Visible = false;
      this.tableStyleEditor.TableStyleChanged += this.TableStyleEditor_TableStyleChanged;
      // 
      // paragraphStyleEditor
      // 
      this.paragraphStyleEditor.Dock = DockStyle.Fill;
      this.paragraphStyleEditor.Location = new System.Drawing.Point(0, 0);
      this.paragraphStyleEditor.Name = "paragraphStyleEditor";
      this.paragraphStyleEditor.Size = new System.Drawing.Size(466, 398);
      this.paragraphStyleEditor.TabIndex = 2;
      this.paragraphStyleEditor.Visible = false;
      this.paragraphStyleEditor.ParagraphStyleChanged += this.ParagraphStyleEditor_ParagraphStyleChanged;
      // 
      // textStyleEditor
      // 
      this.textStyleEditor.Dock = DockStyle.Fill;
      this.textStyleEditor.Location = new System.Drawing.Point(0, 0);
      this.textStyleEditor.Name = "textStyleEditor";
      this.textStyleEditor.Size = new System.Drawing.Size(466, 398);
      this.textStyleEditor.TabIndex = 1;
      this.textStyleEditor.TextStyle = (TextStyle)resources.GetObject("textStyleEditor.TextStyle");
      this.textStyleEditor.Visible = false;
      this.textStyleEditor.TextStyleChanged += this.TextStyleEditor_TextStyleChanged;
      // 
      // DocumentationThemeEditor
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.splitContainer);
      this.Name = "DocumentationThemeEditor";
      this.Size = new System.Drawing.Size(683, 398);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      this.splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
