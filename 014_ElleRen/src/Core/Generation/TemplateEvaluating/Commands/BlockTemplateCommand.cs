/*
 * BlockTemplateCommand is a TemplateCommand subtype that adds no members of its own; its
 * constructor passes name, return type and parameters to the base class.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Generation.TemplateEvaluating.Commands
{
    public class BlockTemplateCommand : TemplateCommand
    {
        public BlockTemplateCommand(string name, string returnType = null, params TemplateCommandParameter[] parameters)
            : base(name, returnType, parameters)
        {
        }
    }
}
