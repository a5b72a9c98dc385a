/*
 * Changes which classifier an object instance refers to, setting both the classifier reference and
 * the classifier name as one undoable step. The reference and the name are saved and restored
 * together, so undo returns them as the pair they were before execute; the name is passed in
 * separately and not derived from the classifier here.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo when an instance specification
    /// has its classifier changed
    /// </summary>
    public class SetObjectClassifierCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private string oldClassifierName;
        private string newClassifierName;
        private IClassifier oldClassifier;
        private IClassifier newClassifier;
        private UmlObject @object;

        public UmlObject Object
        {
            get { return @object; }
        }

        public SetObjectClassifierCommand(UmlObject @object, IClassifier classifier, string classifierName)
            : base(@object)
        {
            this.@object = @object;
            newClassifier = classifier;
            newClassifierName = classifierName;
        }

        protected override void SpecificExecute()
        {
            oldClassifier = Object.ClassifierReference;
            oldClassifierName = Object.ClassifierName;
            Object.ClassifierReference = newClassifier;
            // The name comes from the constructor argument, so a caller passing a name that
            // differs from the classifier gets exactly that name stored.
            Object.ClassifierName = newClassifierName;
        }

        protected override void SpecificUndo()
        {
            Object.ClassifierReference = oldClassifier;
            Object.ClassifierName = oldClassifierName;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
