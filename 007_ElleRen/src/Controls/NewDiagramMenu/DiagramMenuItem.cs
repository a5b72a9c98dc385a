/*
 * Describes one entry in the new-diagram menu: its caption, its diagram type or template link, an
 * optional icon, search tags, visibility, the owning group and the rectangles where it was last
 * laid out. Most constructors build the DiagramType from a main type and an optional sub type
 * given as a Type or a string. ContainsTag supports filtering by text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;
using DiagramType = ElleRen.Core.Projecting.DiagramType;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Svg;

namespace ElleRen.Controls.NewDiagramMenu;

public class DiagramMenuItem {
	private DiagramMenuGroup group;
	private string name;
	private List<string> tags = new List<string>();
	private Rectangle bounds;
	private Rectangle captionBounds;
	private bool visible = true;
	private Rectangle iconBounds;
	private AnyImage icon;

	public DiagramType DiagramType { get; set; }
	public DiagramTemplateLink DiagramTemplateLink { get; set; }

	public DiagramMenuItem(string name, Type diagramType, Type diagramSubType) {
		this.name = name;
		DiagramType = new DiagramType(diagramType, diagramSubType);
	}

	public DiagramMenuItem(string name, Type diagramType) {
		this.name = name;
		DiagramType = new DiagramType(diagramType);
	}

	public DiagramMenuItem(string name, Type diagramType, AnyImage icon) : this(name, diagramType) {
		this.icon = icon;
	}

	public DiagramMenuItem(string name, Type diagramType, Type diagramSubType, AnyImage icon)
		: this(name, diagramType, diagramSubType) {
		this.icon = icon;
	}

	public DiagramMenuItem(string name, Type diagramType, string diagramSubType) {
		this.name = name;
		DiagramType = new DiagramType(diagramType, diagramSubType);
	}

	public DiagramMenuItem(string name, Type diagramType, string diagramSubType, AnyImage icon)
		: this(name, diagramType, diagramSubType) {
		this.icon = icon;
	}

	/// <summary>
	/// Template items take their main type from the link and pass an empty string as the sub type,
	/// and they keep the link for later use.
	/// </summary>
	public DiagramMenuItem(string name, DiagramTemplateLink diagramTemplateLink, AnyImage icon) {
		this.name = name;
		DiagramType = new DiagramType(diagramTemplateLink.DiagramType, "");
		DiagramTemplateLink = diagramTemplateLink;
		Icon = icon;
	}

	/// <summary>
	/// Copies the bounds, name, icon, DiagramType and template link. Group, tags, caption and icon
	/// bounds and visibility are not copied, so a copy starts visible with an empty tag list unless
	/// the caller sets Tags.
	/// </summary>
	public DiagramMenuItem(DiagramMenuItem diagramMenuItem) {
		bounds = diagramMenuItem.bounds;
		DiagramType = diagramMenuItem.DiagramType;
		icon = diagramMenuItem.icon;
		name = diagramMenuItem.name;
		DiagramTemplateLink = diagramMenuItem.DiagramTemplateLink;
	}

	public DiagramMenuGroup Group {
		get => group;
		set => group = value;
	}

	public string Name {
		get => name;
		set => name = value;
	}

	public List<string> Tags {
		get => tags;
		set => tags = value;
	}

	public Rectangle Bounds {
		get => bounds;
		set => bounds = value;
	}

	public Rectangle CaptionBounds {
		get => captionBounds;
		set => captionBounds = value;
	}

	public Rectangle IconBounds {
		get => iconBounds;
		set => iconBounds = value;
	}

	public AnyImage Icon {
		get => icon;
		set => icon = value;
	}

	public bool Visible {
		get => visible;
		set => visible = value;
	}

	/// <summary>
	/// Matches case-insensitively by substring after trimming both sides. For example, "  Flow "
	/// matches the tag "Workflow". An empty search text matches as soon as there is at least one
	/// tag, and a null text throws.
	/// </summary>
	public bool ContainsTag(string text) {
		var searchText = text.Trim().ToLower();
		foreach (var tag in tags) {
			if (tag.ToLower().Trim().Contains(searchText)) return true;
		}

		return false;
	}
}
