using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ChangeTracking;
using ElleRen.Core.Commands.Presentation;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.CommandBuilders;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's and menus' commands of diagrams, project folders, views, layers, change tracking,
/// presentations and the galleries that add diagrams: each under the name of its action in
/// UIActionCatalog. A gallery or a drop-down runs its command with the chosen item as argument.
/// </summary>
public partial class DialogCommandCatalog
{
    // Whole diagrams: a new one holding the selection, one per separate group of elements, the
    // relationships that the model holds between the shown elements, the diagram converted into
    // another notation beside it, the export and the copy that the diagram's context menu offers,
    // and the galleries of diagram types and templates.
    public static readonly CommandDefinition NewDiagramBySelection = new(Default, nameof(NewDiagramBySelection), x => x.Diagram?.Folder == null ? null : DiagramOfSelection(x.Diagram, x.GetSelectedElements()));
    public static readonly CommandDefinition SplitDiagram = OnDiagram(nameof(SplitDiagram), d => d.Folder != null && new SeparatedGraphFinder().FindSeparatedGraphs(d.AllElements.ToList()).Count > 1 ? DiagramCommandBuilder.SplitDiagram(d) : null);
    public static readonly CommandDefinition AddAllModelRelationshipsToDiagram = new(Default, nameof(AddAllModelRelationshipsToDiagram), x => x.Diagram == null ? null
        : x.GetSelectedElements().Where(e => !(e is ConcreteRelation)).ToList() is { Count: > 0 } selected ? DiagramCommandBuilder.BuildAddAllRelationshipsCommand(selected)
        : DiagramCommandBuilder.BuildAddAllRelationshipsCommand(x.Diagram));
    public static readonly CommandDefinition ConvertToEntityRelationshipDiagram = Conversion(nameof(ConvertToEntityRelationshipDiagram), Core.Converting.DiagramConvertor.ToEntityRelationshipDiagram);
    public static readonly CommandDefinition ConvertToUmlClassDiagram = Conversion(nameof(ConvertToUmlClassDiagram), Core.Converting.DiagramConvertor.ToUmlClassDiagram);
    public static readonly CommandDefinition ConvertChenErdToErd = Conversion(nameof(ConvertChenErdToErd), Core.Converting.DiagramConvertor.ChenToEntityRelationshipDiagram);
    public static readonly CommandDefinition ExportDiagram = SameAs(nameof(ExportDiagram), ExportDiagramToImage);
    public static readonly CommandDefinition CopyDiagram = SameAs(nameof(CopyDiagram), CopyDiagramAsBitmap);
    public static readonly CommandDefinition AddExistingLocalDiagram = SameAs(nameof(AddExistingLocalDiagram), AddExistingDiagram);
    public static readonly CommandDefinition DiagramsGallery = SameAs(nameof(DiagramsGallery), DiagramCreationCommandCatalog.AddDiagram);
    public static readonly CommandDefinition DiagramTemplateGallery = SameAs(nameof(DiagramTemplateGallery), DiagramCreationCommandCatalog.AddDiagramByTemplate);

    // The layers: all of them merged into one, and the selected elements moved to the chosen
    // layer, or to the active one.
    public static readonly CommandDefinition MergeLayers = OnDiagram(nameof(MergeLayers), d => d.Layers.Count > 1 ? new MergeAllLayersCommand(d) : null);
    public static readonly CommandDefinition MoveToLayer = new(Default, nameof(MoveToLayer), x =>
        {
            DiagramLayer layer = x.Argument<DiagramLayer>(0) ?? x.Diagram?.CurrentLayer;
            List<IConcreteDiagramElement> elements = x.GetSelectedElements().Where(e => e.Layer != layer).ToList();
            return layer == null || elements.Count == 0 ? null : new Core.Commands.MoveToLayerCommand(elements, x.Diagram, layer);
        }, arguments: new[] { new ArgumentDefinition("Layer", typeof(DiagramLayer), isOptional: true) });

