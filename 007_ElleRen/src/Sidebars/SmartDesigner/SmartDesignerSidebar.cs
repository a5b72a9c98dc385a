/*
 * Collects a prompt, a diagram type and attached diagrams or elements, and sends them to an AI
 * generation service. The result either becomes a new diagram or is applied as confirmed edits, in
 * both cases through undoable commands. Toolbar buttons drive the handlers, and Generate captures
 * the project context, builds a request and awaits the service. A validation callback inside the
 * request prepares the command while the service runs, and the await's continuation executes that
 * prepared command. The busy flag, generationVersion and the captured generation fields are shared
 * across the await so that stale runs and re-entry are ignored, and any input change discards the
 * last draft through InvalidateDraft.
 */
using System.ComponentModel;
using System.Text;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.CodeEditorControl;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Controls.SpecialComboBoxes;
using ElleRen.Core.AI;
using ElleRen.Core.AI.SmartDesigner;
using ElleRen.Core.Commands;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.SmartDesigner;

public sealed class SmartDesignerSidebar : BaseSidebar, ILocalizable
{
    /// <summary>
    /// Attached context; a picker replaces each list as a whole, Remove takes out single entries,
    /// and a project change clears both.
    /// </summary>
    private readonly List<Diagram> attachedDiagrams = [];
    private readonly List<IModelElement> attachedElements = [];

    private Item addDiagrams;
    private Item addElements;
    private Item remove;
    private Item generate;
    private Item viewDraft;
    private Item cancel;
    private Item settings;
    private SpecializedLocalizer localizer;
    /// <summary>
    /// Exists only while a generation runs; the Cancel button, a project change and Dispose cancel
    /// it, and Generate's finally block disposes it and resets it to null.
    /// </summary>
    private CancellationTokenSource cancellation;
    /// <summary>
    /// Last generated draft and its prepared edit changes, read by Describe; both are reset
    /// whenever an input changes, which also disables the Draft button.
    /// </summary>
    private SmartDesignerResult result;
    private IReadOnlyList<SmartDesignerChange> proposedChanges;
    /// <summary>
    /// Captured at the start of a run so the continuation after the await can tell whether the
    /// project changed meanwhile.
    /// </summary>
    private Project generationProject;
    private Folder generationFolder;
    private SmartDesignerPalette generationPalette;
    private bool busy;
    /// <summary>
    /// Incremented by each run and each project change; a run compares its captured value to the
    /// current one before touching the UI, e.g. a run started as 3 whose project then changes
    /// (making it 4) discards its result.
    /// </summary>
    private int generationVersion;

    private DiagramTypePicker diagramType;
    private CodeEditor prompt;
    private CheckBox automatic;
    private EnhancedListBox attachments;
    private Label status;
    private Label typeLabel;
    private Label promptLabel;
    private Label contextLabel;
    private BetterToolbar mainToolbar;
    private BetterToolbar contextToolbar;
    private Panel contentPanel;

    public string LocalizedFormName => nameof(SmartDesignerSidebar);

    /// <summary>
    /// Controls and toolbar items must exist before the events are wired and ApplyLocalization sets
    /// their captions.
    /// </summary>
    public SmartDesignerSidebar()
    {
        InitializeComponent();
        InitializeToolbar();
        // Any change to the prompt, type or context-mode input drops the draft, so the Draft view
        // never shows a result made from different inputs.
        prompt.TextChanged += (_, _) => InvalidateDraft();
        diagramType.SelectedDiagramTypeChanged += (_, _) => InvalidateDraft();
        automatic.CheckedChanged += (_, _) => InvalidateDraft();
        attachments.ItemSelected += (_, _) => UpdateActions();
        ApplyLocalization();
        diagramType.SelectAutomatic();
        UpdateActions();
    }

