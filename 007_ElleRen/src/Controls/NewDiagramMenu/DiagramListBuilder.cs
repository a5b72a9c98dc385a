using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;
using ElleRen.Svg;
using MetaModel = ElleRen.Core.MetaModel.MetaModel;

namespace ElleRen.Controls.NewDiagramMenu;

/// <summary>
/// Builds the diagram types that a project can add as menu groups: one group for each family of
/// diagrams (the namespace their classes stand in), its items sorted by name, each with its icon.
/// </summary>
public class DiagramListBuilder {
	private readonly Project project;
	private readonly Dictionary<Type, DiagramMenuItem> itemsByType = new Dictionary<Type, DiagramMenuItem>();

	public DiagramListBuilder(Project project) {
		this.project = project;
	}

	public List<DiagramMenuGroup> Build() {
		itemsByType.Clear();
		var icons = DiagramTypes.Icons;
		var groups = new List<DiagramMenuGroup>();
		foreach (var family in MetaModel.Instance.DiagramTypes.Values
			         .Where(x => x.Type != null && !x.Type.IsAbstract)
			         .GroupBy(x => x.Type.Namespace?.Split('.').Last() ?? "")
			         .OrderBy(x => x.Key == "Other").ThenBy(x => x.Key)) {
			var group = new DiagramMenuGroup(family.Key, GetCaption(family.Key));
			foreach (var diagramType in family.OrderBy(x => x.Name)) {
				if (itemsByType.ContainsKey(diagramType.Type))
					continue;
				icons.TryGetValue(diagramType.Type, out AnyImage icon);
				var item = new DiagramMenuItem(diagramType.Name, diagramType.Type, icon ?? DiagramIcons.Diagram) { Group = group };
				group.AddItem(item);
				itemsByType[diagramType.Type] = item;
			}
			if (group.Items.Count > 0)
				groups.Add(group);
		}
		return groups;
	}

	/// <summary>The items of the diagram types the user added most often, the most used first.</summary>
	public List<DiagramMenuItem> GetFavoriteDiagrams(Project project, int count) {
		if (itemsByType.Count == 0)
			Build();
		return DiagramCounter.Instance.GetMostUsedDiagrams(count)
			.Where(x => x.MainType != null && itemsByType.ContainsKey(x.MainType))
			.Select(x => itemsByType[x.MainType])
			.Distinct()
			.Take(count)
			.ToList();
	}

	/// <summary>A family's caption from its namespace: "UmlDiagrams" gives "Uml".</summary>
	private static string GetCaption(string family) {
		return family.EndsWith("Diagrams", StringComparison.Ordinal) && family.Length > "Diagrams".Length
			? family.Substring(0, family.Length - "Diagrams".Length)
			: family;
	}
}
