using ElleRen.Core.DiagramItems.Ssadm;

namespace ElleRen.Core.Commands.EntityLifeHistory
{
	/// <summary>
	/// Puts an event below a connector's parent, after the connector's other sub-events; undo takes
	/// it away again.
	/// </summary>
	public class ConnectEventCommand : Command
	{
		private readonly ConcreteConnector connector;
		private readonly ConcreteEvent subEvent;

		public ConnectEventCommand(ConcreteConnector connector, ConcreteEvent subEvent)
			: base(connector)
		{
			this.connector = connector;
			this.subEvent = subEvent;
		}

		public override Command Execute()
		{
			Redo();
			return this;
		}

		public override void Undo()
		{
			connector.SubEvents.Remove(subEvent);
			connector.ModelElement.SubEvents.Remove(subEvent.ModelElement);
		}

		public override void Redo()
		{
			connector.SubEvents.Add(subEvent);
			connector.ModelElement.SubEvents.Add(subEvent.ModelElement);
		}
	}
}