    private void InitializeToolbar()
    {
        generate = mainToolbar.AddButton("Generate", ElleRen.Svg.SvgIcon
            .FromBytes(ElleRen.Resources.Properties.Resources.GenerateDiagramByAI), Generate, true);
        cancel = mainToolbar.AddButton("Cancel", ElleRen.Svg.SvgIcon
            .FromBytes(ElleRen.Resources.Properties.Resources.Stop), (_, _) => cancellation?.Cancel(),
            false);
        mainToolbar.AddSeparator();
        viewDraft = mainToolbar.AddButton("ViewDraft", ElleRen.Svg.SvgIcon
            .FromBytes(ElleRen.Resources.Properties.Resources.ElementDetails), ShowDraft, true);
        settings = mainToolbar.AddButton("Settings", ElleRen.Svg.SvgIcon
            .FromBytes(ElleRen.Resources.Properties.Resources.Settings), (_, _) =>
            {
                // Opens the options dialog directly on its external APIs tab, where the AI
                // connection is configured.
                using var form = new Dialogs.Settings.NewOptionsForm(MainForm);
                form.OpenExternalApisSettingsTab();
                form.ShowDialog(MainForm);
            }, false);

        addDiagrams = contextToolbar.AddButton("AddDiagrams", ElleRen.Svg.SvgIcon
            .FromBytes(ElleRen.Resources.Properties.Resources.Diagram), AddDiagrams, true);
        addElements = contextToolbar.AddButton("AddElements", ElleRen.Svg.SvgIcon
            .FromBytes(ElleRen.Resources.Properties.Resources.DiagramElement), AddElements, true);
        contextToolbar.AddSeparator();
        remove = contextToolbar.AddButton("Remove", ElleRen.Svg.SvgIcon
            .FromBytes(ElleRen.Resources.Properties.Resources.Delete1), RemoveAttachment, false);
        foreach (var item in new[] { generate, cancel, viewDraft, settings, addDiagrams, addElements, remove })
            item.OwnedIcon = true;
    }

    /// <summary>
    /// Shared factory for the main and context toolbars so both wrap and size alike.
    /// </summary>
    private static BetterToolbar CreateToolbar() => new()
    {
        Dock = DockStyle.Top,
        AutoHeight = true,
        Wrap = true,
        Margin = Padding.Empty,
        Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer
    };

    /// <summary>
    /// The picker starts from the current list; on OK the list is replaced entirely (a null
    /// selection counts as empty), while a cancelled dialog leaves it unchanged.
    /// </summary>
    private void AddDiagrams(object sender, ItemEventArgs e)
    {
        if (busy || Project == null) return;
        using var picker = new Dialogs.Pickers.MultipleDiagramsPickerForm(Project, attachedDiagrams);
        if (picker.ShowDialog(MainForm) != DialogResult.OK) return;
        attachedDiagrams.Clear();
        attachedDiagrams.AddRange(picker.SelectedDiagrams ?? []);
        RefreshAttachments();
    }

    private void AddElements(object sender, ItemEventArgs e)
    {
        if (busy || Project == null) return;
        using var picker = new Dialogs.Pickers.MultipleElementsPickerForm(Project, attachedElements);
        if (picker.ShowDialog(MainForm) != DialogResult.OK) return;
        attachedElements.Clear();
        attachedElements.AddRange(picker.SelectedModelElements ?? []);
        RefreshAttachments();
    }

    /// <summary>
    /// An attachment wraps either a Diagram or an IModelElement, so only the matching list loses
    /// the entry before the view is rebuilt.
    /// </summary>
    private void RemoveAttachment(object sender, ItemEventArgs e)
    {
        if (busy || attachments.SelectedValue is not Attachment attachment) return;
        if (attachment.Value is Diagram diagram) attachedDiagrams.Remove(diagram);
        if (attachment.Value is IModelElement element) attachedElements.Remove(element);
        RefreshAttachments();
    }

    private void ShowDraft(object sender, ItemEventArgs e)
    {
        if (busy || result == null) return;
        using var form = new SmartDesignerDraftForm(L("DraftTitle", "Smart Designer – Draft"), Describe(result),
            L("Close", "Close"));
        form.ShowDialog(MainForm);
    }

