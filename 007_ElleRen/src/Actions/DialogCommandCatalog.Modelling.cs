using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.RibbonDefinition.DataProviders;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's commands of element and field modelling: the flags of the selected classifiers,
/// the stereotypes of the drop-downs, the alias groups and model versions, the relationships that
/// the diagram does not show, the sorting of the attributes, operations and stereotypes, the
/// flags, types, sizes and names of the selected fields, the getters and setters of attributes,
/// and the diagram's active fields, each registered under the name of its action in
/// UIActionCatalog. A drop-down's item runs its drop-down's command with the item's data.
/// </summary>
public partial class DialogCommandCatalog
{
    // The flags of the selected classifiers and classes, each switched from its own state.
    public static readonly CommandDefinition Abstract = EachSelectedModel<Core.DiagramItems.Uml.Interfaces.IUmlClassifier>(nameof(Abstract), c => new SetPropertiesCommand(c, Values(nameof(c.IsAbstract), !c.IsAbstract)));
    public static readonly CommandDefinition Active = EachSelectedModel<Core.DiagramItems.UmlObjects.UmlClass>(nameof(Active), c => new SetPropertiesCommand(c, Values(nameof(c.IsActive), !c.IsActive)));

    // A stereotype of the drop-downs, applied to the selected elements or fields or taken off them;
    // the new stereotype that the dialog gives.
    public static readonly CommandDefinition ElementStereotypes = new(Default, nameof(ElementStereotypes), x => x.Argument<Stereotype>(0) is { } stereotype
        ? Combined(nameof(ElementStereotypes), x.GetSelectedElements().Select(e => (Command)new ToggleStereotypeCommand(e, stereotype))) : null,
        arguments: new[] { new ArgumentDefinition("Stereotype", typeof(Stereotype)) });
    public static readonly CommandDefinition FieldStereotypes = new(Default, nameof(FieldStereotypes), x => x.Argument<Stereotype>(0) is { } stereotype
        ? Combined(nameof(FieldStereotypes), x.Processor.GetSelectedFields(true).OfType<IStereotypableField>().Select(f => (Command)new ToggleFieldStereotypeCommand(f, stereotype))) : null,
        arguments: new[] { new ArgumentDefinition("Stereotype", typeof(Stereotype)) });
    public static readonly CommandDefinition AddStereotype = SameAs(nameof(AddStereotype), AddCustomStereotype);
    public static readonly CommandDefinition AddStereotypeToField = SameAs(nameof(AddStereotypeToField), AddCustomStereotypeToField);

    /// <summary>
    /// The alias group of the drop-down (none for the default names); CurrentAlias switches to the
    /// next group, after the last one back to the default names.
    /// </summary>
    public static readonly CommandDefinition Aliases = SameAs(nameof(Aliases), CommandCatalog.ChangeActiveAliasGroup);
    public static readonly CommandDefinition CurrentAlias = new(Default, nameof(CurrentAlias), x => x.Project?.AliasManager.Groups.Values.ToList() is { Count: > 0 } groups
        ? new SetCurrentAliasGroupCommand(x.Project, groups.ElementAtOrDefault(groups.IndexOf(x.Project.CurrentAliasGroup) + 1)) : null);
    public static readonly CommandDefinition ElementModelVersions = SameAs(nameof(ElementModelVersions), NavigateToElementModelVersion);

    // The in-place editing of the selected element's name and of the selected field.
    public static readonly CommandDefinition Rename = new(Default, nameof(Rename), actionFactory: x => new Element.RenameInPlaceAction(x, false));
    public static readonly CommandDefinition RenameField = new(Default, nameof(RenameField), actionFactory: x => new Element.RenameInPlaceAction(x, true));

