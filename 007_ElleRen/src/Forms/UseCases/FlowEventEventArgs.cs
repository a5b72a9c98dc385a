using System;

using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.UseCases
{
	/// <summary>
	/// Event arguments for use case events.
	/// </summary>
	public class FlowEventEventArgs : EventArgs
	{
		/// <summary>
		/// The use case flow event.
		/// </summary>
		public UmlUseCaseFlowEvent FlowEvent
		{
			// The setter is private, so a handler sees the event and kind fixed at construction.
			get;
			private set;
		}

		/// <summary>
		/// The kind of action being done to the flow event.
		/// </summary>
		public FlowEventKind Kind
		{
			get;
			private set;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FlowEventEventArgs(UmlUseCaseFlowEvent flowEvent, FlowEventKind kind)
		{
			// No null check is made here, so a null flow event reaches handlers unchanged.
			this.FlowEvent = flowEvent;
			this.Kind = kind;
		}
	}
}
