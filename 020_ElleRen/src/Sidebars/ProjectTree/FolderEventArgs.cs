/*
 * Carries one Folder to event handlers; only the constructor sets it.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Sidebars.ProjectTree
{
  public class FolderEventArgs : EventArgs
  {
    public Folder Folder { get; private set; }

    public FolderEventArgs(Folder folder)
    {
      Folder = folder;
    }
  }
}
