using GarreTix.Common;
using GarreTix.Controls;
using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using ElleRen.Core.Generation.TemplateEvaluating.Parsing;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Projecting;
using ElleRen.Resources;
using System.Windows.Forms;

namespace ElleRen.Core.Generation.TemplateEvaluating
{
    /// <summary>
    /// Implicit values: Text is 0 and YesNo is 1, so reordering changes any stored numeric value.
    /// </summary>
    public enum TemplateSettingType
    {
        Text,
        YesNo,
        /// <summary>
        /// A value that the program itself hands to the template, not one the user gives.
        /// </summary>
        HandlerDefined,
        String = Text
    }
}
