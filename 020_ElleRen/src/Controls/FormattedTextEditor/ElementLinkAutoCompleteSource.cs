using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.FormattedTextEditor {
	/// <summary>
	/// An ElementLinkAutoCompleteSource is a complete source for automcompleteing element links.
	/// </summary>
	public class ElementLinkAutoCompleteSource : AutoCompleteDataSource {
		/// <summary>
		/// The project
		/// </summary>
		Project project;

		/// <summary>
		/// The limit
		/// </summary>
		int limit = 100;

		/// <summary>
		/// Creates a new ElementLinkAutoCompleteSource
		/// </summary>
		/// <param name="project"></param>
		public ElementLinkAutoCompleteSource(Project project) {
			this.project = project;
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns></returns>
		public override List<AutoCompleteItem> GetItems(string text) {
			// Only elements with a non-blank name containing the query, ignoring case, are
			// offered; the label is the described name and the detail is the meta-model type name.
			var elements = from x in project.FindModelElements(x => (!string.IsNullOrWhiteSpace((x as INamedItem).Name) && (x as INamedItem).Name.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1)) select new AutoCompleteItem(x.GetDescribedName(), MetaModel.Instance.GetElementType(x as IModelElement).Name) 
				{ Data = x };
			// The first 100 matches in search order are kept; ranking happens afterwards.
			List<AutoCompleteItem> items = elements.Take(limit).ToList();

			foreach (AutoCompleteItem item in items) {
				var x = item.Data as INamedItem;
				// Exact name 100, name prefix 90, other containment 80.
				if (x.Name.Equals(text, StringComparison.InvariantCultureIgnoreCase)) {
					item.Priority = 100;
				} else if (x.Name.StartsWith(text, StringComparison.InvariantCultureIgnoreCase)) {
					item.Priority = 90;
				} else {
					item.Priority = 80;
				}
			}

			return items;
		}
	}
}
