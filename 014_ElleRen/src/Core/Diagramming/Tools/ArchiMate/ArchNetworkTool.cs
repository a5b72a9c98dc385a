/*
 * Canvas tool that creates network elements. It defaults to a "technology" stereotype when the
 * parameters carry no named stereotype. CreateNewEntity builds and names the model element,
 * converts it to a ConcreteArchNetwork, sizes it and applies stereotypes. GetConcreteElementType
 * and GetElementType expose the pair of types involved.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Physical.Ecosystem;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchNetworkTool : EntityTool<ConcreteArchNetwork>
    {
        public ArchNetworkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // Both a missing stereotype and one with a null or empty Name lead to "technology"
            // being added to the Stereotypes collection.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("technology");
            }
        }

        public override CreationResult<ConcreteArchNetwork> CreateNewEntity()
        {
            // The explicit cast fails with InvalidCastException if CreateTypedDiagramElement
            // yields something other than ConcreteArchNetwork.
            var concrete = (ConcreteArchNetwork)new ArchNetwork(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchNetwork))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchNetwork>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchNetwork);
        }

        /// <summary>
        /// This returns the model type, which is the same type whose default name CreateNewEntity
        /// requests.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ArchNetwork);
        }
    }
}
