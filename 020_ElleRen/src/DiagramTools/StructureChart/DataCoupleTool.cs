/*
 * Tool for drawing data couples in structure charts. CreateRelationship makes a DataCouple model
 * object with an empty name, adds the tool's stereotype if there is one, and returns the object's
 * diagram element as a ConcreteRelation.
 */
using System;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.StructureChart;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools.StructureChart
{
    public class DataCoupleTool : RelationTool
    {
        /// <summary>
        /// Reports to the RelationTool base that this relation is not symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public DataCoupleTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteRelation CreateRelationship()
        {
            var entity = new DataCouple(Canvas.Project, "");

            // The stereotype is applied to the model object before its diagram element is created.
            if (!String.IsNullOrEmpty(this.Stereotype))
            {
                entity.AddStereotype(Stereotype);
            }

            return (ConcreteRelation)entity.CreateDiagramElement();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDataCouple);
        }

        public override Type GetElementType()
        {
            return typeof(DataCouple);
        }
    }
}
