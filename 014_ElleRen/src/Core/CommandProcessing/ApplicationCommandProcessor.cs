using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Client;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Settings;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>What changed in the processor's context.</summary>
    public class ContextChangeEventArgs : EventArgs
    {
        public ContextChangeKind ChangeKind { get; }

        public ContextChangeEventArgs(ContextChangeKind changeKind)
        {
            ChangeKind = changeKind;
        }
    }

    /// <summary>An item that the processor was asked to open.</summary>
    public class NavigatedItemEventArgs : EventArgs
    {
        public object Item { get; }

        public NavigatedItemEventArgs(object item)
        {
            Item = item;
        }
    }

    /// <summary>
    /// Runs the program's commands for one project: a command definition becomes a command or an
    /// action on a CommandContext, and commands go onto the project's undo stack, or to the local
    /// editor of an INonProjectCommand. It knows the context they act on: the editor that has the
    /// focus (a diagram, a model view, a formatted text), its selection, and a drop in progress.
    /// </summary>
    public class ApplicationCommandProcessor : GarreTix.Common.Commands.IApplicationCommandProcessor, IDisposable
    {
        public delegate void ContextChangeEventHandler(object sender, ContextChangeEventArgs e);

        private IContextEditor contextEditor;

        public ApplicationCommandProcessor(IMainForm mainApplicationForm, Project project)
        {
            MainApplicationForm = mainApplicationForm;
            ContextProject = project;
            if (project != null)
                project.ApplicationProcessor = this;
        }

        public event ContextChangeEventHandler ContextChanged;

        /// <summary>Raised by Navigate for a diagram, a folder or a document: the main window opens it.</summary>
        public event DiagramEventHandler DiagramNavigated;
        public event FolderEventHandler FolderNavigated;
        public event DocumentEventHandler DocumentNavigated;

        /// <summary>Raised by NavigateAny for any other project item (a glossary ...), for the main window to open.</summary>
        public event EventHandler<NavigatedItemEventArgs> ItemNavigated;

        /// <summary>Raised by RefreshDiagram.</summary>
        public event EventHandler DiagramRefreshed;

        /// <summary>Raised when a macro recorder is set, and when it is taken away.</summary>
        public event EventHandler StartMacroRecording;
        public event EventHandler StopMacroRecording;

        /// <summary>Raised instead of running a definition whose feature the edition lacks.</summary>
        public event EventHandler NotSupportedFeatureRejected;

        public IMainForm MainApplicationForm { get; }

        public Project ContextProject { get; }

        /// <summary>The editor that has the focus; entering a nested editor keeps its parent as context.</summary>
        public IContextEditor ContextEditor
        {
            get { return contextEditor; }
        }

        /// <summary>The editor in context (a diagram, a formatted text ...).</summary>
        public IContextEditor ActiveEditor
        {
            get { return contextEditor; }
        }

        public IDiagramEditor ContextDiagramEditor
        {
            get { return FindEditor<IDiagramEditor>(); }
        }

        /// <summary>
        /// The formatted text editor in context: the program's text box (a GarreTix editor, which
        /// enters through GarreTix's EnterContextEditor), or one of its parent editors.
        /// </summary>
        public GarreTix.Controls.FormattedTextBox.IFormattedTextEditor ContextTextEditor
        {
            get
            {
                for (GarreTix.Common.Commands.IContextEditor editor = localEditor; editor != null; editor = editor.ParentEditor)
                    if (editor is GarreTix.Controls.FormattedTextBox.IFormattedTextEditor found) return found;
                return null;
            }
        }

        /// <summary>The GarreTix editor in context (one that is no editor of Core's); null for none.</summary>
        private GarreTix.Common.Commands.IContextEditor localEditor;

        public Diagram ContextDiagram
        {
            get { return ContextDiagramEditor?.Diagram; }
        }

        /// <summary>The folder chosen in the project tree; else the context diagram's folder.</summary>
        public Folder ContextFolder
        {
            get { return contextFolder ?? ContextDiagram?.GetOwningFolder(); }
            set
            {
                contextFolder = value;
                OnContextChanged(ContextChangeKind.ContextFolderChanged);
            }
        }
        private Folder contextFolder;

        /// <summary>
        /// The selection that commands act on: one set by an editor (a table's cells, say), else the
        /// selection of the diagram or model editor in context. Entering an editor clears a set one.
        /// </summary>
        public ISelectionController ContextSelection
        {
            get
            {
                object selection = contextSelection ?? (object)ContextDiagramEditor?.Selection ?? FindEditor<IModelEditor>()?.Selection;
                return selection as ISelectionController;
            }
            set
            {
                contextSelection = value;
                NotifySelectionChange();
            }
        }
        private ISelectionController contextSelection;

        public CanvasProcessor Canvas
        {
            get { return ContextDiagramEditor?.CanvasProcessor; }
        }

        public FormattedText ContextFormattedText
        {
            get { return ContextTextEditor?.Content; }
        }

        public int ContextFormattedTextSelectionStart
        {
            get { return ContextTextEditor?.SelectionStart ?? 0; }
        }

        public int ContextFormattedTextSelectionLength
        {
            get { return ContextTextEditor?.SelectionLength ?? 0; }
        }

        /// <summary>The elements being dragged, set by the diagram for the drop commands.</summary>
        public IList<IConcreteDiagramElement> DraggedElements { get; set; } = new List<IConcreteDiagramElement>();

        /// <summary>What is being dragged; a list of diagram elements becomes DraggedElements.</summary>
        public object DraggedObject
        {
            get { return draggedObject; }
            set
            {
                draggedObject = value;
                DraggedElements = (value as IEnumerable<IConcreteDiagramElement>)?.ToList() ?? new List<IConcreteDiagramElement>();
            }
        }
        private object draggedObject;

        /// <summary>Set while elements are moved or resized, so that the diagram skips work that can wait (caches of intersections ...).</summary>
        public bool HighPerformanceMode { get; set; }

        /// <summary>The element that the dragged elements were dropped on.</summary>
        public IConcreteDiagramElement ContextDropOverElement { get; set; }

        /// <summary>The field that the dragged elements were dropped on.</summary>
        public DiagramNavigableField ContextDropOverField { get; set; }

        /// <summary>The diagram point where the context menu was opened or the drop happened.</summary>
        public Point? ContextPoint { get; set; }

        /// <summary>
        /// The grid that a drop at ContextPoint snaps to when it is not the canvas's own; null means
        /// the canvas's grid.
        /// </summary>
        public GridSettings ContextGridSettings { get; set; }

        /// <summary>Set while a macro is recorded; it gets each recordable definition that runs.</summary>
        public MacroRecorder MacroRecorder
        {
            get { return macroRecorder; }
            set
            {
                MacroRecorder old = macroRecorder;
                macroRecorder = value;
                if (value != null && old == null) StartMacroRecording?.Invoke(this, EventArgs.Empty);
                else if (value == null && old != null) StopMacroRecording?.Invoke(this, EventArgs.Empty);
            }
        }
        private MacroRecorder macroRecorder;

        /// <summary>An object that the next definition acts on (the toolbox button that runs it, an element of a grid ...).</summary>
        public object ContextObject { get; set; }

        /// <summary>The selected field of the element in context (the first, when several are selected).</summary>
        public ConcreteField ContextConcreteField
        {
            get { return ContextSelection?.ConcreteFields.FirstOrDefault(); }
        }

        public IElementField ContextField
        {
            get { return ContextConcreteField?.Field; }
        }

        /// <summary>The element and the transition that the last transition was created from, for repeating it.</summary>
        public IConcreteDiagramElement LastCreationContextElement { get; set; }
        public AllowedTransition LastCreationContextTransition { get; set; }

        /// <summary>The tool that the last insert of an element used, for repeating it.</summary>
        public ToolDefinition LastUsedToolForInsert { get; set; }

        /// <summary>The tool that SetActiveTool made active.</summary>
        public ToolDefinition ActiveTool { get; private set; }

        /// <summary>Whether the active tool stays after its use, instead of giving way to the default tool.</summary>
        public bool ActiveToolLocked { get; private set; }

        /// <summary>The team server's client of this session; null until a login.</summary>
        public GarreTixClient Client { get; set; }

        public void EnterContextEditor(IContextEditor editor)
        {
            if (editor == null || editor == contextEditor) return;
            editor.AssociatedProcessor = this;
            contextEditor = editor;
            localEditor = null;
            contextSelection = null;
            OnContextChanged(editor is IFormattedTextEditor ? ContextChangeKind.FormattedTextEditingStarts : ContextChangeKind.DiagramChanged);
        }

        /// <summary>Leaving an editor gives the context back to its parent editor.</summary>
        public void LeaveContextEditor(IContextEditor editor)
        {
            if (editor == null || editor != contextEditor) return;
            contextEditor = editor.ParentEditor;
            OnContextChanged(editor is IFormattedTextEditor ? ContextChangeKind.FormattedTextEditingEnds : ContextChangeKind.DiagramChanged);
        }

        /// <summary>An editor of the GarreTix controls enters; one that is no editor of this processor leaves no editor in context.</summary>
        void GarreTix.Common.Commands.IApplicationCommandProcessor.EnterContextEditor(GarreTix.Common.Commands.IContextEditor editor)
        {
            if (editor is IContextEditor coreEditor)
            {
                EnterContextEditor(coreEditor);
                return;
            }
            if (editor == null) return;
            editor.AssociatedProcessor = this;
            contextEditor = null;
            localEditor = editor;
            contextSelection = null;
            OnContextChanged(editor is GarreTix.Controls.FormattedTextBox.IFormattedTextEditor ? ContextChangeKind.FormattedTextEditingStarts : ContextChangeKind.DiagramChanged);
        }

        void GarreTix.Common.Commands.IApplicationCommandProcessor.LeaveContextEditor(GarreTix.Common.Commands.IContextEditor editor)
        {
            if (editor is IContextEditor coreEditor)
                LeaveContextEditor(coreEditor);
            else if (editor != null && editor == localEditor)
            {
                localEditor = editor.ParentEditor;
                OnContextChanged(editor is GarreTix.Controls.FormattedTextBox.IFormattedTextEditor ? ContextChangeKind.FormattedTextEditingEnds : ContextChangeKind.DiagramChanged);
            }
        }

        public void NotifySelectionChange()
        {
            OnContextChanged(ContextChangeKind.SelectionChanged);
        }

        public void NotifySelectedObjectChange(object sender, object selectedObject)
        {
            OnContextChanged(ContextChangeKind.SelectedTextObject);
        }

        protected virtual void OnContextChanged(ContextChangeKind kind)
        {
            ContextChanged?.Invoke(this, new ContextChangeEventArgs(kind));
        }

        /// <summary>
        /// Puts the command onto the project's undo stack, executing it; an INonProjectCommand goes
        /// to its own editor instead. A command that changes the project tree refreshes the tree.
        /// </summary>
        public void Execute(GarreTix.Common.Commands.Command command)
        {
            if (command == null) return;
            if (command is INonProjectCommand nonProjectCommand)
            {
                nonProjectCommand.GetContextEditor(this)?.ExecuteCommand(command);
                return;
            }
            // the formatted-text commands run on the text editor's own stack
            if (command is GarreTix.Common.Commands.INonProjectCommand)
            {
                ContextTextEditor?.ExecuteCommand(command);
                return;
            }
            ContextProject.Execute(command);
            if (command is GarreTix.Common.Commands.CommandCategories.IProjectTreeChangeCommand)
                MainApplicationForm?.RefreshProjectTree();
        }

        /// <summary>
        /// Runs a command definition with the given arguments: its command is executed, or its
        /// action performed, and the command that an action builds is executed. The result holds
        /// the command that ran (none when nothing did).
        /// </summary>
        public CommandExecutionResult Execute(CommandDefinition definition, params CommandArgument[] arguments)
        {
            GarreTix.Common.Commands.Command command = BuildCommand(definition, arguments);
            Execute(command);
            return new CommandExecutionResult(command);
        }

        /// <summary>
        /// Runs a command definition as Execute does; when its command reports what it made (through
        /// the command's callback), the callback gets the tag and that result.
        /// </summary>
        public void Execute(CommandDefinition definition, Action<object, object> callback, object callbackTag, params CommandArgument[] arguments)
        {
            GarreTix.Common.Commands.Command command = BuildCommand(definition, arguments);
            if (command != null && callback != null)
            {
                GarreTix.Common.Commands.Command.CommandCallback commandCallback = command.Callback;
                command.Callback = result =>
                {
                    commandCallback?.Invoke(result);
                    callback(callbackTag, result);
                };
            }
            Execute(command);
        }

        /// <summary>
        /// The command of a definition, not yet executed: its command creator's command, or the
        /// command that its action builds; an action that builds none is performed and gives null.
        /// A definition whose feature the edition lacks runs nothing.
        /// </summary>
        internal GarreTix.Common.Commands.Command BuildCommand(CommandDefinition definition, CommandArgument[] arguments)
        {
            if (definition == null) return null;
            if (definition.Feature != ApplicationFeature.None && !ApplicationInfo.IsAvailableFeature(definition.Feature))
            {
                NotSupportedFeatureRejected?.Invoke(this, EventArgs.Empty);
                return null;
            }
            CommandContext context = new CommandContext(this, arguments);
            MainApplicationForm?.NotifyActionExecution(definition);
            if (definition.CommandCreator != null)
            {
                MacroRecorder?.Record(definition, arguments);
                return definition.CommandCreator(context);
            }
            ApplicationAction action = definition.ActionCreator?.Invoke(context);
            if (action == null) return null;
            action.Perform();
            if (action.IsRecordable)
                MacroRecorder?.Record(definition, arguments);
            return (action as CommandBuilderAction)?.Command;
        }

        /// <summary>Runs the macro's steps; the recorder, if any, does not record them.</summary>
        public void RunMacro(MacroProgram macro)
        {
            MacroRecorder recorder = macroRecorder;
            macroRecorder = null;
            try
            {
                macro.Run(this);
            }
            finally
            {
                macroRecorder = recorder;
            }
        }

        /// <summary>Runs a definition from inside an action.</summary>
        public void ExecuteFromAction(CommandDefinition definition, params CommandArgument[] arguments)
        {
            Execute(definition, arguments);
        }

        public GarreTix.Common.Commands.Command Undo()
        {
            ILocalContextEditor local = FindEditor<ILocalContextEditor>();
            if (local != null && local.CanUndo)
            {
                local.Undo();
                return null;
            }
            if (localEditor is GarreTix.Common.Commands.ILocalContextEditor textEditor && textEditor.CanUndo)
            {
                textEditor.Undo();
                return null;
            }
            return ContextProject?.Undo();
        }

        public GarreTix.Common.Commands.Command Redo()
        {
            ILocalContextEditor local = FindEditor<ILocalContextEditor>();
            if (local != null && local.CanUndo)
            {
                local.Redo();
                return null;
            }
            if (localEditor is GarreTix.Common.Commands.ILocalContextEditor textEditor && textEditor.CanUndo)
            {
                textEditor.Redo();
                return null;
            }
            return ContextProject?.Redo();
        }

        public List<IConcreteDiagramElement> GetSelectedElements()
        {
            return ContextSelection?.Elements.ToList() ?? new List<IConcreteDiagramElement>();
        }

        public List<IModelElement> GetSelectedModelElements()
        {
            return ContextSelection?.GetSelectedModelElements() ?? new List<IModelElement>();
        }

        public List<IElementField> GetSelectedFields(bool includeElementFields)
        {
            return new CommandContext(this).GetSelectedFields(includeElementFields);
        }

        /// <summary>The context folder; a project without folders gets a new one.</summary>
        public Folder GetOrCreateContextFolder()
        {
            Folder folder = ContextFolder ?? ContextProject.Folders.FirstOrDefault();
            if (folder == null)
            {
                folder = new Folder(ContextProject);
                ContextProject.AddFolder(folder);
                MainApplicationForm?.RefreshProjectTree();
            }
            return folder;
        }

        /// <summary>
        /// Repaints the active diagram window, after a change of its selection, say.
        /// </summary>
        public void RefreshDiagram()
        {
            MainApplicationForm?.InvalidateActiveWindow(false);
            DiagramRefreshed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A value of the program's user settings (ElleRen.Properties.Settings in the main window's
        /// assembly) by its name; null when there is no such setting.
        /// </summary>
        public object GetSettingValue(string name)
        {
            object settings = MainApplicationForm?.GetType().Assembly.GetType("ElleRen.Properties.Settings")
                ?.GetProperty("Default", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)?.GetValue(null);
            try
            {
                return settings?.GetType().GetProperty("Item", new[] { typeof(string) })?.GetValue(settings, new object[] { name });
            }
            catch (System.Reflection.TargetInvocationException)
            {
                return null;
            }
        }

        public void RefreshProjectTree()
        {
            MainApplicationForm?.RefreshProjectTree();
        }

        public List<Diagram> GetOpenDiagrams()
        {
            return MainApplicationForm?.GetOpenDiagrams() ?? new List<Diagram>();
        }

        public void Navigate(Diagram diagram)
        {
            if (diagram != null) DiagramNavigated?.Invoke(this, new DiagramEventArgs(diagram));
        }

        public void Navigate(Folder folder)
        {
            if (folder != null) FolderNavigated?.Invoke(this, new FolderEventArgs(folder));
        }

        public void Navigate(SimDocument document)
        {
            if (document != null) DocumentNavigated?.Invoke(this, new DocumentEventArgs(document));
        }

        public void Navigate(Projecting.Glossary.Glossary glossary)
        {
            NavigateAny(glossary);
        }

        /// <summary>
        /// Opens the item in the main window: a diagram, a folder or a document by their events, a
        /// diagram element in its diagram, a model element in the first diagram that shows it.
        /// </summary>
        public void NavigateAny(object item)
        {
            switch (item)
            {
                case null:
                    return;
                case Diagram diagram:
                    Navigate(diagram);
                    return;
                case Folder folder:
                    Navigate(folder);
                    return;
                case SimDocument document:
                    Navigate(document);
                    return;
                case IConcreteDiagramElement element:
                    MainApplicationForm?.NavigateToElement(element, true);
                    return;
                case IModelElement modelElement when modelElement.ConcreteElements.Any():
                    MainApplicationForm?.NavigateToElement(modelElement.ConcreteElements.First(), true);
                    return;
                default:
                    ItemNavigated?.Invoke(this, new NavigatedItemEventArgs(item));
                    return;
            }
        }

        /// <summary>Pastes the clipboard into the editor in context.</summary>
        public bool Paste()
        {
            return FindEditor<IClipboardEditor>()?.Paste() ?? false;
        }

        /// <summary>Copies the selection of the editor in context to the clipboard.</summary>
        public bool Copy()
        {
            return FindEditor<IClipboardEditor>()?.Copy() ?? false;
        }

        /// <summary>Cuts the selection of the editor in context to the clipboard.</summary>
        public bool Cut()
        {
            return FindEditor<IClipboardEditor>()?.Cut() ?? false;
        }

        /// <summary>Deletes the selection of the editor in context.</summary>
        public bool Delete()
        {
            return FindEditor<IClipboardEditor>()?.Delete() ?? false;
        }

        /// <summary>Selects all that the editor in context holds.</summary>
        public bool SelectAll()
        {
            return FindEditor<IClipboardEditor>()?.SelectAll() ?? false;
        }

        /// <summary>
        /// Makes the tool the active tool of the canvas in context; a locked tool stays active after
        /// its use.
        /// </summary>
        public void SetActiveTool(ToolDefinition tool, bool locked = false, ToolParameters parameters = null)
        {
            CanvasProcessor canvas = Canvas;
            if (canvas == null || tool == null) return;
            canvas.ActiveTool = tool.CreateTool(canvas, parameters);
            ActiveTool = tool;
            ActiveToolLocked = locked;
            OnContextChanged(ContextChangeKind.ToolChanged);
        }

        public void SelectSelectionTool()
        {
            SetActiveTool(CommonToolCatalog.SelectionTool);
        }

        /// <summary>The default tool of a canvas is the selection tool.</summary>
        public void SelectDefaultTool()
        {
            SelectSelectionTool();
        }

        /// <summary>
        /// Starts a unit of work: the definitions run through it become one undo step at its
        /// commit; with executeImmediately each of them runs, and is undone, on its own.
        /// </summary>
        public UnitOfWork StartUnitOfWork(bool executeImmediately)
        {
            return new UnitOfWork(this, executeImmediately);
        }

        /// <summary>The name of the team server's task project that holds the global tasks.</summary>
        public const string GlobalTasksProjectName = "Tasks";

        /// <summary>
        /// The global tasks, persons, teams, sprints and products, from the task project of the team
        /// server (made there at the first use); null when no client could log in.
        /// </summary>
        public async Task<ManagementData> LoadGlobalTasksAsync(IClientBuilder clientBuilder)
        {
            GarreTixClient client = Client ?? await clientBuilder.BuildClient().ConfigureAwait(false);
            if (client == null) return null;
            Client = client;
            string id = client.ListProjects("", GlobalTasksProjectName).FirstOrDefault()?.Id
                ?? await client.CreateNewTaskProject("", GlobalTasksProjectName).ConfigureAwait(false);
            await client.OpenTaskRepository(id).ConfigureAwait(false);
            ManagementData data = await client.GetObject(id).ConfigureAwait(false) as ManagementData;
            if (data != null)
            {
                data.IsGlobal = true;
                data.Client = client;
            }
            return data;
        }

        /// <summary>LoadGlobalTasksAsync waited for; its exceptions come wrapped in an AggregateException.</summary>
        public ManagementData LoadGlobalTasks(IClientBuilder clientBuilder)
        {
            return Task.Run(() => LoadGlobalTasksAsync(clientBuilder)).Result;
        }

        /// <summary>Lets go of the handlers, editors and dragged objects when the project closes.</summary>
        public void Dispose()
        {
            ContextChanged = null;
            DiagramNavigated = null;
            FolderNavigated = null;
            DocumentNavigated = null;
            ItemNavigated = null;
            DiagramRefreshed = null;
            StartMacroRecording = null;
            StopMacroRecording = null;
            NotSupportedFeatureRejected = null;
            contextEditor = null;
            contextSelection = null;
            macroRecorder = null;
            DraggedObject = null;
            if (ContextProject != null && ContextProject.ApplicationProcessor == this)
                ContextProject.ApplicationProcessor = null;
        }

        internal T FindEditor<T>() where T : class, IContextEditor
        {
            for (IContextEditor editor = contextEditor; editor != null; editor = editor.ParentEditor)
                if (editor is T found) return found;
            return null;
        }
    }
}
