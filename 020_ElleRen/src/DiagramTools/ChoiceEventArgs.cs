using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElleRen.Core.Diagramming.Tools
{
    public class ChoiceEventArgs
    {
        List<ChoiceOption> options = new List<ChoiceOption>();
        ChoiceResult result;

        public string Question { get; private set; }

        public ReadOnlyCollection<ChoiceOption> Options
        {
            get
            {
                // Each read wraps the private list, so callers can see but not change the options.
                return options.AsReadOnly();
            }
        }

        /// <summary>
        /// Left null until a handler assigns an answer.
        /// </summary>
        public ChoiceResult Result
        {
            get { return result; }
            set { result = value; }
        }

        public ChoiceEventArgs(string question, params ChoiceOption[] options)
        {
            Question = question;
            // Copies the array so later changes to it do not alter the options; a null array
            // throws.
            this.options = new List<ChoiceOption>(options);
        }
    }
}
