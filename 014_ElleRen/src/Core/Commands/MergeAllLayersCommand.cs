/*
 * Merges every layer's elements into one new layer named "Default" and makes it the diagram's only
 * layer. Undo restores the layer list captured in the constructor, and Redo runs the merge again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;
using System.Collections.Generic;

namespace ElleRen.Core.Commands
{
	public class MergeAllLayersCommand : ChangeTrackedCommand, ILayerCommand
	{
		private List<DiagramLayer> savedLayers;
		private Diagram diagram;

		public Diagram Diagram
		{
			get
			{
				return diagram;
			}
		}

		public MergeAllLayersCommand(Diagram diagram)
			: base(diagram)
		{
			this.diagram = diagram;
			// The snapshot is taken when the command is built, not when it executes, so Undo puts
			// back the layers as they stood at construction.
			savedLayers = new List<DiagramLayer>(diagram.Layers);
		}


		protected override void SpecificExecute()
		{
			DiagramLayer newLayer = new DiagramLayer(Diagram, "Default");
			foreach (DiagramLayer layer in Diagram.Layers)
			{
				foreach (IConcreteDiagramElement element in layer.Elements)
				{
					newLayer.AddElement(element, true);
				}
			}
			// The old layers are cleared before the single merged layer is set.
			Diagram.ClearLayers();
			Diagram.SetLayers(new[] { newLayer });
		}

		protected override void SpecificUndo()
		{
			Diagram.SetLayers(savedLayers);
		}

		protected override void SpecificRedo()
		{
			SpecificExecute();
		}
	}
}
