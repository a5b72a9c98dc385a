/*
 * Opens the brainstorming window as an MDI child of the main window, passing null as its second
 * argument. A new window is created on each call with no check for an open one, and nothing
 * happens unless the main window is a MainForm.
 */
#nullable disable
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Brainstorming;

namespace ElleRen.Actions.Tools
{
    /// <summary>
    /// 显示协同互动窗口的动作类。
    /// </summary>
    public class ShowBrainstormingAction : ApplicationAction
    {
        /// <summary>
        /// 初始化 ShowBrainstormingAction 的新实例。
        /// </summary>
        /// <param name="context">命令上下文。</param>
        public ShowBrainstormingAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// 执行动作：打开协同互动窗口。
        /// </summary>
        protected override void PerformAction()
        {
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                var form = new BrainstormingForm(mainForm, null);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
