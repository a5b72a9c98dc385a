/*
 * Shows the selected diagram element's ID, name, visibility, position and size in a sidebar, and
 * turns the user's edits back into commands. EditProperties fills the fields from an element. Each
 * field's Validated event, or the combo box's selection change, runs a Set method. That method
 * reads the element from the main form's context selection and executes the matching
 * CommandCatalog command through the application processor. Pressing Enter in a field moves focus
 * onward, which raises validation and so commits the value. Every Set method, and ShowProperties,
 * returns without effect when the main form, processor, context selection or element is null.
 */
using GarreTix.Common.Utils;
using GarreTix.Controls;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Sidebars.Base;
using ElleRen.Types;
using System.Windows.Forms;
using ElleRen.Dialogs.Properties;
using GarreTix.Localization;

namespace ElleRen.Sidebars.Properties
{
  public partial class PropertiesSidebar : BaseSidebar, GarreTix.Localization.ILocalizable
  {
    /// <summary>
    /// Element whose values EditProperties last loaded; ClearProperties resets it to null.
    /// </summary>
    private IConcreteDiagramElement propertiesItem = null;

    public PropertiesSidebar()
    {
      InitializeComponent();

      // These calls use controls created by InitializeComponent, so they must come after it.
      ApplyLocalization();
      SetRenderers();
      BindVisibilities();
    }

    private void SetRenderers()
    {
      ToolStripRenderer renderer = ApplicationDefaults.DefaultToolStripRenderer;
      this.propertiesToolStrip.Renderer = renderer;
    }

    private void BindVisibilities()
    {
      // The combo box items are added in this order, so this is the order the user sees.
      this.visibilityComboBox.Items.Add(VisibilityTypes.Private);
      this.visibilityComboBox.Items.Add(VisibilityTypes.Protected);
      this.visibilityComboBox.Items.Add(VisibilityTypes.Package);
      this.visibilityComboBox.Items.Add(VisibilityTypes.Public);
    }

    private void showPropertiesDialogToolStripButton_Click(object sender, System.EventArgs e)
    {
      ShowProperties();
    }

    private void ShowProperties()
    {
      // These null checks are repeated in each handler below, so an edit made with no active
      // selection is dropped rather than throwing.
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      // An element without a model element gets no dialog, the same rule that makes EditProperties
      // clear the fields.
      if(element.ModelElement == null)
      {
        return;
      }

      Form dialog = new ItemPropertiesForm(Project, element);

      // The dialog is modal. Only an OK result repaints the window, and it is the only caller here
      // that passes true; Cancel leaves the view untouched.
      dialog.ShowDialog();

      if(dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        MainForm.InvalidateActiveWindow(true);
      }
    }

    private void customIdTextBox_Validated(object sender, System.EventArgs e)
    {
      SetCustomID();
    }

    private void SetCustomID()
    {
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      if (element.ModelElement == null)
      {
        return;
      }

      // The raw text is sent as typed, with no trimming, so an empty box sends an empty ID. The
      // false argument asks for the lighter invalidation used by every field edit.
      MainForm.ApplicationProcessor.Execute(CommandCatalog.SetID, new CommandArgument(customIdTextBox.Text));
      MainForm.InvalidateActiveWindow(false);
    }

    private void nameText_Validated(object sender, System.EventArgs e)
    {
      SetName();
    }

    private void SetName()
    {
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      if (element.ModelElement == null)
      {
        return;
      }

      MainForm.ApplicationProcessor.Execute(CommandCatalog.SetName, new CommandArgument(nameText.Text));
      MainForm.InvalidateActiveWindow(false);

    }

    private void xTextBox_Validated(object sender, System.EventArgs e)
    {
      SetX();
    }

    private void SetX()
    {
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      // The current bounds are read only to give ParseFloat the existing X alongside the text.
      // Unlike SetName and SetCustomID, this path skips the ModelElement check and the window
      // invalidation.
      System.Drawing.RectangleF controlBounds = element.Bounds;

      MainForm.ApplicationProcessor.Execute(CommandCatalog.SetX, new CommandArgument(Parsers.ParseFloat(xTextBox.Text, controlBounds.X)));
    }

    private void yTextBox_Validated(object sender, System.EventArgs e)
    {
      SetY();
    }

    private void SetY()
    {
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      // Same pattern as SetX, using the current Y as ParseFloat's second argument.
      System.Drawing.RectangleF controlBounds = element.Bounds;

      MainForm.ApplicationProcessor.Execute(CommandCatalog.SetY, new CommandArgument(Parsers.ParseFloat(yTextBox.Text, controlBounds.Y)));
    }

    private void widthTextBox_Validated(object sender, System.EventArgs e)
    {
      SetWidth();
    }

    private void SetWidth()
    {
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      // Same pattern as SetX, using the current Width.
      System.Drawing.RectangleF controlBounds = element.Bounds;

      MainForm.ApplicationProcessor.Execute(CommandCatalog.SetWidth, new CommandArgument(Parsers.ParseFloat(widthTextBox.Text, controlBounds.Width)));
    }

    private void heightTextBox_Validated(object sender, System.EventArgs e)
    {
      SetHeight();
    }

