/*
 * Turns a model's JSON reply into a checked diagram plan. ParseObject reduces the raw text to a
 * single JObject: it strips an optional markdown fence and rejects trailing content and duplicate
 * keys. ReadPlan binds that object to a SmartDesignerPlan using the same camelCase settings,
 * without checking it. Validate then tests the plan against a SmartDesignerPalette and returns
 * error messages, or an empty list when none apply. The request and result types carry the inputs,
 * context limits and outcome counters that surround this step.
 */
namespace ElleRen.Core.AI.SmartDesigner;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using ElleRen.Core.MetaModel;

public static class SmartDesignerJson
{
    /// <summary>
    /// CamelCase names map JSON keys such as "diagramType" or "targetId" onto the PascalCase
    /// properties. TypeNameHandling.None means a "$type" key cannot choose the type that gets
    /// created. Serialize and ReadPlan share this instance, so both directions use the same naming.
    /// </summary>
    private static readonly JsonSerializerSettings Settings = new()
    {
        ContractResolver = new CamelCasePropertyNamesContractResolver(),
        MaxDepth = 32,
        TypeNameHandling = TypeNameHandling.None
    };

    public static string Serialize(object value) => JsonConvert.SerializeObject(value, Settings);

    public static JObject ParseObject(string text)
    {
        // The check runs before trimming, so text of only whitespace is rejected here rather than
        // producing an empty parse.
        if (string.IsNullOrWhiteSpace(text) || text.Length > 200000)
            throw new InvalidOperationException("The model returned an empty or oversized response.");
        text = text.Trim();
        // A model may wrap the body in a markdown fence.
        if (text.StartsWith("```", StringComparison.Ordinal))
        {
            // For "```json\n{...}\n```", start is the first newline and end is the last fence. The
            // slice keeps only "{...}", and the fence's language tag is dropped.
            int start = text.IndexOf('\n');
            int end = text.LastIndexOf("```", StringComparison.Ordinal);
            if (start < 0 || end <= start)
                throw new InvalidOperationException("Incomplete JSON response.");
            text = text[(start + 1)..end].Trim();
        }
        using var reader = new JsonTextReader(new StringReader(text)) { MaxDepth = 32, DateParseHandling = DateParseHandling.None };
        // A repeated key such as two "mode" properties raises an error instead of letting the last
        // value win silently.
        JObject result = JObject.Load(reader, new JsonLoadSettings { DuplicatePropertyNameHandling = DuplicatePropertyNameHandling.Error });
        // Load stops after the first complete object. A further successful Read means more tokens
        // follow, as in "{}{}", and the reply is rejected.
        if (reader.Read()) throw new InvalidOperationException("Unexpected content after the JSON response.");
        return result;
    }

    public static SmartDesignerPlan ReadPlan(JObject value)
    {
        var serializer = JsonSerializer.Create(Settings);
        var plan = value.ToObject<SmartDesignerPlan>(serializer);
        return plan!;
    }

