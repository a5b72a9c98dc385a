/*
 * Undoable command that replaces the rows of one named partition of a multi-part element with a
 * given list. Execute saves the partition's current rows, when the partition exists, and clears
 * it. It then adds each new row in order. Undo puts that saved set back, or removes the partition
 * key when there was none. Redo just runs Execute again and takes a fresh snapshot.
 */
using System.Collections.Generic;

using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetElementCompartmentRowsCommand : Command
    {
        /// <summary>
        /// Stays null until Execute finds an existing partition; Undo reads null as "the partition
        /// did not exist".
        /// </summary>
        private List<ElementCompartmentRow> oldRows;
        private List<ElementCompartmentRow> newRows;
        private string partitionName;

        private AbstractMultiPartElement Element 
        {
            get { return (AbstractMultiPartElement)Parameter; }
        }

        public SetElementCompartmentRowsCommand(AbstractMultiPartElement element, string partitionName,List<ElementCompartmentRow> rows)
            : base(element)
        {
            this.partitionName = partitionName;
            newRows = rows;
        }

        public override Command Execute()
        {
            if (Element.CompartmentRows.ContainsKey(partitionName))
            {
                // Copied into a new list before ClearPartition, so the snapshot does not depend on
                // the list the element keeps.
                oldRows = new List<ElementCompartmentRow>(Element.CompartmentRows[partitionName]);
                Element.ClearPartition(partitionName);
            }
            
            foreach (ElementCompartmentRow row in newRows)
            {
                Element.AddPartitionRow(partitionName, row);
            }

            return this;
        }

        public override void Undo()
        {
            // No earlier partition, so the key itself is dropped rather than leaving an empty
            // partition behind.
            if (oldRows == null)
            {
                Element.CompartmentRows.Remove(partitionName);
                return;
            }

            Element.ClearPartition(partitionName);
            foreach (ElementCompartmentRow row in oldRows)
            {
                Element.AddPartitionRow(partitionName, row);
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