    private void SetHeight()
    {
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      // Same pattern as SetX, using the current Height.
      System.Drawing.RectangleF controlBounds = element.Bounds;

      MainForm.ApplicationProcessor.Execute(CommandCatalog.SetHeight, new CommandArgument(Parsers.ParseFloat(heightTextBox.Text, controlBounds.Height)));
    }

    private void visibilityComboBox_SelectedValueChanged(object sender, System.EventArgs e)
    {
      SetVisibility();
    }

    private void SetVisibility()
    {
      if (MainForm == null || MainForm.ApplicationProcessor == null || MainForm.ApplicationProcessor.ContextSelection == null)
      {
        return;
      }

      IConcreteDiagramElement element = MainForm.ApplicationProcessor.ContextSelection.Element;

      if (element == null)
      {
        return;
      }

      if(element.ModelElement == null)
      {
        return;
      }

      // A command runs only when the selection differs from the model's current visibility. When
      // EditProperties selects the value the element already has, nothing is executed.
      if ((VisibilityType)this.visibilityComboBox.SelectedItem != ((IUmlNamedElement)element.ModelElement).Visibility)
      {
        MainForm.ApplicationProcessor.Execute(CommandCatalog.SetVisibility, new CommandArgument((VisibilityType)this.visibilityComboBox.SelectedItem));
        MainForm.InvalidateActiveWindow(false);
      }
    }

    /// <summary>
    /// Empties the six text boxes but leaves the visibility combo box on whatever it last showed.
    /// </summary>
    internal void ClearProperties()
    {
      this.propertiesItem = null;

      this.customIdTextBox.Text = "";
      this.nameText.Text = "";
      this.xTextBox.Text = "";
      this.yTextBox.Text = "";
      this.widthTextBox.Text = "";
      this.heightTextBox.Text = "";
    }

    #region GarreTix.Localization.ILocalizable Members

    public SpecializedLocalizer ApplyLocalization()
    {
      // Strings come from the "Properties" section under the form name from LocalizedFormName. The
      // localizer is returned so the caller can keep using it.
      SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Properties");
      sl.Localize("ShowDialog", this.showPropertiesDialogToolStripButton);
      sl.Localize("ID", this.idLabel);
      sl.Localize("Name", this.nameLabel);
      sl.Localize("Visibility", this.visibilityLabel);
      sl.Localize("X", this.xLabel);
      sl.Localize("Y", this.yLabel);
      sl.Localize("Width", this.widthLabel);
      sl.Localize("Height", this.heightLabel);

      return sl;
    }

    public string LocalizedFormName
    {
      get
      {
        // A fixed name, so this sidebar's strings live with the main form's localization entries.
        return "MainForm";
      }
    }

    #endregion

    /// <summary>
    /// diagramItem must be non-null; it must also implement INamedItem, and its model element must
    /// implement IUmlNamedElement. Otherwise the casts below throw.
    /// </summary>
    public void EditProperties(IConcreteDiagramElement diagramItem)
    {
      if (diagramItem.ModelElement != null)
      {
        this.propertiesItem = diagramItem;

        // Setting Text does not raise Validated, so filling these boxes sends no commands. The
        // numbers use the current culture's ToString; for example, 12.5 shows as "12,5" where the
        // decimal separator is a comma.
        this.customIdTextBox.Text = diagramItem.ModelElement.CustomID;
        this.nameText.Text = ((INamedItem)diagramItem).Name;
        this.xTextBox.Text = diagramItem.Bounds.X.ToString();
        this.yTextBox.Text = diagramItem.Bounds.Y.ToString();
        this.widthTextBox.Text = diagramItem.Bounds.Width.ToString();
        this.heightTextBox.Text = diagramItem.Bounds.Height.ToString();
        this.visibilityComboBox.SetSelectedValue(((IUmlNamedElement)diagramItem.ModelElement).Visibility);
      }
      else
      {
        ClearProperties();
      }
    }

    /// <summary>
    /// All seven KeyDown handlers route to EvaluateEditBoxKeys, so Enter behaves the same in every
    /// field.
    /// </summary>
    private void customIdTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      EvaluateEditBoxKeys(sender, e);
    }

    private void EvaluateEditBoxKeys(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == System.Windows.Forms.Keys.Return) //RETURN == ENTER
      {
        // Moves forward through tab stops, into nested controls, and wraps from the last field
        // back to the first. Leaving the sender this way raises its Validated event, which runs
        // the matching Set method.
        SelectNextControl((Control)sender, true, true, true, true);
      }
    }

    private void nameText_KeyDown(object sender, KeyEventArgs e)
    {
      EvaluateEditBoxKeys(sender, e);
    }

    private void visibilityComboBox_KeyDown(object sender, KeyEventArgs e)
    {
      EvaluateEditBoxKeys(sender, e);
    }

    private void xTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      EvaluateEditBoxKeys(sender, e);
    }

    private void yTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      EvaluateEditBoxKeys(sender, e);
    }

    private void widthTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      EvaluateEditBoxKeys(sender, e);
    }

    private void heightTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      EvaluateEditBoxKeys(sender, e);
    }
  }
}
