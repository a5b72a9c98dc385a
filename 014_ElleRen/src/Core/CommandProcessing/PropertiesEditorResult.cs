using System.Collections.Generic;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// What a properties editor asks to change: the new values by property name (a dotted path
    /// such as "A.B.C" names a property of a property), and the extra commands that some values
    /// need. The set-properties commands take it.
    /// </summary>
    public class PropertiesEditorResult
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public List<Command> Commands { get; } = new List<Command>();

        /// <summary>Whether the editor gave any value or command to apply.</summary>
        public bool IsAnyChange => Values.Count > 0 || Commands.Count > 0;

        public PropertiesEditorResult()
        {
        }

        public PropertiesEditorResult(IDictionary<string, object> values)
        {
            foreach (KeyValuePair<string, object> value in values)
                Values[value.Key] = value.Value;
        }

        public void Add(string propertyName, object value)
        {
            Values[propertyName] = value;
        }

        public void Add(Command command)
        {
            Commands.Add(command);
        }
    }
}
