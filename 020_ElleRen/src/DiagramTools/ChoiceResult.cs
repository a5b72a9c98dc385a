/*
 * Holds the answer to a choice: the option picked, optional extra data, and whether to remember
 * the answer. The option and the data are fixed when it is built; only RememberChoice can change
 * afterwards.
 */
namespace ElleRen.Core.Diagramming.Tools
{
    public class ChoiceResult
    {
        ChoiceOption selectedOption;
        object additionalData;

        public ChoiceOption SelectedOption
        {
            get { return selectedOption; }
        }

        public object AdditionalData
        {
            get { return additionalData; }
        }

        /// <summary>Whether the user asked that the answer be given without asking next time.</summary>
        public bool RememberChoice { get; set; }


        /// <summary>
        /// AdditionalData stays null with this constructor.
        /// </summary>
        public ChoiceResult(ChoiceOption selectedOption)
        {
            this.selectedOption = selectedOption;
        }

        public ChoiceResult(ChoiceOption selectedOption, object additionalData)
            : this(selectedOption)
        {
            this.additionalData = additionalData;
        }
    }
}
