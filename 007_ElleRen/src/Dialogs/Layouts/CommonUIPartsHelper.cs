/*
 * Fills connector-style combo boxes with the seven LineStyle choices and preselects one of them.
 * Both overloads use a fresh list from GetConnectorTypes. The plain ComboBox version adds the
 * items and finds the selection by comparing each item's stored value. The ThemedComboBox version
 * hands both steps to that control's setters.
 */
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;

using ElleRen.Core.DiagramItems;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Layouts
{
	public static class CommonUIPartsHelper
	{
		public static void BindConnectorTypes(ComboBox connectorTypeComboBox, LineStyle lineStyle)
		{
			List<ObjectComboItem> connectorTypes = GetConnectorTypes();

			connectorTypeComboBox.Items.AddRange(connectorTypes.ToArray());
			// If no item holds the given style, FirstOrDefault yields null and IndexOf returns -1.
			// Setting SelectedIndex to -1 leaves nothing selected.
			connectorTypeComboBox.SelectedIndex = connectorTypes.IndexOf(connectorTypes.FirstOrDefault(x => (LineStyle)x.ObjectItem == lineStyle));
		}

		public static void BindConnectorTypes(ThemedComboBox connectorTypeComboBox, LineStyle lineStyle)
		{
			List<ObjectComboItem> connectorTypes = GetConnectorTypes();

			connectorTypeComboBox.SetItems(connectorTypes);
			connectorTypeComboBox.SetSelectedObjectItemValue(lineStyle);
		}

		/// <summary>
		/// A new list is built on each call, so no two combo boxes share item objects.
		/// </summary>
		private static List<ObjectComboItem> GetConnectorTypes()
		{
			List<ObjectComboItem> connectorTypes = new List<ObjectComboItem>();

			// The order of these items is the order shown in the drop-down. Each item's ObjectItem
			// holds the boxed LineStyle that is compared when selecting.
			connectorTypes.Add(new ObjectComboItem("Straight", LineStyle.Straight));
			connectorTypes.Add(new ObjectComboItem("Oblique", LineStyle.Oblique));
			connectorTypes.Add(new ObjectComboItem("Rectangular", LineStyle.Rectangular));
			connectorTypes.Add(new ObjectComboItem("RoundedRectangular", LineStyle.RoundedRectangular));
			connectorTypes.Add(new ObjectComboItem("Smooth", LineStyle.Smooth));
			connectorTypes.Add(new ObjectComboItem("Circle", LineStyle.Circle));
			connectorTypes.Add(new ObjectComboItem("Curve", LineStyle.Curve));
			return connectorTypes;
		}
	}
}
