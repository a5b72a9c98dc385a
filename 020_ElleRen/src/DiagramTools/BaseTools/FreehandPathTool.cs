/*
 * Redraws the route of the selected relation from a freehand stroke. A left press starts a stroke
 * on the control if the selection is a relation, and each move adds a point. The release turns the
 * stroke into rectangular path points and applies them as one combined command. That command can
 * also reconnect either end, reverse the relation or make it orthogonal. A release over a relation
 * while none is being edited picks that relation for the next drag.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Gui;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.Utils;
using ElleRen.Core.Layouts.Lines;
using ElleRen.Drawing;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools.BaseTools
{
    public class FreehandPathTool : Tool
    {
        /// <summary>
        /// The relation being reshaped. It is set from the selection on press or from the hovered
        /// relation on release, and GetElement returns it.
        /// </summary>
        protected ConcreteRelation editedRelation = null;
        /// <summary>
        /// Item under the pointer when the stroke began, which may become the relation's new
        /// source.
        /// </summary>
        private ConcreteDiagramItem fromItem = null;

        public override bool AllowSelectElements
        {
            get
            {
                return false;
            }
        }

        public FreehandPathTool(SimDiagramControl control)
            : base(control)
        {
            AllowTemporaryTools = false;
        }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // For any selection that is not a relation this gives null, and no stroke is
                // started.
                editedRelation = Control.Selection.Element as ConcreteRelation;
                if (editedRelation != null)
                {
                    fromItem = Control.HoverItem;
                    Control.CurrentStroke = new Stroke();
                    Control.CurrentStroke.Points.Add(e.Location);
                }
            }
        }

        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            base.MouseMove(e);
            try
            {
                if (editedRelation != null)
                {
                    if (Control.CurrentStroke != null)
                        Control.CurrentStroke.Points.Add(e.Location);

                    Control.InvalidateStroke();
                }
            }
            catch
            {
            }
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            // IsLocked is true only while base.MouseUp runs for a release that picks up a hovered
            // relation. It is then restored to its earlier value.
            bool tempIsLocked = IsLocked;
            if (editedRelation == null && Control.HoverItem is ConcreteRelation)
            {
                IsLocked = true;
            }
            base.MouseUp(e);

            IsLocked = tempIsLocked;

            if (editedRelation != null && Control.CurrentStroke != null)
            {
                Control.CurrentStroke.Points.Add(e.Location);
                RectangularLineCalculator calculator = new RectangularLineCalculator();
                // If the calculator returns fewer than two points, the relation is left unchanged.
                List<PointF> points = calculator.Calculate(Control.CurrentStroke.Points);

                if (points.Count > 1)
                {
                    List<Command> commands = new List<Command>();
                    bool connectionChanged = false;
                    // The source changes only if the press was over an entity and the first path
                    // point lies outside the current source bounds padded by 20. A stroke that
                    // starts on or near the current source keeps it.
                    if (fromItem != null && fromItem is ConcreteEntity)
                    {
                        RectangleF enlargedByPadding = DrawingUtils.InflateRectangle(editedRelation.FromItem.Bounds, 20);
                        if (!enlargedByPadding.Contains(points[0]))
                        {
                            commands.Add(new SetFromItemCommand(editedRelation, fromItem));
                            connectionChanged = true;
                        }
                    }

                    // The item hovered at release is the possible new target, checked the same way
                    // against the current target bounds.
                    ConcreteDiagramItem toItem = Control.HoverItem;
                    if (toItem != null && toItem is ConcreteEntity)
                    {
                        RectangleF enlargedByPadding = DrawingUtils.InflateRectangle(editedRelation.ToItem.Bounds, 20);
                        if (!enlargedByPadding.Contains(points[points.Count - 1]))
                        {
                            commands.Add(new SetToItemCommand(editedRelation, toItem));
                            connectionChanged = true;
                        }
                    }

                    // If neither end changes and the stroke starts nearer the end than the start,
                    // the relation is reversed. Example: start (0,0), end (100,0) and first point
                    // (90,5) give distances of about 90.1 and 11.2, so the reverse command is
                    // added.
                    if (!connectionChanged && MathUtils.GetPointDistance(editedRelation.StartPoint, points[0]) >
                        MathUtils.GetPointDistance(editedRelation.EndPoint, points[0]))
                    {
                        commands.Add(new ReverseRelationCommand(new List<ConcreteRelation>() { editedRelation }));
                    }
                    // The computed points are rectangular, so any style other than Orthogonal or
                    // OrthogonalCurve is changed to Orthogonal.
                    if (editedRelation.LineStyle != LineStyle.Orthogonal && editedRelation.LineStyle !=
                        LineStyle.OrthogonalCurve)
                    {
                        commands.Add(new ChangeLineStyleCommand(new List<ConcreteRelation>() { editedRelation },
                            LineStyle.Orthogonal));
                    }
                    commands.Add(new SetRelationPointsCommand(editedRelation, points));

                    CombinedCommand command = new CombinedCommand("AdjustPath", commands);
                    Control.Diagram.Model.Project.Execute(command);
                }
            }
            else if (editedRelation == null && Control.HoverItem is ConcreteRelation)
            {
                Control.Selection.Element = Control.HoverItem;
                editedRelation = (ConcreteRelation)Control.Selection.Element;
            }

            // This runs on every release, whether or not a command was executed.
            Control.CurrentStroke = null;
            Control.RefreshGrips();
        }

        private ModelElement GetModelElement(ConcreteDiagramItem element)
        {
            if (element == null)
            {
                return null;
            }
            else
            {
                return element.ModelElement;
            }
        }

        /// <summary>
        /// Puts the start back at its original point. With Shift held, the end moves so the line
        /// keeps its length and its angle rounds to a multiple of 45 degrees: 50 becomes 45, and 70
        /// becomes round(1.56)*45 = 90.
        /// </summary>
        protected override void ApplyConstraints(EnhancedMouseEventArgs e)
        {
            startPosition.X = originalStartPoint.X;
            startPosition.Y = originalStartPoint.Y;

            if (e.ShiftPressed) // align points
            {
                Line originalLine = new Line(startPosition, endPosition);
                double originalLength = originalLine.GetLength();
                double normalizedAngle = Math.Round(originalLine.GetAngle() / 45.0) * 45;
                Line alignedLine = new Line(startPosition, MathUtils.DegreeToRad(normalizedAngle), originalLength);
                endPosition = Point.Round(alignedLine.EndPoint);
            }
        }

        public override ConcreteDiagramItem GetElement()
        {
            return editedRelation;
        }

        public override Type GetConcreteElementType()
        {
            return null;
        }

        public override Type GetElementType()
        {
            return null;
        }
    }
}
