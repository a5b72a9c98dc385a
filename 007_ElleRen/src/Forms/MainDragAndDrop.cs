/*
 * Lets users drop files onto a parent's larger child controls to open the first file as a project.
 * ApplyMainDrop attaches both handlers; the drag-over handler accepts only file lists, and the
 * drop handler picks the target form and passes it the first path.
 */
using ElleRen.Core;
using System;
using System.Linq;
using System.Windows.Forms;


namespace ElleRen.Forms
{
    public static class MainDragAndDrop
    {
        public static void ApplyMainDrop(Control parentControl)
        {
            foreach (Control c in parentControl.Controls)
            {
                // Only direct children wider or taller than 100 pixels are wired; nested controls
                // are not visited.
                if (c.Width > 100 || c.Height > 100)
                {
                    c.AllowDrop = true;
                    c.DragOver += new DragEventHandler(MainDragOver);
                    c.DragDrop += new DragEventHandler(MainDragDrop);
                }
            }
        }

        static void MainDragOver(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                e.Effect = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
        }

        static async void MainDragDrop(object sender, DragEventArgs e)
        {
            // The first open form is the fallback when the sender is neither a MainForm nor a
            // MainFormChild.
            var form = AppCore.OpenForms.FirstOrDefault();
            if (sender is MainForm)
                form = sender as MainForm;
            else if (sender is MainFormChild)
                form = (sender as MainFormChild).MainForm;

            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Every dropped file after the first is ignored.
                if (files.Length > 0)
                    await ElleRen.ProjectHelper.OpenProjectAsync(form, new GarreTixPath(PathKind.LocalComputer, files[0]), null);
            }
        }

    }
}
