/*
 * Tool that adds a UML entry point to the control's project under a generated default name and
 * hands back its concrete diagram entity, sized by default.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools.UmlTools
{
	internal class EntryPointTool: EntityTool
	{
		public EntryPointTool( SimDiagramControl control )
			: base( control )
		{
		}

		public override ConcreteEntity CreateNewEntity()
		{
			UmlEntryPoint obj = new UmlEntryPoint( Control.Project, Control.Project.GetDefaultName( typeof( UmlEntryPoint ), null/*ns*/ ) );
			// The empty rectangle leaves sizing to SetDefaultSize on the next line; the cast
			// throws if the item is not a ConcreteEntity.
			ConcreteEntity element = (ConcreteEntity)obj.GetConcreteItem( System.Drawing.RectangleF.Empty );
			element.SetDefaultSize();
			return element;
		}

		public override Type GetElementType()
		{
			return typeof( UmlEntryPoint );
		}

		public override Type GetConcreteElementType()
		{
			return typeof( ConcreteUmlEntryPoint );
		}
	}
}
