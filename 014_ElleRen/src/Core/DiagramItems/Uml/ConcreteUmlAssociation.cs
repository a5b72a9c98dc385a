/*
 * A non-generic UML association bound to UmlAssociation; both constructors pass straight to the
 * generic base.
 */
using DiagramDrawer = ElleRen.Core.DiagramRendering.DiagramDrawer;
using Shapes = ElleRen.Core.DiagramRendering.Shapes;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.DiagramItems.Uml
{
	[System.Serializable]
	public class ConcreteUmlAssociation : ConcreteUmlAssociation<UmlAssociation>
	{
		public ConcreteUmlAssociation(IUmlAssociation item)
			: base(item)
		{

		}

		protected ConcreteUmlAssociation()
		{
			
		}
	}
}