    /// <summary>
    /// A real project switch cancels any running generation and bumps the version so its eventual
    /// completion is ignored, then drops attachments that belong to the old project.
    /// </summary>
    protected override void OnProjectChanged(ProjectChangeEventArgs e)
    {
        base.OnProjectChanged(e);
        if (ReferenceEquals(e.OldProject, e.NewProject)) return;
        diagramType.Project = e.NewProject;
        cancellation?.Cancel();
        generationVersion++;
        attachedDiagrams.Clear();
        attachedElements.Clear();
        RefreshAttachments();
        InvalidateDraft();
    }

    /// <summary>
    /// Rebuilds the list from both attachment lists, diagrams first, clearing the selection first
    /// so Remove is disabled afterwards.
    /// </summary>
    private void RefreshAttachments()
    {
        attachments.SelectedListItem = null;
        attachments.Clear();
        foreach (Diagram diagram in attachedDiagrams)
        {
            // Falls back to the generic "Diagram" icon key when the type has no mapped class name.
            var typeName = DiagramClassToTypeMapping.GetDiagramClassName(diagram.TypeName) ?? "Diagram";
            var image = ProjectTreeIcons.ImageList.GetOriginalImage(typeName);
            attachments.AddItem(new ImageListItem($"{L("Diagram", "Diagram")}: {diagram.Name}", false, image,
                new Attachment(diagram, diagram.Name)), false);
        }
        foreach (IModelElement element in attachedElements)
        {
            var typeName = MetaModel.Instance.GetElementType(element).IconKey ?? element.GetType().Name;
            var image = ProjectTreeIcons.ImageList.GetOriginalImage(typeName);
            attachments.AddItem(new ImageListItem($"{L("Element", "Element")}: {element.Name}", false, image,
                new Attachment(element, element.Name)), false);
        }
        attachments.UpdateContent();
        InvalidateDraft();
    }

    /// <summary>
    /// Status text is kept while busy so progress messages stay visible.
    /// </summary>
    private void InvalidateDraft()
    {
        result = null;
        proposedChanges = null;
        if (!busy) status.Text = "";
        UpdateActions();
    }

