/*
 * Relation tool that links Chen entities and relationships with participation connectors. The
 * participation type and multiplicity come from the tool parameters at construction and can be
 * changed later through properties. CreateRelationship copies their current values, together with
 * the tool's stereotype, into each new ErdChenParticipation. Only ErdChenEntity and
 * ErdChenRelationship items may be endpoints, IsSymmetric returns true, and GetElement returns a
 * freshly created relationship.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    public class ErdChenParticipationTool : RelationTool
    {
        private ErdChenParticipationType type;
        private string multiplicity;
        
        public ErdChenParticipationType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Multiplicity
        {
            get { return multiplicity; }
            set { multiplicity = value; }
        }

        public ErdChenParticipationTool(CanvasProcessor canvas, ToolDefinition definition, ErdChenParticipationToolParameters parameters)
            : base(canvas, definition, parameters)
        {
            AllowTemporaryTools = false;
            this.type = parameters.Type;
            this.multiplicity = parameters.Multiplicity;
        }

        public override ConcreteRelation CreateRelationship()
        {
            var erdChenParticipation = new ErdChenParticipation(Canvas.Project, "");
            // The wrapper is built before the type and multiplicity are set, and it is this
            // ConcreteErdChenParticipation that the method returns.
            ConcreteRelation relation = new ConcreteErdChenParticipation(erdChenParticipation);
            erdChenParticipation.ParticipationType = Type;
            erdChenParticipation.Multiplicity = multiplicity;
            AddStereotypeTo(erdChenParticipation);
            return relation;
        }

        /// <summary>
        /// Any other model element is refused as an end, including another participation.
        /// </summary>
        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return item is ErdChenEntity || item is ErdChenRelationship;
        }

        public override bool IsSymmetric()
        {
            return true;
        }

        public override IConcreteDiagramElement GetElement()
        {
            return CreateRelationship();
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenParticipation);
        }

        public override System.Type GetElementType()
        {
            return typeof(ErdChenParticipation);
        }
    }
}
