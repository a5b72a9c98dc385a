using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using GarreTix.Common;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.AI.SmartDesigner;

public static class SmartDesignerBuilder {
	/// <summary>
	/// Entry point for a brand-new diagram; plans flagged as edits are refused here.
	/// </summary>
	public static SmartDesignerCreationCommand Prepare(Folder folder, SmartDesignerPlan plan, SmartDesignerPalette palette, GridSettings? grid = null) {
		if (plan?.IsEdit == true) throw new InvalidOperationException("Use the edit builder for existing content.");
		return PrepareCore(folder, plan, palette, grid, null);
	}

	/// <summary>
	/// Adds plan content to an existing diagram, taking the folder from the target and passing the
	/// target on as the diagram to extend.
	/// </summary>
	internal static SmartDesignerCreationCommand PrepareAdditions(Diagram target, SmartDesignerPlan plan, SmartDesignerPalette palette, GridSettings grid)
		=> PrepareCore(target.Folder, plan, palette, grid, target);

	private static SmartDesignerCreationCommand PrepareCore(Folder folder, SmartDesignerPlan plan, SmartDesignerPalette palette, GridSettings? grid, Diagram? target) {
		if (folder == null) throw new ArgumentNullException(nameof(folder));
		IReadOnlyList<string> errors = SmartDesignerJson.Validate(plan, palette);
		if (errors.Count > 0) throw new InvalidOperationException(string.Join("\n", errors));

		// Everything is built in a temporary project that shares the real project's common data
		// repository, so nothing touches the real project until the command executes.
		Project draftProject = new Project($"Smart Designer draft", folder.Project.CommonDataRepository) { IsTemporary = true };
		Folder draftFolder = new Folder(draftProject);
		Diagram diagram = Diagram.CreateDiagramByTypeName(plan.DiagramType, draftFolder, Guid.NewGuid().ToString())
			?? throw new InvalidOperationException("The selected diagram type cannot be created.");
		diagram.Name = plan.Name ?? target?.Name ?? "Smart Designer";
		Dictionary<string, IConcreteDiagramElement> created = new(StringComparer.Ordinal);
		Dictionary<IConcreteDiagramElement, IConcreteDiagramElement> existingByDraft = new();
		// Ids beginning with "e:" name existing target elements by model Uid, in edge ends or node
		// parents. Each distinct one gets a draft copy with the same type, name and bounds, and
		// existingByDraft remembers the real element behind it.
		if (target != null) foreach (var id in plan.Edges.SelectMany(x => new[] { x.From, x.To }).Concat(plan.Nodes.Select(x => x.Parent)).Where(x => x?.StartsWith("e:", StringComparison.Ordinal) == true).Distinct()) {
			var source = target.AllElements.FirstOrDefault(x => "e:" + x.ModelElement?.Uid == id) ?? throw new InvalidOperationException("An addition references an element outside the target diagram: " + id);
			var model = ModelElement.CreateModelElementInstance(source.ModelElement.GetType(), null, null, null);
			model.Project = draftProject;
			model.Name = source.Name;
			var draftSource = model.CreateDiagramElement();
			draftSource.Bounds = source.Bounds;
			created.Add(id, draftSource);
			existingByDraft.Add(draftSource, source);
		}
		List<IConcreteDiagramElement> elements = new();
		// Works on a new GridSettings, 96 DPI when none is given, with snap lines and
		// preferred-size snapping turned off so only grid snapping moves the bounds.
		GridSettings grid2 = grid == null ? new GridSettings(96) : new GridSettings(grid, grid.Dpi);
		grid2.SnapLines.Clear(); grid2.SnapToPreferredSizes = false;
		int index = 0;
		// Without explicit bounds, sequence lifelines sit side by side 220 apart and timing rows
		// stack 150 apart. Otherwise nodes form rows of four: index 5 without a target gets
		// x=40+260=300, y=40+240=280, and height at least 60 plus 24 per field.
		foreach (SmartDesignerNode n in plan.Nodes) {
			IModelElement model = ModelElement.CreateModelElementInstance(palette.Elements[n.Type].Type, null, null, null);
			model.Project = draftProject; model.Name = n.Name;
			foreach (string s in n.Stereotypes) model.AddStereotype(new Stereotype(s));
			AddFields(model, n.Fields, draftProject);
			IConcreteDiagramElement element = model.CreateDiagramElement();
			if (element == null || element is ConcreteRelation) throw new InvalidOperationException("Cannot create node " + n.Name + " with type " + n.Type);
			RectangleF bounds = element.GetDefaultBounds();
			if (n.Bounds != null) bounds = new RectangleF(n.Bounds[0], n.Bounds[1], n.Bounds[2], n.Bounds[3]);
			else if (plan.DiagramType == "uml-sequence") bounds = new RectangleF(60 + index * 220, 40, Math.Max(120, bounds.Width), 200 + plan.Edges.Count * 50);
			else if (plan.DiagramType == "uml-timing") bounds = new RectangleF(40, 40 + index * 150, Math.Max(600, bounds.Width), Math.Max(100, bounds.Height));
			else bounds = new RectangleF((target != null && target.AllElements.Any() ? target.AllElements.Max(x => x.Bounds.Right) + 40 : 40) + (index % 4) * 260, 40 + (index / 4) * 240, Math.Max(120, bounds.Width), Math.Max(bounds.Height, 60 + n.Fields.Count * 24));
			// Snaps the chosen bounds to the grid.
			element.Bounds = grid2.Apply(bounds);
			// Dictionary.Add throws if two nodes share an id or reuse an "e:" id.
			created.Add(n.Id, element); elements.Add(element); index++;
		}
		// Containment is set in a second pass so a parent may appear after its child in the plan.
		foreach (SmartDesignerNode n in plan.Nodes.Where(x => !string.IsNullOrEmpty(x.Parent))) {
			IConcreteDiagramElement child = created[n.Id], parent = created[n.Parent!];
			if (!parent.CanBeUsedAsContainerFor(child)) throw new InvalidOperationException("The element " + parent.Name + " cannot contain " + child.Name);
			// Bounds are saved and restored around the container change so the laid-out position
			// is kept.
			RectangleF bounds = child.Bounds; child.Container = parent; child.Bounds = bounds;
		}
		// Counts sequence messages in plan order; the count gives each message its number and its
		// vertical slot.
		int activation = 0;
		foreach (SmartDesignerEdge e in plan.Edges) {
			IModelElement model = ModelElement.CreateModelElementInstance(palette.Elements[e.Type].Type, null, null, null);
			model.Project = draftProject; model.Name = e.Name ?? "";
			foreach (string s in e.Stereotypes) model.AddStereotype(new Stereotype(s));
			if (model is not IAbstractRelation relation) throw new InvalidOperationException("The type " + e.Type + " is not a native relationship.");
			// Both the model relation and the diagram relation are wired, the model first so the
			// diagram element is created for the right ends.
			IConcreteDiagramElement from = created[e.From], to = created[e.To]; relation.FromItem = from.ModelElement; relation.ToItem = to.ModelElement;
			if (model.CreateDiagramElement() is not ConcreteRelation relationElement) throw new InvalidOperationException("Cannot create relationship " + e.Type);
			if (relationElement is ConcreteUmlSequenceAction action) {
				if (from is not IConcreteSequenceActionEnd fromEnd || to is not IConcreteSequenceActionEnd toEnd) throw new InvalidOperationException("Sequence messages must connect lifelines or activation bars.");
				action.FromItem = fromEnd; action.ToItem = toEnd; action.MessageNumber = (++activation).ToString(CultureInfo.InvariantCulture); action.ModelElement.MessageText = e.Name ?? "";
				if (e.MessageKind != null) action.ActionType = (UmlSequenceActionType)Enum.Parse(typeof(UmlSequenceActionType), e.MessageKind, true);
				// The third message gets y=120+3*50=270 before snapping; both points share that y
				// and sit at the horizontal centres of the two ends.
				float y = grid2.Apply(new PointF(0, 120 + activation * 50)).Y; action.StartPoint = new PointF(from.Bounds.X + from.Bounds.Width / 2, y); action.EndPoint = new PointF(to.Bounds.X + to.Bounds.Width / 2, y);
			} else { relationElement.FromItem = from; relationElement.ToItem = to; relationElement.UpdatePoints(true); }
			if (model is UmlAssociation association) {
				// Any kind other than aggregation or composition gives a unidirectional
				// association.
				if (e.AssociationKind != null) association.RelationType = e.AssociationKind switch { "aggregation" => UmlRelationType.Aggregation, "composition" => UmlRelationType.Composition, _ => UmlRelationType.UniAssociation };
				if (e.FromMultiplicity != null) association.StartRole.Multiplicity = e.FromMultiplicity;
				if (e.ToMultiplicity != null) association.EndRole.Multiplicity = e.ToMultiplicity;
			}
			if (model is ErdRelation erd) { if (e.FromMultiplicity != null) erd.StartMultiplicity = e.FromMultiplicity; if (e.ToMultiplicity != null) erd.EndMultiplicity = e.ToMultiplicity; }
			elements.Add(relationElement);
		}
		// With a target, elements go into that diagram and no new diagram is created; otherwise
		// the draft diagram itself is added.
		return new SmartDesignerCreationCommand(folder, draftFolder, target ?? diagram, elements, target == null, existingByDraft);
	}

