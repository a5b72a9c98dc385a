/*
 * Sets whether the use cases in a selection show their extension points, with undo: Execute saves
 * each use case's current value in savedValues and then writes turnOn, Undo writes the saved
 * values back, and Redo re-runs Execute.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class ShowExtensionPointsCommand : NullableSwitchGroupCommand
    {
        public ShowExtensionPointsCommand(List<IConcreteDiagramElement> items, bool? turnOn)
            : base(items, turnOn)
        {
        }

        public override Command Execute()
        {
            // Cleared first so a Redo records fresh values instead of adding to those from the
            // previous run.
            savedValues.Clear();

            // The foreach converts each element to ConcreteDiagramItem, so an element of another
            // type throws InvalidCastException.
            foreach( ConcreteDiagramItem item in Items.Items )
            {
                // Items of other kinds are skipped both here and in Undo, so they never need a
                // saved entry.
                if( item is ConcreteUmlUseCase)
                {
                    ConcreteUmlUseCase useCase = (ConcreteUmlUseCase) item;

                    savedValues.Add( useCase, useCase.ShowExtensionPoints );

                    useCase.ShowExtensionPoints = turnOn;
                }
            }

            return this;
        }

        public override void Undo()
        {
            foreach( ConcreteDiagramItem item in Items.Items )
            {
                if( item is ConcreteUmlUseCase )
                {
                    ConcreteUmlUseCase useCase = (ConcreteUmlUseCase)item;

                    // For example, a use case saved as false and then set to true returns to false
                    // here.
                    useCase.ShowExtensionPoints = savedValues[item];
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
