/*
 * An overview element field with an overridable PerformAction hook that receives the application
 * command processor; the base version does nothing.
 */
using System.Windows.Forms;
using GarreTix.Localization;
using System.Diagnostics.CodeAnalysis;
using ElleRen.Core.Projecting;
using ElleRen.Core.CommandProcessing;



namespace ElleRen.Forms
{
    public class ActionOverviewElementField : OverviewElementField
    {
        public ActionOverviewElementField(IOverviewElement element) : base(element)
        {
        }

        public virtual void PerformAction(ApplicationCommandProcessor applicationProcessor)
        {
        }
    }
}
