/*
 * Parses fast-editor text back into commands for a model element. Parse splits the text into lines
 * and hands each trimmed line to the current PartParser, which returns the parser for the next
 * line, starting with a stereotype parser. The part parsers call the ProcessParsed hooks, and
 * subclasses override these hooks per element kind. Hooks append commands to Commands instead of
 * running them, leaving execution to whoever reads the list.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.FastEditor.ElementParsers
{
    public class ElementParser
    {
        private Project project;
        private IModelElement element;

        /// <summary>
        /// Commands gathered during Parse; nothing in this class executes them.
        /// </summary>
        private List<Command> commands = new List<Command>();

        /// <summary>
        /// Set by Parse and read by ProcessLine to tell which line is the last.
        /// </summary>
        protected string[] lines;

        #region Properties
        public List<Command> Commands { get { return commands; } }
        public Project Project { get { return project; } set { project = value; } }
        public IModelElement Element { get { return element; } set { element = value; } }
        internal PartParser PartParser { get { return partParser; } private set { partParser = value; } }
        #endregion

        public ElementParser(Project project, IModelElement element)
        {
            this.project = project;
            this.element = element;
            // Called from the base constructor, so it runs before a subclass constructor body and
            // an override cannot rely on fields that body sets.
            InitializeElement();
        }

        protected virtual void InitializeElement()
        {
            ((IStereotypable)element).ClearStereotypes();
        }

        private PartParser partParser;

        public virtual void Parse(string text)
        {
            PartParser = GetFirstPartParser();
            // Splits only on Environment.NewLine and drops empty lines, so blank lines never reach
            // a part parser; a whitespace-only line survives and becomes empty after Trim.
            lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                ProcessLine(i, line);
            }
        }

        /// <summary>
        /// Parsing always begins at the stereotype section unless a subclass chooses another first
        /// part parser.
        /// </summary>
        protected virtual PartParser GetFirstPartParser()
        {
            return new StereotypePartParser(this);
        }

        private void ProcessLine(int i, string line)
        {
            // Each part parser returns the parser for the next line, possibly itself; the flag is
            // true only when i == lines.Length - 1, which lets an open partition flush.
            partParser = partParser.Parse(line, i == lines.Length - 1);
        }

        public virtual void ProcessParsedName(string name)
        {
            // Queues a rename rather than changing the name now; ObjectParser overrides this and
            // sets the name directly.
            Commands.Add(new Core.Commands.Renaming.RenameCommand(element, name));
        }

        public virtual void ProcessParsedAfterName(string afterName, int index)
        {
        }

        public virtual void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
        {
        }

        public virtual void ProcessParsedStereotypes(List<Stereotype> stereotypes)
        {
            ProcessStereotypes(element, stereotypes);
        }

        protected void ProcessStereotypes(IStereotypableElement stereotypable, List<Stereotype> stereotypes)
        {
            // Iterates a copy because the loop body removes entries from stereotypes, which is
            // also the caller's list; a parsed stereotype the element lacks gets an add command.
            foreach (Stereotype stereotype in new List<Stereotype>(stereotypes))
            {
                if (((IStereotypable)stereotypable).ContainsStereotype(stereotype))
                {
                    stereotypes.Remove(stereotype);
                }
                else
                {
                    Commands.Add(new Core.Commands.PropertiesCommands.AddStereotypeCommand(stereotypable, stereotype));
                }
            }

            // Queues a remove command for each of the element's stereotypes that is not found in
            // the list as the first loop left it.
            foreach (Stereotype stereotype in ((IStereotypable)stereotypable).Stereotypes)
            {
                if (!stereotypes.Contains(stereotype))
                {
                    Commands.Add(new Core.Commands.PropertiesCommands.RemoveStereotypeCommand(stereotypable, stereotype));
                }
            }
        }
    }
}
