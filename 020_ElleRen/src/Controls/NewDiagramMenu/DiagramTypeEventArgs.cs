/*
 * Carries the diagram type a user picked, which can't change after construction, and a Folder
 * handlers may set later; DiagramChoiceControl always passes null.
 */
namespace ElleRen.Controls.NewDiagramMenu
{
    using ElleRen.Core.Projecting;
    using System;

    public class DiagramTypeEventArgs : EventArgs
    {
        public DiagramType DiagramType
        {
            get;
            private set;
        }

        public Folder Folder
        {
            get;
            set;
        }

        public DiagramTypeEventArgs(DiagramType diagramType, Folder folder)
        {
            DiagramType = diagramType;
            Folder = folder;
        }
    }
}
