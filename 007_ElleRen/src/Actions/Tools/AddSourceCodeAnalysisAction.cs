/*
 * Creates a source code analysis session for the current project, stores it in the context folder
 * through an executed command, and opens an analysis window for it as an MDI child. Only a
 * MainForm main window triggers any of this.
 */
#nullable disable
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Forms.AnalyticalTools.SourceCodeAnalysis;

namespace ElleRen.Actions.Tools
{
    public class AddSourceCodeAnalysisAction : ApplicationAction
    {
        public AddSourceCodeAnalysisAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            // If the main application window is of another type, no folder, session or window is
            // created.
            if (mainForm != null)
            {
                // 1. 获取或创建上下文文件夹
                var folder = mainForm.ApplicationProcessor.GetOrCreateContextFolder();

                // 2. 创建分析会话数据
                var session = new SourceCodeAnalysisSession(Context.Project);

                // 3. 通过命令添加到文件夹
                var command = new AddSourceCodeAnalysisSessionCommand(folder, session);
                mainForm.ExecuteCommand(command);

                // 4. 打开分析窗口（MDI 子窗口）
                var form = new SourceCodeAnalysisForm(mainForm, session);
                form.MdiParent = mainForm;
                // A new window opens on every call; the session is already in the folder at this
                // point.
                form.Show();
            }
        }
    }
}