    /// <summary>
    /// Async void handler, so every exception is caught here; the finally block always releases
    /// clients and the token source and leaves the busy state.
    /// </summary>
    private async void Generate(object sender, EventArgs e)
    {
        if (busy || Project == null || MainForm == null) return;
        var promptText = prompt.Text.Trim();
        if (string.IsNullOrWhiteSpace(promptText))
        {
            status.Text = L("EnterPrompt", "Describe the diagram you want to create.");
            prompt.Focus();
            return;
        }
        // The 8000-character limit applies to the trimmed prompt.
        if (promptText.Length > 8000)
        {
            status.Text = string.Format(L("PromptTooLong", "The prompt can contain at most {0} characters."),
                8000);
            prompt.Focus();
            return;
        }

        IGenerativeAiClient primary = null;
        IGenerativeAiClient secondary = null;
        // Captured before any await; the progress callback and every later step compare against
        // it.
        int version = ++generationVersion;
        try
        {
            primary = AI.SmartDesignerConfiguration.CreatePrimary();
            secondary = AI.SmartDesignerConfiguration.CreateSecondary();
            generationProject = Project;
            generationFolder = MainForm.ApplicationProcessor.ContextFolder;
            // The context folder is used only when it belongs to this project; otherwise the first
            // folder, or a new Folder that CreateDiagram adds with AddFolderCommand.
            if (generationFolder?.Project != Project)
                generationFolder = Project.Folders.FirstOrDefault() ?? new Folder(Project);
            if (Project.IsReadOnlyFile || generationFolder.IsLocked())
            {
                status.Text = L("ReadOnly", "The target project or folder is read-only.");
                return;
            }
            var selectedType = diagramType.SelectedDiagramType;
            // A null palette means Auto, leaving the service to choose the diagram type.
            generationPalette = selectedType == null ? null : SmartDesignerPalette.Create(selectedType);
            var activeControl = MainForm.GetActiveDiagramControl();
            var currentDiagram = activeControl?.Diagram ?? MainForm.ApplicationProcessor.ContextDiagram;
            // A diagram from another project is ignored, which makes the edit palette fall back to
            // generationPalette.
            if (currentDiagram?.Project != Project) currentDiagram = null;
            var selection = (MainForm.ApplicationProcessor.ContextSelection?.GetSelectedModelElements() ?? [])
                .Where(x => x.Project == Project).Distinct().ToArray();
            // The shared context selection wins; the active diagram control's selection is only
            // used when the first yields nothing from this project.
            if (selection.Length == 0)
                selection = (activeControl?.Selection?.GetSelectedModelElements() ?? [])
                    .Where(x => x.Project == Project).Distinct().ToArray();
            var snapshot = SmartDesignerContext.Capture(Project, attachedDiagrams, attachedElements,
                currentDiagram, selection);
            var editScope = new SmartDesignerEditScope(Project, currentDiagram, selection, attachedElements,
                attachedDiagrams);
            // Edits use the palette of the diagram being edited, while new diagrams use the
            // selected type.
            var editPalette = currentDiagram == null ? generationPalette
                : SmartDesignerPalette.Create(MetaModel.Instance.GetDiagramType(currentDiagram.TypeName));
            var activeGrid = activeControl?.GridSettings;
            // Copies the active grid settings (null when no diagram control is active) for the
            // builders to place elements.
            var grid = activeGrid == null ? null : new GridSettings(activeGrid, activeGrid.Dpi);
            SmartDesignerCreationCommand prepared = null;
            SmartDesignerEditCommand preparedEdit = null;
            cancellation = new(TimeSpan.FromSeconds(ElleRen.Properties.Settings.Default
                .SmartDesignerTimeout));
            var request = new SmartDesignerRequest
            {
                Prompt = promptText,
                Palette = generationPalette,
                Context = snapshot,
                AutomaticContext = automatic.Checked,
                EditPalette = editPalette,
                EditableIds = editScope.EditableIds,
                MaxContextCharacters = ElleRen.Properties.Settings.Default.SmartDesignerContextLimit,
                MaxContextRounds = ElleRen.Properties.Settings.Default.SmartDesignerMaxContextRounds,
                ValidateNativePlanWithPalette = (plan, activePalette) =>
                {
                    // The service calls this to validate a plan; on success it stores the prepared
                    // command in the captured local for that kind of plan and returns no errors,
                    // and on failure it returns one message instead of throwing.
                    try
                    {
                        if (plan.IsEdit)
                            preparedEdit = SmartDesignerEditBuilder.Prepare(editScope, plan,
                                editPalette ?? activePalette, grid);
                        else
                            prepared = SmartDesignerBuilder.Prepare(generationFolder, plan, activePalette, grid);
                        return [];
                    }
                    catch (Exception exception)
                    {
                        return [$"Native diagram validation failed: {exception.GetBaseException().Message}"];
                    }
                }
            };
            // Cleared before SetBusy, because InvalidateDraft resets the status text only while
            // not busy.
            InvalidateDraft();
            SetBusy(true);
            // Progress created on the UI thread posts back to it; messages from stale or finished
            // runs are dropped.
            var progress = new Progress<string>(message =>
            {
                if (!IsDisposed && busy && version == generationVersion)
                    status.Text = TranslateProgress(message);
            });
            var generated = await new SmartDesignerService(primary, secondary).GenerateAsync(request, progress,
                cancellation.Token);
            // A stale run returns quietly; finally still disposes its resources and clears busy.
            if (IsDisposed || version != generationVersion || !ReferenceEquals(Project, generationProject)) return;
            // A cancel that arrived after the service returned still ends the run as cancelled.
            cancellation.Token.ThrowIfCancellationRequested();
            result = generated;
            // The result's palette takes priority, so Describe names element types from the
            // palette actually used.
            generationPalette = generated.Palette ?? (generated.Plan.IsEdit ? editPalette : generationPalette);
            proposedChanges = preparedEdit?.Changes;
            if (generated.Plan.IsEdit)
            {
                if (preparedEdit == null)
                    throw new InvalidOperationException("No validated changes were generated.");
                preparedEdit.EnsureCurrent();
                // Disables the timeout so time spent in the confirmation dialog cannot cancel the
                // run; the Cancel button still can.
                cancellation.CancelAfter(Timeout.InfiniteTimeSpan);
                using var confirmation = new SmartDesignerChangesForm(Project, preparedEdit.Changes);
                if (confirmation.ShowDialog(MainForm) != DialogResult.OK)
                {
                    status.Text = L("NotApplied", "Changes were not applied.");
                    return;
                }
                // The project or version may change while the modal dialog is open, so the stale
                // checks repeat before executing.
                if (IsDisposed || version != generationVersion || !ReferenceEquals(Project, generationProject))
                    return;
                cancellation.Token.ThrowIfCancellationRequested();
                preparedEdit.EnsureCurrent();
                MainForm.ExecuteCommand(preparedEdit);
                if (preparedEdit.Diagram != null) MainForm.ApplicationProcessor.Navigate(preparedEdit.Diagram);
                MainForm.InvalidateActiveWindow(false);
                status.Text = L("Applied", "Changes applied. You can undo them.");
                return;
            }
            // A creation plan without a prepared command is reported through the general failure
            // branch below.
            CreateDiagram(prepared ?? throw new InvalidOperationException("No validated diagram was generated."));
        }
        catch (OperationCanceledException)
        {
            // Only the current run may report cancellation, so an older run superseded by a
            // project change stays silent.
            if (!IsDisposed && version == generationVersion)
                status.Text = L("Cancelled", "Generation cancelled or timed out.");
        }
        catch (Exception ex)
        {
            if (!IsDisposed && version == generationVersion)
            {
                status.Text = L("Failed", "Generation failed.") + " " + ex.Message;
            }
        }
        finally
        {
            (primary as IDisposable)?.Dispose();
            (secondary as IDisposable)?.Dispose();
            // Reset to null so the Cancel lambda and Dispose do nothing once the run is over.
            cancellation?.Dispose();
            cancellation = null;
            if (!IsDisposed) SetBusy(false);
        }
    }