	/// <summary>
	/// The model may ignore fields it cannot hold, so each parsed field must appear among the
	/// model's fields afterwards or the whole build fails.
	/// </summary>
	internal static void AddFields(IModelElement model, List<SmartDesignerField> definitions, Project project) {
		var fields = ParseFields(definitions, project);
		model.AddNamedFields(fields);
		var accepted = model.GetAllNamedFields();
		if (fields.Any(x => !accepted.Contains(x))) throw new InvalidOperationException("The element " + model.Name + " does not support one of the requested fields.");
	}

	/// <summary>
	/// Each field kind maps to its own text parser; an unknown kind throws.
	/// </summary>
	internal static List<INamedField> ParseFields(List<SmartDesignerField> definitions, Project project)
		=> definitions.Select(field => field.Kind switch {
			"attribute" => (INamedField)AttributeField.ParseAttribute(project, field.Text),
			"operation" => OperationField.ParseOperation(project, field.Text),
			"enum" => EnumerationItemField.ParseEnumerationItem(project, field.Text),
			"column" => ErdEntityAttribute.ParseAttribute(project, field.Text, false, out var _),
			"rule" => new RuleField(field.Text) { Project = project },
			"slot" => UmlObjectAttribute.Parse(project, field.Text),
			_ => throw new InvalidOperationException("Unsupported field kind: " + field.Kind)
		}).ToList();
}

