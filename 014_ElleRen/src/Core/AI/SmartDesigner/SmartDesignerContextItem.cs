/*
 * Holds one element of Smart Designer context, set only at init: id, name and type, an optional
 * detail and owner id, and related ids, which default to empty.
 */
using System;
using GarreTix.Common;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.AI.SmartDesigner;

public sealed class SmartDesignerContextItem {
	public string Id { get; init; }
	public string Name { get; init; }
	public string Type { get; init; }
	public string? Detail { get; init; }
	public string? OwnerId { get; init; }
	public string[] RelatedIds { get; init; } = Array.Empty<string>();
}
