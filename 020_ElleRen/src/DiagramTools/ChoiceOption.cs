/*
 * Describes one answer that a choice offers: a name, an optional parameter string, a value,
 * whether it is the default, and optionally an icon with a command or an action to run. The
 * constructors chain, and each one adds fields on top of the one it calls. No member sets a field
 * outside a constructor, so an option is fixed once built. No constructor sets both a command and
 * an action.
 */
using System;
using ElleRen.Svg;

namespace ElleRen.Core.Diagramming.Tools
{
    public class ChoiceOption
    {
        string name;
        string parameter;
        object value;
        bool isDefault;
        
        public string Name
        {
            get { return name; }
        }

        public string Parameter
        {
            get { return parameter; }
        }

        public object Value
        {
            get { return value; }
        }

        public bool IsDefault
        {
            get { return isDefault; }
        }

        AnyImage icon;
        Command command;
        Action<ChoiceOption> action;

        public AnyImage Icon
        {
            get { return icon; }
        }

        /// <summary>The command that choosing the option runs; null for none.</summary>
        public Command Command
        {
            get { return command; }
        }

        /// <summary>What choosing the option does, given the option; null for nothing.</summary>
        public Action<ChoiceOption> Action
        {
            get { return action; }
        }


        /// <summary>
        /// Base of the chain; parameter, icon, command and action stay null.
        /// </summary>
        public ChoiceOption(string name, object value, bool isDefault)
        {
            this.name = name;
            this.value = value;
            this.isDefault = isDefault;
        }

        public ChoiceOption(string name, string parameter, object value, bool isDefault)
            : this(name, value, isDefault)
        {
            this.parameter = parameter;
        }

        /// <summary>
        /// Builds an option whose effect is an action, so command and icon stay null.
        /// </summary>
        public ChoiceOption(string name, string parameter, object value, bool isDefault, Action<ChoiceOption> action)
            : this(name, parameter, value, isDefault)
        {
            this.action = action;
        }

        /// <summary>
        /// Builds an option whose effect is a command; the icon may be left out and then stays
        /// null.
        /// </summary>
        public ChoiceOption(string name, string parameter, object value, bool isDefault, Command command, AnyImage icon = null)
            : this(name, parameter, value, isDefault)
        {
            this.command = command;
            this.icon = icon;
        }

        /// <summary>
        /// Takes the same values as the constructor above with the icon moved to second place, and
        /// simply forwards to it.
        /// </summary>
        public ChoiceOption(string name, AnyImage icon, string parameter, object value, bool isDefault, Command command)
            : this(name, parameter, value, isDefault, command, icon)
        {
        }
    }
}
