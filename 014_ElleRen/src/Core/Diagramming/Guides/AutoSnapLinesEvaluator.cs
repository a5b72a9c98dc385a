using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;

namespace ElleRen.Core.Diagramming.Guides
{
    /// <summary>
    /// Finds the snap lines for bounds that are moved or resized on a diagram: the borders and
    /// centers of the other elements that lie within the evaluation distance of the bounds'
    /// moving edges (all edges for a move, the grip's sides for a resize).
    /// </summary>
    public class AutoSnapLinesEvaluator
    {
        private readonly Diagram diagram;
        private readonly float evaluationDistance;
        private ItemGrip grip;
        private Tool activeTool;

        public AutoSnapLinesEvaluator(Diagram diagram, float evaluationDistance)
        {
            this.diagram = diagram;
            this.evaluationDistance = evaluationDistance;
        }

        /// <summary>Elements farther than this from the bounds give no lines.</summary>
        public int MaximalDistance { get; set; } = int.MaxValue;

        public bool CenterLinesEnabled { get; set; } = true;

        public bool BorderLinesEnabled { get; set; } = true;

        /// <summary>The elements that give no lines (the moved ones and what they hold).</summary>
        public List<IConcreteDiagramElement> ExcludeFromEvaluation { get; set; } = new List<IConcreteDiagramElement>();

        /// <summary>The tool at work: a connector being drawn snaps no bounds.</summary>
        public void SetActiveTool(Tool tool)
        {
            activeTool = tool;
        }

        /// <summary>The grip that is dragged on the element: its sides are the ones that snap.</summary>
        public void SetRelativeEvaluatingLocation(IConcreteDiagramElement element, ItemGrip grip)
        {
            this.grip = grip;
        }

        public List<SnapLine> Evaluate(IConcreteDiagramElement element)
        {
            return element == null ? new List<SnapLine>() : Evaluate(element.Bounds, true);
        }

        /// <summary>The element's name label, where it has one standing apart; else the element.</summary>
        public List<SnapLine> EvaluateNameLabel(IConcreteDiagramElement element)
        {
            ElementLabel label = element?.Labels?.FirstOrDefault(x => x.Visible && !x.HasEmptyBounds && !(x is StartMultiplicityLabel || x is EndMultiplicityLabel || x is StartRoleLabel || x is EndRoleLabel));
            return label != null ? EvaluateLabel(element, label) : Evaluate(element);
        }

        public List<SnapLine> EvaluateLabel(IConcreteDiagramElement element, ElementLabel label)
        {
            if (label == null || label.HasEmptyBounds)
                return new List<SnapLine>();
            SetRelativeEvaluatingLocation(element, null);
            return Evaluate(label.Bounds, true);
        }

        /// <summary>
        /// The lines within the evaluation distance of the bounds' edges (and centers, when
        /// evaluateCenters and center lines are on), nearest first.
        /// </summary>
        public List<SnapLine> Evaluate(RectangleF bounds, bool evaluateCenters)
        {
            var lines = new List<SnapLine>();
            if (diagram == null || activeTool is RelationTool)
                return lines;
            string gripName = grip?.Type.ToString() ?? "";
            bool resizing = gripName.Contains("Size");
            var targets = new List<SnapAnchor>();
            if (BorderLinesEnabled)
            {
                foreach (SnapAnchor anchor in new[] { SnapAnchor.Left, SnapAnchor.Right, SnapAnchor.Top, SnapAnchor.Bottom })
                {
                    if (!resizing || gripName.Contains(anchor.ToString()))
                        targets.Add(anchor);
                }
            }
            if (CenterLinesEnabled && evaluateCenters && !resizing)
                targets.AddRange(new[] { SnapAnchor.CenterX, SnapAnchor.CenterY });

            foreach (IConcreteDiagramElement element in diagram.AllElements)
            {
                if (element is ConcreteRelation || (ExcludeFromEvaluation != null && ExcludeFromEvaluation.Contains(element)))
                    continue;
                RectangleF reference = element.Bounds;
                float distance = GetDistance(bounds, reference);
                if (distance > MaximalDistance)
                    continue;
                foreach (SnapAnchor target in targets)
                {
                    bool vertical = target == SnapAnchor.Left || target == SnapAnchor.Right || target == SnapAnchor.CenterX;
                    float value = GetValue(bounds, target);
                    IEnumerable<SnapAnchor> references = vertical
                        ? new[] { SnapAnchor.Left, SnapAnchor.Right, SnapAnchor.CenterX }
                        : new[] { SnapAnchor.Top, SnapAnchor.Bottom, SnapAnchor.CenterY };
                    foreach (SnapAnchor referenceAnchor in references)
                    {
                        bool center = referenceAnchor == SnapAnchor.CenterX || referenceAnchor == SnapAnchor.CenterY;
                        if (center ? !CenterLinesEnabled : !BorderLinesEnabled)
                            continue;
                        float position = GetValue(reference, referenceAnchor);
                        float locality = Math.Abs(position - value);
                        if (locality > evaluationDistance)
                            continue;
                        lines.Add(new SnapLine
                        {
                            Orientation = vertical ? SnapLineOrientation.Vertical : SnapLineOrientation.Horizontal,
                            Type = center ? SnapLineType.Center : SnapLineType.Border,
                            Position = position,
                            TargetAnchor = target,
                            ReferenceAnchor = referenceAnchor,
                            LocalityDistance = locality,
                            ReferenceElementDistance = distance
                        });
                    }
                }
            }
            return lines.OrderBy(x => x.LocalityDistance).ThenBy(x => x.ReferenceElementDistance).ToList();
        }

        internal static float GetValue(RectangleF bounds, SnapAnchor anchor)
        {
            switch (anchor)
            {
                case SnapAnchor.Left: return bounds.Left;
                case SnapAnchor.Right: return bounds.Right;
                case SnapAnchor.Top: return bounds.Top;
                case SnapAnchor.Bottom: return bounds.Bottom;
                case SnapAnchor.CenterX: return bounds.X + bounds.Width / 2;
                default: return bounds.Y + bounds.Height / 2;
            }
        }

        /// <summary>The gap between two rectangles (0 where they overlap).</summary>
        internal static float GetDistance(RectangleF a, RectangleF b)
        {
            float dx = Math.Max(0, Math.Max(a.Left - b.Right, b.Left - a.Right));
            float dy = Math.Max(0, Math.Max(a.Top - b.Bottom, b.Top - a.Bottom));
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
