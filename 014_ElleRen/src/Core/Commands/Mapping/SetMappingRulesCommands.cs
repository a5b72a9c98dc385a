/*
 * Changes one property on a set of mapping rules as an undoable, change-tracked command. The
 * generic base copies the rules, records each rule's current value and computes each new value
 * before it writes any. Redo and Undo then write the saved lists back by index. Each subclass
 * supplies only a getter, a setter and a new-value function, and most of them use a constant.
 * SetMapToElementCommand sets the element and keeps a rule's to field only when that field's owner
 * model is the new element; otherwise it clears the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Mapping;

namespace ElleRen.Core.Commands.Mapping;

/// <summary>
/// Gives one value of rules of a mapping definition a new value (worked out per rule from the
/// rule as it stands before the change); undo gives each rule its old value back.
/// </summary>
public class SetMappingRulesCommand<T>(MappingDefinition definition, IEnumerable<MappingRule> rules,
    Func<MappingRule, T> get, Action<MappingRule, T> set, Func<MappingRule, T> newValue) : ChangeTrackedCommand(definition)
{
    /// <summary>
    /// Copied once so that a lazy query, such as one filtering definition.Rules, is not run again
    /// and the three lists stay aligned by index.
    /// </summary>
    private readonly List<MappingRule> rules = rules.ToList();
    private List<T> oldValues;
    private List<T> newValues;

    protected override void SpecificExecute()
    {
        // Both lists are built before any set, so newValue sees each rule unchanged. A new value
        // that depends on the rule, as the to field does, would otherwise read data that has
        // already been written.
        oldValues = rules.Select(get).ToList();
        newValues = rules.Select(newValue).ToList();
        SpecificRedo();
    }

    protected override void SpecificUndo()
    {
        for (int i = 0; i < rules.Count; i++)
            set(rules[i], oldValues[i]);
    }

    /// <summary>
    /// Writes the values computed at Execute time, so redo repeats exactly the first result and
    /// does not evaluate newValue again.
    /// </summary>
    protected override void SpecificRedo()
    {
        for (int i = 0; i < rules.Count; i++)
            set(rules[i], newValues[i]);
    }
}

/// <summary>
/// These commands ignore the rule in newValue and give every rule the same value.
/// </summary>
public class SetRuleConditionCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, string condition)
    : SetMappingRulesCommand<string>(definition, rules, x => x.Condition, (x, v) => x.Condition = v, _ => condition);

public class SetRuleNoteCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, string note)
    : SetMappingRulesCommand<string>(definition, rules, x => x.Note, (x, v) => x.Note = v, _ => note);

public class SetRuleInstanceNameCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, string name)
    : SetMappingRulesCommand<string>(definition, rules, x => x.Name, (x, v) => x.Name = v, _ => name);

public class SetRuleTransformationFunctionCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, string function)
    : SetMappingRulesCommand<string>(definition, rules, x => x.TransformationFunction, (x, v) => x.TransformationFunction = v, _ => function);

public class SetRuleMappingStatusCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, MappingStatus status)
    : SetMappingRulesCommand<MappingStatus>(definition, rules, x => x.MappingStatus, (x, v) => x.MappingStatus = v, _ => status);

public class SetRuleNameModificationCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, NameTransformationType transformation)
    : SetMappingRulesCommand<NameTransformationType>(definition, rules, x => x.NameTransformation, (x, v) => x.NameTransformation = v, _ => transformation);

public class SetMapFromFieldCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, BaseField field)
    : SetMappingRulesCommand<BaseField>(definition, rules, x => x.FromField, (x, v) => x.FromField = v, _ => field);

public class SetMapToFieldCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, BaseField field)
    : SetMappingRulesCommand<BaseField>(definition, rules, x => x.ToField, (x, v) => x.ToField = v, _ => field);

/// <summary>
/// Maps rules to another element; a rule's to field stays only when it is a field of that element.
/// </summary>
public class SetMapToElementCommand(MappingDefinition definition, IEnumerable<MappingRule> rules, IModelElement element)
    : SetMappingRulesCommand<(IModelElement Element, BaseField Field)>(definition, rules, x => (x.ToElement, x.ToField),
        (x, v) => { x.ToElement = v.Element; x.ToField = v.Field; }, x => (element, x.ToField?.OwnerElement?.Model == element ? x.ToField : null));
