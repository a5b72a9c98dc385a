using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the classifier of a lifeline and the name it shows for it, together; undo puts back
    /// both as they were when the command ran.
    /// </summary>
    public class SetLifelineClassifierCommand : SetPropertyCommand<UmlLifeline, (IClassifier Classifier, string Name)>
    {
        public SetLifelineClassifierCommand(UmlLifeline lifeline, IClassifier classifier, string classifierName)
            : base(lifeline, (classifier, classifierName))
        {
        }

        protected override (IClassifier Classifier, string Name) Value
        {
            get { return (Item.ClassifierReference, Item.ClassifierName); }
            set
            {
                Item.ClassifierReference = value.Classifier;
                Item.ClassifierName = value.Name;
            }
        }
    }
}
