namespace ElleRen.Core.Diagramming.Tools
{
    public class ChoiceOption
    {
        string name;
        string parameter;
        object value;
        /// <summary>
        /// Marks the option preselected; nothing here stops several options being default.
        /// </summary>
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


        /// <summary>
        /// Parameter stays null when this overload is used.
        /// </summary>
        public ChoiceOption(string name, object value, bool isDefault)
        {
            this.name = name;
            this.value = value;
            this.isDefault = isDefault;
        }

        /// <summary>
        /// Chains to the three-argument constructor first, then sets the parameter.
        /// </summary>
        public ChoiceOption(string name, string parameter, object value, bool isDefault)
            : this(name, value, isDefault)
        {
            this.parameter = parameter;
        }

        /// <summary>An option whose choice runs the command (null: the option only closes the prompt).</summary>
        public ChoiceOption(string name, string parameter, object value, bool isDefault, GarreTix.Common.Commands.Command command)
            : this(name, parameter, value, isDefault)
        {
            Command = command;
        }

        /// <summary>An option shown with an icon.</summary>
        public ChoiceOption(string name, ElleRen.Svg.AnyImage icon, string parameter, object value, bool isDefault, GarreTix.Common.Commands.Command command)
            : this(name, parameter, value, isDefault, command)
        {
            Icon = icon;
        }

        /// <summary>The command that choosing the option runs; null for none.</summary>
        public GarreTix.Common.Commands.Command Command { get; }

        public ElleRen.Svg.AnyImage Icon { get; }
    }
}
