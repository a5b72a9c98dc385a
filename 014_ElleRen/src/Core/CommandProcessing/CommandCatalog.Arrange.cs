/*
 * Builds the arrange commands for the selected elements from their definitions. Each definition's
 * creator passes the context to DistributeCommand, MakeSameCommand or RotateCommand, or directly
 * to SelectedElementsCommand. SelectedElementsCommand yields null when there is no diagram or
 * nothing is selected; otherwise it hands the selected list to a factory. Several factories add
 * their own minimum count and return null below it, so a definition can produce no command even
 * when something is selected.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.SwitchCommands;
using ElleRen.Core.Projecting;

#nullable disable
namespace ElleRen.Core.CommandProcessing;

/// <summary>
/// The ribbon's and menus' arrange commands on the selected elements: distributing them, giving
/// them the size of the active one, locking, rotating and grouping them.
/// </summary>
public partial class CommandCatalog
{
    /// <summary>
    /// The eight distribute definitions differ only in the DistributeType they pass on, and all of
    /// them need at least three selected elements, as DistributeCommand checks.
    /// </summary>
    public static readonly CommandDefinition DistributeHorizontalLeft
        = new(Default, "DistributeHorizontalLeft", x => DistributeCommand(x, Commands.Layout.DistributeType.HorizontalLeft));

    public static readonly CommandDefinition DistributeHorizontalCenter
        = new(Default, "DistributeHorizontalCenter", x => DistributeCommand(x, Commands.Layout.DistributeType.HorizontalCenter));

    public static readonly CommandDefinition DistributeHorizontalRight
        = new(Default, "DistributeHorizontalRight", x => DistributeCommand(x, Commands.Layout.DistributeType.HorizontalRight));

    public static readonly CommandDefinition DistributeVerticalTop
        = new(Default, "DistributeVerticalTop", x => DistributeCommand(x, Commands.Layout.DistributeType.VerticalTop));

    public static readonly CommandDefinition DistributeVerticalCenter
        = new(Default, "DistributeVerticalCenter", x => DistributeCommand(x, Commands.Layout.DistributeType.VerticalCenter));

    public static readonly CommandDefinition DistributeVerticalBottom
        = new(Default, "DistributeVerticalBottom", x => DistributeCommand(x, Commands.Layout.DistributeType.VerticalBottom));

    /// <summary>
    /// The same-spaces variants take the same path as the edge and centre variants, including the
    /// minimum of three elements.
    /// </summary>
    public static readonly CommandDefinition HorizontalSameSpace
        = new(Default, "HorizontalSameSpace", x => DistributeCommand(x, Commands.Layout.DistributeType.HorizontalSameSpaces));

    public static readonly CommandDefinition VerticalSameSpace
        = new(Default, "VerticalSameSpace", x => DistributeCommand(x, Commands.Layout.DistributeType.VerticalSameSpaces));

    /// <summary>The selected elements get the width, the height or both of the active element.</summary>
    public static readonly CommandDefinition MakeSameWidth
        = new(Default, "MakeSameWidth", x => MakeSameCommand(x, Commands.MakeSameType.Width));

    /// <summary>
    /// Like MakeSameWidth, the height and both variants need two selected elements and measure
    /// against the context's element when there is one.
    /// </summary>
    public static readonly CommandDefinition MakeSameHeight
        = new(Default, "MakeSameHeight", x => MakeSameCommand(x, Commands.MakeSameType.Height));

    public static readonly CommandDefinition MakeSameBoth
        = new(Default, "MakeSameBoth", x => MakeSameCommand(x, Commands.MakeSameType.Both));

    /// <summary>
    /// Both lock definitions build one LockUnlockCommand over the whole selection, with true to
    /// lock and false to unlock, and need no minimum beyond one element.
    /// </summary>
    public static readonly CommandDefinition LockElement
        = new(Default, "LockElement", x => SelectedElementsCommand(x, elements => new LockUnlockCommand(elements, true)));

    public static readonly CommandDefinition UnlockElement
        = new(Default, "UnlockElement", x => SelectedElementsCommand(x, elements => new LockUnlockCommand(elements, false)));

    /// <summary>
    /// Each RotateBy definition passes its angle in degrees, from 45 up to 315 in steps of 45, to
    /// RotateCommand together with true.
    /// </summary>
    public static readonly CommandDefinition RotateBy45
        = new(Default, "RotateBy45", x => RotateCommand(x, 45));

    public static readonly CommandDefinition RotateBy90
        = new(Default, "RotateBy90", x => RotateCommand(x, 90));

    public static readonly CommandDefinition RotateBy135
        = new(Default, "RotateBy135", x => RotateCommand(x, 135));

    public static readonly CommandDefinition RotateBy180
        = new(Default, "RotateBy180", x => RotateCommand(x, 180));

    public static readonly CommandDefinition RotateBy225
        = new(Default, "RotateBy225", x => RotateCommand(x, 225));

    public static readonly CommandDefinition RotateBy270
        = new(Default, "RotateBy270", x => RotateCommand(x, 270));

    public static readonly CommandDefinition RotateBy315
        = new(Default, "RotateBy315", x => RotateCommand(x, 315));

    /// <summary>
    /// Unlike the RotateBy definitions, this builds the RotateCommand directly, with angle 0 and
    /// false instead of true.
    /// </summary>
    public static readonly CommandDefinition ResetRotation
        = new(Default, "ResetRotation", x => SelectedElementsCommand(x, elements => new RotateCommand(elements, 0, false)));

    /// <summary>The selected elements join a new group of the diagram.</summary>
    public static readonly CommandDefinition Group
        = new(Default, "Group", x => SelectedElementsCommand(x, elements => elements.Count < 2 ? null : new CreateGroupCommand(elements, x.Diagram)));

    private static Command DistributeCommand(CommandContext context, Commands.Layout.DistributeType type)
    {
        // With one or two selected elements this returns null; with three or more it builds a
        // single DistributeCommand over the whole list.
        return SelectedElementsCommand(context, elements => elements.Count < 3 ? null : new DistributeCommand(elements, type));
    }

    private static Command MakeSameCommand(CommandContext context, Commands.MakeSameType type)
    {
        // The reference element is the context's element when there is one, else elements[0] of
        // the selection list; with only one element selected there is nothing to match, so the
        // result is null.
        return SelectedElementsCommand(context, elements => elements.Count < 2 ? null : new MakeSameCommand(context.Element ?? elements[0], elements, type));
    }

    private static Command RotateCommand(CommandContext context, float angle)
    {
        // There is no count check here, so a single selected element is rotated as well.
        return SelectedElementsCommand(context, elements => new RotateCommand(elements, angle, true));
    }
}
