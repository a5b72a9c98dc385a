/*
 * Process walks an XMI element tree depth first. CreateElement picks one model element per XMI
 * kind, trying the name-only kinds in CreateSimpleElement before the dedicated builders. Process
 * then names the element, adds it to newElements and records its container's uid, before recursing
 * into owned comments, generalizations and nested elements. Each element built here passes through
 * AddCreatedElement into allCreatedElements, and attribute and operation fields go into
 * allCreatedFields. Relation ends, comment targets and class-typed references are not linked now:
 * AddRelation and CreateComment queue late bindings keyed by XMI id, and the types dictionary
 * caches one UmlType per reference.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using IClassifier = ElleRen.Core.Xmi.Elements.Uml.IClassifier;
using DI = ElleRen.Core.DiagramItems.Uml;
using DO = ElleRen.Core.DiagramItems.UmlObjects;
using UmlType = ElleRen.Core.Projecting.Types.UmlType;

namespace ElleRen.Core.Xmi
{
    /// <summary>
    /// The conversion of each packaged XMI element into the project's model elements: the element
    /// is recorded, filed with the pending elements and, inside a package or classifier, linked
    /// to its container once all elements exist. References to other elements (types, relation
    /// ends, annotated elements) are resolved by late bindings.
    /// </summary>
    public partial class NewXmiImporter
    {
        /// <summary>
        /// Returns its argument so a constructor call can be wrapped inline; a null element passes
        /// through unrecorded.
        /// </summary>
        private T AddCreatedElement<T>(T element) where T : ModelElement
        {
            if (element != null)
            {
                allCreatedElements.Add(element);
            }
            return element;
        }

        private void Process(Folder folder, ModelElement container, IPackage xmiPackage, IElement xmiElement)
        {
            // An element flagged as a reference produces nothing and its children are not visited.
            if (xmiElement == null || xmiElement.IsReference)
            {
                return;
            }
            ModelElement element = CreateElement(xmiElement, container);
            if (element == null)
            {
                return;
            }
            // A comment keeps the empty name it was built with, even if its XMI type is also
            // named; other named elements take their XMI name, or an empty string when it is null.
            if (!(xmiElement is IComment) && xmiElement is INamedElement named)
            {
                element.Name = named.Name ?? "";
                // Visibility is set only when the model element supports it and the XMI gives one;
                // otherwise the element keeps its own default.
                if (element is IUmlVisible visible && named.Visibility != null)
                {
                    visible.Visibility = VisibilityType.Parse(named.Visibility.Name);
                }
            }
            newElements.Add(element);
            // Relations and the comments of a classifier stay beside their elements, not inside.
            if (container != null && !(element is AbstractRelation) && (container is DI.UmlPackage || !(element is DO.UmlComment)))
            {
                // The container is stored by uid and linked later. For example, a comment under a
                // UmlPackage is recorded, but a comment under a class is not.
                containerReferences[element] = container.Uid;
            }
            // Owned comments get this element as their container, so CreateComment can fall back
            // to annotating it.
            foreach (IComment comment in xmiElement.OwnedComment ?? new List<IComment>())
            {
                Process(folder, element, xmiPackage, comment);
            }
            // The relation check keeps an association, which the XMI may also type as a
            // classifier, from importing generalizations as if it were a class.
            if (xmiElement is IClassifier classifier && !(element is AbstractRelation))
            {
                foreach (IGeneralization generalization in classifier.Generalization ?? new List<IGeneralization>())
                {
                    // Generalizations go straight into newElements without passing through
                    // Process, so they get no container entry; their source is this element and
                    // their target is the general's id, bound later.
                    newElements.Add(AddRelation(new DO.UmlGeneralization(project, "", GetUid(generalization)), element.Uid, generalization.General?.Id));
                }
            }
            // Nested elements are processed with this element as their container, so their
            // containment links point here.
            foreach (IPackageableElement nested in GetNestedElements(xmiElement))
            {
                Process(folder, element, xmiPackage, nested);
            }
        }

        private IEnumerable<IPackageableElement> GetNestedElements(IElement xmiElement)
        {
            switch (xmiElement)
            {
                case IPackage package:
                    return package.PackagedElement ?? Enumerable.Empty<IPackageableElement>();
                case IComponent component:
                    // A component yields its packaged elements first, then its nested classifiers.
                    return (component.PackagedElement ?? new List<IPackageableElement>()).Concat(component.NestedClassifier ?? new List<IClassifier>());
                case IClass xmiClass:
                    return xmiClass.NestedClassifier ?? Enumerable.Empty<IPackageableElement>();
                case IInterface xmiInterface:
                    return xmiInterface.NestedClassifier ?? Enumerable.Empty<IPackageableElement>();
                default:
                    return Enumerable.Empty<IPackageableElement>();
            }
        }

        /// <summary>
        /// The model element of one XMI element kind, as the older importer and NewXmiExporter map
        /// them; null for kinds that have none.
        /// </summary>
        private ModelElement CreateElement(IElement xmiElement, ModelElement container)
        {
            // An element without an id gets a fresh GUID, so its uid differs on each import.
            string id = GetUid(xmiElement);
            // Because simple kinds are tried first, a component, actor or other listed kind is
            // built here even if it also matches a case in the switch below.
            ModelElement simpleElement = CreateSimpleElement(xmiElement, id);
            if (simpleElement != null)
            {
                return AddCreatedElement(simpleElement);
            }
            // The first matching case wins, so more specific kinds such as IInterfaceRealization
            // must stay before the general ones they may also match (IRealization, then
            // IDependency).
            switch (xmiElement)
            {
                case IComment comment:
                    return CreateComment(comment, id, container);
                case IExtension extension:
                    // The owned end's type is the source. The target is the type of the other
                    // member end, found by an id that differs from the owned end's and resolved to
                    // a property; when no such property exists, no target is bound.
                    return AddRelation(new DO.UmlExtension(project, "", id), extension.OwnedEnd?.Type?.Id,
                        extension.MemberEnd?.FirstOrDefault(x => x.Id != extension.OwnedEnd?.Id)?.GetResolvedElement() is IProperty other ? other.Type?.Id : null);
                case IAssociation association:
                    return CreateAssociation(association, id);
                case IInterfaceRealization realization:
                    // An interface realization falls back to its implementing classifier and
                    // contract when client or supplier is missing.
                    return AddRelation(new DI.UmlRealization(project, "", id), realization.Client?.FirstOrDefault()?.Id ?? realization.ImplementingClassifier?.Id,
                        realization.Supplier?.FirstOrDefault()?.Id ?? realization.Contract?.Id);
                case IRealization realization:
                    return AddRelation(new DI.UmlRealization(project, "", id), realization.Client?.FirstOrDefault()?.Id, realization.Supplier?.FirstOrDefault()?.Id);
                case IUsage usage:
                    return AddRelation(new DI.UmlUsage(project, "", id), usage.Client?.FirstOrDefault()?.Id, usage.Supplier?.FirstOrDefault()?.Id);
                case IDependency dependency:
                    return AddRelation(new DI.UmlDependency(project, "", id), dependency.Client?.FirstOrDefault()?.Id, dependency.Supplier?.FirstOrDefault()?.Id);
                // Kept ahead of IClass so that a stereotype is marked "stereotype" even if it also
                // matches IClass.
                case IStereotype stereotype:
                    return CreateClass(stereotype, new DO.UmlClass(project, "", id), "stereotype", stereotype.OwnedAttribute, stereotype.OwnedOperation);
                case IClass xmiClass:
                    DO.UmlClass umlClass = new DO.UmlClass(project, "", id) { IsAbstract = xmiClass.IsAbstract };
                    return CreateClass(xmiClass, umlClass, null, xmiClass.OwnedAttribute, xmiClass.OwnedOperation);
                case IInterface xmiInterface:
                    // Interfaces become classes stereotyped "interface", as the interface class tool makes them.
                    return CreateClass(xmiInterface, new DO.UmlClass(project, "", id), "interface", xmiInterface.OwnedAttribute, xmiInterface.OwnedOperation);
                case IEnumeration enumeration:
                    // Each literal becomes an enumeration item, with a null name turned into an
                    // empty string.
                    DO.UmlEnumeration umlEnumeration = AddCreatedElement(new DO.UmlEnumeration(project, "", id));
                    foreach (IEnumerationLiteral literal in enumeration.OwnedLiteral ?? new List<IEnumerationLiteral>())
                    {
                        umlEnumeration.AddEnumerationItem(new EnumerationItemField(literal.Name ?? "") { Uid = GetUid(literal) });
                    }
                    return umlEnumeration;
                case IUseCase useCase:
                    return CreateUseCase(useCase, id);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The element of a kind that carries nothing beyond its name; null for other kinds.
        /// </summary>
        private ModelElement CreateSimpleElement(IElement xmiElement, string id)
        {
            // As in a switch, the first matching arm wins. IDevice and IExecutionEnvironment come
            // before INode, and enumerations are excluded from IDataType so that CreateElement
            // builds them with their literals.
            return xmiElement switch
            {
                IPackage _ => new DI.UmlPackage(project, "", id),
                IComponent _ => new DO.UmlComponent(project, "", id),
                IDevice _ => new DI.UmlDevice(project, "", id),
                IExecutionEnvironment _ => new DI.UmlExecutionEnvironment(project, "", id),
                INode _ => new DI.UmlNode(project, "", id),
                IStateMachine _ => new DI.UmlStateMachine(project, "", id),
                IActivity _ => new DI.UmlActivity(project, "", id),
                IDataType dataType when !(dataType is IEnumeration) => new DI.UmlDataType(project, "", id),
                IActor _ => new DO.UmlActor(project, "", id),
                ISignal _ => new DI.UmlSignal(project, "", id),
                ICollaboration _ => new DO.UmlCollaboration(project, "", id),
                IArtifact _ => new DO.UmlArtifact(project, "", id),
                IInstanceSpecification _ => new DI.UmlInstanceSpecification(project, "", id),
                _ => null
            };
        }

        private ModelElement CreateClass(IClassifier xmiClass, DO.UmlClass umlClass, string stereotype, List<IProperty> attributes, List<IOperation> operations)
        {
            // The class is recorded before its fields are added, so a stereotype or interface is
            // recorded once, like a plain class.
            AddCreatedElement(umlClass);
            if (stereotype != null)
            {
                umlClass.AddStereotype(stereotype);
            }
            // Properties that are ends of an association are imported with the association.
            foreach (IProperty property in (attributes ?? new List<IProperty>()).Where(x => x.Association == null))
            {
                AttributeField attribute = new AttributeField(property.Name ?? "");
                attribute.Uid = GetUid(property);
                // an element without a visibility keeps the field's own (none for an attribute)
                if (property.Visibility != null)
                    attribute.Visibility = VisibilityType.Parse(property.Visibility.Name);
                // GetType returns the cached UmlType for a repeated reference, so attributes of
                // the same type share one instance.
                attribute.Type = GetType(property.Type);
                attribute.IsStatic = property.IsStatic;
                // The default value is null when none is given or when its specification kind is
                // not one GetValueText reads.
                attribute.DefaultValue = GetValueText(property.DefaultValue);
                attribute.Multiplicity = GetMultiplicity(property);
                umlClass.AddAttribute(attribute);
                allCreatedFields.Add(attribute);
            }
            foreach (IOperation xmiOperation in operations ?? new List<IOperation>())
            {
                OperationField operation = new OperationField(xmiOperation.Name ?? "");
                operation.Uid = GetUid(xmiOperation);
                if (xmiOperation.Visibility != null)
                    operation.Visibility = VisibilityType.Parse(xmiOperation.Visibility.Name);
                operation.IsStatic = xmiOperation.IsStatic;
                operation.IsAbstract = xmiOperation.IsAbstract;
                foreach (IParameter xmiParameter in xmiOperation.OwnedParameter ?? new List<IParameter>())
                {
                    // A return parameter only sets the return type and is not added as a
                    // parameter; if there are several, the last one wins.
                    if (xmiParameter.Direction == ParameterDirectionKind.Return)
                    {
                        operation.ReturnType = GetType(xmiParameter.Type);
                        continue;
                    }
                    OperationParameter parameter = new OperationParameter(xmiParameter.Name ?? "", GetType(xmiParameter.Type));
                    parameter.Direction = GetDirection(xmiParameter.Direction);
                    // The parameter's plain Default text takes precedence over its DefaultValue
                    // specification.
                    parameter.DefaultValue = xmiParameter.Default ?? GetValueText(xmiParameter.DefaultValue);
                    parameter.Multiplicity = GetMultiplicity(xmiParameter);
                    operation.AddParameter(parameter);
                }
                // The operation's own Type is used only when no return parameter gave a return
                // type.
                if (operation.ReturnType == null && xmiOperation.Type != null)
                {
                    operation.ReturnType = GetType(xmiOperation.Type);
                }
                umlClass.AddOperation(operation);
                allCreatedFields.Add(operation);
            }
            return umlClass;
        }

        private ModelElement CreateComment(IComment comment, string id, ModelElement container)
        {
            DO.UmlComment umlComment = AddCreatedElement(new DO.UmlComment(project, "", id, comment.Body));
            // Counts the connectors made so far, to number their ids.
            int index = 0;
            // A comment that names no annotated element annotates its owner, as the older importer
            // linked it.
            List<string> annotatedIds = (comment.AnnotatedElement ?? new List<IRedefinableElement>()).Select(x => x.Id).ToList();
            // With no annotated elements and no container, no connector is made and the comment
            // stands alone.
            if (annotatedIds.Count == 0 && container != null)
            {
                annotatedIds.Add(container.Uid);
            }
            foreach (string annotatedId in annotatedIds)
            {
                // The connector id is the comment's id plus "cc", as the older importer made it.
                DO.UmlCommentConnector connector = AddCreatedElement(new DO.UmlCommentConnector(project, id + "cc" + (index++ == 0 ? "" : index.ToString())));
                connector.FromItem = umlComment;
                // Connectors go straight into newElements, not through Process, so they get no
                // container entry.
                newElements.Add(connector);
                // FromItem is set now because the comment exists; the target may not be built yet,
                // so ToItem waits for the late binding.
                AddLateBinding(new LateBinding<AbstractRelation, IModelElement>(connector, annotatedId, (relation, target) => relation.ToItem = target));
            }
            return umlComment;
        }

        private ModelElement CreateUseCase(IUseCase useCase, string id)
        {
            DO.UmlUseCase umlUseCase = AddCreatedElement(new DO.UmlUseCase(project, "", id));
            foreach (IInclude include in useCase.Include ?? new List<IInclude>())
            {
                // An include runs from the use case to its addition, and an extend from the use
                // case to its extended case; a missing target id leaves that end unbound.
                newElements.Add(AddRelation(new DO.UmlInclude(project, include.Name ?? "", GetUid(include)), id, include.Addition?.Id));
            }
            foreach (IExtend extend in useCase.Extend ?? new List<IExtend>())
            {
                newElements.Add(AddRelation(new DO.UmlExtend(project, extend.Name ?? "", GetUid(extend)), id, extend.ExtendedCase?.Id));
            }
            return umlUseCase;
        }

        /// <summary>
        /// The first member end gives the end role and the target, the second the start role and
        /// the source, the order NewXmiExporter writes them in.
        /// </summary>
        private ModelElement CreateAssociation(IAssociation association, string id)
        {
            DO.UmlAssociation umlAssociation = AddCreatedElement(new DO.UmlAssociation(project, "", id));
            // A member end that resolves to a property is replaced by it; otherwise the end is
            // kept as it is.
            List<IProperty> ends = (association.MemberEnd ?? new List<IProperty>())
                .Select(x => x.GetResolvedElement() as IProperty ?? x).ToList();
            if (ends.Count == 0)
            {
                // Only when there are no member ends at all do owned ends stand in.
                ends = association.OwnedEnd ?? new List<IProperty>();
            }
            // ElementAtOrDefault gives null for a missing end. With a single end, only the end
            // role is set and only the target is bound.
            IProperty endProperty = ends.ElementAtOrDefault(0);
            IProperty startProperty = ends.ElementAtOrDefault(1);
            SetRole(umlAssociation.EndRole, endProperty);
            SetRole(umlAssociation.StartRole, startProperty);
            // The start property's type is the relation's source and the end property's type its
            // target.
            return AddRelation(umlAssociation, startProperty?.Type?.Id, endProperty?.Type?.Id);
        }

        private void SetRole(DI.UmlAssociationRole role, IProperty property)
        {
            if (property == null)
            {
                return;
            }
            // The role takes the property's XMI id as its uid.
            role.Uid = property.Id;
            role.Multiplicity = GetMultiplicity(property);
            // Aggregation kinds other than shared and composite leave the role's AssociationType
            // as it was.
            if (property.Aggregation == AggregationKind.Shared)
            {
                role.AssociationType = DI.UmlAggregationKind.Shared;
            }
            else if (property.Aggregation == AggregationKind.Composite)
            {
                role.AssociationType = DI.UmlAggregationKind.Composite;
            }
        }

        /// <summary>
        /// Records the relation and binds its ends by id once every element exists.
        /// </summary>
        private T AddRelation<T>(T relation, string fromId, string toId) where T : AbstractRelation
        {
            // CreateAssociation has already recorded its association, and this check stops it from
            // being listed twice.
            if (!allCreatedElements.Contains(relation))
            {
                AddCreatedElement(relation);
            }
            // A null id queues no binding and leaves that end unset.
            if (fromId != null)
            {
                AddLateBinding(new LateBinding<AbstractRelation, IModelElement>(relation, fromId, (r, item) => r.FromItem = item));
            }
            if (toId != null)
            {
                AddLateBinding(new LateBinding<AbstractRelation, IModelElement>(relation, toId, (r, item) => r.ToItem = item));
            }
            return relation;
        }

        private static string GetUid(IXmiElement element)
        {
            // A fresh GUID is returned when either the element or its id is null.
            return element?.Id ?? Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The project's type for an XMI type reference: an href names the type after its '#'
        /// (a primitive type), an id stays as the name until BindClassReferenceTypes gives the
        /// type the name of the element of that id.
        /// </summary>
        private UmlType GetType(IType xmiType)
        {
            string reference = xmiType?.Id;
            if (reference == null)
            {
                return null;
            }
            // The cache is keyed by the full reference, so each distinct reference asks the
            // TypeManager only once.
            if (!types.TryGetValue(reference, out UmlType type))
            {
                // Only the text after the last '#' is kept: "lib#Integer" gives "Integer", and a
                // plain id stays whole.
                string name = reference.Contains("#") ? reference.Substring(reference.LastIndexOf('#') + 1) : reference;
                type = project.TypeManager.GetTypeByName(name, true);
                types[reference] = type;
            }
            return type;
        }

        private static ParameterDirectionType GetDirection(ParameterDirectionKind direction)
        {
            if (direction == ParameterDirectionKind.In)
                return ParameterDirectionType.In;
            if (direction == ParameterDirectionKind.Out)
                return ParameterDirectionType.Out;
            if (direction == ParameterDirectionKind.Inout)
                return ParameterDirectionType.InOut;
            // Any other kind, including Return, maps to NotSpecified; CreateClass never passes
            // return parameters here.
            return ParameterDirectionType.NotSpecified;
        }

        /// <summary>
        /// "lower..upper" from the bound values that are present, one bound alone as it stands.
        /// </summary>
        private static string GetMultiplicity(IMultiplicityElement element)
        {
            // Worked cases: lower 1 with an unlimited upper gives "1..*", lower 1 with upper 1
            // gives "1", an upper "*" alone gives "*", and no bounds gives null.
            string min = GetValueText(element.LowerValue);
            string max = GetValueText(element.UpperValue);
            if (min == null || max == null)
            {
                return min ?? max;
            }
            // Equal bounds collapse to one value, compared as text.
            return min == max ? min : min + ".." + max;
        }

        private static string GetValueText(IValueSpecification value)
        {
            switch (value)
            {
                case LiteralInteger integer:
                    return integer.Value.ToString();
                case LiteralUnlimitedNatural natural:
                    // An unlimited natural with no value reads as "*".
                    return natural.Value?.ToString() ?? "*";
                case LiteralString text:
                    return text.Value;
                case OpaqueExpression expression:
                    // Only the first body of an opaque expression is used; it is null when there
                    // is none.
                    return expression.Body?.FirstOrDefault();
                default:
                    // Any other specification kind, or a null value, yields null.
                    return null;
            }
        }
    }
}