    // The order of the selected elements' stereotypes, attributes and operations, A to Z or Z to A.
    public static readonly CommandDefinition SortStereotypesAscending = SortStereotypes(nameof(SortStereotypesAscending), SortType.Ascending);
    public static readonly CommandDefinition SortStereotypesDescending = SortStereotypes(nameof(SortStereotypesDescending), SortType.Descending);
    public static readonly CommandDefinition SortAttributesByNameAscending = SortAttributesBy(nameof(SortAttributesByNameAscending), f => f.Name, SortType.Ascending);
    public static readonly CommandDefinition SortAttributesByNameDescending = SortAttributesBy(nameof(SortAttributesByNameDescending), f => f.Name, SortType.Descending);
    public static readonly CommandDefinition SortAttributesByTypeAscending = SortAttributesBy(nameof(SortAttributesByTypeAscending), TypeNameOf, SortType.Ascending);
    public static readonly CommandDefinition SortAttributesByTypeDescending = SortAttributesBy(nameof(SortAttributesByTypeDescending), TypeNameOf, SortType.Descending);
    public static readonly CommandDefinition SortAttributesByVisibilityAscending = SortAttributesBy(nameof(SortAttributesByVisibilityAscending), VisibilityOf, SortType.Ascending, false);
    public static readonly CommandDefinition SortAttributesByVisibilityDescending = SortAttributesBy(nameof(SortAttributesByVisibilityDescending), VisibilityOf, SortType.Descending, false);
    public static readonly CommandDefinition SortAttributesByNullabilityAscending = SortAttributesBy(nameof(SortAttributesByNullabilityAscending), f => ((ErdEntityAttribute)f).IsNullable, SortType.Ascending, true);
    public static readonly CommandDefinition SortAttributesByNullabilityDescending = SortAttributesBy(nameof(SortAttributesByNullabilityDescending), f => ((ErdEntityAttribute)f).IsNullable, SortType.Descending, true);
    public static readonly CommandDefinition SortAttributesByKeysAscending = SortAttributesBy(nameof(SortAttributesByKeysAscending), KeyRankOf, SortType.Ascending, true);
    public static readonly CommandDefinition SortAttributesByKeysDescending = SortAttributesBy(nameof(SortAttributesByKeysDescending), KeyRankOf, SortType.Descending, true);
    public static readonly CommandDefinition SortOperationsByNameAscending = SortOperationsBy(nameof(SortOperationsByNameAscending), f => f.Name, SortType.Ascending);
    public static readonly CommandDefinition SortOperationsByNameDescending = SortOperationsBy(nameof(SortOperationsByNameDescending), f => f.Name, SortType.Descending);
    public static readonly CommandDefinition SortOperationsByTypeAscending = SortOperationsBy(nameof(SortOperationsByTypeAscending), TypeNameOf, SortType.Ascending);
    public static readonly CommandDefinition SortOperationsByTypeDescending = SortOperationsBy(nameof(SortOperationsByTypeDescending), TypeNameOf, SortType.Descending);
    public static readonly CommandDefinition SortOperationsByVisibilityAscending = SortOperationsBy(nameof(SortOperationsByVisibilityAscending), VisibilityOf, SortType.Ascending);
    public static readonly CommandDefinition SortOperationsByVisibilityDescending = SortOperationsBy(nameof(SortOperationsByVisibilityDescending), VisibilityOf, SortType.Descending);

    // The flags of the selected fields that keep them, each switched from the field's own state.
    public static readonly CommandDefinition DerivedField = OnSelectedFields(nameof(DerivedField), f => f switch
    {
        AttributeField a => FieldValue(a, nameof(a.IsDerived), !a.IsDerived),
        SysMLUsageField u => FieldValue(u, nameof(u.IsDerived), !u.IsDerived),
        _ => null,
    });
    public static readonly CommandDefinition OrderedField = OnSelectedFields(nameof(OrderedField), f => f switch
    {
        AttributeField a => FieldValue(a, nameof(a.Ordering), a.Ordering == Ordering.Ordered ? Ordering.Default : Ordering.Ordered),
        SysMLUsageField u => FieldValue(u, nameof(u.IsOrdered), !u.IsOrdered),
        _ => null,
    });
    public static readonly CommandDefinition QueryField = OnSelectedFields(nameof(QueryField), f => f is OperationField o ? FieldValue(o, nameof(o.IsQuery), !o.IsQuery) : null);
    public static readonly CommandDefinition ReadOnlyField = OnSelectedFields(nameof(ReadOnlyField), f => f is SysMLUsageField u ? FieldValue(u, nameof(u.IsReadOnly), !u.IsReadOnly) : null);
    public static readonly CommandDefinition UniqueField = OnSelectedFields(nameof(UniqueField), f => f is SysMLUsageField u ? FieldValue(u, nameof(u.IsNonUnique), !u.IsNonUnique) : null);