    /// <summary>
    /// The checks run in two passes. The first covers mode, type, name and list sizes, and returns
    /// early on any error, so the later loops can assume Nodes, Edges and Updates are not null.
    /// </summary>
    public static IReadOnlyList<string> Validate(SmartDesignerPlan plan, SmartDesignerPalette palette)
    {
        var errors = new List<string>();
        if (plan == null) return ["A diagram plan is required."];
        if (plan.Mode is not ("create" or "edit")) errors.Add("Use mode=create or mode=edit.");
        if (plan.DiagramType != palette.DiagramType)
            errors.Add($"Use the selected diagramType: {palette.DiagramType}");
        if (!plan.IsEdit && (string.IsNullOrWhiteSpace(plan.Name) || plan.Name!.Length > 200))
            errors.Add("A diagram name of 1-200 characters is required.");
        // Edit plans may add no nodes, but create plans need at least one. Both are capped at 160.
        if (plan.Nodes is null || (!plan.IsEdit && plan.Nodes.Count == 0) || plan.Nodes.Count > 160)
            errors.Add("Use at most 160 nodes; a new diagram needs at least one node.");
        if (plan.Edges is null || plan.Edges.Count > 320) errors.Add("Use at most 320 edges.");
        // Updates must be a list even in create mode, where it has to be empty.
        if (plan.Updates is null || plan.Updates.Count > 480 || (!plan.IsEdit && plan.Updates.Count > 0))
            errors.Add("Updates are allowed only in edit mode (at most 480).");
        if (plan.IsEdit && plan.Updates?.Count == 0 && plan.Nodes?.Count == 0 && plan.Edges?.Count == 0)
            errors.Add("An edit plan must contain changes.");
        if (plan.Updates is not null)
        {
            var targets = new HashSet<string>(StringComparer.Ordinal);
            foreach (var update in plan.Updates)
            {
                // A repeated or empty targetId adds the same message once per bad entry and skips
                // that entry's other checks.
                if (update == null || string.IsNullOrEmpty(update.TargetId) || !targets.Add(update.TargetId))
                {
                    errors.Add("Updates need unique existing targetIds.");
                    continue;
                }
                if (update.Name is null && update.DataType is null && update.FieldsToAdd?.Count == 0)
                    errors.Add("An update must change a name, dataType or add fields.");
                if (update.Name?.Length > 1000 || update.DataType?.Length > 250 ||
                    (update.DataType is not null && string.IsNullOrWhiteSpace(update.DataType)))
                    errors.Add("Invalid update name or dataType.");
                // Each kind is first tested against this fixed list; the palette's own kinds are
                // only checked later, for nodes.
                if (update.FieldsToAdd is null || update.FieldsToAdd.Count > 40 || update.FieldsToAdd.Any(x =>
                        x == null || !new[] { "attribute", "operation", "enum", "column", "rule", "slot" }.Contains(x.Kind) ||
                        string.IsNullOrWhiteSpace(x.Text) || x.Text.Length > 1000))
                    errors.Add("Invalid fieldsToAdd.");
            }
        }
        if (errors.Count > 0) return errors;

        var nodes = new Dictionary<string, SmartDesignerNode>(StringComparer.Ordinal);
        foreach (var node in plan.Nodes)
        {
            // The "e:" prefix is reserved for references to existing model elements. A new node id
            // may not use it, so it can't be confused with such a reference.
            if (node == null || string.IsNullOrWhiteSpace(node.Id) || node.Id.Length > 100
                || node.Id.StartsWith("e:", StringComparison.Ordinal) || !nodes.TryAdd(node.Id, node))
                errors.Add("Each node must have a unique nonempty id of at most 100 characters.");
            else
            {
                if (node.Type is null || !palette.Elements.TryGetValue(node.Type, out var spec) ||
                    !SmartDesignerPalette.SupportsNode(spec)) errors.Add($"Unsupported node type for {node.Id}: {node.Type}");
                if (node.Name is null || node.Name.Length > 1000)
                    errors.Add($"Use a name of at most 1000 characters for {node.Id}");
                if (!ValidStereotypes(node.Stereotypes)) errors.Add($"Invalid stereotypes for {node.Id}");
                // A field must pass the fixed kind list before the palette-specific FieldKinds
                // check runs. This way a bad field gets one message, not two.
                if (node.Fields == null || node.Fields.Count > 40 || node.Fields.Any(x => x == null ||
                    !new[] { "attribute", "operation", "enum", "column", "rule", "slot" }.Contains(x.Kind)
                    || string.IsNullOrWhiteSpace(x.Text) || x.Text.Length > 1000))
                    errors.Add($"Invalid fields for {node.Id}");
                else if (node.Type is not null && palette.Elements.TryGetValue(node.Type, out var nodeSpec)
                    && node.Fields.Any(x => !SmartDesignerPalette.FieldKinds(nodeSpec).Contains(x.Kind)))
                    errors.Add($"Unsupported field kind for {node.Id}. Allowed: " +
                        string.Join(",", SmartDesignerPalette.FieldKinds(nodeSpec)));
                // Bounds are [x,y,width,height]. For example, [0,0,5,20] fails because the width
                // is below 10, and any value beyond ±100000 fails as well.
                if (node.Bounds is not null && (node.Bounds.Length != 4 ||
                    node.Bounds.Any(x => float.IsNaN(x) || float.IsInfinity(x) || Math.Abs(x) > 100000) ||
                    node.Bounds[2] < 10 || node.Bounds[3] < 10 ||
                    node.Bounds[2] > 10000 || node.Bounds[3] > 10000))
                    errors.Add($"Invalid bounds [x,y,width,height] for {node.Id}");
            }
        }
        // This loop only sees nodes that were accepted into the dictionary, so it never meets
        // rejected or duplicate ids.
        foreach (var node in nodes.Values.Where(x => !string.IsNullOrEmpty(x.Parent)))
        {
            // In edit mode a node may be placed into an existing model element.
            if (plan.IsEdit && node.Parent!.StartsWith("e:", StringComparison.Ordinal)) continue;
            // The parent must be another new node whose palette entry can be a container. A
            // self-reference or an unknown id is reported here.
            if (!nodes.TryGetValue(node.Parent!, out SmartDesignerNode? parent) || parent.Id == node.Id ||
                parent.Type is null || !palette.Elements.TryGetValue(parent.Type, out var parentSpec) || !parentSpec.CanBeContainer)
                errors.Add($"Invalid container for {node.Id}");
            // The walk climbs parent links from the node. It stops once a parent lies outside the
            // new nodes, such as an "e:" reference, and reports a cycle the first time an id
            // repeats. For example, A→B→A gives an error for both A and B.
            var seen = new HashSet<string> { node.Id };
            var cursor = node;
            while (!string.IsNullOrEmpty(cursor.Parent) && nodes.TryGetValue(cursor.Parent, out cursor!))
                if (!seen.Add(cursor.Id)) { errors.Add($"Container cycle for {node.Id}"); break; }
        }
        // An endpoint is either a new node id or, only in edit mode, an "e:" reference to an
        // existing element.
        bool ValidEnd(string? id) => id != null && (nodes.ContainsKey(id) || (plan.IsEdit && id.StartsWith("e:", StringComparison.Ordinal)));
        foreach (var edge in plan.Edges)
        {
            if (edge == null || edge.Type is null || !palette.Elements.TryGetValue(edge.Type, out var spec) ||
                !SmartDesignerPalette.SupportsRelationship(spec))
                errors.Add("An edge uses an unsupported relationship type.");
            if (edge == null || !ValidEnd(edge.From) || !ValidEnd(edge.To))
                errors.Add("All edge endpoints must refer to existing node ids.");
            if (edge != null && ((edge.Name?.Length ?? 0) > 1000 ||
                (edge.FromMultiplicity?.Length ?? 0) > 40 || (edge.ToMultiplicity?.Length ?? 0) > 40))
                errors.Add("An edge caption or multiplicity is too long.");
            if (edge != null && !ValidStereotypes(edge.Stereotypes))
                errors.Add("Invalid relationship stereotypes.");
            // With a null edge, the null-conditional yields null, which passes here; the null edge
            // has already been reported above.
            if (edge?.AssociationKind is not (null or "association" or "aggregation" or "composition"))
                errors.Add("Invalid associationKind.");
            if (edge?.MessageKind is not (null or "call" or "reply" or "send" or "create" or "delete" or "terminate"))
                errors.Add("Invalid messageKind.");
            // These checks confirm that the edge's own palette type supports the kind. A
            // composition on a non-association edge is rejected even though the kind value itself
            // is legal.
            if (edge?.Type is not null && palette.Elements.TryGetValue(edge.Type, out var edgeSpec))
            {
                if (edge.AssociationKind is not null && !typeof(UmlAssociation).IsAssignableFrom(edgeSpec.Type))
                    errors.Add("associationKind applies only to UML associations.");
                if (edge.MessageKind is not null && !typeof(UmlSequenceAction).IsAssignableFrom(edgeSpec.Type))
                    errors.Add("messageKind applies only to UML sequence messages.");
            }
        }
        // Only the first 20 messages from the second pass are returned, which keeps the feedback
        // short for plans with many bad entries.
        return errors.Take(20).ToArray();
    }

