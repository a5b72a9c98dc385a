/*
 * Runs a simulation over the diagram of the active editor window, lists the resulting runs and
 * their steps in a tree, shows per-property statistics in a grid, and replays runs as an animation
 * on the diagram. Simulate resolves the start elements, runs a Simulator and stores its reports in
 * allRuns and its summary properties in summaryReport. The tree binding, the playback buttons,
 * tree selection and CSV export all read these two fields. Playback goes through
 * InitializeAnimator, which keeps one Animator per editor form. Selecting a tree node switches the
 * grid between one run's properties and the summary.
 */
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.ImmediateSplitContainerControl;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Simulation;
using ElleRen.Dialogs.Pickers;
using ElleRen.Forms;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ItemEventArgs = GarreTix.Controls.BetterToolbars.Model.ItemEventArgs;
using ElleRen.Core.Icons;

namespace ElleRen.Sidebars.Simulation;

using Resources = ElleRen.Resources.Properties.Resources;

public class SimulationSidebar : BaseSidebar, ILocalizable
{
    private BetterToolbar mainToolbar;
    private Item simulateButton;
    private Item playButton;
    private Item playAllButton;
    private Item nextStepButton;
    private Item breakButton;
    private Item stopButton;
    private Item settingsButton;
    private Item exportResultsButton;
    /// <summary>
    /// Localized labels for tree nodes, filled by ApplyLocalization; if no Localizer instance
    /// exists they stay null.
    /// </summary>
    private string parallelStepText;
    private string threadNrText;
    private string runsText;
    private string runNrText;
    private Animator animator;
    /// <summary>
    /// Reports from the last Simulate click, one per run; each run node in the tree is tagged with
    /// one of them.
    /// </summary>
    private List<SimulationReport> allRuns;
    /// <summary>
    /// Summary properties from the last simulation, shown whenever the selected tree node is not a
    /// run.
    /// </summary>
    private List<MonitoredProperty> summaryReport;
    private ImmediateSplitContainer splitContainer;
    private FastTree runsTree;
    private FastGrid resultsGrid;

    /// <summary>
    /// Null when the active MDI child is not an EditorForm, so callers that need a diagram return
    /// early on null.
    /// </summary>
    public Diagram Diagram
    {
        get
        {
            if (ActiveMdiChild is EditorForm editorForm)
                return editorForm.Diagram;
            return null;
        }
    }

    /// <summary>
    /// Copied to the animator on every InitializeAnimator call, so a value changed in the settings
    /// dialog applies to the next playback.
    /// </summary>
    private int animationStepDuration = 500;

#pragma warning disable CA1822 // Mark members as static
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SimulatorSettings SimulationSettings { get; private set; } = new SimulatorSettings();
#pragma warning restore CA1822 // Mark members as static

    private IContainer components = null;

    /// <summary>
    /// InitializeComponent must come first because it creates resultsGrid and runsTree, which
    /// ApplyLocalization, InitializeGrid and InitializeTree all use.
    /// </summary>
    public SimulationSidebar()
    {
        InitializeComponent();
        ApplyLocalization();
        InitializeToolbar();
        InitializeGrid();
        InitializeTree();
    }

    private void InitializeTree()
    {
        runsTree.ImageList = ProjectTreeIcons.ImageList;
    }

    /// <summary>
    /// Runs after InitializeComponent, so AllowEditing here overrides the designer value of true.
    /// Clearing and adding one row leaves a single fixed header row; ClearNonFixedRows later keeps
    /// it. Every row added elsewhere is an array of seven values in the order of these columns,
    /// with a blank first cell for the 20-wide fixed column.
    /// </summary>
    private void InitializeGrid()
    {
        resultsGrid.AllowEditing = false;
        resultsGrid.FixedRows = 1;
        resultsGrid.Clear();
        resultsGrid.AddRow(false);

        resultsGrid.AddColumn("", "", 20);
        resultsGrid.AddColumn("Name", "NameColumn");
        resultsGrid.AddColumn("Sum", "SumColumn");
        resultsGrid.AddColumn("Count", "CountColumn");
        resultsGrid.AddColumn("Average", "AverageColumn");
        resultsGrid.AddColumn("Mimimum", "MimimumColumn");
        resultsGrid.AddColumn("Maximum", "MaximumColumn");
    }

