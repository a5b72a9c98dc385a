using System;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Bir Idef3 Transition link elementini ifade eden sınıftır.
    /// </summary>
    [Serializable]
    public class ConcreteIdef3TransitionLink : Concrete.ConcreteRelation<Idef3TransitionLink>
    {
        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected ConcreteIdef3TransitionLink()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="modelElement">Model elementidir.</param>
        public ConcreteIdef3TransitionLink(Idef3TransitionLink modelElement)
            : base(modelElement)
        {
        }

        /// <summary>
        /// Draws the selection first, then the transition line with its arrowheads, and the name
        /// last so it stays on top.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);

            // Draw Transition line between ends
            DrawTransitionLine(drawer, param, style);
            DrawName(drawer, param, null);
        }

        private void DrawTransitionLine(DiagramDrawer drawer, DrawingParameters param, ItemStyle style)
        {
            Idef3TransitionKind kind = ModelElement.Kind;

            // Relation line
            DrawRelationLine(drawer, param);
            var endLine = GetEndLine();

            // The returned offset is where the first arrowhead ends. The second head for the
            // Strong kind is drawn at that offset so the two heads sit one behind the other.
            float offset = RelationshipCaps.DrawFilledTriangle(drawer, param, style, endLine);
            // If STRONG, draw second BLACK arrow head.
            if (kind == Idef3TransitionKind.Strong)
            {
                // Only the Strong kind gets a second arrowhead. Every other kind shows a single
                // head.
                RelationshipCaps.DrawFilledTriangle(drawer, param, style, endLine, offset);
            }
        }

        public override string GetRelationText()
        {
            // No Text
            return "";
        }
    }
}
