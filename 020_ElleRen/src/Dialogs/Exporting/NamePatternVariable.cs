/*
 * Represents a named variable within an export name pattern, with an optional list of string
 * parameters.
 */
namespace ElleRen.Dialogs.Exporting
{
    public class NamePatternVariable : INamePatternItem
    {
        private string name;
        private string[] parameters;
        
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string[] Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        /// <summary>
        /// Parameters stays null here, not an empty array, so callers must check for null.
        /// </summary>
        public NamePatternVariable(string name)
        {
            this.name = name;
        }

        public NamePatternVariable(string name, string parameter)
        {
            this.name = name;
            // A single parameter is wrapped in a one-element array.
            this.parameters = new string [] {parameter}; 
        }

        public NamePatternVariable(string name, string[] parameters)
        {
            this.name = name;
            // The array reference is stored as given, so later changes to the caller's array show
            // through Parameters.
            this.parameters = parameters; 
        }
    }
}
