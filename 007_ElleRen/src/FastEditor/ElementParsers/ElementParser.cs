/*
 * Turns the text of a fast-edit box into a list of commands against one model element, without
 * changing the element itself. Parse splits the text into lines and hands each trimmed line to the
 * current PartParser, which returns the parser for the next line. The part parsers are given this
 * instance so they can report what they read through the ProcessParsed methods. Those methods
 * compare the parsed name, stereotypes, tagged values and other partitions with the element and
 * queue commands in Commands. Subclasses override the Process methods and GetFirstPartParser to
 * handle their own element kinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems;
using System.Text;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Types;
using IStereotypable = ElleRen.Core.DiagramItems.Stereotyping.IStereotypable;

namespace ElleRen.FastEditor.ElementParsers
{
    public class ElementParser
    {
        private Project project;
        private IModelElement element;

        protected string[] lines;

        /// <summary>
        /// Nothing here clears this list, so calling Parse twice on one instance appends a second
        /// set of commands to the first.
        /// </summary>
        private List<Command> commands = new List<Command>();
        public List<Command> Commands
        {
            get { return commands; }
        }

        public bool IsMultiPartition { get; set; } = true;

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }
        public IModelElement Element
        {
            get { return element; }
            set { element = value; }
        }

        public Diagram ContextDiagram { get; set; }

        private PartParser partParser;
        public List<IConcreteDiagramElement> SelectedElements { get; set; } = new List<IConcreteDiagramElement>();
        /// <summary>
        /// Holds the parser for the next line. Parse resets it to the first parser, and ProcessLine
        /// replaces it after each line.
        /// </summary>
        internal PartParser PartParser
        {
            get {
                return partParser; 
            }           
            private set
            {
                partParser = value;
            }
        }

        public ElementParser(Project project, IModelElement element)
        {
            this.project = project;
            this.element = element;

            // This runs inside the base constructor, so an override executes before a subclass
            // constructor body and sees that subclass's own fields still unset.
            InitializeElement();
        }

        protected virtual void InitializeElement()
        {
        }

        public virtual void Parse(string text)
        {   
            this.PartParser = GetFirstPartParser();
            // Splits only on Environment.NewLine, so on Windows text joined with a bare newline
            // stays a single line. Empty entries are dropped, but whitespace-only lines survive
            // and become empty strings after the Trim below.
            lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < lines.Length; i++)
            {
                string rawLine = lines[i];
                
                string line = rawLine.Trim();

                ProcessLine(i, line);
            }
        }

        protected virtual PartParser GetFirstPartParser()
        {
            return new StereotypePartParser(this);
        }

        private void ProcessLine(int i, string line)
        {
            // The second argument marks the last line; for example, with three lines it is true
            // only at i = 2.
            partParser = partParser.Parse(line, (i == (lines.Length - 1)));
        }

        

        #region Processing

        public virtual void ProcessParsedName(string name)
        {
            // No comparison with the current name is made here, so the rename is queued even when
            // the name is unchanged.
            Commands.Add(new RenameModelElementCommand(element, name));
        }

        public virtual void ProcessParsedAfterName(string afterName, int index)
        {
            
        }

        public virtual void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
        {
            // Elements without text-definition support ignore every other partition.
            if (element.IsTextDefinitionSupported)
            {
                // The lines are rejoined with line breaks and trimmed as a block, so the whole
                // partition becomes one definition string.
                StringBuilder otherTextBuilder = new StringBuilder();
                foreach (string text in texts)
                {
                    otherTextBuilder.AppendLine(text);
                }
                Commands.Add(new SetElementTextDefinitionCommand(element, StringUtils.TrimLines(otherTextBuilder.ToString())));
            }
            
        }

        public virtual void ProcessParsedStereotypes(List<Stereotype> stereotypes)
        {
            ProcessStereotypes(element, stereotypes);
        }


        protected void ProcessStereotypes(IStereotypableElement stereotypable, List<Stereotype> stereotypes)
        {
            // Iterates over a copy because matched stereotypes are removed from the caller's list.
            // Afterwards that list holds only the stereotypes that get an add command.
            List<Stereotype> parsed = new List<Stereotype>(stereotypes);
            foreach (Stereotype stereotype in parsed)
            {
                if (stereotypable.ContainsStereotype(stereotype, false))
                {
                    stereotypes.Remove(stereotype);
                }
                else
                {
                    Commands.Add(new AddStereotypeCommand(stereotypable, stereotype));
                }
            }

            // Compares against the whole parsed list, so only the stereotypes left out of the text
            // are removed; those kept stay as they are, untouched by the command and its undo.
            foreach (Stereotype stereotype in stereotypable.Stereotypes)
            {
                if (!parsed.Contains(stereotype))
                {
                    Commands.Add(new RemoveStereotypeCommand(stereotypable, stereotype));
                }
            }
        }

        public virtual void ProcessParsedTaggedValues(List<TaggedValue> taggedValues)
        {
            ProcessParsedTaggedValues(element, taggedValues);
        }

        protected void ProcessParsedTaggedValues(IModelElement element, List<TaggedValue> taggedValues)
        {
            // Works like the stereotype case: values the element already contains leave the
            // caller's list, and the rest are queued as user tagged values.
            foreach (TaggedValue value in new List<TaggedValue>(taggedValues))
            {
                if (element.ContainsTaggedValue(value))
                {
                    taggedValues.Remove(value);
                }
                else
                {
                    Commands.Add(new SetTaggedValueCommand(element, value.Name, value.Value, TaggedValueType.User));
                }
            }

            foreach (TaggedValue value in element.TaggedValues)
            {
                if (!element.ContainsTaggedValue(value))
                {
                    Commands.Add(new RemoveTaggedValueCommand(element, value));
                }
            }
        }

        #endregion
    }
}
