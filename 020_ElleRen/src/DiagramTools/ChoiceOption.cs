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
    }
}
