/*
 * Tool that creates a new UML entity element in the control's project under a generated default
 * name, and returns its concrete diagram item at default size.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools.UmlTools
{
	public class EntityElementTool: EntityTool
	{
		public EntityElementTool( SimDiagramControl control )
			: base( control )
		{
		}

		public override ConcreteEntity CreateNewEntity()
		{
			UmlEntityElement umlElement = new UmlEntityElement( Control.Project, Control.Project.GetDefaultName( typeof( UmlEntityElement ), null/*ns*/ ) );
			// The item is built from an empty rectangle, so SetDefaultSize gives it its size; the
			// cast throws if the item is not a ConcreteEntity.
			ConcreteEntity element = (ConcreteEntity)umlElement.GetConcreteItem( System.Drawing.RectangleF.Empty );
			element.SetDefaultSize();
			return element;
		}

		public override Type GetElementType()
		{
			return typeof( UmlEntityElement );
		}

		public override Type GetConcreteElementType()
		{
			return typeof( ConcreteUmlEntityElement );
		}
	}
}
