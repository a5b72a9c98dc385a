using System.Drawing;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// What the ends of sequence messages (activation bars, destructions ...) share: finding the
    /// lifeline they sit on and growing with the messages attached to them.
    /// </summary>
    public static class ConcreteSequenceActionEndHelper
    {
        /// <summary>
        /// The nearest lifeline among the containers of the end; null when it sits on none.
        /// </summary>
        public static ConcreteUmlBaseLifeline GetOwningLifeline(IConcreteSequenceActionEnd end)
        {
            var container = end.Container;
            while (container != null && !(container is ConcreteUmlBaseLifeline))
                container = container.Container;
            return (ConcreteUmlBaseLifeline)container;
        }

        /// <summary>
        /// Grows the end's bounds so that they take in the point, then (by default) the lifeline
        /// under it so that it still reaches below the end.
        /// </summary>
        public static void EnlargeToInclude(IConcreteSequenceActionEnd end, PointF point, bool adjustConnectedLifelines = true)
        {
            RectangleF bounds = end.Bounds;
            if (!bounds.Contains(point))
                end.SetBounds(RectangleF.FromLTRB(System.Math.Min(bounds.Left, point.X), System.Math.Min(bounds.Top, point.Y),
                    System.Math.Max(bounds.Right, point.X), System.Math.Max(bounds.Bottom, point.Y)));
            if (adjustConnectedLifelines)
                AdjustConnectedLifelines(end);
        }

        /// <summary>
        /// Lengthens the lifeline that the end sits on until it reaches below the end.
        /// </summary>
        public static void AdjustConnectedLifelines(IConcreteSequenceActionEnd end)
        {
            var lifeline = GetOwningLifeline(end);
            if (lifeline != null && lifeline.Bounds.Bottom < end.Bounds.Bottom)
            {
                RectangleF bounds = lifeline.Bounds;
                lifeline.SetBounds(new RectangleF(bounds.X, bounds.Y, bounds.Width, end.Bounds.Bottom - bounds.Y));
            }
        }
    }
}
