using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.TextRendering;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// A value handed to a command when it is run (an id, a point, an element...).
    /// </summary>
    public class CommandArgument
    {
        public object Data { get; }

        public CommandArgument(object value)
        {
            this.Data = value;
        }
    }

    /// <summary>
    /// What an action works on: the processor's current project, diagram, folder, selection and
    /// text editor at the time the action was made, and the arguments it was given.
    /// </summary>
    public class CommandContext
    {
        public CommandContext(ApplicationCommandProcessor processor, params CommandArgument[] arguments)
        {
            this.Processor = processor;
            this.Arguments = arguments ?? new CommandArgument[0];
        }

        public ApplicationCommandProcessor Processor { get; }
        public IList<CommandArgument> Arguments { get; }

        /// <summary>The processor's project; an action that opens a project of its own (an import without an open project) sets it.</summary>
        public Project Project
        {
            get { return project ?? Processor?.ContextProject; }
            set { project = value; }
        }
        private Project project;
        public Diagram Diagram { get { return Processor?.ContextDiagram; } }
        public Folder ContextFolder { get { return Processor?.ContextFolder; } }
        public GarreTix.Controls.FormattedTextBox.IFormattedTextEditor TextEditor { get { return Processor?.ContextTextEditor; } }
        public FormattedText FormattedText { get { return TextEditor?.Content; } }

        private ISelectionController Selection { get { return Processor?.ContextSelection; } }

        /// <summary>The selected diagram element (the first, when several are selected).</summary>
        public IConcreteDiagramElement Element { get { return Selection?.Element; } }

        public IModelElement ModelElement
        {
            get { return Element?.ModelElement ?? Selection?.ModelElement; }
        }

        public ConcreteField ContextField
        {
            get { return Selection?.ConcreteFields.FirstOrDefault(); }
        }

        /// <summary>The argument at the index as a T, or T's default when it is missing or of another type.</summary>
        public T Argument<T>(int index)
        {
            if (index < 0 || index >= Arguments.Count) return default(T);
            return Arguments[index]?.Data is T value ? value : default(T);
        }

        public List<IConcreteDiagramElement> GetSelectedElements()
        {
            return Selection?.Elements.ToList() ?? new List<IConcreteDiagramElement>();
        }

        /// <summary>The selected elements, or all of the diagram's elements when none is selected.</summary>
        public List<IConcreteDiagramElement> GetSelectedOrAllElements()
        {
            List<IConcreteDiagramElement> selected = GetSelectedElements();
            if (selected.Count > 0 || Diagram == null) return selected;
            return Diagram.AllElements.ToList();
        }

        public List<IModelElement> GetSelectedOrAllModelElementsFromDiagram()
        {
            return GetSelectedOrAllElements().Where(e => e.ModelElement != null).Select(e => e.ModelElement).Distinct().ToList();
        }

        /// <summary>Selected elements that no filter hides.</summary>
        public List<IConcreteDiagramElement> FilteredSelectedElements
        {
            get { return GetSelectedElements().Where(e => !e.IsFilteredOut).ToList(); }
        }

        /// <summary>The selected fields; with includeElementFields, those of the selected elements too.</summary>
        public List<IElementField> GetSelectedFields(bool includeElementFields)
        {
            List<IElementField> fields = Selection?.Fields.ToList() ?? new List<IElementField>();
            if (includeElementFields)
                foreach (IModelElement element in Selection?.ModelElements ?? Enumerable.Empty<IModelElement>())
                    fields.AddRange(element.GetFields(null).OfType<IElementField>().Where(f => !fields.Contains(f)));
            return fields;
        }
    }
}
