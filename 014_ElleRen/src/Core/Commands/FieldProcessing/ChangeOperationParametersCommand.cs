/*
 * Replaces an operation's parameter list with undo and redo support, keeping the existing
 * parameter objects where it can. The caller supplies a mapping from each wanted parameter to the
 * live parameter it updates, or to null for a new one. Execute first snapshots every current
 * parameter into a detached copy, then rebuilds the list. Undo writes those snapshots back into
 * the same live objects, and redo rebuilds the list again from the caller's mapping.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.FieldProcessing
{
    public class ChangeOperationParametersCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// Filled only by SpecificExecute, so Undo must not run before Execute.
        /// </summary>
        private Dictionary<OperationParameter, OperationParameter> parametersOldToOriginalMapping;

        private Dictionary<OperationParameter, OperationParameter> parametersNewToOriginalMapping;

        private OperationField operation;

        public OperationField Operation
        {
            get { return operation; }
        }

        public ChangeOperationParametersCommand(OperationField operation, Dictionary<OperationParameter,OperationParameter> parametersNewToOriginalMapping)
            : base(operation)
        {
            this.operation = operation;
            // The mapping is copied, so later changes to the caller's dictionary do not affect
            // this command. The list order follows this dictionary's enumeration order.
            this.parametersNewToOriginalMapping = new Dictionary<OperationParameter, OperationParameter>(parametersNewToOriginalMapping);
        }

        protected override void SpecificExecute()
        {
            parametersOldToOriginalMapping = new Dictionary<OperationParameter, OperationParameter>(operation.Parameters.Count);
            foreach(OperationParameter parameter in operation.Parameters)
            {
                // The key is a detached copy of the parameter's current state, and the value is
                // the live instance that Undo will restore.
                parametersOldToOriginalMapping.Add(new OperationParameter(parameter), parameter);
            }

            ReplaceWithNewParameters();
        }

        private void ReplaceWithNewParameters()
        {
            operation.ClearParameters();
            foreach (KeyValuePair<OperationParameter,OperationParameter> parameterPair in parametersNewToOriginalMapping)
            {
                if (parameterPair.Value == null)
                {
                    // A null value marks a parameter with no existing counterpart, so the supplied
                    // object itself is added.
                    OperationParameter newParameter = parameterPair.Key;
                    operation.AddParameter(newParameter);
                }
                else
                {
                    OperationParameter oldParameter = parameterPair.Value;
                    OperationParameter originalParameter = parameterPair.Key;
                    // The key's data is copied into the existing instance. This keeps the existing
                    // object rather than replacing it.
                    oldParameter.CopyFrom(originalParameter, false);
                    operation.AddParameter(oldParameter);
                }
            }
        }

        protected override void SpecificUndo()
        {
            operation.ClearParameters();
            foreach (KeyValuePair<OperationParameter, OperationParameter> parameterPair in parametersOldToOriginalMapping)
            {
                OperationParameter originalParameter = parameterPair.Value;
                OperationParameter oldParameter = parameterPair.Key;
                // The snapshot's state is copied back into the live object before it is re-added.
                originalParameter.CopyFrom(oldParameter, false);
                operation.AddParameter(originalParameter);
            }
        }

        protected override void SpecificRedo()
        {
            // This reads the same mapping keys as Execute, so the same values are applied again.
            ReplaceWithNewParameters();
        }
    }
}
