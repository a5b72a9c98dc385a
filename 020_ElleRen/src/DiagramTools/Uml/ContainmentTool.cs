using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Relation tool that draws containment links; the drag itself is handled by RelationTool.
    /// </summary>
    public class ContainmentTool : ElleRen.DiagramTools.Base.RelationTool
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ContainmentTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Vytvorí inštanciu prepojenia.
        /// </summary>
        /// <returns>
        /// prepojenie
        /// </returns>
        public override ElleRen.Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
        {
            // The containment is created with an empty name.
            UmlContainment CON = new UmlContainment(Canvas.Project, "");

            // A null or empty stereotype is not added.
            if (!string.IsNullOrEmpty(Stereotype))
                CON.AddStereotype(this.Stereotype);

            // Created with an empty rectangle; the relation's position comes from its ends.
            return (Core.DiagramItems.Concrete.ConcreteRelation)CON.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        /// <summary>
        /// Zistí či je vzťah symetrický.
        /// </summary>
        /// <returns>
        /// false
        /// </returns>
        public override bool IsSymmetric()
        {
            // Containment has a direction, so source and target are not interchangeable.
            return false;
        }

        /// <summary>
        /// Vráti typ pouzitého modelového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého modelového elementu
        /// </returns>
        public override Type GetElementType()
        {
            // Model type of the link this tool creates.
            return typeof(UmlContainment);
        }

        /// <summary>
        /// Vráti typ pouzitého diagramového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého diagramového elementu
        /// </returns>
        public override Type GetConcreteElementType()
        {
            // Concrete diagram type paired with GetElementType.
            return typeof(ConcreteUmlContainment);
        }
    }
}
