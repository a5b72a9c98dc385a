/*
 * Grows a character-limited set of context details, describes one proposed property change, and
 * records which project items a proposal may edit. SmartDesignerContextBudget.Add checks requested
 * ids against what the SmartDesignerContext allows. It can append prompt-ranked neighbours, stores
 * details until the limit is reached and returns a JSON summary. SmartDesignerEditScope snapshots
 * each element, field and possibly diagram when it is built. EnsureCurrent compares those
 * snapshots with the live project before changes are applied, and throws if anything moved,
 * vanished or locked.
 */
namespace ElleRen.Core.AI.SmartDesigner;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Deterministic, size-limited growth of the context details.</summary>
public sealed class SmartDesignerContextBudget
{
    private readonly Dictionary<string, string> details = new(StringComparer.Ordinal);
    private readonly SmartDesignerContext context;
    private readonly int limit;
    /// <summary>
    /// Each accepted detail costs its length plus one character.
    /// </summary>
    public int UsedCharacters { get; private set; }
    public int ItemCount => this.details.Count;
    /// <summary>
    /// Once set, this stays true and is reported by every later Add call.
    /// </summary>
    public bool WasLimited { get; private set; }
    public string Details => "[" + string.Join(",", this.details.Values) + "]";

    /// <summary>
    /// Limits below 1000 are raised, so a limit of 200 becomes 1000.
    /// </summary>
    public SmartDesignerContextBudget(SmartDesignerContext context, int limit) =>
        (this.context, this.limit) = (context, Math.Max(1000, limit));

    public string Add(IEnumerable<string> ids, bool expandNeighbours, string prompt, bool automatic)
    {
        // In automatic mode every context item is allowed; otherwise only attached ids and their
        // related ids.
        HashSet<string> allowed = automatic ? this.context.Items.Keys.ToHashSet()
            : [.. this.context.AttachedIds, .. this.context.AttachedIds.SelectMany(x => this.context.Items[x].RelatedIds)];
        // ToArray snapshots the owned items before the set grows, so only items owned directly by
        // already allowed ids are added.
        if (!automatic)
            allowed.UnionWith(this.context.Items.Values.Where(x => x.OwnerId != null && allowed.Contains(x.OwnerId!)).Select(x => x.Id).ToArray());
        // Maps each id to its position in the prompt ranking; a lower number means more relevant.
        Dictionary<string, int> ranked = this.context.Rank(prompt, false).Select((id, rank) => (id, rank)).ToDictionary(x => x.id, x => x.rank);
        // Taking 33 detects overflow without reading every id: 40 distinct ids yield 33, set the
        // flag, and only the first 32 are used.
        string[] requested = ids.Where(x => x != null).Distinct().Take(33).ToArray();
        if (requested.Length > 32)
            WasLimited = true;
        string[] take = requested.Take(32).ToArray();
        IEnumerable<string> order = take;
        // Neighbours are related ids of requested items known to the context, ordered by rank with
        // unranked ids last, capped at 48 and placed after the requested ids.
        if (expandNeighbours)
            order = order.Concat(take.Where(this.context.Items.ContainsKey).SelectMany(x => this.context.Items[x].RelatedIds)
            .Distinct().OrderBy(x => ranked.GetValueOrDefault(x, int.MaxValue)).Take(48));
        List<string> accepted = new(), ignored = new();
        // Distinct makes a neighbour that repeats a requested id count once; ids already stored
        // are neither accepted nor ignored.
        foreach (string id in order.Distinct())
            if (!allowed.Contains(id) || !this.context.Items.TryGetValue(id, out SmartDesignerContextItem? item))
                ignored.Add(id);
            else if (!this.details.ContainsKey(id))
            {
                // With limit 1000 and 990 used, a 10-character detail needs 1001 and is refused;
                // the loop continues, so a smaller later item can still fit.
                if (this.UsedCharacters + item.Detail.Length + 1 > this.limit) WasLimited = true; else
                {
                    this.details.Add(id, item.Detail);
                    this.UsedCharacters += item.Detail.Length + 1; accepted.Add(id);
                }
            }

        return SmartDesignerJson.Serialize(new { accepted, ignored, limited = this.WasLimited });
    }
}

/// <summary>One proposed property change of a project item.</summary>
public sealed class SmartDesignerChange
{
    public required ElleRen.Core.Projecting.IIdentifiableProjectItem Item { get; init; }
    public ElleRen.Core.Projecting.IModelElement? Owner { get; init; }
    public required string Property { get; init; }
    public required string? Before { get; init; }
    public required string? After { get; init; }
    /// <summary>
    /// Field "Id" owned by element "Customer" yields "Customer.Id"; an item that is its own owner,
    /// or has none, shows just its name.
    /// </summary>
    public string Caption => this.Owner == null || this.Item == this.Owner ? this.Item.Name : this.Owner.Name + "." + this.Item.Name;
}

/// <summary>Project items that a proposal may edit, with their state captured when the scope was created.</summary>
public sealed class SmartDesignerEditScope
{
    /// <summary>
    /// Keys carry a kind prefix: "e:" for elements, "d:" for the diagram, and
    /// SmartDesignerContext.FieldId for fields.
    /// </summary>
    internal Dictionary<string, Target> Targets { get; }
    private readonly string? diagramState;
    public ElleRen.Core.Projecting.Project Project { get; }
    public ElleRen.Core.Projecting.Diagram? Diagram { get; }
    /// <summary>
    /// Keys starting with "f:" are left out of this list.
    /// </summary>
    public string[] EditableIds => this.Targets.Keys.Where(x => !x.StartsWith("f:", StringComparison.Ordinal)).ToArray();

