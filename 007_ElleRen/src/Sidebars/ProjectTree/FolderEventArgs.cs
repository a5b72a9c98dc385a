/*
 * Event arguments carrying one Folder, set by the constructor and not replaceable from outside.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Sidebars.ProjectTree;

public class FolderEventArgs : EventArgs
{
    public Folder Folder { get; private set; }

    public FolderEventArgs(Folder folder)
    {
        Folder = folder;
    }
}
