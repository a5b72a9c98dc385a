/*
 * Turns an AI-produced edit plan into one undoable command against the open project, fetches model
 * text from an OpenAI-style chat completions endpoint, and defines the JSON shapes of plans and
 * palettes. The edit builder checks the plan against the palette and the current edit scope, then
 * builds a list of sub-commands and a matching list of change records. The edit command re-checks
 * the scope with the same target ids and addition flag before running the sub-commands in order,
 * and undoes the ones already run if any throws. The palette lists the concrete element types a
 * diagram type allows, and can describe them as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GarreTix.Common;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.MetaModel;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.Settings;

namespace ElleRen.Core.AI.SmartDesigner;

public static class SmartDesignerEditBuilder
{
    /// <summary>
    /// Every check runs before any sub-command is built, so a rejected plan changes nothing.
    /// Sub-commands are only created here and run later by the returned command. Each one gets a
    /// change record with before and after text: one per rename or type change, one per added
    /// field, and one per created element or relationship.
    /// </summary>
    public static SmartDesignerEditCommand Prepare(SmartDesignerEditScope scope,
        SmartDesignerPlan plan, SmartDesignerPalette palette, GridSettings grid = null)
    {
        if (!plan.IsEdit) throw new InvalidOperationException("An edit plan is required.");
        // Diagram ids have the form "d:" followed by the diagram Uid. An id is optional for
        // update-only plans, but if one is given it must match the scope's diagram.
        if (plan.TargetDiagramId != null &&
            plan.TargetDiagramId != (scope.Diagram is null ? null : "d:" + scope.Diagram.Uid))
            throw new InvalidOperationException("Use the current target diagram id.");
        var errors = SmartDesignerJson.Validate(plan, palette);
        if (errors.Count > 0) throw new InvalidOperationException(string.Join("\n", errors));

        var commands = new List<Command>();
        var changes = new List<SmartDesignerChange>();
        foreach (var update in plan.Updates)
        {
            // Only items in the scope's target map can be edited. An unknown id stops the whole
            // plan, not just that update.
            if (!scope.Targets.TryGetValue(update.TargetId, out var target))
                throw new InvalidOperationException("The target is outside the current selection/edit scope: " + update.TargetId);
            // A rename to the same name is skipped, so it adds no command and no change record.
            if (update.Name is not null && update.Name != target.Item.Name)
            {
                commands.Add(new RenameProjectItemCommand(target.Item, update.Name));
                changes.Add(new SmartDesignerChange { Item = target.Item, Owner = target.Owner, Property = "Name", Before = target.Item.Name, After = update.Name });
            }
            if (update.DataType is not null)
            {
                var field = target.Item as ITypedField;
                if (field is null) throw new InvalidOperationException("dataType applies only to typed fields.");
                // The old type is captured now so undo can restore it. A field with no type counts
                // as "" in the change record.
                UmlType before = field.Type;
                if (before?.Name != update.DataType)
                {
                    // The type is looked up by name when the action runs, not when the plan is
                    // prepared.
                    commands.Add(new EditAction(() => field.Type = scope.Project.TypeManager
                        .GetTypeByName(update.DataType), () => field.Type = before));
                    changes.Add(new SmartDesignerChange { Item = target.Item, Owner = target.Owner, Property = "DataType", Before = before?.Name ?? "", After = update.DataType });
                }
            }
            if (update.FieldsToAdd.Count > 0)
            {
                if (target.Item is not ModelElement element)
                    throw new InvalidOperationException("Fields can be added only to model elements.");
                var type = MetaModel.MetaModel.Instance.GetElementType(element.GetType());
                if (update.FieldsToAdd.Any(x => !SmartDesignerPalette.FieldKinds(type).Contains(x.Kind)))
                    throw new InvalidOperationException("Unsupported field kind for " + element.Name);
                // New fields are parsed inside a throwaway temporary project that shares the real
                // project's common data. Any elements they create or reference are not attached to
                // the real project until the command runs.
                var temp = new Project("Smart Designer fields", scope.Project.CommonDataRepository) { IsTemporary = true };
                var candidate = ModelElement.CreateModelElementInstance(element.GetType());
                ((IProjectOwned)candidate).Project = temp;
                SmartDesignerBuilder.AddFields(candidate, update.FieldsToAdd, temp);
                var fields = SmartDesignerBuilder.ParseFields(update.FieldsToAdd, temp);
                var add = new AddNamedFieldsCommand(element, fields);
                // On first run, referenced elements are moved into the real project and each typed
                // field's type is looked up again by name in the real type manager. Undo and redo
                // go straight to the add command, so this move happens only once.
                commands.Add(new EditAction(() =>
                {
                    foreach (var field in fields)
                    {
                        foreach (var referenced in field.GetAllReferencedElements())
                            if (!ReferenceEquals(((IProjectOwned)referenced).Project, scope.Project))
                                ((IProjectOwned)referenced).Project = scope.Project;
                        if (field is ITypedField typed) typed.Type = scope.Project.TypeManager
                            .GetTypeByName(typed.Type?.Name ?? "");
                    }
                    add.Execute();
                }, add.Undo, add.Redo));
                foreach (var field in update.FieldsToAdd)
                    changes.Add(new SmartDesignerChange { Item = element, Owner = element, Property = "AddField", Before = "", After = field.Text });
            }
        }

        // Any node or edge counts as an addition. Additions need an explicit diagram id, unlike
        // updates.
        bool additions = plan.Nodes.Count > 0 || plan.Edges.Count > 0;
        if (additions)
        {
            if (scope.Diagram is null || plan.TargetDiagramId != "d:" + scope.Diagram.Uid)
                throw new InvalidOperationException("Additions must target the current diagram id.");
            // All new nodes and edges are built into one creation command, which runs after every
            // update command.
            var creation = SmartDesignerBuilder.PrepareAdditions(scope.Diagram, plan, palette, grid);
            commands.Add(creation);
            foreach (var element in creation.Elements)
            {
                bool relation = element is ConcreteRelation;
                // A relationship is labelled by its ends, for example "Order → Customer: places",
                // or "Order → Customer" when it has no name. The element type name is added in
                // parentheses.
                var name = element is ConcreteRelation relationship
                    ? relationship.FromItem.Name + " → " + relationship.ToItem.Name + (string.IsNullOrEmpty(element.Name) ? "" : ": " + element.Name)
                    : element.Name;
                changes.Add(new SmartDesignerChange { Item = scope.Diagram,
                    Property = relation ? "AddRelationship" : "AddElement",
                    Before = "", After = name + " (" + MetaModel.MetaModel.Instance.GetElementType(element.ModelElement.GetType()).Name + ")" });
            }
        }
        // A plan whose updates all match current values and that adds nothing is rejected instead
        // of producing an empty command.
        if (commands.Count == 0) throw new InvalidOperationException("The proposed plan does not change any existing values.");
        return new SmartDesignerEditCommand(scope, plan.Updates.Select(x => x.TargetId).ToArray(), additions, commands, changes);
    }
    /// <summary>
    /// Wraps apply and undo delegates as a command with no project. Without a redo delegate, redo
    /// calls apply again.
    /// </summary>
    private sealed class EditAction : Command
    {
        private readonly Action apply, undo, redo;
        public EditAction(Action apply, Action undo, Action redo = null) : base(null)
        { this.apply = apply; this.undo = undo; this.redo = redo; }
        public override Command Execute() { apply(); return this; }
        public override void Undo() => undo();
        public override void Redo() => (redo ?? apply)();
    }
}

/// <summary>
/// Holds the sub-commands built by the edit builder and runs them as one step, together with the
/// change records for display.
/// </summary>
public sealed class SmartDesignerEditCommand : Command, GarreTix.Common.Commands.CommandCategories.IProjectTreeChangeCommand
{
    private readonly SmartDesignerEditScope scope;
    private readonly string[] targets;
    private readonly bool additions;
    private readonly IReadOnlyList<Command> commands;
    public IReadOnlyList<SmartDesignerChange> Changes { get; }
    public ElleRen.Core.Projecting.Diagram Diagram => scope.Diagram;
    internal SmartDesignerEditCommand(SmartDesignerEditScope scope, string[] targets, bool additions,
        IReadOnlyList<Command> commands, IReadOnlyList<SmartDesignerChange> changes) : base(scope.Project)
    { this.scope = scope; this.targets = targets; this.additions = additions;
      this.commands = commands; Changes = changes; }
    /// <summary>
    /// Checks again that the scope still matches the stored target ids and addition flag. Execute
    /// calls it first, so a plan prepared earlier is not applied to a changed model.
    /// </summary>
    public void EnsureCurrent() => scope.EnsureCurrent(targets, additions);
    public override Command Execute()
    {
        EnsureCurrent();
        int count = 0;
        // count is the number of sub-commands that finished. If the third one throws, count is 2,
        // so the second and then the first are undone before the exception is thrown again.
        try { for (; count < commands.Count; count++) commands[count].Execute(); }
        catch
        {
            for (int undo = count - 1; undo >= 0; undo--)
                commands[undo].Undo();
            throw;
        }
        return this;
    }
    /// <summary>
    /// Undo runs in reverse order, so later steps such as new elements are removed before the
    /// earlier edits they came after.
    /// </summary>
    public override void Undo() { for (int i = commands.Count - 1; i >= 0; i--) commands[i].Undo(); }
    public override void Redo() { foreach (var command in commands) command.Redo(); }
}

/// <summary>Uses OpenAI's Chat Completions API.</summary>
public sealed class SmartDesignerOpenAiClient : IGenerativeAiClient, IDisposable
{
    private readonly HttpClient http;
    private readonly Uri endpoint;
    private readonly string model;
    private readonly bool compatible;

    /// <summary>
    /// In compatible mode the API key is optional, and with no key no Authorization header is sent.
    /// compatible also changes the name of the token-limit field.
    /// </summary>
    public SmartDesignerOpenAiClient(string apiKey, string model, string endpoint = null,
        bool compatible = false, HttpMessageHandler handler = null)
    {
        if (string.IsNullOrWhiteSpace(model))
            throw new ArgumentException("An AI model identifier is required.");
        if (!compatible && string.IsNullOrWhiteSpace(apiKey))
            throw new ArgumentException("An API key is required.");
        // Without an endpoint the public OpenAI base is used. Whitespace and trailing slashes are
        // trimmed, and "/chat/completions" is added unless it is already there, in any letter
        // case.
        var value = string.IsNullOrWhiteSpace(endpoint) ? "https://api.openai.com/v1" : endpoint.Trim().TrimEnd('/');
        if (!value.EndsWith("/chat/completions", StringComparison.OrdinalIgnoreCase))
            value += "/chat/completions";
        // Only absolute HTTPS URLs are allowed, or plain HTTP to a loopback host. Any user info,
        // query or fragment causes a rejection.
        if (!Uri.TryCreate(value, UriKind.Absolute, out this.endpoint) ||
            (this.endpoint.Scheme != Uri.UriSchemeHttps &&
             (this.endpoint.Scheme != Uri.UriSchemeHttp || !this.endpoint.IsLoopback)) ||
            !string.IsNullOrEmpty(this.endpoint.UserInfo) || !string.IsNullOrEmpty(this.endpoint.Query) ||
            !string.IsNullOrEmpty(this.endpoint.Fragment))
            throw new ArgumentException("Use an HTTPS API endpoint, or HTTP for a local model server.");
        this.model = model.Trim();
        this.compatible = compatible;
        http = handler is null ? new HttpClient() : new HttpClient(handler);
        // The client itself never times out, so only the caller's cancellation token can stop a
        // long request.
        http.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
        if (!string.IsNullOrWhiteSpace(apiKey))
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", apiKey.Trim());
    }

    public Task<string> GenerateResponseAsync(string userPrompt, int maxTokens, CancellationToken cancellationToken)
        => GenerateResponseAsync(null, userPrompt, maxTokens, cancellationToken);

    /// <summary>
    /// Sends one request with an optional system message and one user message. It returns the text
    /// of the first choice or throws InvalidOperationException or HttpRequestException with a
    /// readable message.
    /// </summary>
    public async Task<string> GenerateResponseAsync(string systemPrompt, string userPrompt,
        int maxTokens, CancellationToken cancellationToken)
    {
        var messages = new JArray();
        if (!string.IsNullOrWhiteSpace(systemPrompt))
            messages.Add(new JObject { ["role"] = "system", ["content"] = systemPrompt });
        messages.Add(new JObject { ["role"] = "user", ["content"] = userPrompt });
        var body = new JObject { ["model"] = model, ["messages"] = messages };
        // Compatible servers get "max_tokens" and the OpenAI endpoint gets
        // "max_completion_tokens", with the same value.
        body[compatible ? "max_tokens" : "max_completion_tokens"] = maxTokens;
        using var content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");
        using var response = await http.PostAsync(endpoint, content, cancellationToken).ConfigureAwait(false);
        // The error message includes only the status code, not the response body.
        if (!response.IsSuccessStatusCode)
            throw new HttpRequestException("The AI provider returned HTTP " + (int)response.StatusCode +
                ". Check the model, API key and endpoint.");
        var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        // Parse failures become one generic message, so the raw provider text is not shown.
        JObject value; try { value = SmartDesignerJson.ParseObject(text); }
        catch (Exception ex) when (ex is JsonException || ex is InvalidOperationException)
        { throw new InvalidOperationException("The AI provider returned an invalid response."); }
        var choice = value["choices"]?[0];
        // A response cut off by the token limit is rejected, because the plan JSON would be
        // incomplete.
        if ((string)choice?["finish_reason"] == "length")
            throw new InvalidOperationException("The AI response was truncated. Request a smaller diagram or choose a model with sufficient output capacity.");
        // Content must be a JSON string. Null, missing or non-string content all count as no
        // content.
        var message = choice?["message"]?["content"]?.Type == JTokenType.String
            ? (string)choice["message"]["content"] : null;
        if (message is null)
            throw new InvalidOperationException("The AI provider returned no diagram content.");
        return message;
    }

    public void Dispose() => http.Dispose();
}

/// <summary>
/// Mode defaults to "create", and only "edit" makes IsEdit true. IsEdit is not written to JSON.
/// Edit plans use Updates, and both modes may carry Nodes and Edges.
/// </summary>
public sealed class SmartDesignerPlan
{
    public string TargetDiagramId { get; set; }
    [JsonIgnore]
    public bool IsEdit => Mode == "edit";
    public string Name { get; set; }
    public string DiagramType { get; set; }
    public string Mode { get; set; } = "create";
    public List<SmartDesignerUpdate> Updates { get; set; } = new();
    public List<SmartDesignerNode> Nodes { get; set; } = new();
    public List<SmartDesignerEdge> Edges { get; set; } = new();
}
public sealed class SmartDesignerUpdate
{
    public string TargetId { get; set; }
    public string Name { get; set; }
    public string DataType { get; set; }
    public List<SmartDesignerField> FieldsToAdd { get; set; } = new();
}
public sealed class SmartDesignerNode
{
    public string Id { get; set; }
    public string Type { get; set; }
    public string Name { get; set; }
    public string Parent { get; set; }
    public float[] Bounds { get; set; }
    public List<SmartDesignerField> Fields { get; set; } = new();
    public List<string> Stereotypes { get; set; } = new();
}
/// <summary>
/// Kind is one of the names returned by SmartDesignerPalette.FieldKinds for the owning element
/// type. Text is the field's source text.
/// </summary>
public sealed class SmartDesignerField { public string Kind { get; set; } public string Text { get; set; } }
public sealed class SmartDesignerEdge
{
    public string Type { get; set; }
    public string From { get; set; }
    public string To { get; set; }
    public string Name { get; set; }
    public string FromMultiplicity { get; set; }
    public string ToMultiplicity { get; set; }
    public string AssociationKind { get; set; }
    public string MessageKind { get; set; }
    public List<string> Stereotypes { get; set; } = new();
}

/// <summary>
/// Elements is keyed by ElementType.Id with ordinal, case-sensitive comparison.
/// </summary>
public sealed class SmartDesignerPalette
{
    public string DiagramType { get; set; }
    public string Name { get; set; }
    public Dictionary<string, ElementType> Elements { get; } =
        new(StringComparer.Ordinal);

    /// <summary>
    /// Abstract types and entries without a CLR type are skipped. If two entries share an Id,
    /// TryAdd keeps the first. A manifestation diagram with no allowed elements borrows the
    /// deployment diagram's list and always gets the manifestation type. A palette that would be
    /// empty gets the comment type.
    /// </summary>
    public static SmartDesignerPalette Create(DiagramType type)
    {
        if (type is null) throw new ArgumentNullException(nameof(type));
        var palette = new SmartDesignerPalette { DiagramType = type.Id, Name = type.Name };
        var allowed = type.AllowedElements.AsEnumerable();
        if (!allowed.Any() && type.Id == "uml-manifestation")
            allowed = MetaModel.MetaModel.Instance.GetDiagramType("uml-deployment").AllowedElements;
        foreach (var item in allowed.Where(x => x.Type is not null && !x.Type.IsAbstract))
        {
            palette.Elements.TryAdd(item.Id, item);
        }
        if (type.Id == "uml-manifestation")
        {
            var manifestation = MetaModel.MetaModel.Instance.GetElementType(typeof(UmlManifestation));
            palette.Elements.TryAdd(manifestation.Id, manifestation);
        }
        if (palette.Elements.Count == 0)
        {
            var comment = MetaModel.MetaModel.Instance.GetElementType(typeof(UmlComment));
            palette.Elements.TryAdd(comment.Id, comment);
        }
        return palette;
    }
    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true for a relation type that is not also a
    /// box, or for a type whose concrete types are all ConcreteRelation subtypes.
    /// </summary>
    public static bool IsRelationship(ElementType type)
        => typeof(IAbstractRelation).IsAssignableFrom(type.Type)
           && !typeof(IAbstractBox).IsAssignableFrom(type.Type)
           || type.ConcreteTypes.Count > 0
              && type.ConcreteTypes.All(x => x is not null && typeof(ConcreteRelation).IsAssignableFrom(x));

    /// <summary>
    /// A relationship type can also be placed as a node only if at least one of its concrete types
    /// is not a ConcreteRelation.
    /// </summary>
    public static bool SupportsNode(ElementType type) => IsRelationship(type)
        ? type.ConcreteTypes.Any(x => x is not null && !typeof(ConcreteRelation).IsAssignableFrom(x))
        : true;

    /// <summary>
    /// Less strict than IsRelationship: boxes that are also relations, and types with only some
    /// relation concrete types, count too, so one type may appear both as a node and as a
    /// relationship.
    /// </summary>
    public static bool SupportsRelationship(ElementType type)
        => typeof(IAbstractRelation).IsAssignableFrom(type.Type)
           || type.ConcreteTypes.Any(x => x is not null && typeof(ConcreteRelation).IsAssignableFrom(x));

    /// <summary>
    /// Interfaces are matched by simple name. The first three cases exclude each other. In the last
    /// case a class with both attribute and operation interfaces gets "attribute", "operation" and
    /// "rule", in that order. A type that matches none gets an empty array.
    /// </summary>
    public static string[] FieldKinds(ElementType type)
    {
        var kinds = new List<string>();
        var interfaces = type.Type.GetInterfaces().Select(x => x.Name).ToHashSet();
        if (interfaces.Contains("IErdEntity")) kinds.Add("column");
        else if (typeof(UmlEnumeration).IsAssignableFrom(type.Type)) kinds.Add("enum");
        else if (typeof(UmlObject).IsAssignableFrom(type.Type)) kinds.Add("slot");
        else
        {
            if (interfaces.Contains("IElementWithAttributes")) kinds.Add("attribute");
            if (interfaces.Contains("IElementWithOperations")) kinds.Add("operation");
            if (typeof(UmlClass).IsAssignableFrom(type.Type)) kinds.Add("rule");
        }
        return kinds.ToArray();
    }

    /// <summary>
    /// Writes a compact JSON summary of the node types, with their field kinds and container flag,
    /// and of the relationship types.
    /// </summary>
    public string Describe() => JsonConvert.SerializeObject(new {
        DiagramType, Name,
        Nodes = Elements.Values.Where(SupportsNode).Select(x => new { x.Id, x.Name, CanBeContainer = x.CanBeContainer, Fields = FieldKinds(x) }),
        Relationships = Elements.Values.Where(SupportsRelationship).Select(x => new { x.Id, x.Name })
    });
}
