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

        /// <summary>The name of the choice, by which a remembered answer is kept; null for an unnamed one.</summary>
        public string ChoiceName { get; private set; }

        /// <summary>The value the question is about (the name that is used twice, the unknown type ...).</summary>
        public object Parameter { get; private set; }

        /// <summary>Whether the user may have the answer remembered; named choices may.</summary>
        public bool AllowRemember { get; set; }

        /// <summary>The option that is preselected.</summary>
        public ChoiceOption DefaultOption { get; set; }

        /// <summary>The choices asked after this one.</summary>
        public List<ChoiceEventArgs> NextChoices { get; set; } = new List<ChoiceEventArgs>();

        public ChoiceEventArgs(string choiceName, string question, object parameter, params ChoiceOption[] options)
            : this(question, options)
        {
            ChoiceName = choiceName;
            Parameter = parameter;
            AllowRemember = choiceName != null;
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
