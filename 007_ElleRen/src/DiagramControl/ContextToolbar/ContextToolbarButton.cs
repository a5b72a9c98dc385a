/*
 * Context toolbar button with its generic argument fixed to object; it hands text, an optional
 * icon and a command to the base class.
 */
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Svg;

namespace ElleRen.DiagramControl.ContextToolbar;

public class ContextToolbarButton : ContextToolbarButtonBase<object>, IContextToolbarButton
{

    /// <summary>
    /// A null icon gives the base a null bitmap instead of throwing.
    /// </summary>
    public ContextToolbarButton(string text, AnyImage icon, CommandDefinition command) : base(text, icon?.GetBitmap(), command)
    {
    }

    public ContextToolbarButton(string text, CommandDefinition command) : base(text, command)
    {
    }
}
