/*
 * Merges every layer of a diagram into one layer named Default, as an undoable command. The
 * constructor snapshots the layer list, and Undo puts it back.
 */
using System.Collections.Generic;
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class MergeAllLayersCommand : Command
    {
        private List<DiagramLayer> savedLayers;

        public Diagram Diagram
        {
            get { return (Diagram) Parameter; }
        }

        public MergeAllLayersCommand(Diagram diagram) : base(diagram)
        {
            // The snapshot is taken at construction, so Undo restores the layers as they were
            // then, holding the same layer objects.
            savedLayers = new List<DiagramLayer>(diagram.Layers);
        }

        public override Command Execute()
        {
            DiagramLayer mergeLayer = new DiagramLayer(Diagram, "Default");

            foreach (DiagramLayer layer in Diagram.Layers)
            {
                foreach (var item in layer.Items)
                {
                    mergeLayer.AddItem(item, true);
                }
            }

            // The old layers are dropped from the diagram only after all their items have been
            // copied into the merged layer.
            Diagram.Layers.Clear();
            Diagram.Layers.Add(mergeLayer);

            return this;
        }

        public override void Undo()
        {
            Diagram.Layers.Clear();
            Diagram.Layers.AddRange(savedLayers);
        }

        public override void Redo()
        {
            // Builds a new Default layer each time from the diagram's current layers.
            Execute();
        }
    }
}
