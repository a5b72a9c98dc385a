/*
 * Describes one command argument by its name, expected type and whether it may be omitted, with an
 * optional picker and converter attached.
 */
using System;

namespace ElleRen.Core.CommandProcessing
{
    public class ArgumentDefinition
    {
        public string Name { get; private set; }
        public Type Type { get; private set; }
        public bool IsOptional { get; private set; }
        public ArgumentPicker Picker { get; private set; }
        public ArgumentConverter Converter { get; private set; }

        /// <summary>
        /// Picker and converter stay null when not supplied, and because the setters are private
        /// and only this constructor assigns them, a definition does not change after it is built.
        /// </summary>
        public ArgumentDefinition(string name, Type type, bool isOptional = false, ArgumentPicker picker = null, ArgumentConverter converter = null)
        {
            Name = name;
            Type = type;
            IsOptional = isOptional;

            Picker = picker;
            Converter = converter;
        }
    }
}
