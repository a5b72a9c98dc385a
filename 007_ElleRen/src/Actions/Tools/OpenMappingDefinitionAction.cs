/*
 * Opens the mapping definition window as an MDI child of the main window without giving it a
 * definition. The add action, by contrast, passes the new one. Nothing happens unless the main
 * window is a MainForm.
 */
#nullable disable
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.MappingDefinition;

namespace ElleRen.Actions.Tools
{
    public class OpenMappingDefinitionAction : ApplicationAction
    {
        public OpenMappingDefinitionAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// 打开映射定义窗口
        /// </summary>
        protected override void PerformAction()
        {
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                var form = new MappingDefinitionForm(mainForm, null);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
