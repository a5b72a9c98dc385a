using System;

using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Association tool set to the control flow relation type.
    /// </summary>
    public class ControlFlowTool : AssociationTool
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ControlFlowTool(CanvasProcessor canvas)
            : base(canvas, UmlRelationType.ControlFlow)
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
            // The control flow is created with an empty name.
            UmlControlFlow CF = new UmlControlFlow(Canvas.Project, "");

            // A null or empty stereotype is not added.
            if (!string.IsNullOrEmpty(Stereotype))
                CF.AddStereotype(this.Stereotype);

            // Created with an empty rectangle; the relation's position comes from its ends.
            return (Core.DiagramItems.Concrete.ConcreteRelation)CF.CreateDiagramElement(System.Drawing.RectangleF.Empty);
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
            return typeof(UmlControlFlow);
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
            return typeof(ConcreteUmlControlFlow);
        }
    }
}
