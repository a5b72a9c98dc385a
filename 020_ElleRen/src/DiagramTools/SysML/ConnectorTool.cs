/*
 * Draws SysML connectors: CreateRelationship builds an unnamed SysMLConnector, adds the tool's
 * stereotype if set, and returns its diagram element, while CanBeItemInRelation limits the ends to
 * SysMLProperty items and IsSymmetric reports the relation as undirected.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.SysML
{
	public class ConnectorTool : RelationTool
	{
		public override bool IsSymmetric()
		{
			return true;
		}

		public ConnectorTool(CanvasProcessor canvas)
			: base(canvas)
		{
			AllowTemporaryTools = false;
		}

		#region Overrides of RelationTool

		/// <summary>
		/// In SysML connect tool is used to connect two ith instances (properties).
		/// </summary>
		public override ConcreteRelation CreateRelationship()
		{
			SysMLConnector result = new SysMLConnector(Canvas.Project, "");
			if (!string.IsNullOrEmpty(Stereotype))
				result.AddStereotype(Stereotype);
			// The as cast yields null if the created element is not a ConcreteRelation.
			return result.CreateDiagramElement() as ConcreteRelation;
		}

		protected override bool CanBeItemInRelation(IModelElement item)
		{
			// Any other model element, such as a block, is refused as a connector end.
			return item is SysMLProperty;
		}

		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteSysMLConnector);
		}

		public override System.Type GetElementType()
		{
			return typeof(SysMLConnector);
		}
		#endregion
	}
}
