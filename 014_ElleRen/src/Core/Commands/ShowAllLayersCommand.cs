/*
 * Makes every layer of a diagram visible, with undo. Execute saves each layer's visibility before
 * setting it, so Undo gives each layer back its own earlier state. Redo runs Execute again and
 * saves the states as they are at that time.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using Layout = ElleRen.Core.Commands.Layout;

namespace ElleRen.Core.Commands
{
	public class ShowAllLayersCommand : Command, Layout.ILayerCommand
	{
		public Diagram Diagram
		{
			get { return (Diagram)Parameter; }
		}

		private Dictionary<DiagramLayer, bool> savedVisibility = new Dictionary<DiagramLayer, bool>();

		public ShowAllLayersCommand(Diagram diagram)
			: base(diagram)
		{ }

		public override Command Execute()
		{
			// Cleared first so that running Execute again through Redo does not pass duplicate
			// layers to Dictionary.Add.
			savedVisibility.Clear();
			foreach (DiagramLayer layer in Diagram.Layers)
			{
				savedVisibility.Add(layer, layer.Visible);

				layer.Visible = true;
			}

			return this;
		}

		public override void Undo()
		{
			foreach (var item in savedVisibility)
			{
				item.Key.Visible = item.Value;
			}
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