    private void SetBusy(bool value)
    {
        busy = value;
        diagramType.Enabled = prompt.Enabled = automatic.Enabled = !value;
        attachments.Enabled = !value;
        UpdateActions();
    }

    /// <summary>
    /// Returns early until the toolbar items exist; Remove also needs a selected attachment and
    /// Draft needs a result.
    /// </summary>
    private void UpdateActions()
    {
        if (generate == null) return;
        generate.Enabled = addDiagrams.Enabled = addElements.Enabled = settings.Enabled = !busy;
        remove.Enabled = !busy && attachments.SelectedValue != null;
        cancel.Enabled = busy;
        viewDraft.Enabled = !busy && result != null;
        mainToolbar.Invalidate();
        contextToolbar.Invalidate();
    }

    /// <summary>
    /// The read-only check repeats because the await ran between the first check and this point.
    /// </summary>
    private void CreateDiagram(SmartDesignerCreationCommand prepared)
    {
        if (!ReferenceEquals(Project, generationProject)) return;
        if (Project.IsReadOnlyFile || generationFolder.IsLocked())
        {
            status.Text = L("ReadOnly", "The target project or folder is read-only.");
            return;
        }
        var diagram = prepared.Diagram;
        GarreTix.Common.Commands.Command command = prepared;
        // A fallback folder not yet in the project is added together with the diagram in one
        // combined command.
        if (!generationFolder.ExistsInProject(Project))
            command = new GarreTix.Common.Commands.CombinedCommand("CreateDiagrams",
            [
                new AddFolderCommand(Project, generationFolder),
                prepared
            ]);
        MainForm.ExecuteCommand(command);
        MainForm.OpenNewWindowForDiagram(diagram);
        status.Text = L("Created", "Diagram created. You can edit it or undo its creation.");
    }

