/*
 * Parses the fast-edit text of a UML enumeration, where partition 0 lists enumeration items and
 * partition 1 lists operations. Each line in a partition is parsed into a new field and paired
 * with the original field it corresponds to, or with null. The matching uses snapshots of the
 * items and operations taken when the parser is built. All pairs of a partition go into one change
 * command. After the base parse, a change command with an empty mapping is added for any partition
 * the text did not produce, so Commands always holds one command of each kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementParsers
{
    class EnumerationParser : ElementParser
    {
        /// <summary>
        /// These snapshots are taken at construction, and positional matching indexes into them
        /// rather than into the live lists.
        /// </summary>
        private List<EnumerationItemField> originalEnumItems;
        private List<OperationField> originalOperations;

        private UmlEnumeration Enumeration
        {
            get { return (UmlEnumeration)Element; }
        }

        public EnumerationParser(Project project, UmlEnumeration umlEnumeration)
            : base(project, umlEnumeration)
        {
            this.originalEnumItems = new List<EnumerationItemField>(umlEnumeration.EnumerationItems);
            this.originalOperations = new List<OperationField>(umlEnumeration.Operations);
        }

        public override void Parse(string text)
        {
            base.Parse(text);

            // This is reached when the text had no item partition; an empty mapping is queued in
            // its place.
            if (!Commands.Any(x => x is ChangeEnumerationItemsCommand))
            {
                Dictionary<EnumerationItemField, EnumerationItemField> enumItemMapping = new Dictionary<EnumerationItemField, EnumerationItemField>();
                Commands.Add(new ChangeEnumerationItemsCommand(Enumeration, enumItemMapping));
            }

            if (!Commands.Any(x => x is ChangeOperationsCommand))
            {
                Dictionary<OperationField, OperationField> operationMapping = new Dictionary<OperationField, OperationField>();
                Commands.Add(new ChangeOperationsCommand(Enumeration, operationMapping));
            }
        }

        /// <summary>
        /// Any partition index above 1 is ignored.
        /// </summary>
        public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
        {
            //Enumerations have enumeration items and operations...  
            if (partitionIndex == 0)  //EnumerationItem parts partition
            {
                ProcessEnumerationItem(texts);
            }
            else if (partitionIndex == 1)  //Operations partition
            {
                ProcessOperations(texts);
            }
        }

        private void ProcessOperations(List<string> texts)
        {
            Dictionary<OperationField, OperationField> operationMapping = new Dictionary<OperationField, OperationField>();

            // Each line's index is its position in the new order, which drives the positional
            // match in ProcessOperation.
            for (int i = 0; i < texts.Count; i++)
            {
                KeyValuePair<OperationField, OperationField> pair = this.ProcessOperation(texts[i], i, texts.Count);
                operationMapping.Add(pair.Key, pair.Value);
            }

            Commands.Add(new ChangeOperationsCommand(Enumeration, operationMapping));
        }
        private void ProcessEnumerationItem(List<string> texts)
        {
            Dictionary<EnumerationItemField, EnumerationItemField> enumItemMapping = new Dictionary<EnumerationItemField, EnumerationItemField>();

            for (int i = 0; i < texts.Count; i++)
            {
                KeyValuePair<EnumerationItemField, EnumerationItemField> pair = ProcessEnumerationItem(texts[i], i, texts.Count);
                enumItemMapping.Add(pair.Key, pair.Value);
            }

            Commands.Add(new ChangeEnumerationItemsCommand(Enumeration, enumItemMapping));
        }

        /// <summary>
        /// Pairs a line with an original item in three steps. First, it matches an item with the
        /// same name at the same index. Next, it matches a name that occurs exactly once among the
        /// enumeration's attributes and once in the snapshot. Otherwise, if that name occurs once
        /// among the attributes and the snapshot, attribute list and line count are all the same
        /// size, it matches by position. Example: for originals A, B, C and lines B, A, C, B at
        /// index 0 has no positional match, but there is one B in both lists, so it maps to the
        /// original B.
        /// </summary>
        private KeyValuePair<EnumerationItemField, EnumerationItemField> ProcessEnumerationItem(string text, int index, int totalCount)
        {
            EnumerationItemField parsedItem = EnumerationItemField.ParseEnumerationItem(this.Project, text);
            EnumerationItemField mappedItem = null;

            if (index < this.originalEnumItems.Count && this.originalEnumItems[index].Name == parsedItem.Name)
            {
                mappedItem = this.originalEnumItems[index];
            }
            else
            {
                if (Enumeration.Attributes.Count((x) => x.Name == parsedItem.Name) == 1)
                {
                    if (this.originalEnumItems.Count((x) => x.Name == parsedItem.Name) == 1)
                        mappedItem = this.originalEnumItems.FirstOrDefault((x) => x.Name == parsedItem.Name);
                    else if (this.Enumeration.Attributes.Count == this.originalEnumItems.Count && totalCount == this.Enumeration.Attributes.Count)
                        mappedItem = this.originalEnumItems[index];
                }
            }

            // The key is a fresh copy of the parsed item. Unlike operations, the text is not
            // reparsed into a copy of the mapped original.
            return new KeyValuePair<EnumerationItemField, EnumerationItemField>(new EnumerationItemField(parsedItem), mappedItem);
        }

        /// <summary>
        /// Uses the same three-step matching as enumeration items, but counts names against the
        /// live operations list.
        /// </summary>
        private KeyValuePair<OperationField, OperationField> ProcessOperation(string text, int index, int totalCount)
        {
            OperationField parsedOperation = OperationField.ParseOperation(this.Project, text);
            OperationField mappedOperation = null;

            if (index < this.originalOperations.Count && this.originalOperations[index].Name == parsedOperation.Name)
            {
                mappedOperation = this.originalOperations[index];
            }
            else
            {
                if (Enumeration.Operations.Count((x) => x.Name == parsedOperation.Name) == 1)
                {
                    if (this.originalOperations.Count((x) => x.Name == parsedOperation.Name) == 1)
                        mappedOperation = this.originalOperations.FirstOrDefault((x) => x.Name == parsedOperation.Name);
                    else if (this.Enumeration.Operations.Count == this.originalOperations.Count && totalCount == this.Enumeration.Operations.Count)
                        mappedOperation = this.originalOperations[index];
                }
            }

            // A matched operation is rebuilt from a copy of the original with the text parsed into
            // it, so the key starts from the original's state instead of a bare parse.
            if (mappedOperation != null)
            {
                parsedOperation = new OperationField(mappedOperation);
                OperationField.ParseOperationIn(this.Project, parsedOperation, text);
            }

            // The key is the new operation; the value is the original, or null for a line treated
            // as new.
            return new KeyValuePair<OperationField, OperationField>(parsedOperation, mappedOperation);
        }
    }

}
