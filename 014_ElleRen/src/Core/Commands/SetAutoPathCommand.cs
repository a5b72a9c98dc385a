/*
 * Changes the auto-path mode of a list of relations while remembering each relation's old mode and
 * control points, so Undo can restore both.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands {
    public class SetAutoPathCommand : Command {
        public AutoPathType AutoPath {
            get {
                return autoPath;
            }
        }

        private List<ConcreteRelation> Relations {
            get {
                return (List<ConcreteRelation>) Parameter;
            }
        }

        private AutoPathType autoPath;
        /// <summary>
        /// Both saved maps are keyed by relation and refilled on every Execute, so Redo captures
        /// the state as it is at that moment.
        /// </summary>
        private Dictionary<ConcreteRelation,AutoPathType> savedAutoPaths = new Dictionary<ConcreteRelation, AutoPathType>();
        private Dictionary<ConcreteRelation,List<PointF>> savedPoints = new Dictionary<ConcreteRelation, List<PointF>>();
        
        public SetAutoPathCommand(List<ConcreteRelation> relations, AutoPathType autoPath) : base(relations) {
            this.autoPath = autoPath;
        }
        
        public override Command Execute() {
            savedAutoPaths.Clear();
            savedPoints.Clear();
            foreach (var relation in Relations) {
				savedAutoPaths.Add(relation, relation.AutoPath);
				// The control points go into a new list, so later changes to the relation's own
				// point list do not alter what Undo restores.
				savedPoints.Add(relation, new List<PointF>(relation.ControlPoints));
                relation.AutoPath = AutoPath;
            }
            return this;
        }

        /// <summary>
        /// The old mode is set back before SetLinePoints reapplies the saved points, so the
        /// restored points are the ones the relation ends up with.
        /// </summary>
        public override void Undo() {
            foreach (var relation in Relations) {
				relation.AutoPath = savedAutoPaths[relation];
				relation.SetLinePoints(savedPoints[relation]);
            }
        }
        
        public override void Redo() {
            Execute();
        }
    }
}
