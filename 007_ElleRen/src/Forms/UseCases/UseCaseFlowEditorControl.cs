/*
 * Shows the flow as a flattened tree. Each ListView row's Tag holds its flow event, and sub-events
 * follow their parent with deeper indentation. Toolbar actions and label edits build commands
 * through the overridable functions and pass them to Run. Run executes each command, follows it
 * with an ID update command, redraws the list and raises DataChanged. In confirmed mode the
 * executed commands are collected instead. GetCommand then undoes them and returns them combined,
 * so the caller has to execute that command for the edits to take effect again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.UseCases;

/// <summary>
/// Edits a use case's flow of events: one row a step, nested steps indented under their parent,
/// with adding, inserting, deleting, indenting, outdenting and renaming steps. The commands come
/// from the overridable functions, so the same editor serves the main success scenario (the
/// defaults), the extensions and the technology and data variations. In immediate mode each edit
/// runs through the project; in confirmed mode the edits are shown at once and GetCommand hands
/// them over as one command.
/// </summary>
public class UseCaseFlowEditorControl : UserControl, IContextEditor, ILocalizable
{
    private readonly ToolStrip toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
    private readonly ListView flowListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, LabelEdit = true };
    private readonly ToolStripButton extensionButton = new ToolStripButton("Extension") { Name = "extensionButton" };
    private readonly ToolStripButton variationButton = new ToolStripButton("TechAndDataVariation") { Name = "variationButton" };
    /// <summary>
    /// Holds the commands executed outside the project, in the order they ran. GetCommand empties
    /// this list.
    /// </summary>
    private readonly List<Command> confirmedCommands = new List<Command>();
    /// <summary>
    /// The setter of AllowExtensionsCreation also shows or hides the extension and variation
    /// buttons.
    /// </summary>
    private bool allowExtensionsCreation = true;

    public event EventHandler? DataChanged;
    public event FlowEventEventHandler? FlowEventExtensionCreated;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Project? Project { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UmlUseCase? UseCase { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IApplicationCommandProcessor? AssociatedProcessor { get; set; }

    public IContextEditor? ParentEditor => null;

    /// <summary>
    /// Immediate execution also needs Project to be set. Without a Project, commands take the
    /// confirmed path.
    /// </summary>
    public DefinitionCommandExecutionMode CommandExecutionMode { get; set; } = DefinitionCommandExecutionMode.ImmediateExection;

    /// <summary>Whether a step of this flow can start an extension or a technology and data variation.</summary>
    public bool AllowExtensionsCreation
    {
        get { return allowExtensionsCreation; }
        set { allowExtensionsCreation = value; extensionButton.Visible = variationButton.Visible = value; }
    }

    public string LocalizedFormName => "UseCaseFlowEditorControl";

    protected virtual Func<UmlUseCase, UmlUseCaseFlowEvent, Command> AddFlowEventCommandFunc => (useCase, flowEvent) => new AddUseCaseFlowEventCommand(useCase, flowEvent);
    protected virtual Func<UmlUseCase, UmlUseCaseFlowEvent, int, Command> InsertFlowEventCommandFunc => (useCase, flowEvent, index) => new InsertUseCaseFlowEventCommand(useCase, flowEvent, index);
    protected virtual Func<UmlUseCase, UmlUseCaseFlowEvent, Command> DeleteFlowEventCommandFunc => (useCase, flowEvent) => new DeleteUseCaseFlowEventCommand(useCase, flowEvent);
    protected virtual Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> SetFlowEventsCommandFunc => (useCase, flowEvents) => new SetUseCaseFlowOfEventsCommand(useCase, flowEvents);
    /// <summary>
    /// Run adds this command after every edit, so the step IDs are recomputed each time.
    /// </summary>
    protected virtual Func<UmlUseCase, Command> UpdateFlowEventIDsCommandFunc => useCase => new UpdateUseCaseMainFlowEventIDsCommand(useCase);
    protected virtual Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> IndentFlowEventsCommandFunc => (useCase, flowEvents) => new IndentUseCaseMainFlowEventsCommand(useCase, flowEvents);
    protected virtual Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> OutdentFlowEventsCommandFunc => (useCase, flowEvents) => new OutdentUseCaseMainFlowEventsCommand(useCase, flowEvents);

    /// <summary>Whether steps may stand at the top level beside the first one without relating to it.</summary>
    protected virtual bool AllowMultipleUnrelatedRootEvents => true;

    /// <summary>
    /// Callers check UseCase for null before reaching this method.
    /// </summary>
    protected virtual IReadOnlyList<UmlUseCaseFlowEvent> GetFlowEvents() => UseCase!.FlowEvents;

    public UseCaseFlowEditorControl()
    {
        flowListView.Columns.Add("Step", 380);
        flowListView.Columns.Add("ID", 80);
        flowListView.AfterLabelEdit += FlowListView_AfterLabelEdit;
        toolStrip.Items.Add(new ToolStripButton("Add", null, (s, e) => AddStep(false)) { Name = "addButton" });
        toolStrip.Items.Add(new ToolStripButton("Insert", null, (s, e) => AddStep(true)) { Name = "insertButton" });
        toolStrip.Items.Add(new ToolStripButton("Delete", null, (s, e) => DeleteSteps()) { Name = "deleteButton" });
        toolStrip.Items.Add(new ToolStripButton("Indent", null, (s, e) => RunOnSelection(IndentFlowEventsCommandFunc)) { Name = "indentButton" });
        toolStrip.Items.Add(new ToolStripButton("Outdent", null, (s, e) => RunOnSelection(OutdentFlowEventsCommandFunc)) { Name = "outdentButton" });
        extensionButton.Click += (s, e) => CreateExtension(FlowEventKind.Extension);
        variationButton.Click += (s, e) => CreateExtension(FlowEventKind.TechAndDataVariation);
        toolStrip.Items.Add(extensionButton);
        toolStrip.Items.Add(variationButton);
        Controls.Add(flowListView);
        Controls.Add(toolStrip);
    }

    /// <summary>Shows the use case's steps again, nested steps indented.</summary>
    public void BindUseCase()
    {
        // BeginUpdate and EndUpdate keep the list from redrawing once for every row that is added.
        flowListView.BeginUpdate();
        flowListView.Items.Clear();
        if (UseCase != null)
            AddRows(null, GetFlowEvents(), 0);
        flowListView.EndUpdate();
    }

    /// <summary>
    /// Works depth-first: each step's row is added before the rows of its sub-events, and each
    /// level adds four spaces. For example, the second sub-step of the first step appears at level
    /// 1 as "    Name", numbered by GetNumber(first step, 1).
    /// </summary>
    private void AddRows(UmlUseCaseFlowEvent? parent, IEnumerable<UmlUseCaseFlowEvent> flowEvents, int level)
    {
        int index = 0;
        foreach (UmlUseCaseFlowEvent flowEvent in flowEvents)
        {
            var item = new ListViewItem(new string(' ', level * 4) + flowEvent.Name) { Tag = flowEvent };
            // A custom ID, when present, is shown in place of the computed number.
            item.SubItems.Add(string.IsNullOrEmpty(flowEvent.CustomID) ? UseCase!.GetNumber(parent, index) : flowEvent.CustomID);
            flowListView.Items.Add(item);
            AddRows(flowEvent, flowEvent.SubEvents, level + 1);
            // The index counts a step's position among its siblings only, and it restarts at 0 for
            // each list of sub-events.
            index++;
        }
    }

    /// <summary>Ends a rename in progress, so its text reaches the use case.</summary>
    public void CommitData()
    {
        if (flowListView.FocusedItem != null && flowListView.LabelEdit)
            flowListView.Focus();
    }

    /// <summary>Selects the step and starts editing its text.</summary>
    public void StartEditing(UmlUseCaseFlowEvent flowEvent)
    {
        ListViewItem? item = flowListView.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == flowEvent);
        if (item == null)
            return;
        item.Selected = true;
        item.EnsureVisible();
        flowListView.Focus();
        item.BeginEdit();
    }

    /// <summary>The edits of confirmed mode as one command, taken back from the use case so that running it applies them; null without edits.</summary>
    public Command? GetCommand()
    {
        // No edits means there is nothing to hand over.
        if (confirmedCommands.Count == 0)
            return null;
        // Undoing in reverse order takes the later edits back before the earlier ones they built
        // on, which leaves the use case as it was before the first edit. The combined command
        // reapplies the edits in their original order. ToList copies the commands before the list
        // is cleared.
        for (int i = confirmedCommands.Count - 1; i >= 0; i--)
            confirmedCommands[i].Undo();
        var result = new CombinedCommand("ChangeUseCaseFlowOfEvents", confirmedCommands.ToList());
        confirmedCommands.Clear();
        return result;
    }

    private List<UmlUseCaseFlowEvent> SelectedFlowEvents => flowListView.SelectedItems.Cast<ListViewItem>().Select(x => (UmlUseCaseFlowEvent)x.Tag).ToList();

    private void AddStep(bool insert)
    {
        if (UseCase == null)
            return;
        var flowEvent = new UmlUseCaseFlowEvent();
        UmlUseCaseFlowEvent? selected = SelectedFlowEvents.FirstOrDefault();
        // The index is looked up among the top-level steps only. A selected sub-step, or no
        // selection at all, gives -1.
        int index = selected == null ? -1 : GetFlowEvents().ToList().IndexOf(selected);
        // The case is chosen as follows. Insert with a top-level step selected passes that step's
        // index. When a single root is required, steps exist and a step is selected, the new step
        // becomes a sub-step of the selection. In every other case the step is appended.
        if (insert && index >= 0)
            Run(InsertFlowEventCommandFunc(UseCase, flowEvent, index));
        else if (!AllowMultipleUnrelatedRootEvents && GetFlowEvents().Count > 0 && selected != null)
            Run(new AddUseCaseFlowSubEventCommand(selected, flowEvent));
        else
            Run(AddFlowEventCommandFunc(UseCase, flowEvent));
        // Run has already rebuilt the list at this point, so the new step has a row to edit.
        StartEditing(flowEvent);
    }

    private void DeleteSteps()
    {
        if (UseCase == null)
            return;
        // SelectedFlowEvents is read once, before the loop, because each Run rebuilds the list and
        // drops the selection. Every deletion is renumbered separately.
        foreach (UmlUseCaseFlowEvent flowEvent in SelectedFlowEvents)
            Run(DeleteFlowEventCommandFunc(UseCase, flowEvent));
    }

    private void RunOnSelection(Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> commandFunc)
    {
        if (UseCase != null && flowListView.SelectedItems.Count > 0)
            Run(commandFunc(UseCase, SelectedFlowEvents));
    }

    /// <summary>Starts an extension or a variation from the selected step; the owner opens it in its list.</summary>
    private void CreateExtension(FlowEventKind kind)
    {
        UmlUseCaseFlowEvent? selected = SelectedFlowEvents.FirstOrDefault();
        if (UseCase == null || selected == null)
            return;
        // The new flow event takes the name of the selected step.
        var flowEvent = new UmlUseCaseFlowEvent { Name = selected.Name };
        Run(kind == FlowEventKind.Extension ? new AddUseCaseAlternativeFlowEventCommand(UseCase, flowEvent) : new AddUseCaseTechDataFlowEventCommand(UseCase, flowEvent));
        // Raised only after the command has run, so the event already belongs to the use case.
        FlowEventExtensionCreated?.Invoke(this, new FlowEventEventArgs(flowEvent, kind));
    }

    private void FlowListView_AfterLabelEdit(object? sender, LabelEditEventArgs e)
    {
        // The typed text is always discarded from the row, since rows carry indentation. When a
        // rename runs, Run rebuilds the rows from the use case.
        e.CancelEdit = true;
        // A null Label means the user cancelled the edit.
        if (e.Label == null || UseCase == null || flowListView.Items[e.Item].Tag is not UmlUseCaseFlowEvent flowEvent)
            return;
        string name = e.Label.Trim();
        // A name that is unchanged after trimming runs no command, so it leaves nothing to undo.
        if (name != flowEvent.Name)
            Run(new RenameFlowEventCommand(UseCase, flowEvent, name));
    }

    /// <summary>Runs the edit, then renumbers the steps, shows them again and tells the owner.</summary>
    private void Run(Command command)
    {
        // The edit and the ID update always take the same route, so in confirmed mode both are
        // collected in order.
        foreach (Command c in new[] { command, UpdateFlowEventIDsCommandFunc(UseCase!) })
        {
            if (CommandExecutionMode == DefinitionCommandExecutionMode.ImmediateExection && Project != null)
                Project.Execute(c);
            else
            {
                c.Execute();
                confirmedCommands.Add(c);
            }
        }
        // The list is rebuilt only after both commands have run, so it shows the new IDs.
        BindUseCase();
        DataChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);
        // The associated processor is told when focus enters or leaves this editor.
        AssociatedProcessor?.EnterContextEditor(this);
    }

    protected override void OnLeave(EventArgs e)
    {
        base.OnLeave(e);
        AssociatedProcessor?.LeaveContextEditor(this);
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
        localizer.AutoLocalizeControl(this);
        return localizer;
    }

    /// <summary>Renames a step of the flow, undoably.</summary>
    private sealed class RenameFlowEventCommand : ChangeTrackedCommand
    {
        private readonly UmlUseCaseFlowEvent flowEvent;
        private readonly string oldName;
        private readonly string newName;

        public RenameFlowEventCommand(UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent, string newName)
            : base(useCase)
        {
            this.flowEvent = flowEvent;
            // The old name is captured when the command is built, which is the name the step had
            // before Execute. Undo restores it.
            oldName = flowEvent.Name;
            this.newName = newName;
        }

        protected override void SpecificExecute() => flowEvent.Name = newName;
        protected override void SpecificUndo() => flowEvent.Name = oldName;
        protected override void SpecificRedo() => flowEvent.Name = newName;
    }
}
