using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing.Macros;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Settings;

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

    /// <summary>
    /// Runs the program's commands for one project: a command definition becomes a command or an
    /// action on a CommandContext, and commands go onto the project's undo stack, or to the local
    /// editor of an INonProjectCommand. It knows the context they act on: the editor that has the
    /// focus (a diagram, a model view, a formatted text), its selection, and a drop in progress.
    /// </summary>
    public class ApplicationCommandProcessor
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

        public IMainForm MainApplicationForm { get; }

        public Project ContextProject { get; }

        /// <summary>The editor that has the focus; entering a nested editor keeps its parent as context.</summary>
        public IContextEditor ContextEditor
        {
            get { return contextEditor; }
        }

        public IDiagramEditor ContextDiagramEditor
        {
            get { return FindEditor<IDiagramEditor>(); }
        }

        public IFormattedTextEditor ContextTextEditor
        {
            get { return FindEditor<IFormattedTextEditor>(); }
        }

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
        public MacroRecorder MacroRecorder { get; set; }

        public void EnterContextEditor(IContextEditor editor)
        {
            if (editor == null || editor == contextEditor) return;
            editor.AssociatedProcessor = this;
            contextEditor = editor;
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

        public void NotifySelectionChange()
        {
            OnContextChanged(ContextChangeKind.SelectionChanged);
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
            ContextProject.Execute(command);
            if (command is GarreTix.Common.Commands.CommandCategories.IProjectTreeChangeCommand)
                MainApplicationForm?.RefreshProjectTree();
        }

        /// <summary>
        /// Runs a command definition with the given arguments: its command is executed, or its
        /// action performed, and the command that an action builds is executed.
        /// </summary>
        public void Execute(CommandDefinition definition, params CommandArgument[] arguments)
        {
            if (definition == null) return;
            CommandContext context = new CommandContext(this, arguments);
            MainApplicationForm?.NotifyActionExecution(definition);
            if (definition.CommandCreator != null)
            {
                Execute(definition.CommandCreator(context));
                MacroRecorder?.Record(definition, arguments);
                return;
            }
            ApplicationAction action = definition.ActionCreator?.Invoke(context);
            if (action == null) return;
            action.Perform();
            if (action is CommandBuilderAction builder)
                Execute(builder.Command);
            if (action.IsRecordable)
                MacroRecorder?.Record(definition, arguments);
        }

        /// <summary>Runs the macro's steps; the recorder, if any, does not record them.</summary>
        public void RunMacro(MacroProgram macro)
        {
            MacroRecorder recorder = MacroRecorder;
            MacroRecorder = null;
            try
            {
                macro.Run(this);
            }
            finally
            {
                MacroRecorder = recorder;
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
            return ContextProject.Undo();
        }

        public GarreTix.Common.Commands.Command Redo()
        {
            ILocalContextEditor local = FindEditor<ILocalContextEditor>();
            if (local != null && local.CanUndo)
            {
                local.Redo();
                return null;
            }
            return ContextProject.Redo();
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
        }

        private T FindEditor<T>() where T : class, IContextEditor
        {
            for (IContextEditor editor = contextEditor; editor != null; editor = editor.ParentEditor)
                if (editor is T found) return found;
            return null;
        }
    }
}
