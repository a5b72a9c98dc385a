/*
 * Lets the user pick a printer, paper format, orientation, margins, pages per diagram and print
 * range for a project, shows a print preview, and keeps one shared DiagramPrintRenderer in step
 * with those controls. Setting Project starts the flow: the diagram picker gets the project, and
 * BindData fills the printer and paper lists and then loads project-specific or global settings
 * into the controls. Control events call DelayedUpdatePrintPreview, which marks the preview stale
 * and starts updateTimer. Once input has been quiet for 900 ms, UpdatePrintPreview copies the
 * control state into the renderer's DefaultSettings and page bounds, rebuilds the renderer and
 * redraws the preview. When printing completes, the sub-page counts and bounds go back into the
 * project, and SaveSettings writes the global defaults.
 */
#nullable disable
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Print
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.Globalization;
  using System.Linq;
  using System.Windows.Forms;

  using ElleRen.Core.Cloning;
  using ElleRen.Printing;
  using Printing.Diagrams;
  using GarreTix.Ribbon.RibbonControl;
  using ElleRen.Controls.PrintPreview;
  using ElleRen.Core.Diagramming;
  using ElleRen.Core.Diagrams.Other;
  using ElleRen.Core.Projecting;

  using ElleRen.Properties;

  /// <summary>
  /// Печать проекта.
  /// Не подумано о единстве моделей проекта в разных открытых формах.
  /// </summary>
  public partial class PrintControl : BaseMenuPageContent, ILocalizable
  {
    protected PrintControl()
    {
      // InitializeComponent must run before Initialized so the designer-built child controls
      // already exist when the base-class hook runs.
      this.InitializeComponent();
      this.Initialized();
    }

    public PrintControl(RibbonBar owner = null)
            : base(owner)
        {
      this.InitializeComponent();
            this.Initialized();
        }

    /// <summary>
    /// Chains to the owner constructor first, so every child control exists before the Project
    /// setter calls BindData.
    /// </summary>
    public PrintControl(RibbonBar owner, Project project)
        : this(owner)
    {
      this.Project = project;
    }

    /// <summary>
    /// Holds the cloned diagrams built by GenerateSelectionOnlyDiagrams; each regeneration replaces
    /// the list with a new one instead of clearing it.
    /// </summary>
    private List<Diagram> selectionOnlyDiagrams = new List<Diagram>();

    /// <summary>
    /// Проект для печати.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Project Project
    {
      get => this.project;
      // A null value only clears the field and leaves the picker and controls untouched. The
      // metric flag is read before BindData because every value conversion in BindData depends on
      // it.
      set
      {
        this.project = value;
        if (this.project != null)
        {
          this.diagramPicker.Project = this.project;
          this.diagramPicker.SelectAll();
          this.useMetricSystem = RegionInfo.CurrentRegion.IsMetric;
          this.BindData();
        }
      }
    }

    /// <summary>
    /// Параметры печати проекта.
    /// </summary>
    public DiagramPrintSettings PrintSettings
    {
      // This is the same object that UpdatePrintPreview writes to, so reading it always gives the
      // settings the preview was last built from.
      get => this.printRenderer.DefaultSettings;
    }

    /// <summary>
    /// Параметры печата страниц.
    /// </summary>
    private PageSettings PageSettings
    {
      // Paper size, orientation and margin edits are written straight into this renderer-owned
      // object rather than into a copy.
      get => this.printRenderer.PageSettings;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.ApplyLocalization();
    }

    /// <summary>
    /// Обновить данные окна.
    /// </summary>
    public override void UpdateContent()
    {
      base.UpdateContent();
      // If there is no owner, or the parent form is not a MainForm, the project stays as it is.
      // Otherwise every call reassigns Project, which reselects all diagrams and runs BindData
      // again.
      var myForm = this.Owner?.ParentForm as MainForm;
      if (myForm != null)
      {
        // если диаграммы и проект открыте, то отображать только диаграммы проекта
        this.Project = myForm.Project;
      }
    }

    private Project project;

    /// <summary>
    /// Null means no diagram list has been pushed yet. Otherwise it records which range mode set
    /// the printed diagrams last, so UpdatePrintPreview rebuilds the list only when that mode flips
    /// or a complete update is requested.
    /// </summary>
    private bool? lastPrintOnlySelection = null;

    /// <summary>
    /// Привязать контрол к данным.
    /// </summary>
    private void BindData()
    {
      // Starts empty, so a failure while enumerating printers leaves the combo box empty instead
      // of propagating the exception.
      var installedPrinters = new PrinterSettings.StringCollection([]);
      try
      {
        installedPrinters = PrinterSettings.InstalledPrinters;
      }
      catch
      {
        // Nothing to do - keep the empty collection
      }

      // The saved printer name is used first; when it is empty, the system default printer name is
      // used instead.
      var defaultPrinter = Settings.Default.LastUsedPrinter;
      if (string.IsNullOrEmpty(defaultPrinter))
      {
        // Default initial printer, if the user never printed yet - use the system default printer.
        defaultPrinter = DiagramPrintRenderer.FixPrinterSettings(new PrinterSettings()).PrinterName;
      }

      // Fill the default printer
      this.printersComboBox.Clear();
      // An item is selected only when its name equals the chosen default, so a saved printer that
      // is no longer installed leaves nothing selected by this loop.
      foreach(string printer in installedPrinters)
      {
        this.printersComboBox.AddItem(printer);
        if (defaultPrinter == printer)
        {
         this.printersComboBox.SelectedIndex = this.printersComboBox.ItemsCount - 1;
        }
      }

      // The paper format whose width and height match the default is selected; if several formats
      // match, the last one wins.
      var defaultPaperSize = PrintUtils.GetDefaultPaperSize();

      var paperSizes = PrintUtils.GetPaperSizes();
      this.paperFormatComboBox.DisplayMember = "PaperName";
      this.paperFormatComboBox.Clear();
      foreach (PaperSize paperSize in paperSizes)
      {
        this.paperFormatComboBox.AddItem(paperSize);
        if (paperSize.Width == defaultPaperSize.Width && paperSize.Height == defaultPaperSize.Height)
          this.paperFormatComboBox.SelectedIndex = this.paperFormatComboBox.ItemsCount - 1;
      }

      // The custom entry is always appended last, and SetCustomSize relies on that by selecting
      // ItemsCount - 1. Its 300 by 300 size is in hundredths of an inch, like the other PaperSize
      // values.
      this.paperFormatComboBox.AddItem(new PaperSize("Custom", 300, 300));

      // Fill custom paper format
      this.widthNumericUpDown.Value = this.ConvertToUIValue(defaultPaperSize.Width);
      // Example in metric mode: a default height of 1169 hundredths of an inch becomes 1169 /
      // 0.3937 / 100 = 29.69, which rounds to 29.7.
      this.heightNumericUpDown.Value = this.ConvertToUIValue(defaultPaperSize.Height);

      // Project settings take precedence; the global defaults are loaded only when the project has
      // none.
      if (!this.LoadProjectPrintSettings())
        this.LoadGlobalPrintSettings();

      // Fill labels
      var labels = new System.Windows.Forms.Label[]
      {
        this.widthUnitLabel, this.heightUnitLabel, this.leftMarginUnitLabel, this.rightMarginUnitLabel,
        this.topMarginUnitLabel, this.bottomMarginUnitLabel
      };
      // The unit labels are set to cm or in so they match the units used by ConvertToUIValue and
      // ConvertToSettingValue.
      foreach (var label in labels)
      {
        if (this.useMetricSystem)
          label.Text = "cm";
        else
          label.Text = "in";
      }
    }

    /// <summary>
    /// Загрузить главные настройки печати.
    /// </summary>
    private void LoadGlobalPrintSettings()
    {
      var currentSettings = Settings.Default;
      // A stored mode outside these three cases leaves the radio buttons as the designer or an
      // earlier load set them.
      switch (currentSettings.PrintPagingMode)
      {
        case PrintPagingMode.Auto:
          this.autoPagesRadioButton.Checked = true;
          break;
        case PrintPagingMode.SinglePage:
          this.singlePageRadioButton.Checked = true;
          break;
        case PrintPagingMode.CustomMultiplePages:
          this.multiplePagesRadioButton.Checked = true;
          break;
      }

      // Orientation, empty pages and margins are applied only when both stored sub-page counts are
      // positive. UpdateMargins then pushes the margins into PageSettings and schedules a preview
      // update.
      if (currentSettings.PrintSubPagesX > 0 && currentSettings.PrintSubPagesY > 0)
      {
        this.horizontalPagesNumericUpDown.Value = currentSettings.PrintSubPagesX;
        this.verticalPagesNumericUpDown.Value = currentSettings.PrintSubPagesY;
        this.landscapeRadioButton.Checked = currentSettings.PrintLandscape;
        this.portraitRadioButton.Checked = !currentSettings.PrintLandscape;
        this.includeEmptyPagesCheckBox.Checked = currentSettings.IncludeEmptyPages;
        this.leftMarginNumericUpDown.Value = this.ConvertToUIValue(currentSettings.PrintMargins.Left);
        this.rightMarginNumericUpDown.Value = this.ConvertToUIValue(currentSettings.PrintMargins.Right);
        this.topMarginNumericUpDown.Value = this.ConvertToUIValue(currentSettings.PrintMargins.Top);
        this.bottomMarginNumericUpDown.Value = this.ConvertToUIValue(currentSettings.PrintMargins.Bottom);
        this.UpdateMargins();
      }
    }

    /// <summary>
    /// Произошло изменение выделенных диаграмм.
    /// </summary>
    /// <param name="sender">Источник.</param>
    /// <param name="e">Сведения.</param>
    private void DiagramPicker_SelectedDiagramsChanged(object sender, System.EventArgs e)
    {
      // The flag makes the next timer tick request a complete update, so the printed list is
      // rebuilt even though the range mode did not change.
      this.diagramSelectionWasChanged = true;
      this.DelayedUpdatePrintPreview();
    }

    /// <summary>
    /// Обновить предпросмотр.
    /// </summary>
    private void UpdatePrintPreview(bool complete = false)
    {
      // Не существует проекта
      if (this.project == null)
        return;

      // Не существует параметров печати
      if (this.PrintSettings == null)
        return;

      // Получить параметры печати проекта
      var currentSettings = this.printRenderer.DefaultSettings;
      if (currentSettings == null)
        return;

      // Установить печатаемые диаграммы
      if (complete || (!this.lastPrintOnlySelection.HasValue || this.lastPrintOnlySelection != this.printOnlySelectionRadioButton.Checked))
      {
        // Если нужно распечатать все
        if (this.printAllRadioButton.Checked)
        {
          // In print-all mode, the picker's current selection is copied into a new list, so later
          // changes in the picker do not alter the settings until the next rebuild.
          this.PrintSettings.SetPrintedDiagrams(new List<Diagram>(this.diagramPicker.GetSelectedDiagrams()));
          this.lastPrintOnlySelection = false;
        }
        // Если нужно распечатать выделенные
        else
        {
          // In selection mode, clones of the selected elements of open diagrams are printed
          // instead of the project diagrams.
          this.GenerateSelectionOnlyDiagrams();
          this.PrintSettings.SetPrintedDiagrams(this.selectionOnlyDiagrams);
          this.lastPrintOnlySelection = true;
        }
      }

      // Режим вывода на страницы
      currentSettings.PagingMode = this.GetPagingMode();

      // The settings below are reapplied on every update, whether or not the diagram list was
      // rebuilt.
      currentSettings.IncludeEmptyPages = this.includeEmptyPagesCheckBox.Checked;

      // Использовать частные параметры для вывода страниц
      if (this.singlePageRadioButton.Checked)
      {
        currentSettings.SubPagesX = 1;
        currentSettings.SubPagesY = 1;
      }
      else if (this.multiplePagesRadioButton.Checked)
      {
        // The casts truncate any fraction, and Math.Max keeps each count at 1 or more.
        currentSettings.SubPagesX = Math.Max((int)this.horizontalPagesNumericUpDown.Value, 1);
        currentSettings.SubPagesY = Math.Max((int)this.verticalPagesNumericUpDown.Value, 1);
      }
      else
      {
        // Default
        currentSettings.SubPagesX = -1;
        // A value of -1 on both axes marks automatic paging; LoadGlobalPrintSettings ignores
        // stored counts that are not positive.
        currentSettings.SubPagesY = -1;
      }

      // Обновить параметры страниц
      try
      {
        var pageBounds = PrintUtils.GetPaperBounds(this.PageSettings);
        // The bounds are rotated when their shape does not match the orientation. Example:
        // landscape with bounds 850 by 1100 becomes 1100 by 850. A square page in either
        // orientation is also swapped, which leaves it unchanged.
        if ((this.PageSettings.Landscape && pageBounds.Width <= pageBounds.Height)
           || (!this.PageSettings.Landscape && pageBounds.Width >= pageBounds.Height))
          pageBounds = new Rectangle(pageBounds.X, pageBounds.Y, pageBounds.Height, pageBounds.Width);

        currentSettings.PageBounds = pageBounds;
        this.printRenderer.DefaultSettings.PageBounds = pageBounds;

        var margins = this.PageSettings.Margins;
        // Example: page bounds (0, 0, 850, 1100) with 100 on each side give margin bounds (100,
        // 100, 650, 900).
        currentSettings.MarginBounds = new Rectangle(
            pageBounds.X + margins.Left,
            pageBounds.Y + margins.Top,
            pageBounds.Width - margins.Left - margins.Right,
            pageBounds.Height - margins.Top - margins.Bottom);
        this.printRenderer.DefaultSettings.MarginBounds = currentSettings.MarginBounds;

      }
      catch
      {
        // Nothing to do
        // Иногда возникает здесь исключение при смене доступного принтера на компьютере.
        // При этом поведении принятия значений до сих пор приводят к правильному результату.
      }

      // Применить логику в свойствах компонентов перед их использованием
      this.Update();

      // The page index is built again for the diagrams and settings set above.
      this.printRenderer.Update();
      // Обновить отображение
      this.printPreviewControl.Renderer = this.printRenderer;
      // The renderer is rebuilt first, so the preview redraws from the new page index.
      this.printPreviewControl.InvalidatePreview();
    }

    /// <summary>
    /// Получить режим вывода на страницы из формы.
    /// </summary>
    /// <returns> Режим вывода на страницы.</returns>
    private PrintPagingMode GetPagingMode()
    {
      // The checks run in a fixed order; if no button is checked, the mode falls back to Auto.
      if (this.autoPagesRadioButton.Checked)
        return PrintPagingMode.Auto;
      if (this.multiplePagesRadioButton.Checked)
        return PrintPagingMode.CustomMultiplePages;
      if (this.singlePageRadioButton.Checked)
        return PrintPagingMode.SinglePage;

      // Default
      return PrintPagingMode.Auto;
    }

    /// <summary>
    /// Создать диаграммы, выделенных объектов для печати.
    /// </summary>
    private void GenerateSelectionOnlyDiagrams()
    {
      // The cast throws when the application's main form is not a MainForm.
      var mainForm = (MainForm)this.project.ApplicationProcessor.MainApplicationForm;

      // Create clone project
      var clonedProject = new Project(this.project.Name, this.project.CommonDataRepository);
      clonedProject.Authors = this.project.Authors;
      clonedProject.Description = this.project.Description;
      clonedProject.AliasManager = this.project.AliasManager;
      clonedProject.StyleSet = this.project.StyleSet;
      clonedProject.TypeManager = this.project.TypeManager;
      // Every diagram generated from a selection is placed in this single folder of the cloned
      // project.
      var newFolder = new Folder(this.project);
      clonedProject.AddFolder(newFolder);

      // Each pair maps an open diagram to its current selection.
      var openedDiagramsWithSelections = mainForm.GetOpenDiagramsWithSelections();

      // A fresh list is created on each call, so clones from an earlier call are no longer
      // printed.
      this.selectionOnlyDiagrams = [];

      var cloner = new ProjectCloner(true, true);

      foreach (var pair in openedDiagramsWithSelections)
      {
        var selectedElements = pair.Value;
        // A diagram whose selection is empty contributes no page.
        if (!selectedElements.IsEmpty())
        {
          var newDiagram = new FlowchartDiagram(newFolder);
          foreach (var layer in pair.Key.Layers)
          {
            // Layers are walked in the source diagram's order, and within a layer the elements are
            // added from highest OrderIndex to lowest. Selected elements on a layer the diagram
            // does not list are skipped.
            var layerElements = selectedElements.Elements.Where(x => x.Layer == layer).OrderByDescending(x => x.OrderIndex);
            foreach (var element in layerElements)
            {
              // Each clone is re-linked against the cloned project, which shares the original's
              // alias, style and type managers.
              var newElement = cloner.Clone(element);
              newElement.UpdateAfterDeserialization(
                 [],
                  clonedProject,
                  false,
                  null);
              newDiagram.AddElement(newElement, false);
            }
          }

          newFolder.AddDiagram(newDiagram);
          this.selectionOnlyDiagrams.Add(newDiagram);
        }
      }

    }

    /// <summary>
    /// Обновление отступов.
    /// </summary>
    private void UpdateMargins()
    {
      // Margins are written straight into the renderer's PageSettings; the preview only reflects
      // them after the debounced update.
      var pageSettings = this.PageSettings;
      pageSettings.Margins.Left = this.ConvertToSettingValue(this.leftMarginNumericUpDown.Value);
      pageSettings.Margins.Right = this.ConvertToSettingValue(this.rightMarginNumericUpDown.Value);
      pageSettings.Margins.Top = this.ConvertToSettingValue(this.topMarginNumericUpDown.Value);
      pageSettings.Margins.Bottom = this.ConvertToSettingValue(this.bottomMarginNumericUpDown.Value);

      this.DelayedUpdatePrintPreview();
    }

    /// <summary>
    /// Преобразовать значение к единицам хранения.
    /// </summary>
    /// <param name="value">Значение в единицах ввода.</param>
    /// <returns>
    /// Значение в 1/100 дюйма.
    /// </returns>
    private int ConvertToSettingValue(decimal value)
    {
      if (this.useMetricSystem)
      {
        // Example: 2 cm gives 2 * 0.3937 * 100 = 78.74, which rounds to 79 hundredths of an inch.
        return (int)Math.Round(((float)value) * 0.3937 * 100);
      }

      // Example: 1.5 in gives 150 hundredths of an inch.
      return (int)Math.Round(((float)value) * 100);
    }

    /// <summary>
    /// Преобразовать значение к единицам ввода.
    /// </summary>
    /// <param name="value">Значение в 1/100 дюйма.</param>
    /// <returns>Значение в единицах ввода.</returns>
    private decimal ConvertToUIValue(int value)
    {
      // Rounding to one decimal makes the round trip stable. Example: 79 gives 2.0066, which
      // rounds to 2.0 cm and converts back to 79.
      if (this.useMetricSystem)
      {
        // Rounding is needed to avoid errors after converting back to setting value.
        return (decimal)Math.Round(value / 0.3937 / 100, 1);
      }

      // Rounding is needed to avoid errors after converting back to setting value.
      return (decimal)Math.Round((float)value / 100, 1);
    }

    /// <summary>
    /// Метрическая система использование.
    /// </summary>
    private bool useMetricSystem = true;

    public string LocalizedFormName
    {
      // ApplyLocalization returns null without localizing when this name is empty.
      get => "PrintForm";
    }

    public SpecializedLocalizer ApplyLocalization()
    {
      if (String.IsNullOrEmpty(LocalizedFormName))
        return null;

      // The localizer for this form localizes the control and its children in place and is
      // returned to the caller.
      SpecializedLocalizer formLocalizer = Localizer.Instance.GetFormLocalizer(this);
      formLocalizer.AutoLocalizeControl(this);

      return formLocalizer;
    }

    private void SinglePageRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void MultiplePagesRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void MarginsGroupBox_Enter(object sender, EventArgs e)
    {
    }

    private void LeftMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      // The focus check skips value changes made from code, such as those in BindData and the load
      // methods, so only user edits push margins.
      if (!this.leftMarginNumericUpDown.Focused)
        return;

      this.UpdateMargins();
    }

    private void RightMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      if (!this.rightMarginNumericUpDown.Focused)
        return;

      this.UpdateMargins();
    }

    private void TopMarginNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      if (!this.topMarginNumericUpDown.Focused)
        return;

      this.UpdateMargins();
    }

    private void BottomNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      if (!this.bottomMarginNumericUpDown.Focused)
        return;

      this.UpdateMargins();
    }

    private void HorizontalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void VerticalPagesNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    /// <summary>
    /// After the printer dialog closes with OK, the combo item whose Tag equals the chosen printer
    /// name is selected. If there is no match, the selection is left as it was.
    /// </summary>
    private void PropertiesButton_Click(object sender, EventArgs e)
    {
      // Show dialog
      if (this.printRenderer.ShowPrintDialog(this.ParentForm) == DialogResult.OK)
      {
        // Установить принтер
        for (int i = 0; i < printersComboBox.ItemsCount; i++)
        {
          if (this.printersComboBox.ListItems[i].Tag  is string)
          {
            if ((string)this.printersComboBox.ListItems[i].Tag == this.printRenderer.PrinterSettings.PrinterName)
            {
              this.printersComboBox.SelectedIndex = i;
              break;
            }
          }
        }
      }
      }

    private void WidthNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      // The focus guard keeps the width assignments in BindData and PaperFormatComboBox from
      // recursing into SetCustomSize.
      if (this.widthNumericUpDown.Focused)
        this.SetCustomSize();
    }

    /// <summary>
    /// Установить пользовательский размер бумаги.
    /// </summary>
    private void SetCustomSize()
    {
      // Both values are converted to hundredths of an inch to compare them with PaperSize
      // dimensions.
      int width = this.ConvertToSettingValue(this.widthNumericUpDown.Value);
      int height = this.ConvertToSettingValue(this.heightNumericUpDown.Value);

      // If current paper size was that of standard item, check the changed values and see
      // if the new size still corresponds to the standard format.
      var currentPaperSize = this.paperFormatComboBox.SelectedItem as PaperSize;
      // With no PaperSize selected, the code skips the search and goes straight to a custom size.
      if (currentPaperSize != null)
      {
        // A size that still equals the selected format returns without touching PageSettings.
        if (currentPaperSize.Width == width && currentPaperSize.Height == height)
          return;

        // The search also covers the custom entry, so a 300 by 300 size selects it.
        foreach (PaperSize size in this.paperFormatComboBox.Items)
        {
          if (size.Width == width && size.Height == height)
          {
            // Found the format.
            this.paperFormatComboBox.SelectedItem = size;
            // Orientation follows from the entered dimensions; equal width and height set both
            // radio buttons to unchecked.
            this.landscapeRadioButton.Checked = width > height;
            this.portraitRadioButton.Checked = width < height;
            return;
          }

          // A format that matches with width and height swapped is also accepted, as a rotated
          // standard paper.
          if (size.Width == height && size.Height == width)
          {
            // Found the format.
            this.paperFormatComboBox.SelectedItem = size;
            this.landscapeRadioButton.Checked = width > height;
            this.portraitRadioButton.Checked = width < height;
            return;
          }
        }
      }

      // Now, if we're here set the custom size.
      this.PageSettings.PaperSize = new PaperSize();
      // The custom entry is selected afterwards; the preview update is left to the Validated
      // handlers that call this method.
      this.PageSettings.PaperSize.Height = height;
      this.PageSettings.PaperSize.Width = width;
      this.paperFormatComboBox.SelectedIndex = this.paperFormatComboBox.ItemsCount - 1;
    }

    private void HeightNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      if (this.heightNumericUpDown.Focused)
        this.SetCustomSize();
    }

    private void PaperFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only user selections are handled; selections made from code in BindData and SetCustomSize
      // are ignored.
      if (this.paperFormatComboBox.Focused)
      {
        var paperSize = this.paperFormatComboBox.SelectedItem as PaperSize;
        if (paperSize != null)
        {
          // Width and height are set while the combo box has focus, so their focus-guarded
          // ValueChanged handlers do not fire.
          this.PageSettings.PaperSize = paperSize;
          this.widthNumericUpDown.Value = this.ConvertToUIValue(paperSize.Width);
          this.heightNumericUpDown.Value = this.ConvertToUIValue(paperSize.Height);
          this.DelayedUpdatePrintPreview();
        }
      }
    }

    private void PortraitRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      // Toggling orientation fires both the portrait and landscape handlers; this comparison lets
      // only the first one swap and update, because it already sets Landscape.
      if (this.PageSettings.Landscape != !this.portraitRadioButton.Checked)
      {
        this.SwitchSizeLabels();
        this.PageSettings.Landscape = !this.portraitRadioButton.Checked;
        this.DelayedUpdatePrintPreview();
      }
    }

    /// <summary>
    /// Меняет значения ширины и высоты в разметке.
    /// </summary>
    private void SwitchSizeLabels()
    {
      // Swap the vertical positions
      var tabIndex = this.heightNumericUpDown.Top;
      // The width and height boxes swap both their vertical position and their tab order, so
      // calling this twice restores the layout.
      this.heightNumericUpDown.Top = this.widthNumericUpDown.Top;
      this.widthNumericUpDown.Top = tabIndex;

      var heightHabIndex = this.heightNumericUpDown.TabIndex;
      this.heightNumericUpDown.TabIndex = this.widthNumericUpDown.TabIndex;
      this.widthNumericUpDown.TabIndex = heightHabIndex;
    }

    private void LandscapeRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (this.PageSettings.Landscape != this.landscapeRadioButton.Checked)
      {
        this.SwitchSizeLabels();
        this.PageSettings.Landscape = this.landscapeRadioButton.Checked;
        this.DelayedUpdatePrintPreview();
      }
    }

    private void PrintersComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Items were added as printer-name strings in BindData, so SelectedItem is cast straight to
      // a string.
      this.printRenderer.PrinterSettings.PrinterName = (string)this.printersComboBox.SelectedItem;
    }

    private void WidthNumericUpDown_Validated(object sender, EventArgs e)
    {
      // Validated runs without a focus guard, so leaving an edited field always re-checks it
      // against the standard paper sizes.
      this.SetCustomSize();
      this.DelayedUpdatePrintPreview();
    }

    private void HeightNumericUpDown_Validated(object sender, EventArgs e)
    {
      this.SetCustomSize();
      this.DelayedUpdatePrintPreview();
    }

    private void LeftMarginNumericUpDown_Validated(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void DelayedUpdatePrintPreview()
    {
      // Each call resets the timestamp, so a burst of edits leads to a single update after the
      // last one.
      this.printPreviewControl.PreviewIsNotUpToDate = true;
      this.lastValueChange = DateTime.Now;
      if (!this.updateTimer.Enabled)
        this.updateTimer.Start();
    }

    private void RightMarginNumericUpDown_Validated(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void TopMarginNumericUpDown_Validated(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void BottomMarginNumericUpDown_Validated(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void PrintAllRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void PrintOnlySelectionRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    /// <summary>
    /// Сохранить параметры печати
    /// </summary>
    public void SaveSettings()
    {
      // Margins are pushed first, so PageSettings.Margins holds the current control values when it
      // is saved.
      this.UpdateMargins();

      var currentSettings = Settings.Default;

      currentSettings.PrintPaperSize = new Size(this.PageSettings.PaperSize.Width, this.PageSettings.PaperSize.Height);
      currentSettings.PrintPaperSizeKind = (PaperKind)this.PageSettings.PaperSize.Kind;
      // This tests the mode stored before the call, because the new mode is only written further
      // down.
      if (currentSettings.PrintPagingMode != PrintPagingMode.Auto)
      {
        currentSettings.PrintSubPagesX = this.printRenderer.DefaultSettings.SubPagesX;
        currentSettings.PrintSubPagesY = this.printRenderer.DefaultSettings.SubPagesY;
      }

      currentSettings.PrintMargins = this.PageSettings.Margins;
      currentSettings.PrintLandscape = this.PageSettings.Landscape;
      currentSettings.PrintPagingMode = this.GetPagingMode();
      currentSettings.IncludeEmptyPages = this.includeEmptyPagesCheckBox.Checked;
    }

    private void PrintControl_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible)
      {
        // With no installed printers the whole control is disabled, and nothing here enables it
        // again.
        if (PrinterSettings.InstalledPrinters.Count > 0)
        {
          // The picker's selection is saved and restored around resetting its project, so the
          // user's choice survives.
          this.diagramPicker.GetSelectedDiagrams();
          this.diagramPicker.SaveState();
          this.diagramPicker.Project = this.project;
          this.diagramPicker.RestoreState();

          // Обновить все на собранной форме по парвильному отображению
          this.printRenderer.Update();
          // Passing true forces the printed diagram list to be rebuilt, whatever the range mode
          // was before.
          this.UpdatePrintPreview(true);
        }
        else
        {
          this.Enabled = false;
        }
      }
    }

    private void PrintPreviewControl_PrintCompleted(object sender, EventArgs e)
    {
      if (this.project != null)
      {
        // Project print settings are created on first completed print.
        if (this.project.PrintSettings == null)
          this.project.PrintSettings = new ProjectPrintSettings();
        this.project.PrintSettings.SubPagesX = this.PrintSettings.SubPagesX;
        this.project.PrintSettings.SubPagesY = this.PrintSettings.SubPagesY;
        this.project.PrintSettings.MarginBounds = this.PrintSettings.MarginBounds;
        this.project.PrintSettings.PageBounds = this.PrintSettings.PageBounds;
      }
      // Project-specific values are stored first; the global defaults are then saved from the
      // current controls.
      this.SaveSettings();
    }

    private bool LoadProjectPrintSettings()
    {
      if (this.project != null)
      {
        if (this.project.PrintSettings != null)
        {
          var customSettings = this.project.PrintSettings;
          // A 1 by 1 layout selects single page; any other values select multiple pages, so Auto
          // is never restored from project settings.
          if (customSettings.SubPagesX == 1 && customSettings.SubPagesY == 1)
            this.singlePageRadioButton.Checked = true;
          else
            this.multiplePagesRadioButton.Checked = true;


          this.horizontalPagesNumericUpDown.Value = Math.Max(1, customSettings.SubPagesX);
          this.verticalPagesNumericUpDown.Value = Math.Max(1, customSettings.SubPagesY);
          this.landscapeRadioButton.Checked = customSettings.IsLandscape;
          this.portraitRadioButton.Checked = !customSettings.IsLandscape;
          this.leftMarginNumericUpDown.Value = this.ConvertToUIValue(customSettings.MarginBounds.Left);
          // The right margin is derived from the bounds. Example: page right 850 minus margin
          // right 750 gives 100 hundredths of an inch.
          this.rightMarginNumericUpDown.Value = this.ConvertToUIValue(customSettings.PageBounds.Right - customSettings.MarginBounds.Right);
          this.topMarginNumericUpDown.Value = this.ConvertToUIValue(customSettings.MarginBounds.Top);
          this.bottomMarginNumericUpDown.Value = this.ConvertToUIValue(customSettings.PageBounds.Bottom - customSettings.MarginBounds.Bottom);
          this.widthNumericUpDown.Value = this.ConvertToUIValue(customSettings.PageBounds.Width);
          this.heightNumericUpDown.Value = this.ConvertToUIValue(customSettings.PageBounds.Height);
          // Matches the restored dimensions to a standard format, or falls back to a custom size.
          this.SetCustomSize();
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Проверка было ли внесено значение.
    /// </summary>
    private void UpdateTimer_Tick(object sender, EventArgs e)
    {
      // With a 200 ms timer interval, an edit at 0 ms triggers the update on the first tick after
      // 900 ms, which is about 1000 ms.
      if (DateTime.Now.Subtract(this.lastValueChange).TotalMilliseconds > 900)
      {
        this.updateTimer.Enabled = false;
        this.UpdatePrintPreview(this.diagramSelectionWasChanged);
        this.diagramSelectionWasChanged = false;
      }
    }
    /// <summary>
    /// Set by the diagram picker and cleared after each debounced update; it turns that update into
    /// a complete one.
    /// </summary>
    private bool diagramSelectionWasChanged = false;

    /// <summary>
    /// Время последнего из значений.
    /// </summary>
    private DateTime lastValueChange;

    private void UnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void IncludeEmptyPagesCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      this.DelayedUpdatePrintPreview();
    }

    private void LeftMarginNumericUpDown_Leave(object sender, EventArgs e)
    {
      // Leaving a margin box always pushes the margins, covering typed values that the
      // focus-guarded ValueChanged path did not apply.
      this.UpdateMargins();
    }

    private void RightMarginNumericUpDown_Leave(object sender, EventArgs e)
    {
      this.UpdateMargins();
    }

    private void TopMarginNumericUpDown_Leave(object sender, EventArgs e)
    {
      this.UpdateMargins();
    }

    private void BottomMarginNumericUpDown_Leave(object sender, EventArgs e)
    {
      this.UpdateMargins();
    }

    /// <summary>
    /// Renderer used for preview and printing.
    /// </summary>
    private readonly DiagramPrintRenderer printRenderer = new DiagramPrintRenderer();
  }
}
