using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's commands of the selected containers' linear, radial and Venn layouts, and the ones
/// that remake the model of the selected elements (an association entity in place of a
/// many-to-many ERD relationship, a model element of its own for an element that shares one),
/// each registered under the name of its action in UIActionCatalog.
/// </summary>
public partial class DialogCommandCatalog
{
    // The layout of the selected containers.
    public static readonly CommandDefinition LinearContainerLayout = OnContainers(nameof(LinearContainerLayout), c => new SetContainerLayoutTypeCommand(c, "Linear"));
    public static readonly CommandDefinition RadialContainerLayout = OnContainers(nameof(RadialContainerLayout), c => new SetContainerLayoutTypeCommand(c, "Radial"));
    public static readonly CommandDefinition VennContainerLayout = OnContainers(nameof(VennContainerLayout), c => new SetContainerLayoutTypeCommand(c, "Venn"));

    /// <summary>
    /// Each selected many-to-many ERD relationship between two entities gives way to an
    /// association entity between them: the entity's key is made of the primary keys of both
    /// entities, as foreign keys, and a one-to-many relationship joins each entity to it, paired
    /// on those keys, with the multiplicity that the far entity had.
    /// </summary>
    public static readonly CommandDefinition CreateAssociationEntity = new(Default, nameof(CreateAssociationEntity), x => x.Diagram == null ? null
        : Combined(nameof(CreateAssociationEntity), x.GetSelectedElements().OfType<ConcreteErdRelation>()
            .Where(r => r.FromItem is ConcreteErdEntity && r.ToItem is ConcreteErdEntity && IsMany(r.ModelElement.StartMultiplicity) && IsMany(r.ModelElement.EndMultiplicity))
            .ToList().Select(r => AssociationEntity(r, x.Diagram, x.Processor.Canvas.CommonToolSettings.DefaultElementProjectVisibility))));

    /// <summary>
    /// Each selected element that shares its model element with other elements takes a copy of
    /// it, made as a paste of an independent copy makes it; the others keep the original.
    /// </summary>
    public static readonly CommandDefinition MakeIndependentModel = new(Default, nameof(MakeIndependentModel), x => x.Project == null ? null
        : Combined(nameof(MakeIndependentModel), x.GetSelectedElements().Where(e => e.ModelElement != null && e.ModelElement.ConcreteElements.Any(c => c != e))
            .ToList().Select(e => IndependentModel(e, x.Project))));

    private static bool IsMany(string multiplicity)
    {
        return multiplicity is ErdRelationMultiplicities.Many or ErdRelationMultiplicities.ZeroOrMore or ErdRelationMultiplicities.OneOrMore;
    }

    private static Command AssociationEntity(ConcreteErdRelation relation, Diagram diagram, ElementProjectVisibility visibility)
    {
        var from = (ConcreteErdEntity)relation.FromItem;
        var to = (ConcreteErdEntity)relation.ToItem;
        var entity = new ErdEntity(diagram.Project, from.ModelElement.Name + to.ModelElement.Name);
        PointF center = new Line(DrawingUtils.GetCenter(from.Bounds), DrawingUtils.GetCenter(to.Bounds)).GetMiddle();
        var element = (ConcreteErdEntity)entity.CreateDiagramElement(new RectangleF(center.X - from.Bounds.Width / 2, center.Y - from.Bounds.Height / 2, from.Bounds.Width, from.Bounds.Height));
        var commands = new List<Command>
        {
            new DeleteFromProjectCommand(new[] { relation.ModelElement }, diagram.Project),
            new CreateCommand(element, diagram, visibility),
        };
        commands.Add(KeyRelation(from, element, relation.ModelElement.EndMultiplicity, diagram, visibility));
        commands.Add(KeyRelation(to, element, relation.ModelElement.StartMultiplicity, diagram, visibility));
        commands.Add(new AutoSizeCommand(new List<IConcreteDiagramElement> { element }, false));
        return new CombinedCommand(nameof(CreateAssociationEntity), commands);
    }

    /// <summary>
    /// Gives the association entity the primary keys of the entity as its own keys and foreign
    /// keys (named after the entity too where the association entity has one of that name), and
    /// the command that creates the one-to-many relationship from the entity to it.
    /// </summary>
    private static Command KeyRelation(ConcreteErdEntity owner, ConcreteErdEntity association, string multiplicity, Diagram diagram, ElementProjectVisibility visibility)
    {
        var relation = new ErdRelation(diagram.Project, "") { StartMultiplicity = ErdRelationMultiplicities.One, EndMultiplicity = multiplicity };
        foreach (ErdEntityAttribute key in owner.ModelElement.Attributes.Where(a => a.IsPrimaryKey).ToList())
        {
            var foreignKey = new ErdEntityAttribute();
            foreignKey.CopyFrom(key, false);
            foreignKey.IsForeignKey = true;
            foreignKey.IsAutoIncrement = false;
            if (association.ModelElement.Attributes.Any(a => a.Name == foreignKey.Name))
                foreignKey.Name = owner.ModelElement.Name + key.Name;
            association.ModelElement.AddAttribute(foreignKey);
            relation.AttributePairs.Add(new AttributePair(key, foreignKey));
        }
        relation.FromItem = owner.ModelElement;
        relation.ToItem = association.ModelElement;
        var connector = (ConcreteErdRelation)relation.CreateDiagramElement(RectangleF.Empty);
        connector.FromItem = owner;
        connector.ToItem = association;
        return new CreateCommand(connector, diagram, visibility);
    }

    /// <summary>
    /// A copy of the element's model element (cloned as pasted elements are, with a new id, shown
    /// by this element alone and in no relationship of the original) joins the project, and the
    /// element shows it.
    /// </summary>
    private static Command IndependentModel(IConcreteDiagramElement element, Core.Projecting.Project project)
    {
        IModelElement original = element.ModelElement;
        var cloner = DiagramClipboardUtils.CreateCloner(original);
        cloner.DoNotCloneTypes.UnionWith(new[] { typeof(IConcreteDiagramElement), typeof(IAbstractRelation) });
        var copy = (IModelElement)cloner.Clone(original);
        copy.UpdateItemId(project, true);
        foreach (IConcreteDiagramElement shown in copy.ConcreteElements.ToList())
            copy.UnregisterConcreteItem(shown);
        foreach (IAbstractRelation relationship in copy.Relations.ToList())
            copy.RemoveRelationship(relationship);
        return new CombinedCommand(nameof(MakeIndependentModel), new List<Command>
        {
            new AddModelElementsCommand(project, new[] { copy }),
            new ReplaceElementModelCommand(element, copy),
        });
    }
}
