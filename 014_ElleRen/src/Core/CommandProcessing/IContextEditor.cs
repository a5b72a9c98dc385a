/*
 * Links an editor to its settable command processor and to its read-only parent editor.
 */
using ElleRen.Core.Projecting;
using System.Windows.Forms;

namespace ElleRen.Core.CommandProcessing
{
    public interface IContextEditor
    {
        ApplicationCommandProcessor AssociatedProcessor { get; set; }

        IContextEditor ParentEditor { get; }
    }
}