    // What the diagram shows: the filter chosen in the filters list, every element again, or all
    // but the elements of one kind (with the relationships that end on them).
    public static readonly CommandDefinition Filters = new(Default, nameof(Filters), arguments: new[] { new ArgumentDefinition("Filter", typeof(object)) },
        actionFactory: x => x.Argument<object>(0) is { } filter ? new global::ElleRen.Actions.Filters.ApplyFilterAction(x, filter) : null);
    public static readonly CommandDefinition ShowAllElements = new(Default, nameof(ShowAllElements), actionFactory: x => new global::ElleRen.Actions.Filters.ApplyFilterAction(x, null));
    public static readonly CommandDefinition HideComments = HideKind(nameof(HideComments), e => e is IUmlComment);
    public static readonly CommandDefinition HideRelations = HideKind(nameof(HideRelations), e => e is ConcreteRelation);
    public static readonly CommandDefinition HideDrawings = HideKind(nameof(HideDrawings), e => e is IConcreteDrawingElement);
    public static readonly CommandDefinition HideCollaborations = HideKind(nameof(HideCollaborations), e => e.ModelElement is UmlCollaboration);

    // The lock of the folder in context.
    public static readonly CommandDefinition LockFolder = new(Default, nameof(LockFolder), x => x.ContextFolder is { Locked: false } folder ? new SetPropertiesCommand(folder, Values(nameof(folder.Locked), true)) : null);
    public static readonly CommandDefinition UnlockFolder = new(Default, nameof(UnlockFolder), x => x.ContextFolder is { Locked: true } folder ? new SetPropertiesCommand(folder, Values(nameof(folder.Locked), false)) : null);

    // The tracked changes of the selected elements, or of all the project's elements.
    public static readonly CommandDefinition AcceptChanges = Changes(nameof(AcceptChanges), x => x.Processor.GetSelectedModelElements(), e => new AcceptChangesCommand(e));
    public static readonly CommandDefinition RejectChanges = Changes(nameof(RejectChanges), x => x.Processor.GetSelectedModelElements(), e => new RejectChangesCommand(e));
    public static readonly CommandDefinition AcceptAllChanges = Changes(nameof(AcceptAllChanges), x => x.Project?.AllModelElements, e => new AcceptChangesCommand(e));
    public static readonly CommandDefinition RejectAllChanges = Changes(nameof(RejectAllChanges), x => x.Project?.AllModelElements, e => new RejectChangesCommand(e));

    /// <summary>
    /// A folder of presentation slides, in the context folder or at the project's top, as AddFolder
    /// adds a folder.
    /// </summary>
    public static readonly CommandDefinition AddPresentation = new(Default, nameof(AddPresentation), x => x.Project == null ? null
        : x.ContextFolder != null ? new AddNestedFolderCommand(x.ContextFolder, new Folder(x.Project) { FolderType = FolderType.Presentation })
        : new AddFolderCommand(x.Project, new Folder(x.Project) { FolderType = FolderType.Presentation }));

    // The transition into the current slide, its effect and its speed, and the animation effect
    // given to the selected elements of the slide.
    public static readonly CommandDefinition TransitionEffectGallery = new(Default, nameof(TransitionEffectGallery),
        x => x.Diagram is Slide slide && x.Arguments.Count > 0 && x.Arguments[0]?.Data is TransitionEffectType type ? new SetPropertiesCommand(slide.TransitionEffect, Values(nameof(TransitionEffect.Type), type)) : null,
        arguments: new[] { new ArgumentDefinition("EffectType", typeof(TransitionEffectType)) });
    public static readonly CommandDefinition VeryFastTransitionEffect = TransitionSpeed(nameof(VeryFastTransitionEffect), 250);
    public static readonly CommandDefinition FastTransitionEffect = TransitionSpeed(nameof(FastTransitionEffect), 500);
    public static readonly CommandDefinition NormalTransitionEffect = TransitionSpeed(nameof(NormalTransitionEffect), 1000);
    public static readonly CommandDefinition SlowTransitionEffect = TransitionSpeed(nameof(SlowTransitionEffect), 2000);
    public static readonly CommandDefinition VerySlowTransitionEffect = TransitionSpeed(nameof(VerySlowTransitionEffect), 4000);
    public static readonly CommandDefinition AnimationEffectGallery = new(Default, nameof(AnimationEffectGallery),
        x => x.Diagram is Slide slide && x.GetSelectedElements() is { Count: > 0 } elements && x.Arguments.Count > 0 && x.Arguments[0]?.Data is AnimationType type ? new AddAnimationCommand(slide, type, elements) : null,
        arguments: new[] { new ArgumentDefinition("EffectType", typeof(AnimationType)) });

