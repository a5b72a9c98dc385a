using System;
using System.Windows.Forms;

namespace ElleRen.Forms;

/// <summary>
/// The window that hosts a MainFormChild outside the main window's tabs: a floating window
/// (MainFormChild.ShowInFloatingWindow) or a modal dialog (MainFormChild.ShowDialog). It shows
/// the child's title and icon, activates it with the window, and closing the window closes the
/// child the way a form closes, so the child's FormClosing can still cancel it.
/// </summary>
public class MainFormChildContainer : Form
{
    public MainFormChild Content { get; }

    public MainFormChildContainer(MainFormChild content)
    {
        Content = content;
        Text = content.Text;
        if (content.Icon != null)
            Icon = content.Icon;
        ShowIcon = content.Icon != null;
        ShowInTaskbar = false;
        ClientSize = content.Size;
        content.Dock = DockStyle.Fill;
        Controls.Add(content);
        content.TextChanged += (s, e) => Text = content.Text;
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        Content.Activate(true);
    }

    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
        Content.Activate();
    }

    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);
        Content.NotifyDeactivate();
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // Closed by the user: the child closes itself (and then this window) once this message
        // is done; a Close that the child started goes through with the child's dialog result.
        if (!Content.WasClosed && !Content.IsDisposed)
        {
            e.Cancel = true;
            BeginInvoke(new Action(Content.Close));
            return;
        }
        if (Modal && Content.DialogResult != DialogResult.None)
            DialogResult = Content.DialogResult;
        base.OnFormClosing(e);
    }
}