    /// <summary>
    /// Builds the Draft text: a header, context statistics and notes, then either the edit changes
    /// or the nodes with their fields followed by the edges.
    /// </summary>
    private string Describe(SmartDesignerResult generated)
    {
        var builder = new StringBuilder();
        builder.AppendLine(generated.Plan.IsEdit ? L("EditDraft", "Proposed changes")
            : generated.Plan.Name + (generationPalette == null ? "" : " (" + generationPalette.Name + ")"));
        builder.AppendLine(string.Format(L("ContextCounts",
            "Context: {0} items, {1} characters. AI requests: {2}."),
            generated.ContextItems, generated.ContextCharacters, generated.Requests));
        if (generated.ContextLimited)
            builder.AppendLine(L("ContextLimited", "The context limit was reached; only selected details were sent."));
        if (generated.UsedFallback)
            builder.AppendLine(L("Fallback",
                "The secondary model completed generation."));
        builder.AppendLine();
        if (generated.Plan.IsEdit)
        {
            // Uses proposedChanges captured from the prepared edit, not the plan itself.
            foreach (var change in proposedChanges ?? [])
                builder.AppendLine($"{change.Caption} — {change.Before} → {change.After}");
            return builder.ToString();
        }
        builder.AppendLine(string.Format(L("Counts", "{0} elements, {1} relationships"), generated.Plan.Nodes.Count,
            generated.Plan.Edges.Count));
        foreach (var node in generated.Plan.Nodes)
        {
            // Node types index the palette's elements to show each node's element type name.
            builder.AppendLine(node.Name + " (" + generationPalette.Elements[node.Type].Name + ")");
            foreach (var field in node.Fields) builder.AppendLine("    " + field.Text);
        }
        // Edge endpoints are resolved by node id; an unknown id yields an empty name, e.g. "Order
        // → Customer  places".
        foreach (var edge in generated.Plan.Edges)
            builder.AppendLine(
                generated.Plan.Nodes.FirstOrDefault(x => x.Id == edge.From)?.Name
                + " → "
                + generated.Plan.Nodes.FirstOrDefault(x => x.Id == edge.To)?.Name + "  " + edge.Name);
        return builder.ToString();
    }

    /// <summary>
    /// Matches the service's exact English progress messages; any other message passes through
    /// unchanged, and each translation falls back to the original text.
    /// </summary>
    private string TranslateProgress(string message) => message switch
    {
        "Selecting diagram type…" => L("SelectingDiagramType", message),
        "Selecting relevant project context…" => L("SelectingContext", message),
        "Using the local context shortlist…" => L("LocalContext", message),
        "Designing the diagram…" => L("Designing", message),
        "Adding requested context…" => L("AddingContext", message),
        "Correcting the diagram structure…" => L("Correcting", message),
        _ => message
    };

