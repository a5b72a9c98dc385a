/*
 * Stores a cell range under a name in a table's named-range dictionary as an undoable command,
 * remembering any range it replaced. Undo either puts that range back or removes the name, and
 * redo repeats execute.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.CalculationDiagram;

/// <summary>
/// Sets the range at the given name.
/// If a range by this name already exists, it is overwritten.
/// </summary>
public class AddNamedRangeCommand : ChangeTrackedCommand, ITableCommand
{
    private readonly CdTable table;
    private readonly string rangeName;
    private readonly CdCellRange newRange;

    /// <summary>
    /// Set on each execute. Null means the name was absent, so undo deletes the entry instead of
    /// restoring one.
    /// </summary>
    private CdCellRange? overwrittenRange;

    public CdTable Table => table;

    public AddNamedRangeCommand(CdTable table, string rangeName, CdCellRange range) : base(table)
    {
        this.table = table;
        this.rangeName = rangeName??throw new ArgumentNullException(nameof(rangeName));
        this.newRange = range ?? throw new ArgumentNullException(nameof(range));
    }

    protected override void SpecificExecute()
    {
        if (table.NamedRanges.TryGetValue(rangeName, out var existingRange))
        {
            overwrittenRange = existingRange;
        }
        else
        {
            overwrittenRange = null;
        }
        
        // The indexer adds a new key or replaces an existing one.
        table.NamedRanges[rangeName] = newRange;
    }

    protected override void SpecificUndo()
    {
        if (overwrittenRange != null)
        {
            table.NamedRanges[rangeName] = overwrittenRange;
        }
        else
        {
            table.NamedRanges.Remove(rangeName);
        }
    }

    protected override void SpecificRedo()
    {
        // Re-reads the dictionary. After an undo, the state matches the one before execute, so the
        // same replaced range is captured again.
        SpecificExecute();
    }
}
