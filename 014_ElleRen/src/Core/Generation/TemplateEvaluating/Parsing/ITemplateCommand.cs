/*
 * Declares how a parsed template command is described: its name and an ordered, changeable list of
 * the parameter strings that follow it.
 */
using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using ElleRen.Core.Generation.TemplateEvaluating.FileNameEvaluating;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Projecting;
using ElleRen.Core.Rulesets;
using ElleRen.Resources;
using System.Collections.Generic;

namespace ElleRen.Core.Generation.TemplateEvaluating.Parsing
{
    public interface ITemplateCommand
    {
        string Name { get; }
        IList<string> Parameters { get; }
    }
}