    private void InitializeToolbar()
    {
        mainToolbar = new BetterToolbar();
        mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
        mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
        mainToolbar.AutoHeight = true;
        mainToolbar.Dock = DockStyle.Top;
        Controls.Add(mainToolbar);

        simulateButton = mainToolbar.AddButton("Simulate", SvgIcon.FromBytes(Resources.StartSimulation), this.SimulateButton_Click);
        mainToolbar.AddSeparator();
        playButton = mainToolbar.AddButton("Play", SvgIcon.FromBytes(Resources.Run), this.PlayButton_Click);
        playAllButton = mainToolbar.AddButton("PlayAll", SvgIcon.FromBytes(Resources.RunAll), this.PlayAllButton_Click);
        breakButton = mainToolbar.AddButton("Break", SvgIcon.FromBytes(Resources.Break), this.BreakButton_Click);
        nextStepButton = mainToolbar.AddButton("NextStep", SvgIcon.FromBytes(Resources.NextStep), this.NextStepButton_Click);
        stopButton = mainToolbar.AddButton("Stop", SvgIcon.FromBytes(Resources.Stop), this.StopButton_Click);
        mainToolbar.AddSeparator();
        settingsButton = mainToolbar.AddButton("Settings", SvgIcon.FromBytes(Resources.Settings), this.SettingsButton_Click);
        exportResultsButton = mainToolbar.AddButton("ExportResults", SvgIcon.FromBytes(Resources.Export1), this.ExportResultsButton_Click);
    }

    /// <summary>
    /// Exports both the per-run reports and the summary from the last simulation.
    /// </summary>
    private void ExportResultsButton_Click(object sender, ItemEventArgs e)
    {
        var csvGenerator = new SimulationReportCsvGenerator(allRuns, summaryReport);
        var report = csvGenerator.GenerateCsv();

        SaveReportToLocalFile(report);
    }

