/*
 * Replaces a UML diagram's parameter list in one undoable step. It takes a map from each wanted
 * parameter to the existing parameter it edits, or to null when the parameter is new. Execute
 * first records the current parameters, pairing a parameter built from each one with the live
 * object, and then rebuilds the list. Undo writes the recorded values back into those same objects
 * and re-adds them, and redo rebuilds from the stored map again. Edited parameters are updated in
 * place with CopyFrom, so the diagram keeps the same parameter objects across execute, undo and
 * redo.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    public class ChangeDiagramParametersCommand : ChangeTrackedCommand
    {
        private Dictionary<UmlDiagramParameter, UmlDiagramParameter> parametersOldToOriginalMapping;
        private Dictionary<UmlDiagramParameter, UmlDiagramParameter> parametersNewToOriginalMapping;

        private UmlDiagram diagram;

        private UmlDiagram Diagram
        {
            get { return diagram; }
        }

        public ChangeDiagramParametersCommand(UmlDiagram diagram, Dictionary<UmlDiagramParameter, UmlDiagramParameter> newToOriginalMapping)
            : base(diagram)
        {
            this.diagram = diagram;
            // The caller's map is copied into a new dictionary, so later changes to it do not
            // alter what execute and redo apply.
            this.parametersNewToOriginalMapping = new Dictionary<UmlDiagramParameter, UmlDiagramParameter>(newToOriginalMapping);
        }

        protected override void SpecificExecute()
        {
            parametersOldToOriginalMapping = new Dictionary<UmlDiagramParameter, UmlDiagramParameter>(Diagram.Parameters.Count);

            foreach (var param in Diagram.Parameters)
            {
                parametersOldToOriginalMapping.Add(new UmlDiagramParameter(param), param);
            }

            ReplaceWithNewParameters();
        }

        private void ReplaceWithNewParameters()
        {
            // Clearing first means any current parameter not named as a value in the map drops out
            // of the diagram.
            Diagram.ClearParameters();

            foreach (var paramMapping in parametersNewToOriginalMapping)
            {
                if (paramMapping.Value == null)
                {
                    var newParam = paramMapping.Key;
                    Diagram.AddParameter(newParam);
                }
                else
                {
                    var originalParam = paramMapping.Value;
                    var newParam = paramMapping.Key;
                    originalParam.CopyFrom(newParam);
                    Diagram.AddParameter(originalParam);
                }
            }
        }

        protected override void SpecificUndo()
        {
            Diagram.ClearParameters();

            foreach (var paramMappings in parametersOldToOriginalMapping)
            {
                // Parameters that were added as new have no entry in this map, so undo leaves them
                // out.
                paramMappings.Value.CopyFrom(paramMappings.Key);
                Diagram.AddParameter(paramMappings.Value);
            }
        }

        protected override void SpecificRedo()
        {
            ReplaceWithNewParameters();
        }
    }
}
