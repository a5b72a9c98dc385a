/*
 * Opens a modal dialog whose owner is a borderless 1×1 form placed at the mouse cursor, and
 * returns the dialog's result once it closes. The placeholder is disposed when the method returns.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GarreTix.Common.Gui;

public static class FormHelper
{
    public static DialogResult ShowDialog(Form dialog)
    {
        using (var placeHolder = new Form())
        {
            placeHolder.FormBorderStyle = FormBorderStyle.None;
            placeHolder.Size = new Size(1, 1);
            placeHolder.Location = Cursor.Position;
            placeHolder.StartPosition = FormStartPosition.Manual;
            // The placeholder is the dialog's owner only while the dialog is shown, and it is
            // closed and disposed right after ShowDialog returns.
            dialog.Owner = placeHolder;
            var result = dialog.ShowDialog();
            placeHolder.Close();
            return result;
        }
    }
}