    /// <summary>
    /// Needs the toolbar items to exist, since it sets their captions.
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
        localizer = Localizer.Instance?.GetControlLocalizer(this);
        mainToolbar.Localizer = localizer;
        contextToolbar.Localizer = localizer;
        typeLabel.Text = L("DiagramType", "Diagram type");
        diagramType.AutoText = L("AutoDiagramType", "Auto");
        diagramType.AutoHintText = L("AutoDiagramTypeHint", "Let AI choose the best diagram type");
        diagramType.ApplyLocalization();
        promptLabel.Text = L("Prompt", "What should the diagram describe?");
        prompt.EmptyContentPlaceholderText = L("EnterPrompt", "Describe the diagram you want to create.");
        contextLabel.Text = L("Context", "Attached context");
        automatic.Text = L("AutoContext", "Auto: select relevant project context");
        addDiagrams.Caption = L("AddDiagrams", "Diagrams…");
        addElements.Caption = L("AddElements", "Elements…");
        remove.Caption = L("Remove", "Remove");
        generate.Caption = L("Generate", "Generate");
        viewDraft.Caption = L("ViewDraft", "Draft…");
        cancel.Caption = L("Cancel", "Cancel");
        settings.Caption = L("Settings", "AI settings…");
        viewDraft.ToolTipText = L("ViewDraftHint", "Show the last generated draft and its details.");
        return localizer;
    }

    /// <summary>
    /// Uses the fallback when no localizer is set or the lookup is blank, echoes the key, or starts
    /// with "##", e.g. Get("Prompt") returning "Prompt" yields the English fallback.
    /// </summary>
    private string L(string key, string fallback)
    {
        var value = localizer?.Get(key, true);
        return string.IsNullOrWhiteSpace(value) || value == key || value.StartsWith("##", StringComparison.Ordinal)
            ? fallback
            : value;
    }

    protected override void Dispose(bool disposing)
    {
        // Cancelling lets a pending Generate finish through its catch, where IsDisposed stops UI
        // updates.
        if (disposing) cancellation?.Cancel();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out nine rows in one column: labels and inputs size to content, the prompt row takes
    /// the remaining height, and the attachment list is fixed at 84 pixels.
    /// </summary>
    private void InitializeComponent()
    {
        diagramType = new DiagramTypePicker { Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 6) };
        prompt = new CodeEditor
        {
            Dock = DockStyle.Fill,
            BorderStyle = BorderStyle.FixedSingle,
            Cursor = Cursors.IBeam,
            DisplayLineNumbers = false,
            DistinguishEvenLines = false,
            Font = ElleRen.Properties.Settings.Default.SourceCodeFont,
            Margin = new Padding(0, 0, 0, 4),
            MinimumSize = new Size(0, 80)
        };
        automatic = new CheckBox
        {
            Dock = DockStyle.Fill,
            AutoSize = true,
            Checked = true,
            Margin = new Padding(0, 2, 0, 4)
        };
        attachments = new EnhancedListBox
        {
            Dock = DockStyle.Fill,
            BorderStyle = BorderStyle.FixedSingle,
            UseDefaultTheme = true,
            BasicItemHeight = 22,
            ItemPadding = new Padding(4, 1, 4, 1),
            LineBackgroundAlternating = true,
            SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single,
            Margin = Padding.Empty
        };
        status = new Label
        {
            Dock = DockStyle.Fill,
            AutoSize = true,
            MinimumSize = new Size(0, 18),
            Padding = new Padding(0, 4, 0, 2),
            Margin = Padding.Empty,
            UseMnemonic = false
        };
        typeLabel = new Label { AutoSize = true, Margin = new Padding(0, 2, 0, 2) };
        promptLabel = new Label { AutoSize = true, Margin = new Padding(0, 2, 0, 2) };
        contextLabel = new Label { AutoSize = true, Margin = new Padding(0, 2, 0, 2) };
        mainToolbar = CreateToolbar();
        contextToolbar = CreateToolbar();
        var layout = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 1,
            RowCount = 9,
            Padding = new Padding(6, 4, 6, 4),
            MinimumSize = new Size(0, 320)
        };
        contentPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        SuspendLayout();
        contentPanel.SuspendLayout();
        layout.SuspendLayout();
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 84f));
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.Controls.Add(typeLabel, 0, 0);
        layout.Controls.Add(diagramType, 0, 1);
        layout.Controls.Add(promptLabel, 0, 2);
        layout.Controls.Add(prompt, 0, 3);
        layout.Controls.Add(automatic, 0, 4);
        layout.Controls.Add(contextLabel, 0, 5);
        layout.Controls.Add(contextToolbar, 0, 6);
        layout.Controls.Add(attachments, 0, 7);
        layout.Controls.Add(status, 0, 8);
        contentPanel.Controls.Add(layout);
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(contentPanel);
        Controls.Add(mainToolbar);
        Name = "SmartDesignerSidebar";
        layout.ResumeLayout(false);
        layout.PerformLayout();
        contentPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// ToString returns the caption, so the attachment displays by name wherever it is shown as
    /// text.
    /// </summary>
    private sealed record Attachment(object Value, string Caption)
    {
        public override string ToString() => Caption;
    }
}
