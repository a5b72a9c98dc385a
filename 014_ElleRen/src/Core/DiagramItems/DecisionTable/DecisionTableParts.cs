using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.DecisionTable
{
    /// <summary>
    /// A condition (a row of the table): its name, the type of its values and, for custom
    /// values, the options to choose from.
    /// </summary>
    [Serializable]
    public class DecisionTableCondition : INamedItem
    {
        public DecisionTable Owner { get; set; }

        public string Name { get; set; }

        public DecisionTableValueType ValueType { get; set; }

        public DecisionTableOptionList CustomOptions { get; } = new DecisionTableOptionList();

        public DecisionTableCondition(DecisionTable owner, string name, DecisionTableValueType valueType)
        {
            Owner = owner;
            Name = name;
            ValueType = valueType;
        }
    }

    /// <summary>
    /// The options of a custom-valued condition.
    /// </summary>
    [Serializable]
    public class DecisionTableOptionList : List<string>
    {
        /// <summary>
        /// Replaces the options with the given ones, or adds them after the present ones.
        /// </summary>
        public void Set(IEnumerable<string> options, bool append)
        {
            if (!append)
                Clear();
            AddRange(options);
        }
    }

    /// <summary>
    /// An action (a row below the conditions) that rules may take.
    /// </summary>
    [Serializable]
    public class DecisionTableAction : INamedItem
    {
        public DecisionTable Owner { get; set; }

        public string Name { get; set; }

        public DecisionTableAction(DecisionTable owner, string name)
        {
            Owner = owner;
            Name = name;
        }
    }

    /// <summary>
    /// A rule (a column): the value it expects of each condition it names, and the actions it takes.
    /// </summary>
    [Serializable]
    public class DecisionTableRule : INamedItem
    {
        public DecisionTable Owner { get; set; }

        public string Name { get; set; }

        public Dictionary<DecisionTableCondition, DecisionTableValue> Conditions { get; } = new Dictionary<DecisionTableCondition, DecisionTableValue>();

        public List<DecisionTableAction> Actions { get; } = new List<DecisionTableAction>();

        public DecisionTableRule(DecisionTable owner, string name)
        {
            Owner = owner;
            Name = name;
        }
    }

    /// <summary>
    /// The value a rule expects of a condition, compared with the given operator.
    /// </summary>
    [Serializable]
    public class DecisionTableValue
    {
        public DecisionTableValueType ValueType { get; }

        public DecisionTableValueOperator ValueOperator { get; }

        public object Value { get; }

        public DecisionTableValue(DecisionTableValueType valueType, DecisionTableValueOperator valueOperator, object value)
        {
            ValueType = valueType;
            ValueOperator = valueOperator;
            Value = value;
        }
    }

    /// <summary>
    /// A grid cell's content for a condition compared with an operator (number, date, time, text).
    /// </summary>
    [Serializable]
    public class ValueWithOperator
    {
        public DecisionTableValueOperator Operator { get; set; }

        public object Value { get; set; }

        public ValueWithOperator(DecisionTableValueOperator valueOperator, object value)
        {
            Operator = valueOperator;
            Value = value;
        }

        /// <summary>
        /// The sign that shows an operator in a cell and in the operator list of its editor.
        /// </summary>
        public static string OperatorSign(DecisionTableValueOperator valueOperator)
        {
            return valueOperator switch
            {
                DecisionTableValueOperator.LessThan => "<",
                DecisionTableValueOperator.LessOrEquals => "<=",
                DecisionTableValueOperator.GreaterThan => ">",
                DecisionTableValueOperator.GreaterOrEquals => ">=",
                DecisionTableValueOperator.NotEquals => "<>",
                DecisionTableValueOperator.Contains => "~",
                _ => "=",
            };
        }

        public override string ToString()
        {
            return Value == null ? "" : OperatorSign(Operator) + " " + Value;
        }
    }
}
