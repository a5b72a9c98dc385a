/*
 * Association tool for exception-handler relations: it creates a UmlExceptionHandler with an empty
 * name, adds the tool's stereotype if one is set, and returns its concrete relation.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools.UmlTools
{
	public class ExceptionHandlerTool : AssociationTool
	{
		public ExceptionHandlerTool( SimDiagramControl control )
			: base( control, UmlRelationType.ExceptionHandler )
		{
		}

		public override ConcreteRelation CreateRelationship()
		{
			UmlExceptionHandler handler = new UmlExceptionHandler( Control.Project, "" );
			// A null or empty Stereotype adds nothing to the handler's Stereotypes.
			if( !string.IsNullOrEmpty( this.Stereotype ) )
				handler.Stereotypes.Add( Stereotype );
			// No default size is set here, unlike the entity tools; the cast throws if the item is
			// not a ConcreteRelation.
			ConcreteRelation newConcreteAssociation = (ConcreteRelation)handler.GetConcreteItem( System.Drawing.RectangleF.Empty );
			return newConcreteAssociation;
		}

		public override Type GetElementType()
		{
			return typeof( UmlExceptionHandler );
		}

		public override Type GetConcreteElementType()
		{
			return typeof( ConcreteUmlExceptionHandler );
		}
	}
}