/// <summary>
/// Undoable step that moves draft content into the real project and then runs a combined
/// add-diagram and add-elements command.
/// </summary>
public sealed class SmartDesignerCreationCommand : Command, GarreTix.Common.Commands.CommandCategories.IProjectTreeChangeCommand {
	private readonly Folder folder;
	private readonly Folder draftFolder;
	private readonly IReadOnlyList<IConcreteDiagramElement> elements;
	private readonly Command command;
	private readonly IReadOnlyDictionary<IConcreteDiagramElement, IConcreteDiagramElement> existing;
	public Diagram Diagram { get; }
	public IReadOnlyList<IConcreteDiagramElement> Elements => elements;

	internal SmartDesignerCreationCommand(Folder folder, Folder draftFolder, Diagram diagram, IReadOnlyList<IConcreteDiagramElement> elements, bool createDiagram = true, IReadOnlyDictionary<IConcreteDiagramElement, IConcreteDiagramElement>? existing = null) : base(folder) {
		this.folder = folder; this.draftFolder = draftFolder; this.elements = elements; Diagram = diagram;
		this.existing = existing ?? new Dictionary<IConcreteDiagramElement, IConcreteDiagramElement>();
		List<Command> commands = new();
		if (createDiagram) commands.Add(new AddNewDiagramCommand(folder, diagram, true));
		commands.Add(new AddDiagramElementsCommand(diagram, elements, false));
		// The combined command's name reflects whether a new diagram is created.
		command = new CombinedCommand(createDiagram ? "CreateDiagrams" : "AddDiagramElements", commands);
	}

	public override Command Execute() {
		foreach (var element in elements) {
			if (element.Container != null && existing.TryGetValue(element.Container, out var realContainer)) {
				var bounds = element.Bounds; element.Container = realContainer; element.Bounds = bounds;
			}
			if (element is ConcreteRelation relation && existing.Count > 0) {
				IConcreteDiagramElement from = existing.GetValueOrDefault(relation.FromItem, relation.FromItem), to = existing.GetValueOrDefault(relation.ToItem, relation.ToItem);
				// Start and end points are saved and restored so sequence messages keep their
				// positions after the ends change.
				if (relation is ConcreteUmlSequenceAction action) { var start = action.StartPoint; var end = action.EndPoint; action.FromItem = (IConcreteSequenceActionEnd)from; action.ToItem = (IConcreteSequenceActionEnd)to; action.StartPoint = start; action.EndPoint = end; }
				else { relation.FromItem = from; relation.ToItem = to; relation.UpdatePoints(true); }
				// The model relation is rewired too, so model and diagram ends agree.
				if (relation.ModelElement is IAbstractRelation model) { model.FromItem = from.ModelElement; model.ToItem = to.ModelElement; }
			}
		}
		draftFolder.Project = folder.Project;
		foreach (var element in elements) element.ModelElement.Project = folder.Project;
		// Only names used by exactly one new non-relation element can resolve field types;
		// duplicated names fall back to the project's type lookup.
		var projectObjects = elements.Where(x => x is not ConcreteRelation).Select(x => x.ModelElement).GroupBy(x => x.Name).Where(x => x.Count() == 1).ToDictionary(x => x.Key, x => x.Single(), StringComparer.Ordinal);
		foreach (var element in elements) foreach (var field in element.ModelElement.GetAllNamedFields()) {
			if (!ReferenceEquals(field.Project, folder.Project)) field.Project = folder.Project;
			// A field type named like a new element points at that element's type; otherwise it is
			// looked up by name in the real project.
			if (field is ITypedField typed && typed.Type != null) typed.Type = projectObjects.TryGetValue(typed.Type.Name, out var model) ? folder.Project.TypeManager.GetTypeForElement(model) : folder.Project.TypeManager.GetTypeByName(typed.Type.Name);
		}
		// The wrapped command runs only after the rewiring, so the elements it adds already belong
		// to the real project.
		command.Execute(); return this;
	}
	public override void Undo() => command.Undo();
	public override void Redo() => command.Redo();
}
