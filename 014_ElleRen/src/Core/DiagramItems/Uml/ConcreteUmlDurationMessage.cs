using ElleRen.Synchro.Synchronization;
using ElleRen.Core.Projecting;
using System;
using ElleRen.Core.DiagramRendering.Hitting;

using ElleRen.Core.DiagramItems.Concrete;
using System.Drawing.Drawing2D;
using GarreTix;
using ElleRen.Core.DiagramItems.Common;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using System.Drawing;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Uml
{
	/// <summary>
	/// This class is the concrete implementation of the abstract class UmlDurationMessage
	/// </summary>
	[Serializable]
	public class ConcreteUmlDurationMessage : ConcreteUmlSequenceAction, IBindableFromDiagram
	{
		/// <summary>
		/// The type key reported for this item; changing it changes how the item is identified by
		/// that name.
		/// </summary>
		public override string TypeName
		{
			get {
				return "duration-message";
			}
		}

		/// <summary>
		/// The default constructor. For use by Serializers. 
		/// Do not use to create this class in code.
		/// </summary>
		protected ConcreteUmlDurationMessage()
			: base()
		{
		}

		/// <summary>
		/// Used by Drag and Drop and the Toolbox to create this item in the diagram.
		/// </summary>
		/// <param name="message">The UML Duration Message defined in the project file</param>
		public ConcreteUmlDurationMessage(UmlDurationMessage message)
			: base(message)
		{
		}

		public ConcreteUmlDurationMessage(UmlDurationMessage message, RectangleF bounds) : base(message, bounds)
		{
			
		}

        /// <summary>
        /// Shifts this message's end point 20 units down, giving duration messages their slanted
        /// shape instead of a flat one.
        /// </summary>
        protected override int GetEndPointVerticalOffset()
        {
            return 20;
        }
    }
}
