/*
 * Turns selected diagram elements into a new design pattern and adds it to the shared pattern
 * library, and removes a pattern from that library together with its file on disk. Creation runs
 * two modal dialogs in turn: role assignment first, then the editor, which receives the
 * element-to-role map. The pattern is added only if both dialogs return OK.
 */
using System.Collections.Generic;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Patterns.DesignPatterns;

using System.Windows.Forms;
using System.IO;

namespace ElleRen.Dialogs.DesignPatterns
{
    public static class DesignPatternUtils
    {
        internal static void CreateDesignPattern(IWin32Window parent, List<IConcreteDiagramElement> items)
        {
            // A null or empty selection shows no dialog and changes nothing.
            if ((items != null) && (items.Count > 0))
            {
                // The library is read before the editor saves the new pattern's file, which it
                // would otherwise read in as well as the pattern added below.
                DesignPatternLibrary library = DesignPatternLibrary.Instance;
                RoleAssignmentForm raf = new RoleAssignmentForm(items);
                if (raf.ShowDialog(parent) == DialogResult.OK)
                {
                    DesignPatternEditorForm depf = new DesignPatternEditorForm(raf.Result);
                    if (depf.ShowDialog(parent) == DialogResult.OK)
                    {
                        library.Patterns.Add(depf.DefinedPattern);
                    }
                }
            }
        }

        /// <summary>
        /// The pattern leaves the in-memory library whether or not its file exists; the file is
        /// deleted only if it is still on disk.
        /// </summary>
        internal static void DeleteFieldPattern(DesignPattern pattern)
        {
            DesignPatternLibrary.Instance.Patterns.Remove(pattern);
            if (File.Exists(pattern.FileName))
            {
                File.Delete(pattern.FileName);
            }
        }
    }
}
