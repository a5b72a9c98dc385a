using System;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo when a lifeline
    /// has its classifier changed
    /// </summary>
    public class SetLifelineClassifierCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private string oldClassifierName;
        private string newClassifierName;
        private IClassifier oldClassifier;
        private IClassifier newClassifier;
        private UmlLifeline lifeline;

        public UmlLifeline Lifeline
        {
            get { return lifeline; }
        }

        public SetLifelineClassifierCommand(UmlLifeline lifeline, IClassifier classifier, string classifierName)
            : base(lifeline)
        {
            this.lifeline = lifeline;
            newClassifier = classifier;
            newClassifierName = classifierName;
        }

        protected override void SpecificExecute()
        {
            // The classifier reference and the displayed name are saved and restored together so
            // they stay consistent with each other.
            oldClassifier = Lifeline.ClassifierReference;
            oldClassifierName = Lifeline.ClassifierName;
            Lifeline.ClassifierReference = newClassifier;
            // The name is set separately from the reference, so a caller may pass a name that
            // differs from the classifier's own.
            Lifeline.ClassifierName = newClassifierName;
        }

        protected override void SpecificUndo()
        {
            Lifeline.ClassifierReference = oldClassifier;
            Lifeline.ClassifierName = oldClassifierName;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
