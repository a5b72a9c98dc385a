/*
 * Deferred override of operations along a UML generalization: the constructor stores the
 * generalization and the diagram control, and each Execute builds a new
 * OverrideOperationsByGeneralizationCommand from them, runs it and returns that command's Execute
 * result. Undo and Redo on the prototype throw, so only the returned command can take them.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Implements new instance method to create a new command instance.
    /// </summary>
    public class OverrideOperationsByGeneralizationCommandPrototype : Command, ICommandPrototype
    {
        /// <summary>
        /// Handed unchanged to every command GetNewInstance creates.
        /// </summary>
        private IContextCommandDiagramControl diagramControl;

        public OverrideOperationsByGeneralizationCommandPrototype(ConcreteUmlGeneralization item, 
            IContextCommandDiagramControl diagramControl)
            :base(item)
        {
            this.diagramControl = diagramControl;
        }

        public override Command Execute()
        {
            return GetNewInstance().Execute();
        }

        public override void Undo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }

        #region ICommandPrototype Members

        public Command GetNewInstance()
        {
            return new OverrideOperationsByGeneralizationCommand((ConcreteUmlGeneralization)Parameter, diagramControl);
        }
        #endregion
    }
}
