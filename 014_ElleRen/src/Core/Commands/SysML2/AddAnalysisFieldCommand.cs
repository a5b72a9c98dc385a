/*
 * Adds an analysis-case field to an element with SysML fields. The constructor passes everything
 * through to the shared usage-field command and fixes the compartment to Analyses. The two
 * overrides supply an analysis case usage as the model element and "NewAnalysis" as the field
 * name. Name and stereotype are optional and default to null.
 */
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.SysML2
{
    public class AddAnalysisFieldCommand : AddSysMLUsageFieldCommand
    {
        public AddAnalysisFieldCommand(
            IConcreteDiagramElement entity, 
            IElementWithSysMLFields modelElement, 
            IElementEditor editor,
            string? name = null, 
            Stereotype? stereotype = null
            ) : 
            base(
                entity, 
                modelElement, 
                editor, 
                name, 
                stereotype, 
                SysMLCompartmentKind.Analyses)
        {
        }

        /// <summary>
        /// Supplies the usage element for the base command, using the project and name it passes
        /// in.
        /// </summary>
        protected override ISysMLUsage CreateUsageElement(Project project, string name)
        {
            return new SysMLAnalysisCaseUsage(project, name);
        }

        protected override string GetFieldName()
        {
            return "NewAnalysis";
        }
    }
}
