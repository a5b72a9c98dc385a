using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the classifier of a communication lifeline and the classifier name it shows; undo puts back
    /// both values read when the command ran.
    /// </summary>
    public class SetCommunicationLifelineClassifierCommand : SetPropertyCommand<UmlCommunicationLifeline, (IClassifier, string)>
    {
        public SetCommunicationLifelineClassifierCommand(UmlCommunicationLifeline item, IClassifier classifier, string classifierName)
            : base(item, (classifier, classifierName))
        {
        }

        protected override (IClassifier, string) Value
        {
            get { return (Item.ClassifierReference, Item.ClassifierName); }
            set
            {
                Item.ClassifierReference = value.Item1;
                Item.ClassifierName = value.Item2;
            }
        }
    }
}
