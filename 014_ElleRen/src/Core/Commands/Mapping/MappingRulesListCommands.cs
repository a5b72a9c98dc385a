using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Mapping;

namespace ElleRen.Core.Commands.Mapping;

/// <summary>
/// Puts rules into a mapping definition at the given index; undo takes them out again.
/// </summary>
public class AddRuleToMappingCommand(MappingDefinition definition, int index, params MappingRule[] rules) : ChangeTrackedCommand(definition)
{
    protected override void SpecificExecute()
    {
        definition.Rules.InsertRange(index, rules);
    }

    protected override void SpecificUndo()
    {
        definition.Rules.RemoveRange(index, rules.Length);
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}

/// <summary>
/// Adds an element to map from after the last rule: a rule for each of its fields, or one rule
/// without a field when it has none.
/// </summary>
public class AddFromElementToMappingCommand(MappingDefinition definition, IModelElement element)
    : AddRuleToMappingCommand(definition, definition.Rules.Count, CreateRules(element))
{
    private static MappingRule[] CreateRules(IModelElement element)
    {
        var rules = element.GetAllNamedFields().OfType<BaseField>().Select(x => new MappingRule { FromElement = element, FromField = x }).ToArray();
        return rules.Length > 0 ? rules : new[] { new MappingRule { FromElement = element } };
    }
}

/// <summary>
/// Takes rules out of a mapping definition; undo puts each back in its place.
/// </summary>
public class RemoveRulesFromMappingCommand(MappingDefinition definition, IEnumerable<MappingRule> rules) : ChangeTrackedCommand(definition)
{
    private readonly List<MappingRule> rules = rules.ToList();
    private List<KeyValuePair<int, MappingRule>> removed;

    protected override void SpecificExecute()
    {
        removed = rules.Select(x => new KeyValuePair<int, MappingRule>(definition.Rules.IndexOf(x), x)).Where(x => x.Key >= 0).OrderBy(x => x.Key).ToList();
        SpecificRedo();
    }

    protected override void SpecificUndo()
    {
        removed.ForEach(x => definition.Rules.Insert(x.Key, x.Value));
    }

    protected override void SpecificRedo()
    {
        removed.ForEach(x => definition.Rules.Remove(x.Value));
    }
}

/// <summary>
/// Takes the elements mapped from, with all their rules, out of a mapping definition.
/// </summary>
public class RemoveFromElementFromMappingCommand(MappingDefinition definition, IEnumerable<IModelElement> elements)
    : RemoveRulesFromMappingCommand(definition, definition.Rules.Where(x => elements.Contains(x.FromElement)).ToList());
