/*
 * Creates a UmlArtifact for the project, tags it with the "artifact" stereotype and returns its
 * typed diagram element in a CreationResult. No default size is applied. The definition and
 * parameters go straight to the base tool.
 */
using System;

using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    public class ArtifactTool : EntityTool<ConcreteUmlArtifact>
    {
        public ArtifactTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) { }

        #region ITool Members

        public override CreationResult<ConcreteUmlArtifact> CreateNewEntity()
        {
            UmlArtifact newArtifact = new UmlArtifact(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlArtifact), ""));
            // The stereotype is added to the model element before the diagram element exists, so
            // the diagram element is built from the already tagged artifact.
            newArtifact.AddStereotype("artifact");
            return new CreationResult<ConcreteUmlArtifact>(newArtifact.CreateTypedDiagramElement());
        }

        public override Type GetElementType()
        {
            return typeof(UmlArtifact);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlArtifact);
        }
        #endregion
    }
}
