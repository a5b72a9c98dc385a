/*
 * Carries the diagram type the user picked and a target folder to DiagramSelected handlers; only
 * the folder can be reassigned.
 */
using System;
using ElleRen.Core.Projecting;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.Controls.NewDiagramMenu;

public class DiagramTypeEventArgs : EventArgs {
	public DiagramTypeEventArgs(DiagramType diagramType, Folder folder) {
		DiagramType = diagramType;
		Folder = folder;
	}

	public DiagramType DiagramType { get; }
	public Folder Folder { get; set; }
}