    public SmartDesignerEditScope(ElleRen.Core.Projecting.Project project, ElleRen.Core.Projecting.Diagram? diagram,
        IEnumerable<ElleRen.Core.Projecting.IModelElement> selection,
        IEnumerable<ElleRen.Core.Projecting.IModelElement>? attachments = null,
        IEnumerable<ElleRen.Core.Projecting.Diagram>? attachedDiagrams = null)
    {
        this.Targets = new(StringComparer.Ordinal);
        Project = project ?? throw new ArgumentNullException(nameof(project));
        // A diagram from another project is dropped, which also means additions can never pass
        // EnsureCurrent.
        Diagram = ReferenceEquals(diagram?.Project, project) ? diagram : null;
        this.diagramState = Diagram == null ? null : DiagramState(Diagram);
        ElleRen.Core.Projecting.IModelElement[] selected = (selection ?? Array.Empty<ElleRen.Core.Projecting.IModelElement>())
            .Where(x => ReferenceEquals(x.Project, project)).Distinct().ToArray();
        // With no selection in this project, every element shown on the diagram becomes a root.
        IEnumerable<ElleRen.Core.Projecting.IModelElement> roots = selected.Length == 0
            ? Diagram?.AllElements.Select(x => x.ModelElement) ?? Array.Empty<ElleRen.Core.Projecting.IModelElement>() : selected;
        // Attachments and elements of attached diagrams join the roots; nulls, other projects'
        // elements and duplicates are filtered.
        foreach (ElleRen.Core.Projecting.IModelElement element in roots.Concat(attachments ?? [])
            .Concat((attachedDiagrams ?? []).Where(x => ReferenceEquals(x.Project, project)).SelectMany(x => x.AllElements.Select(e => e.ModelElement))).Where(x => x != null && ReferenceEquals(x!.Project, project)).Distinct()!)
        {
            this.Add("e:" + element.Uid, element, element);
            foreach (ElleRen.Core.DiagramItems.INamedField field in element.GetAllNamedFields())
                this.Add(SmartDesignerContext.FieldId(element, field), field, element);
        }
        // The diagram itself becomes a target only when nothing was selected.
        if (selected.Length == 0 && this.Diagram != null) this.Add("d:" + this.Diagram.Uid, this.Diagram, null);
    }
    private void Add(string id, ElleRen.Core.Projecting.IIdentifiableProjectItem item, ElleRen.Core.Projecting.IModelElement? owner)
        => this.Targets.TryAdd(id, new(item, owner, State(item, owner)));
    /// <summary>
    /// Every id must be a key of Targets, or the indexer throws; additions also require the diagram
    /// to be unchanged.
    /// </summary>
    internal void EnsureCurrent(IEnumerable<string> ids, bool additions)
    {
        if (Project.IsReadOnlyFile) throw new InvalidOperationException("The project is read-only.");
        foreach (string id in ids.Distinct())
        {
            Target t = this.Targets[id];
            // The owner must be unlocked and still be the exact instance the project returns for
            // its Uid.
            if (t.Owner != null && (t.Owner.Base.IsLocked || !ReferenceEquals(Project.FindModelElementInAllRepositories(t.Owner.Uid), t.Owner))) throw new InvalidOperationException("A proposed target changed, was removed or is locked. Generate the changes again: " + t.Item.Name);
            if (t.Item is ElleRen.Core.Projecting.Diagram d && (d.IsLocked() || !Project.GetAllDiagrams().Contains(d))) throw new InvalidOperationException("A proposed target changed, was removed or is locked. Generate the changes again: " + t.Item.Name);
            if (t.Item is ElleRen.Core.DiagramItems.INamedField f && (t.Owner == null || !t.Owner.GetAllNamedFields().Contains(f))) throw new InvalidOperationException("A proposed target changed, was removed or is locked. Generate the changes again: " + t.Item.Name);
            // Renaming the item, retyping it, or changing any of the owner's fields alters the
            // snapshot and rejects the target.
            if (t.Original != State(t.Item, t.Owner)) throw new InvalidOperationException("A proposed target changed, was removed or is locked. Generate the changes again: " + t.Item.Name);
        }
        // Adding items needs the diagram present, unlocked, still in the project and with the same
        // element layout as when the scope was built.
        if (additions && (this.Diagram == null || this.Diagram.IsLocked() || !Project.GetAllDiagrams().Contains(this.Diagram) || this.diagramState != DiagramState(this.Diagram)))
            throw new InvalidOperationException("The target diagram changed or is locked. Generate the changes again.");
    }
    private static string State(ElleRen.Core.Projecting.IIdentifiableProjectItem item, ElleRen.Core.Projecting.IModelElement? owner)
        => SmartDesignerJson.Serialize(new { item.Name, Type = (item as ElleRen.Core.DiagramItems.ITypedField)?.Type?.Name,
            Fields = owner?.GetAllNamedFields().Select(x => new { ((ElleRen.Core.Projecting.Fields.IElementField)x).Uid, x.Name, Type = (x as ElleRen.Core.DiagramItems.ITypedField)?.Type?.Name }) });
    /// <summary>
    /// Records each diagram element's Uid, model element and bounds, so moving or resizing any
    /// shape counts as a change.
    /// </summary>
    private static string DiagramState(ElleRen.Core.Projecting.Diagram diagram)
        => SmartDesignerJson.Serialize(diagram.AllElements.Select(x => new { x.Uid, Element = x.ModelElement?.Uid,
            x.Bounds }));
    /// <summary>
    /// Original holds the State string taken at construction.
    /// </summary>
    internal sealed record Target(ElleRen.Core.Projecting.IIdentifiableProjectItem Item,
        ElleRen.Core.Projecting.IModelElement? Owner, string Original);
}
