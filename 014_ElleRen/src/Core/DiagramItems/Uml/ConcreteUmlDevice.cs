/*
 * Gives the device node's constructors, which forward the device model element and optional bounds
 * to the generic UML node base.
 */
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Uml
{
	public class ConcreteUmlDevice : ConcreteUmlNode<UmlDevice>
	{
        public ConcreteUmlDevice()
            : base()
		{	
		}

		public ConcreteUmlDevice(UmlDevice umlDevice)
			: base(umlDevice)
		{
		}

		public ConcreteUmlDevice(UmlDevice umlDevice, RectangleF bounds): base(umlDevice, bounds)
		{
			
		}
	}
}