    // The type and the type size of the selected fields, and the type of the selected typed
    // elements, as the types' lists give them (a type reference or a type).
    public static readonly CommandDefinition SetFieldType = new(Default, nameof(SetFieldType), x => TypeArgument(x) is { } type
        ? Combined(nameof(SetFieldType), x.Processor.GetSelectedFields(true).OfType<ITypedField>().Select(f => (Command)new Core.Commands.TypeProcessing.ChangeFieldTypeCommand(null, f, type))) : null,
        arguments: new[] { new ArgumentDefinition("Type", typeof(object)) });
    public static readonly CommandDefinition SetElementType = new(Default, nameof(SetElementType), x => TypeArgument(x) is { } type
        ? Combined(nameof(SetElementType), x.Processor.GetSelectedModelElements().OfType<Core.DiagramItems.Uml.IUmlTypedElement>().Select(e => (Command)new Core.Commands.PropertiesCommands.SetTypeCommand(e, type))) : null,
        arguments: new[] { new ArgumentDefinition("Type", typeof(object)) });
    public static readonly CommandDefinition SetFieldTypeSize = new(Default, nameof(SetFieldTypeSize), x => x.Argument<string>(0) is { } size
        ? Combined(nameof(SetFieldTypeSize), x.Processor.GetSelectedFields(true).Where(f => f is ITypedField { TypeSizeSupported: true }).OfType<BaseField>().Select(f => FieldValue(f, nameof(ITypedField.TypeSize), size))) : null,
        arguments: new[] { new ArgumentDefinition("Size", typeof(string)) });

    // The model's relationships of the selected elements that the diagram does not show: the one
    // that the drop-down picks, those between elements that the diagram shows, or all of them
    // with the elements they lead to.
    public static readonly CommandDefinition AddRelatedElements = new(Default, nameof(AddRelatedElements), x => x.Argument<IAbstractRelation>(0) is { } relation && x.Diagram != null
        ? RelationsToDiagram(x, nameof(AddRelatedElements), new[] { relation }) : null,
        arguments: new[] { new ArgumentDefinition("Relationship", typeof(IAbstractRelation)) });
    public static readonly CommandDefinition AddMissingRelationships = new(Default, nameof(AddMissingRelationships), x => x.Diagram is { } diagram
        ? RelationsToDiagram(x, nameof(AddMissingRelationships), MissingRelations(x).Where(r => diagram.Contains(r.FromItem) && diagram.Contains(r.ToItem))) : null);
    public static readonly CommandDefinition AutoResolveRelationships = new(Default, nameof(AutoResolveRelationships), x => x.Diagram != null
        ? RelationsToDiagram(x, nameof(AutoResolveRelationships), MissingRelations(x)) : null);

    /// <summary>
    /// A getter and a setter operation for each selected attribute of a class that has none of
    /// that name yet: getName() returns the attribute's type, setName(name) takes it.
    /// </summary>
    public static readonly CommandDefinition AddGetterAndSetterToAttribute = new(Default, nameof(AddGetterAndSetterToAttribute), x => Combined(nameof(AddGetterAndSetterToAttribute),
        x.Processor.GetSelectedFields(false).OfType<AttributeField>().Where(a => a.Owner is IElementWithOperations).GroupBy(a => (IElementWithOperations)a.Owner)
            .Select(g => AccessorsCommand(g.Key, g)).Where(c => c != null)));

