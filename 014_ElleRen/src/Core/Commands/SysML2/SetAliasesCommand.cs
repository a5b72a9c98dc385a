/*
 * Defines an undoable command that replaces an element's whole alias list with a given list,
 * keeping copies of the previous aliases for undo.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SysML2;

public class SetAliasesCommand : ChangeTrackedCommand
{
    private List<SysMLAlias> oldAliases;
    private List<SysMLAlias> newAliases;
    private IElementWithSysMLAliases element;

    public IElementWithSysMLAliases Element
    {
        get { return element; }
    }

    protected Project Project
    {
        get { return element.Project; }
    }

    public SetAliasesCommand(IElementWithSysMLAliases element, List<SysMLAlias> aliases) : base(element)
    {
        this.element = element;
        // Copies the caller's list, so later edits to that list do not change what the command
        // applies.
        this.newAliases = new List<SysMLAlias>(aliases);
    }

    protected override void SpecificExecute()
    {
        // The old aliases are captured at execute time, each copied through the SysMLAlias copy
        // constructor, so later edits to the live alias objects do not affect undo.
        oldAliases = new List<SysMLAlias>(this.Element.Aliases.Count);
        foreach(var alias in this.Element.Aliases)
        {
            oldAliases.Add(new SysMLAlias(alias));
        }
        // Execute and redo each hand over a read-only wrapper around the same newAliases list.
        element.Aliases = newAliases.AsReadOnly();
    }

    protected override void SpecificUndo()
    {
        element.Aliases = oldAliases.AsReadOnly();
    }

    protected override void SpecificRedo()
    {
        element.Aliases = newAliases.AsReadOnly();
    }
}