    /// <summary>
    /// A new diagram of the diagram's kind, beside it in its folder, showing the selected elements
    /// and the relationships between them: the copies stand for the same model elements.
    /// </summary>
    private static Command DiagramOfSelection(Diagram diagram, List<IConcreteDiagramElement> selection)
    {
        List<IConcreteDiagramElement> items = selection.Where(e => !(e is ConcreteRelation)).ToList();
        if (items.Count == 0)
            return null;
        items.AddRange(diagram.AllElements.OfType<ConcreteRelation>().Where(r => items.Contains(r.FromItem) && items.Contains(r.ToItem)));
        Diagram newDiagram = Diagram.CreateDiagramByTypeName(diagram.TypeName, diagram.Folder, diagram.Folder.GenerateUniqueId());
        newDiagram.Name = diagram.Project.GetDefaultNameForDiagram(newDiagram);

        var cloner = Core.Utils.DiagramClipboardUtils.CreateCloner(items[0]);
        foreach (IModelElement model in items.Select(e => e.ModelElement).Where(m => m != null).Distinct())
            cloner.NeverClonedElements.Add(model);
        cloner.DoNotCloneTypes.UnionWith(new[] { typeof(Diagram), typeof(DiagramLayer), typeof(IConcreteDiagramElement) });
        cloner.AlwaysClonedElements.UnionWith(items.SelectMany(e => e.GetAllNestedItemsRecursive(false).Prepend(e)));
        List<IConcreteDiagramElement> copies = items.Select(e => cloner.Clone(e)).ToList();
        foreach (IConcreteDiagramElement copy in copies)
        {
            // an element whose container is not selected stands on its own on the new diagram
            if (copy.Container != null && !copies.Contains(copy.Container))
                copy.SetContainer(null, true);
            copy.UpdateItemId(diagram.Project, true);
            copy.ModelElement?.RegisterConcreteItem(copy);
        }
        return new CombinedCommand(nameof(NewDiagramBySelection), new List<Command>
        {
            new AddNewDiagramCommand(diagram.Folder, newDiagram, false),
            new AddDiagramElementsCommand(newDiagram, copies, true)
        });
    }

    private static CommandDefinition HideKind(string name, System.Func<IConcreteDiagramElement, bool> kind)
    {
        return new(Default, name, actionFactory: x => new global::ElleRen.Actions.Filters.HideElementsAction(x,
            e => kind(e) || e is ConcreteRelation r && (r.FromItem != null && kind(r.FromItem) || r.ToItem != null && kind(r.ToItem))));
    }

    private static CommandDefinition Changes(string name, System.Func<CommandContext, IEnumerable<IModelElement>> elements, System.Func<IModelElement, Command> create)
    {
        return new(Default, name, x => Combined(name, (elements(x) ?? Enumerable.Empty<IModelElement>()).Where(e => e.ChangeTrackingState != ChangeTrackingState.Unchanged).Select(create)));
    }

    private static CommandDefinition TransitionSpeed(string name, int durationInMS)
    {
        return new(Default, name, x => x.Diagram is Slide { TransitionEffect: { } effect } && effect.DurationInMS != durationInMS
            ? new SetPropertiesCommand(effect, Values(nameof(effect.DurationInMS), durationInMS)) : null);
    }

    /// <summary>
    /// A conversion of the diagram into a new one, available where the edition grants diagram conversion.
    /// </summary>
    private static CommandDefinition Conversion(string name, System.Func<Diagram, Command> convert)
    {
        var command = OnDiagram(name, convert);
        command.Feature = Core.ApplicationFeature.DiagramConversion;
        return command;
    }
}
