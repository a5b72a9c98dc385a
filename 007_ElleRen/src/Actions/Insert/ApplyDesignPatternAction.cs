/*
 * Opens the dialog that applies a design pattern from the library to the active diagram, with an
 * insertion point already proposed. It finds the pattern whose file name matches the one given to
 * the constructor and collects every item of every role plus the pattern's additional items. It
 * measures their combined bounds and asks the canvas for a free area of that size. The dialog then
 * gets either the caller's explicit target location or that free spot. Without an active diagram
 * nothing is shown.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DesignPatterns;
using ElleRen.Patterns.DesignPatterns;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Actions.Insert
{
    public class ApplyDesignPatternAction : ApplicationAction
    {
        private string designPatternName;
        /// <summary>
        /// Explicit insertion point; when null, the free spot found on the canvas is used instead.
        /// </summary>
        private PointF? targetLocation;

        public ApplyDesignPatternAction(CommandContext context, string designPattern, PointF? targetLocation = null) : base(context)
        {
            designPatternName = designPattern;
            this.targetLocation = targetLocation;
        }

        protected override void PerformAction()
        {
            Core.Projecting.Diagram activeDiagram = Context.Diagram;
            if (activeDiagram != null)
            {
                DesignPattern designPattern = DesignPatternLibrary.Instance.Patterns.FirstOrDefault(x => x.FileName == designPatternName);
                // Roles map to item lists, so they are flattened into one list to measure the
                // whole pattern at once.
                var items = designPattern.Roles.SelectMany(x => x.Value.Items).ToList();
                items.AddRange(designPattern.AdditionalItems);
                SizeF requiredSize = ElementGroup.GetGroupBounds(items).Size;
                // The free spot is searched within the part of the canvas on screen (the searcher of a
                // place beside an element would put it right of that part).
                PointF location = Context.Processor.Canvas.GetFreePosition(requiredSize).Location;
                // The caller's location wins over the computed spot, because of the
                // null-coalescing operator.
                using (var form = new ApplyDesignPatternForm(designPattern, activeDiagram, targetLocation ?? location))
                {
                    form.Owner = Context.Processor.MainApplicationForm as Form;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
            }
        }
    }
}
