using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.MetaModel;

/// <summary>
/// The registry of the connections users may draw. Transitions are registered by element type;
/// beside them, every diagram that names a default relationship allows that relationship between
/// its elements, made on first use and kept under its id.
/// </summary>
public partial class AllowedTransitions
{
    private static AllowedTransitions GetDetaultTransitions()
    {
        return new AllowedTransitions();
    }

    /// <summary>Registers the transition under its from element type and its id.</summary>
    public AllowedTransition Add(AllowedTransition transition)
    {
        if (!transitions.TryGetValue(transition.FromElement, out List<AllowedTransition> list))
            transitions[transition.FromElement] = list = new List<AllowedTransition>();
        list.Add(transition);
        indexedTransitions[transition.Id] = transition;
        return transition;
    }

    /// <summary>The transition of the id (registered, or made for a diagram's default relationship); null when none has it.</summary>
    public AllowedTransition GetAllowedTransition(string id)
    {
        return id != null && indexedTransitions.TryGetValue(id, out AllowedTransition transition) ? transition : null;
    }

    /// <summary>
    /// The registered transitions from the one type (with the stereotype, when the transition asks
    /// for one) to the other, highest priority first.
    /// </summary>
    public List<AllowedTransition> GetAllowedTransition(ElementType fromElement, IEnumerable<Stereotype> fromStereotypes, ElementType toElement, IEnumerable<Stereotype> toStereotypes)
    {
        return Registered(fromElement)
            .Where(x => x.ToElement == toElement && HasStereotype(fromStereotypes, x.FromStereotype) && HasStereotype(toStereotypes, x.ToStereotype))
            .OrderByDescending(x => x.Priority).ToList();
    }

    /// <summary>The connections the diagram allows from the one element to the other.</summary>
    public List<AllowedTransition> GetAllowedTransitions(Diagram diagram, IConcreteDiagramElement fromElement, IConcreteDiagramElement toElement)
    {
        ElementType from = MetaModel.Instance.GetElementType(fromElement.ModelElement);
        ElementType to = MetaModel.Instance.GetElementType(toElement.ModelElement);
        if (from == null || to == null) return new List<AllowedTransition>();
        List<AllowedTransition> result = GetAllowedTransition(from, fromElement.ModelElement.Stereotypes, to, toElement.ModelElement.Stereotypes)
            .Where(x => IsAllowedIn(x, diagram)).ToList();
        AllowedTransition diagramDefault = GetDiagramDefault(diagram, from, to, TransitionDirection.Default);
        if (result.Count == 0 && diagramDefault != null) result.Add(diagramDefault);
        return result;
    }

    /// <summary>The connections the diagram allows from the element to a new element.</summary>
    public List<AllowedTransition> GetAllowedTransitionsFor(Diagram diagram, IConcreteDiagramElement fromElement)
    {
        ElementType from = MetaModel.Instance.GetElementType(fromElement.ModelElement);
        if (from == null) return new List<AllowedTransition>();
        List<AllowedTransition> result = Registered(from)
            .Where(x => IsAllowedIn(x, diagram) && HasStereotype(fromElement.ModelElement.Stereotypes, x.FromStereotype))
            .OrderByDescending(x => x.Priority).ToList();
        AllowedTransition diagramDefault = GetDiagramDefault(diagram, from, from, TransitionDirection.Default);
        if (result.Count == 0 && diagramDefault != null) result.Add(diagramDefault);
        return result;
    }

    /// <summary>
    /// The connection made when a new element is added beside one of the type: the registered
    /// default (or else the first) transition of the type in the diagram that prefers the direction,
    /// else the diagram's default relationship to an element of the same type; null when neither stands.
    /// </summary>
    public AllowedTransition GetDefaultTransitionFor(Diagram diagram, ElementType elementType, TransitionDirection direction)
    {
        if (elementType == null) return null;
        List<AllowedTransition> candidates = Registered(elementType).Where(x => IsAllowedIn(x, diagram)
            && (direction == TransitionDirection.Default || x.PreferredDirection == direction || x.PreferredDirection == TransitionDirection.Default)).ToList();
        return candidates.FirstOrDefault(x => x.IsDefault) ?? candidates.OrderByDescending(x => x.Priority).FirstOrDefault()
            ?? GetDiagramDefault(diagram, elementType, elementType, direction);
    }

    private IEnumerable<AllowedTransition> Registered(ElementType fromElement)
    {
        return transitions.TryGetValue(fromElement, out List<AllowedTransition> list) ? list : Enumerable.Empty<AllowedTransition>();
    }

    private static bool IsAllowedIn(AllowedTransition transition, Diagram diagram)
    {
        return transition.AllowanceFunc == null || diagram == null || transition.AllowanceFunc(diagram);
    }

    private static bool HasStereotype(IEnumerable<Stereotype> stereotypes, string stereotype)
    {
        return string.IsNullOrEmpty(stereotype) || (stereotypes != null && stereotypes.Any(x => string.Equals(x?.Name, stereotype, StringComparison.OrdinalIgnoreCase)));
    }

    private AllowedTransition GetDiagramDefault(Diagram diagram, ElementType from, ElementType to, TransitionDirection direction)
    {
        Type relationshipType = diagram?.DefaultRelationshipSystemType;
        ElementType relationship = relationshipType == null ? null : MetaModel.Instance.GetElementType(relationshipType);
        if (relationship == null) return null;
        string name = relationship.Name;
        var transition = new AllowedTransition(name, localizer.Get(name), from, to, relationship, 0).SetPreferredDirection(direction);
        if (direction != TransitionDirection.Default) transition.Id += direction;
        if (indexedTransitions.TryGetValue(transition.Id, out AllowedTransition known)) return known;
        indexedTransitions[transition.Id] = transition;
        return transition;
    }
}