    /// <summary>
    /// Writes the report only when the dialog returns at least one file name, and returns true in
    /// that case.
    /// </summary>
    public static bool SaveReportToLocalFile(string report)
    {
        SaveFileDialog saveDialog = new SaveFileDialog();
        saveDialog.AddExtension = true;
        saveDialog.DefaultExt = "csv";
        saveDialog.Filter = "Report (*.csv)|*.csv";
        saveDialog.ShowDialog();
        if (saveDialog.FileNames.Length > 0)
        {
            System.IO.File.WriteAllText(saveDialog.FileName, report);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Changes are taken from the dialog only when it closes with OK; any other result keeps the
    /// current settings and step duration.
    /// </summary>
    private void SettingsButton_Click(object sender, ItemEventArgs e)
    {
        var settingsForm = new SimulationSettingsForm();
        settingsForm.AnimationStepDuration = animationStepDuration;
        settingsForm.Settings = SimulationSettings;
        if (settingsForm.ShowDialog(this.ParentForm) == DialogResult.OK)
        {
            this.SimulationSettings = settingsForm.Settings;
            this.animationStepDuration = settingsForm.AnimationStepDuration;
        }
    }

    /// <summary>
    /// Does nothing unless an editor window is active; the null check covers the case where nothing
    /// has been played yet.
    /// </summary>
    private void BreakButton_Click(object sender, ItemEventArgs e)
    {
        if (ActiveMdiChild is not EditorForm editorForm)
            return;

        animator?.Break();
    }

    private void StopButton_Click(object sender, ItemEventArgs e)
    {
        if (ActiveMdiChild is not EditorForm editorForm)
            return;

        animator?.Stop();
    }

    /// <summary>
    /// If a run is selected in the tree and the animator does not already hold it, the animator's
    /// run list is replaced with that run alone before the animation advances by one step.
    /// </summary>
    private void NextStepButton_Click(object sender, ItemEventArgs e)
    {
        if (ActiveMdiChild is not EditorForm editorForm)
            return;
        InitializeAnimator(editorForm);

        var selectedRun = GetSelectedRun();
        if (selectedRun != null)
        {
            if (!animator.Runs.Contains(selectedRun))
            {
                this.animator.Runs = [selectedRun];
            }
        }
        animator?.Stop();

        if (animator == null || animator.Form != editorForm)
        {
            animator = new Animator(editorForm);
            animator.ActiveElementStyle = this.GetActiveElementStyle();
        }

        animator.NextStep();
    }

    /// <summary>
    /// Plays every run from the last simulation; with no simulation or zero reports the click does
    /// nothing.
    /// </summary>
    private void PlayAllButton_Click(object sender, ItemEventArgs e)
    {
        if (ActiveMdiChild is not EditorForm editorForm)
            return;

        if (this.allRuns != null && allRuns.Count > 0)
        {
            animator?.Stop();
            InitializeAnimator(editorForm);
            animator.Animate(allRuns);
        }
    }

    /// <summary>
    /// Plays only the run whose node is selected; selecting the root, a step or a thread node makes
    /// the click do nothing.
    /// </summary>
    private void PlayButton_Click(object sender, ItemEventArgs e)
    {
        if (ActiveMdiChild is not EditorForm editorForm)
            return;

        SimulationReport report = GetSelectedRun();

        if (report != null)
        {
            animator?.Stop();
            InitializeAnimator(editorForm);
            animator.Animate(report);
        }
    }

    /// <summary>
    /// Reuses the current animator unless it belongs to a different editor form; in that case a new
    /// animator is created for this form with the active element style.
    /// </summary>
    private void InitializeAnimator(EditorForm editorForm)
    {
        if (animator == null || animator.Form != editorForm)
        {
            animator = new Animator(editorForm);
            animator.ActiveElementStyle = this.GetActiveElementStyle();
        }
        animator.StepDuration = animationStepDuration;
    }

    /// <summary>
    /// Falls back to StyleSet.Default when the project has no style set.
    /// </summary>
    private ItemStyle GetActiveElementStyle()
    {
        var activeStyleItem = (this.Diagram.Project.StyleSet ?? StyleSet.Default).GetStyleForClass("ColorCode1", true);

        return activeStyleItem;
    }

    /// <summary>
    /// Only run nodes carry a SimulationReport tag; step and thread nodes are tagged with step or
    /// thread objects, so they yield null.
    /// </summary>
    private SimulationReport GetSelectedRun()
    {
        if (runsTree.SelectedNode?.Tag is SimulationReport report)
        {
            return report;
        }
        return null;
    }

    /// <summary>
    /// With no start element the click returns without touching the previous results. With several,
    /// the user picks one and cancelling aborts. Only elements that implement
    /// IIdentifiableProjectItem are offered in the picker.
    /// </summary>
    private void SimulateButton_Click(object sender, ItemEventArgs e)
    {
        var diagram = this.Diagram;
        if (diagram == null) return;

        //находим стартовые элементы
        var resolver = new FlowStartResolver();
        var startElements = resolver.Resolve(diagram);

        if (startElements.Count == 0)
            return;

        if (startElements.Count > 1)
        {
            var picker = new SpecificElementPickerForm(startElements.OfType<IIdentifiableProjectItem>().ToList());
            if (picker.ShowDialog(this) == DialogResult.OK)
            {
                startElements.Clear();
                startElements.Add(picker.SelectedDiagramElement);
            }
            else
                return;
        }

        //создаём симулятор
        var simulator = new Simulator
        {
            Settings = this.SimulationSettings,
            StartElements = startElements,
            Diagram = diagram,
        };

        // Reports and properties are read only after Simulate returns.
        simulator.Simulate();

        BindRuns(simulator.Reports);
        BindProperties(simulator.Properties);
        this.summaryReport = simulator.Properties;
    }

    /// <summary>
    /// Rebuilds the whole tree: one root node, then one child per report. Runs are numbered from 1,
    /// so three reports give the labels runNrText followed by 1, 2 and 3.
    /// </summary>
    private void BindRuns(List<SimulationReport> reports)
    {
        this.allRuns = reports;

        runsTree.Clear();

        //создаём ноуд для всех прогонов
        FastTreeNode runsNode = runsTree.AddNode(new FastTreeNode(runsText)
        {
            ImageKey = "runs",
        });

        //для каждого прогона создаём свой ноуд в дереве
        int runNr = 1;
        foreach (var report in reports)
        {
            FastTreeNode runNode = runsNode.AddNode(new FastTreeNode(runNrText + runNr.ToString())
            {
                Tag = report,
                ImageKey = "run",
            });

            BuildSteps(runNode, report.Steps);
            runNr++;
        }
        runsTree.UpdateContent();
    }

    /// <summary>
    /// Adds a leaf for each plain step. A parallel step gets a group node with one child per
    /// thread, and the steps of each thread are added under that child by recursion, so nested
    /// parallel steps nest in the tree too. Threads are numbered from 0: a parallel step with two
    /// threads gives threadNrText followed by 0 and 1.
    /// </summary>
    private void BuildSteps(FastTreeNode runNode, IEnumerable<ISimulationStep> steps)
    {
        foreach (var step in steps)
        {
            if (step is SimulationStep se)
                runNode.AddNode(new FastTreeNode(se.Element.ToString())
                {
                    Tag = step,
                    ImageKey = se.Element.GetIconKey()
                });
            else if (step is SimulationParallelStep spe)
            {
                FastTreeNode psNode = runNode.AddNode(new FastTreeNode(parallelStepText)
                {
                    Tag = step,
                });

                for (int i = 0; i < spe.Threads.Count; i++)
                {
                    var thread = spe.Threads[i];
                    var threadNode = psNode.AddNode(new FastTreeNode(threadNrText + i.ToString())
                    {
                        Tag = thread,
                    });

                    BuildSteps(threadNode, thread.Steps);
                }
            }
        }
    }

    /// <summary>
    /// Fills the grid with the summary properties, wrapped in BeginUpdate and EndUpdate so the grid
    /// is not redrawn on each row.
    /// </summary>
    private void BindProperties(List<MonitoredProperty> properties)
    {
        resultsGrid.BeginUpdate();
        resultsGrid.ClearNonFixedRows();
        foreach (var property in properties)
        {
            resultsGrid.AddRow(new object[]
            {
                "",
                property.Name,
                property.Value.Sum,
                property.Value.Count,
                property.Value.Average,
                property.Value.Minimum,
                property.Value.Maximum,
            });
        }
        resultsGrid.EndUpdate();
    }

    /// <summary>
    /// Also caches the label texts used when the tree is built, so it must run before BindRuns for
    /// the tree labels to be set.
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
        if (Localizer.Instance == null)
            return null;

        var localizer = Localizer.Instance.GetControlLocalizer(this);
        localizer.AutoLocalizeControl(this);
        this.resultsGrid.Localizer = localizer;

        parallelStepText = localizer.Get("ParallelStep", true);
        threadNrText = localizer.Get("ThreadNr", true);
        runsText = localizer.Get("Runs", true);
        runNrText = localizer.Get("RunNr", true);

        return localizer;
    }

    /// <summary>
    /// Constant key under which this sidebar's localized strings are looked up.
    /// </summary>
    public string LocalizedFormName
    {
        get
        {
            return "SimulationSidebar";
        }
    }

    /// <summary>
    /// A run node shows that run's own properties; every other node, including the root, shows the
    /// summary.
    /// </summary>
    private void RunsTree_AfterSelect(object sender, NodeEventArgs e)
    {
        if (e.Node?.Tag is SimulationReport report)
        {
            BindResults(report);
        }
        else
        {
            BindAverageResults();
        }
    }

    /// <summary>
    /// With no simulation yet, this only empties the grid below the header row.
    /// </summary>
    private void BindAverageResults()
    {
        this.resultsGrid.ClearNonFixedRows();

        if (this.summaryReport != null)
        {
            foreach (var property in this.summaryReport)
            {
                resultsGrid.AddRow(new object[]
                {
                    "",
                    property.Name,
                    property.Value.Sum,
                    property.Value.Count,
                    property.Value.Average,
                    property.Value.Minimum,
                    property.Value.Maximum,
                });
            }
        }
    }

    /// <summary>
    /// Shows the properties of one run in place of the summary.
    /// </summary>
    private void BindResults(Core.Simulation.SimulationReport report)
    {
        this.resultsGrid.ClearNonFixedRows();
        foreach (var property in report.Properties)
        {
            resultsGrid.AddRow(new object[]
            {
                "",
                property.Name,
                property.Value.Sum,
                property.Value.Count,
                property.Value.Average,
                property.Value.Minimum,
                property.Value.Maximum,
            });
        }
    }

    /// <summary>
    /// Releases the designer component container, if one exists, before the base sidebar is
    /// disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a horizontal split with the runs tree in a top panel of fixed size 200
    /// and the results grid filling the lower panel. It also attaches the tree's AfterSelect
    /// handler, which drives what the grid shows.
    /// </summary>
    private void InitializeComponent()
    {
        splitContainer = new ImmediateSplitContainer();
        resultsGrid = new FastGrid();
        runsTree = new FastTree();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        SuspendLayout();

        // splitContainer
        splitContainer.Dock = DockStyle.Fill;
        splitContainer.Location = new Point(0, 0);
        splitContainer.Name = "splitContainer";
        splitContainer.Orientation = ImmediateSplitContainer.SplitterOrientation.Horizontal;
        splitContainer.Panel1.Controls.Add(runsTree);
        splitContainer.Panel1.Dock = DockStyle.Top;
        splitContainer.Panel1.Location = new Point(0, 0);
        splitContainer.Panel1.Name = "Panel1";
        splitContainer.Panel1.Size = new Size(385, 200);
        splitContainer.Panel1.TabIndex = 2;
        splitContainer.Panel1Collapsed = false;
        splitContainer.Panel1Fixed = true;
        splitContainer.Panel1MinSize = 50;
        splitContainer.Panel2.Controls.Add(resultsGrid);
        splitContainer.Panel2.Dock = DockStyle.Fill;
        splitContainer.Panel2.Location = new Point(0, 205);
        splitContainer.Panel2.Name = "Panel2";
        splitContainer.Panel2.Size = new Size(385, 152);
        splitContainer.Panel2.TabIndex = 0;
        splitContainer.Panel2Collapsed = false;
        splitContainer.Panel2Fixed = false;
        splitContainer.Panel2MinSize = 50;
        splitContainer.Size = new Size(385, 357);
        splitContainer.SplitterDistance = 200;
        splitContainer.TabIndex = 2;

        // resultsGrid
        resultsGrid.AllowAddNewRow = false;
        resultsGrid.AllowColumnDrag = false;
        resultsGrid.AllowDeleteRow = false;
        resultsGrid.AllowEditing = true;
        resultsGrid.AllowMultiSelect = false;
        resultsGrid.AllowPasteRows = true;
        resultsGrid.AllowRowDrag = false;
        resultsGrid.AllowRowResizing = false;
        resultsGrid.AllowSort = true;
        resultsGrid.ArrowColor = SystemColors.WindowText;
        resultsGrid.AutoScrollAreaSize = 20;
        resultsGrid.BackColor = SystemColors.Window;
        resultsGrid.BorderColor = SystemColors.ControlDark;
        resultsGrid.CheckOnlyOnExactClick = false;
        resultsGrid.ColumnAutoSize = false;
        resultsGrid.ColumnLineColor = SystemColors.WindowText;
        resultsGrid.DefaultRowHeight = 25;
        resultsGrid.Dock = DockStyle.Fill;
        resultsGrid.EditStyle = EditStyle.Default;
        resultsGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
        resultsGrid.ExtendLastColumn = false;
        resultsGrid.FixedBackColor1 = SystemColors.ButtonFace;
        resultsGrid.FixedBackColor2 = SystemColors.ButtonFace;
        resultsGrid.FixedCellEditStyle = EditStyle.None;
        resultsGrid.FixedColumnLineColor = SystemColors.WindowText;
        resultsGrid.FixedColumns = 1;
        resultsGrid.FixedForeColor = SystemColors.ControlText;
        resultsGrid.FixedRows = 1;
        resultsGrid.ForeColor = SystemColors.WindowText;
        resultsGrid.IconColor = SystemColors.WindowText;
        resultsGrid.Location = new Point(0, 0);
        resultsGrid.Name = "resultsGrid";
        resultsGrid.NodeButtonBackgroundColor = Color.White;
        resultsGrid.NodeButtonBorderColor = Color.Gray;
        resultsGrid.OffsetOnlyTreeColumn = false;
        resultsGrid.SelectedArrowColor = Color.Black;
        resultsGrid.ShowColumnLines = true;
        resultsGrid.ShowRowLines = true;
        resultsGrid.Size = new Size(385, 152);
        resultsGrid.SymbolColor = Color.Black;
        resultsGrid.TabIndex = 2;
        resultsGrid.VerticalTextInColumns = false;

        // runsTree
        runsTree.AllowDragNode = true;
        runsTree.AllowDrop = true;
        runsTree.AllowMultipleNodesSelection = true;
        runsTree.AllowRename = false;
        runsTree.BackColor = SystemColors.Window;
        runsTree.CheckAlsoNestedNodes = false;
        runsTree.DefaultNodeIcon = null;
        runsTree.Dock = DockStyle.Fill;
        runsTree.ForeColor = SystemColors.WindowText;
        runsTree.ImageList = null;
        runsTree.ItemHeight = 20;
        runsTree.LevelOffset = 20;
        runsTree.Location = new Point(0, 0);
        runsTree.Name = "runsTree";
        runsTree.SelectedNode = null;
        runsTree.ShowCheckboxes = false;
        runsTree.ShowHorizontalScrollbar = true;
        runsTree.ShowSearchBox = true;
        runsTree.Size = new Size(385, 200);
        runsTree.TabIndex = 0;
        runsTree.AfterSelect += RunsTree_AfterSelect;

        // SimulationSidebar
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(splitContainer);
        Name = "SimulationSidebar";
        Size = new Size(385, 357);
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        splitContainer.ResumeLayout(false);
        ResumeLayout(false);
    }
}
