/*
 * Groups context tabs under one caption and colour and registers them with the owning ribbon bar.
 * A visibility flag raises an event only when its value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonContextTabGroup {
	private readonly List<RibbonTab> tabs = [];
	private Color contextColor = Color.Transparent;

	public RibbonBar Owner { get => owner; set => owner = value; }
	public string Name { get; set; }
	public string LocalizationName { get; set; }
	public string Caption { get; set; }
	public Color ContextColor { get => contextColor; set => contextColor = value; }

	/// <summary>
	/// Callers get a read-only view, so tabs can be added only through AddTab.
	/// </summary>
	public IList<RibbonTab> Tabs => tabs.AsReadOnly();

	public Rectangle Bounds { get => bounds; set => bounds = value; }

	public bool Visible {
		get => visible;
		set {
			// Setting the same value again raises no VisibilityChanged event.
			if(visible != value) {
				visible = value;
				OnVisibilityChanged(EventArgs.Empty);
			}
		}
	}

	public event EventHandler VisibilityChanged;
	protected void OnVisibilityChanged(EventArgs e) {
		if(VisibilityChanged != null) {
			VisibilityChanged(this, e);
		}
	}

	public RibbonContextTabGroup() {

	}

	public RibbonContextTabGroup(string name, string localizationName) {
		Name = name;
		LocalizationName = localizationName;
		Caption = localizationName;
	}

	public RibbonContextTabGroup(string name, string localizationName, Color contextColor) : this(name, localizationName) {
		this.contextColor = contextColor;
	}

	/// <summary>
	/// Owner must be set before this is called, or owner.AddTab throws NullReferenceException after
	/// the tab has already been marked as a context tab and added to this group's list.
	/// </summary>
	public void AddTab(RibbonTab tab) {
		tab.Type = RibbonTabType.Context;
		tab.ContextGroup = this;
		tabs.Add(tab);
		owner.AddTab(tab);
	}

	private RibbonBar owner;
	private Rectangle bounds;
	private bool visible;
}