    /// <summary>
    /// A null list is invalid, so the plan must always send an array, which may be empty. It may
    /// hold at most 20 entries, each nonblank and at most 100 characters.
    /// </summary>
    private static bool ValidStereotypes(List<string>? values) => values is { Count: <= 20 } && values.All(x =>
        !string.IsNullOrWhiteSpace(x) && x.Length <= 100);
}

/// <summary>
/// Carries a prompt, a target palette and its optional edit counterpart, along with context limits
/// and optional extra plan validators.
/// </summary>
public sealed class SmartDesignerRequest
{
    public string? Prompt { get; init; }
    public SmartDesignerPalette? Palette { get; init; }
        /// <summary>
        /// The empty default means no ids are listed unless the caller sets them.
        /// </summary>
        public string[] EditableIds { get; init; } = [];
        public bool AutomaticContext { get; init; } = true;
        public int MaxContextCharacters { get; init; } = 48000;
        public int MaxContextRounds { get; init; } = 3;
    public IReadOnlyList<DiagramType>? AvailableDiagramTypes { get; init; }
    public SmartDesignerContext? Context { get; init; }
    public SmartDesignerPalette? EditPalette { get; init; }
    /// <summary>
    /// Both delegates return error messages, in the same shape as Validate; the second one also
    /// receives a palette.
    /// </summary>
    public Func<SmartDesignerPlan, IReadOnlyList<string>>? ValidateNativePlan { get; init; }
    public Func<SmartDesignerPlan, SmartDesignerPalette, IReadOnlyList<string>>? ValidateNativePlanWithPalette { get; init; }
}

/// <summary>
/// Plan and Palette start as null! placeholders, so whoever builds a result must set them. The
/// remaining members are counters and flags that describe how the result was obtained.
/// </summary>
public sealed class SmartDesignerResult
{
    public SmartDesignerPlan Plan { get; init; } = null!;
    public SmartDesignerPalette Palette { get; init; } = null!;
    public int ContextItems { get; init; }
    public int ContextCharacters { get; init; }
    public int Requests { get; init; }
    public bool ContextLimited { get; init; }
    public bool UsedFallback { get; init; }
}
