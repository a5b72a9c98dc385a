/*
 * Redraws the path of a selected relation from a pen stroke. A primary PenDown on a selected
 * relation starts Canvas.CurrentStroke and records the element under the pen, PenMove appends
 * points, and PenUp straightens the stroke with RectangularLineCalculator. PenUp then runs one
 * combined command that may move an end, reverse the relation, change its line style and set its
 * points. If no relation is being edited, releasing over a relation selects it for the next
 * stroke. The shared stroke is cleared at the end of PenUp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Layouts.Lines;
using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Base
{
    public class FreehandPathTool : Tool
    {
        /// <summary>
        /// The relation being reshaped. It is taken from the selection on a primary PenDown or from
        /// the hovered relation on PenUp, and it is null when nothing is being edited.
        /// </summary>
        protected ConcreteRelation editedRelation;
        /// <summary>
        /// The element under the pen at PenDown; if it is an entity, it may become the new
        /// from-end.
        /// </summary>
        private IConcreteDiagramElement fromItem;

        public FreehandPathTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
            AllowTemporaryTools = false;
        }

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
            if (e.Mode == PenMode.Primary)
            {
                this.editedRelation = this.Canvas.Selection.Element as ConcreteRelation;
                if (this.editedRelation != null)
                {
                    fromItem = Canvas.HoverElement;
                    this.Canvas.CurrentStroke = new ElleRen.Drawing.Stroke();
                    this.Canvas.CurrentStroke.Points.Add(e.Location);
                }
            }
        }

        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);
            try
            {
                if (editedRelation != null && this.Canvas.CurrentStroke != null)
                {
                    this.Canvas.CurrentStroke.Points.Add(e.Location);
                }
            }
            catch
            {
                
            }

        }

        public override void PenUp(PenEventArgs e)
        {
            // IsLocked is forced to true only while base.PenUp runs for a release that picks a
            // relation, and it is restored afterwards.
            bool willLock = IsLocked;

            if (editedRelation == null)
            {
                if (Canvas.HoverElement is ConcreteRelation)
                    IsLocked = true;
            }
            base.PenUp(e);
            IsLocked = willLock;
            if (this.editedRelation != null && this.Canvas.CurrentStroke != null)
            {

                this.Canvas.CurrentStroke.Points.Add(e.Location);
                var calc = new RectangularLineCalculator();

                var list = calc.Calculate(this.Canvas.CurrentStroke.Points.ToList());
                // A stroke that reduces to fewer than two points leaves the relation unchanged,
                // although the stroke is still cleared.
                if (list.Count > 1)
                {
                    List<Command> listCommands = new List<Command>();
                    bool processNext = false;
                    if (fromItem != null && fromItem is IConcreteEntity)
                    {
                        // The from-end is replaced only when the stroke's first point lies outside
                        // the current from-item's bounds grown by 20. For example, bounds
                        // (0,0,100,50) grow to (-20,-20)-(120,70), so a start at (110,30) keeps
                        // the existing end.
                        if (!editedRelation.FromItem.Bounds.InflateRectangle(20).Contains(list[0]))
                        {
                            listCommands.Add(new SetFromItemCommand(editedRelation, fromItem));
                            processNext = true;
                        }
                    }
                    // The to-end candidate is the element under the pen at release, tested with
                    // the same first point against the current to-item's grown bounds.
                    var toItem = this.Canvas.HoverElement;
                    if (toItem != null && toItem is IConcreteEntity)
                    {
                        if (!editedRelation.ToItem.Bounds.InflateRectangle(20).Contains(list[0]))
                        {
                            listCommands.Add(new SetToItemCommand(editedRelation, toItem));
                            processNext = true;
                        }
                    }
                    // If neither end changed, the relation is reversed when the stroke starts
                    // nearer its end point. With start (0,0), end (100,0) and a first point
                    // (90,5), the distances are about 90 and 5, so it flips.
                    if (!processNext)
                    {
                        if (MathUtils.GetPointDistance(editedRelation.StartPoint, list[0]) > MathUtils.GetPointDistance(editedRelation.EndPoint, list[0]))
                        {
                            listCommands.Add(new ReverseRelationCommand(new List<ConcreteRelation>(new[] { editedRelation })));
                        }
                    }
                    // Any line style other than Orthogonal or Straight is switched to Orthogonal
                    // before the points are applied.
                    if (editedRelation.LineStyle != Core.DiagramItems.LineStyle.Orthogonal && editedRelation.LineStyle != Core.DiagramItems.LineStyle.Straight)
                    {
                        listCommands.Add(new ChangeLineStyleCommand(new List<ConcreteRelation>(new[] { editedRelation }), Core.DiagramItems.LineStyle.Orthogonal));
                    }
                    listCommands.Add(new SetRelationPointsCommand(this.editedRelation, list));
                    // All the steps run as one AdjustPath command, with the points set last.
                    CombinedCommand command = new CombinedCommand("AdjustPath", listCommands);
                    Canvas.Project.Execute(command);

                }
            }
            else if (this.editedRelation == null && this.Canvas.HoverElement is ConcreteRelation)
            {
                this.Canvas.Selection.Element = this.Canvas.HoverElement;
                this.editedRelation = this.Canvas.Selection.Element as ConcreteRelation;
            }
            this.Canvas.CurrentStroke = null;
        }

        private IModelElement GetModelElement(IConcreteDiagramElement element)
        {
            if (element == null)
            {
                return null;
            }
            return element.ModelElement;
        }

        /// <summary>
        /// Pins the start to its original point. With Shift held, the end snaps to the nearest
        /// multiple of 45 degrees at the same length: an angle of 70 gives 70/45 ≈ 1.56, which
        /// rounds to 2, so the line points at 90 degrees.
        /// </summary>
        protected override void ApplyConstraints(PenEventArgs e)
        {
            startPosition.X = originalStartPoint.X;
            startPosition.Y = originalStartPoint.Y;
            if (e.Modifiers.Shift)
            {
                var line = new Line(startPosition, endPosition);
                double len = line.GetLength();
                var region = Math.Round(line.GetAngle() / 45) * 45;
                var lineModified = new Line(startPosition, MathUtils.DegreeToRad(region), len);
                endPosition = Point.Round(lineModified.EndPoint);
            }
        }

        public override IConcreteDiagramElement GetElement()
        {
            return editedRelation;
        }

        /// <summary>
        /// Both type getters return null, because this tool edits existing relations rather than
        /// creating an element type.
        /// </summary>
        public override System.Type GetConcreteElementType()
        {
            return null;
        }

        public override System.Type GetElementType()
        {
            return null;
        }
    }
}
