/*
 * Relation tool that makes comment connectors, each created on the canvas's current project with a
 * freshly generated id. It reports the connector's concrete and model types and declares itself
 * symmetric, and it switches off temporary tools when constructed.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Diagramming.Tools.Common
{
	public class CommentConnectorTool : RelationTool
	{
		public CommentConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
			this.AllowTemporaryTools = false;
		}

		/// <summary>
		/// Ends are left unset; a caller such as ChainTool assigns FromItem and ToItem itself.
		/// </summary>
		public override ConcreteRelation CreateRelationship()
		{
			return new ConcreteUmlCommentConnector(Canvas.Project, Canvas.Project.GenerateUniqueId(true));
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlCommentConnector);
		}

		public override Type GetElementType()
		{
			return typeof(UmlCommentConnector);
		}

		public override bool IsSymmetric()
		{
			return true;
		}
	}
}
