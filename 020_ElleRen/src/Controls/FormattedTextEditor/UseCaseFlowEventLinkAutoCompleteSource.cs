using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Controls.FormattedTextEditor {
	/// <summary>
	/// A UseCaseFlowEventLinkAutoCompleteSource is a complete source for autocompleting links to use case flow events.
	/// </summary>
	public class UseCaseFlowEventLinkAutoCompleteSource : AutoCompleteDataSource {
		/// <summary>
		/// The use case
		/// </summary>
		UmlUseCase useCase;

		/// <summary>
		/// The limit
		/// </summary>
		int limit = 100;

		/// <summary>
		/// Creates a new UseCaseFlowEventLinkAutoCompleteSource
		/// </summary>
		/// <param name="useCase"></param>
		public UseCaseFlowEventLinkAutoCompleteSource(UmlUseCase useCase) {
			this.useCase = useCase;
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns></returns>
		public override List<AutoCompleteItem> GetItems(string text) {
			List<AutoCompleteItem> items = new List<AutoCompleteItem>();
			items.AddRange(EvaluateFlowEvents(useCase.FlowEvents, text));
			return items;
		}

		/// <summary>
		/// Evaluates the flow events.
		/// </summary>
		/// <param name="flowEvents">The flow events.</param>
		/// <param name="text">The text.</param>
		/// <returns></returns>
		private IEnumerable<AutoCompleteItem> EvaluateFlowEvents(IEnumerable<UmlUseCaseFlowEvent> flowEvents, string text) {
			List<AutoCompleteItem> items = new List<AutoCompleteItem>();
			// A flow event matches when its non-empty description text or its non-blank CustomID
			// contains the query, ignoring case.
			var flowEventsResults = from x in flowEvents where ((x.Description.Length > 0 && x.Description.Text.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1) || (!string.IsNullOrWhiteSpace(x.CustomID) && x.CustomID.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1)) select x;
			// Only the first 100 matches at this level are kept, and ranking happens after that
			// cut.
			foreach (UmlUseCaseFlowEvent flowEvent in flowEventsResults.Take(limit)) {
				// The label and the ranking below both use this shortened description.
				string description = flowEvent.Description.Substring(0, 100).Text;
				AutoCompleteItem autoCompleteItem = new AutoCompleteItem(flowEvent.CustomID + " " + description, "Use Case Flow Event") { Data = flowEvent };
				// Ranking: exact CustomID 100, exact description 90, description prefix 80, any
				// other containment 70.
				if (flowEvent.CustomID != null && flowEvent.CustomID.Equals(text, StringComparison.InvariantCultureIgnoreCase)) {
					autoCompleteItem.Priority = 100;
				} else if (description.Equals(text, StringComparison.InvariantCultureIgnoreCase)) {
					autoCompleteItem.Priority = 90;
				} else if (description.StartsWith(text, StringComparison.InvariantCultureIgnoreCase)) {
					autoCompleteItem.Priority = 80;
				} else {
					autoCompleteItem.Priority = 70;
				}
				items.Add(autoCompleteItem);
			}
			// Sub-events are searched recursively after the current level, each level with its own
			// limit, so the total can exceed 100.
			foreach (UmlUseCaseFlowEvent flowEvent in flowEvents) {
				items.AddRange(EvaluateFlowEvents(flowEvent.SubEvents, text));
			}
			return items;
		}
	}
}
