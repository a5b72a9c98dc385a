/*
 * Declares a template part, which can give back its expression as text.
 */
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Projecting;
using GarreTix.Common;

namespace ElleRen.Core.Generation.Templates
{
    public interface ITemplatePart
    {
        string GetExpression();    
    }
}