    /// <summary>
    /// Removes the selected fields (not those of the selected elements), each by its kind's own
    /// remove command.
    /// </summary>
    public static readonly CommandDefinition RemoveFields = new(Default, nameof(RemoveFields),
        x => Combined(nameof(RemoveFields), x.Processor.GetSelectedFields(false).OfType<IEditableField>().Select(f => (Command)new RemoveFieldCommand(f))));

    /// <summary>
    /// The selected fields (or, with none, the selected elements' default fields) join the fields
    /// that the user fills in, in turn, on a diagram made from this one; or they are all cleared.
    /// </summary>
    public static readonly CommandDefinition AddActiveField = new(Default, nameof(AddActiveField), x => x.Diagram is { } diagram && SelectedActiveFields(x)
        .Where(a => !SetActiveFieldsCommand.ActiveFieldsOf(diagram).Any(b => b.ElementIid == a.ElementIid && b.FieldId == a.FieldId)).ToList() is { Count: > 0 } added
        ? new SetActiveFieldsCommand(diagram, SetActiveFieldsCommand.ActiveFieldsOf(diagram).Concat(added)) : null);
    public static readonly CommandDefinition ClearActiveFields = new(Default, nameof(ClearActiveFields), x => x.Diagram is { } diagram && SetActiveFieldsCommand.ActiveFieldsOf(diagram).Count > 0
        ? new SetActiveFieldsCommand(diagram, Enumerable.Empty<ActiveField>()) : null);

    private static System.Collections.Generic.IEnumerable<ActiveField> SelectedActiveFields(CommandContext x)
    {
        var fields = x.Processor.ContextSelection?.ConcreteFields.ToList() ?? new System.Collections.Generic.List<ConcreteField>();
        return fields.Count > 0
            ? fields.Select(f => new ActiveField(f.Owner.Iid, f.Field.Uid))
            : x.GetSelectedElements().Select(e => new ActiveField(e.Iid, null));
    }

    private static System.Collections.Generic.IEnumerable<IAbstractRelation> MissingRelations(CommandContext x)
    {
        return x.GetSelectedElements().Where(e => e.ModelElement != null)
            .SelectMany(e => e.ModelElement.Relations.Where(r => r.FromItem != null && r.ToItem != null && !x.Diagram.Contains(r)))
            .Distinct();
    }

    /// <summary>
    /// The relationships join the diagram; an end that it does not show joins it first, right of
    /// the selected element, one below the other.
    /// </summary>
    private static Command RelationsToDiagram(CommandContext x, string name, System.Collections.Generic.IEnumerable<IAbstractRelation> relations)
    {
        var list = relations.ToList();
        var settings = x.Processor.Canvas?.CommonToolSettings;
        var origin = x.Element?.Bounds ?? System.Drawing.RectangleF.Empty;
        var ends = list.SelectMany(r => new[] { r.FromItem, r.ToItem }).Where(m => !x.Diagram.Contains(m)).Distinct().ToList();
        return Combined(name, ends.Select((m, i) => (Command)new AddConcreteElementToDiagramCommand(x.Diagram, m, new System.Drawing.PointF(origin.Right + 150, origin.Top + i * 100), settings))
            .Concat(list.Select(r => new AddConcreteElementToDiagramCommand(x.Diagram, r, settings))));
    }

