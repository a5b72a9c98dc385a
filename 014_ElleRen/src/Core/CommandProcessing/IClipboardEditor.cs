/*
 * Declares clipboard, selection and activity queries for an editor, with each clipboard-style
 * action returning a bool result.
 */
using ElleRen.Core.Projecting;
using System.Windows.Forms;

namespace ElleRen.Core.CommandProcessing
{
    public interface IClipboardEditor : IContextEditor
    {
        bool Copy();

        bool Paste();

        bool Cut();

        bool Delete();

        bool IsActive();

        int GetNestingLevel();

        bool SelectAll();
    }
}
