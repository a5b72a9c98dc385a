/*
 * Holds the ribbon's tab headers, tabs and contextual tab groups as three replaceable lists.
 * Nothing here links the lists to each other; each setter simply swaps in the given list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonContent {
	private List<RibbonHeaderItem> tabHeaders = [];
	private List<RibbonTab> tabs = [];
	private List<RibbonContextTabGroup> tabGroups = [];

	/// <summary>
	/// Hidden keeps the designer from writing these lists into generated code, so they are filled
	/// only at run time.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public List<RibbonHeaderItem> TabHeaders { get => tabHeaders; set => tabHeaders = value; }

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public List<RibbonTab> Tabs { get => tabs; set => tabs = value; }

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public List<RibbonContextTabGroup> TabGroups { get => tabGroups; set => tabGroups = value; }
}
