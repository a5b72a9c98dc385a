/*
 * Snaps a group of diagram elements to a grid by passing each element's Bounds through the grid
 * settings' Apply and writing the result back.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Commands.Layout;

public class AlignToGridCommand : MementoGroupCommand<IConcreteDiagramElement>, IBoundsCommand, ILayoutCommand
{
    private GridSettings gridSettings;

    public AlignToGridCommand(List<IConcreteDiagramElement> items, GridSettings gridSettings)
        : base(items)
    {
        this.gridSettings = gridSettings;
    }

    public override Command Execute()
    {
        // With no grid settings, the command returns itself without running the base Execute or
        // changing any bounds.
        if (gridSettings == null)
        {
            return this;
        }

        // The base Execute runs before any element's bounds are replaced.
        base.Execute();

        if (Items.Items.Any())
        {
            foreach (var item in Items.Items)
            {
                item.Bounds = gridSettings.Apply(item.Bounds);
            }
        }

        return this;
    }

    public override string ToString()
    {
        return "Alignment To Grid";
    }
}