    private static Command AccessorsCommand(IElementWithOperations owner, System.Collections.Generic.IEnumerable<AttributeField> attributes)
    {
        var operations = owner.Operations.ToDictionary(o => new OperationField(o), o => o);
        foreach (var attribute in attributes)
        {
            string name = Core.Commands.Renaming.RenamingUtils.AdjustName(attribute.Name ?? "", Core.Commands.Renaming.NameAdjustmentType.CapitalizeFirst);
            var getter = new OperationField("get" + name, attribute.Type, global::ElleRen.Types.VisibilityType.Public) { IsStatic = attribute.IsStatic };
            var setter = new OperationField("set" + name, UmlType.Void, global::ElleRen.Types.VisibilityType.Public) { IsStatic = attribute.IsStatic };
            setter.AddParameter(new OperationParameter(Core.Commands.Renaming.RenamingUtils.AdjustName(attribute.Name ?? "", Core.Commands.Renaming.NameAdjustmentType.LowercaseFirst), attribute.Type));
            foreach (var operation in new[] { getter, setter }.Where(o => !operations.Keys.Any(k => k.Name == o.Name)))
                operations.Add(operation, null);
        }
        return operations.Count == owner.Operations.Count ? null : new ChangeOperationsCommand(owner, operations);
    }

    private static UmlType TypeArgument(CommandContext x)
    {
        return x.Argument<TypeReference>(0)?.Type ?? x.Argument<UmlType>(0);
    }

    private static Command FieldValue(BaseField field, string property, object value)
    {
        return new SetFieldPropertiesCommand(field, Values(property, value));
    }

    private static CommandDefinition OnSelectedFields(string name, System.Func<IElementField, Command> create)
    {
        return new(Default, name, x => Combined(name, x.Processor.GetSelectedFields(true).Select(create).Where(c => c != null)));
    }

    private static System.IComparable TypeNameOf(BaseField field)
    {
        return (field as ITypedField)?.Type?.Name;
    }

    private static System.IComparable VisibilityOf(BaseField field)
    {
        return field switch
        {
            AttributeField a => a.Visibility?.SortIndex,
            OperationField o => o.Visibility?.SortIndex,
            _ => null,
        };
    }

    /// <summary>
    /// Primary keys first, then foreign keys, then the other attributes.
    /// </summary>
    private static System.IComparable KeyRankOf(BaseField field)
    {
        var attribute = (ErdEntityAttribute)field;
        return attribute.IsPrimaryKey ? 0 : attribute.IsForeignKey ? 1 : 2;
    }

    /// <summary>
    /// The attributes of the selected classifiers and ERD entities; a key of ERD attributes alone
    /// (erd true) or of classifier attributes alone (erd false) sorts only those.
    /// </summary>
    private static CommandDefinition SortAttributesBy(string name, System.Func<BaseField, System.IComparable> key, SortType sortType, bool? erd = null)
    {
        return new(Default, name, x => Combined(name, x.Processor.GetSelectedModelElements().Select(e => e switch
        {
            IElementWithAttributes c when erd != true => (Command)new SortElementListCommand<AttributeField>(c, () => c.Attributes, c.SetAttributes, key, sortType),
            IErdEntity entity when erd != false => new SortElementListCommand<ErdEntityAttribute>(entity, () => entity.Attributes, list =>
            {
                entity.ClearAttributes();
                list.ForEach(entity.AddAttribute);
            }, key, sortType),
            _ => null,
        }).Where(c => c != null)));
    }

    private static CommandDefinition SortOperationsBy(string name, System.Func<BaseField, System.IComparable> key, SortType sortType)
    {
        return EachSelectedModel<IElementWithOperations>(name, e => new SortElementListCommand<OperationField>(e, () => e.Operations, e.SetOperations, key, sortType));
    }

    /// <summary>
    /// The stereotypes of the selected elements by name; the fields that show them follow their order.
    /// </summary>
    private static CommandDefinition SortStereotypes(string name, SortType sortType)
    {
        return EachSelectedModel<IStereotypableElement>(name, e => new SortElementListCommand<Core.DiagramItems.Common.StereotypeInstance>(e, () => e.StereotypeInstances, list =>
        {
            e.SetStereotypeInstances(list);
            e.SetStereotypeFields(e.StereotypeFields.OrderBy(f => list.IndexOf(f.StereotypeInstance)).ToList());
        }, s => s.Stereotype?.Name, sortType));
    }
}
