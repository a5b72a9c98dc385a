/*
 * Sets the type of a typed element, saving the old type on execute and assigning it back on undo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetTypeCommand : ChangeTrackedCommand
{
    private IUmlTypedElement? _element;
    private UmlType?          _oldType;
    private UmlType?          _newType;

    public IUmlTypedElement? Element
    {
        get { return _element; }
    }

    public SetTypeCommand(IUmlTypedElement? element, UmlType? type)
        : base(element)
    {
        _element = element;
        _newType = type;
    }

    protected override void SpecificExecute()
    {
        _oldType = Element.Type;
        Element.Type = _newType;
    }

    protected override void SpecificUndo()
    {
        Element.Type = _oldType;
    }

    /// <summary>
    /// Unlike execute, redo assigns the new type without reading the old one again, so it reuses
    /// the type saved by the first execute.
    /// </summary>
    protected override void SpecificRedo()
    {
        Element.Type = _newType;
    }
}
