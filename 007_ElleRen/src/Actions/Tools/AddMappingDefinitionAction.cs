/*
 * Creates a mapping definition for the current project, adds it to the context folder through a
 * command, and opens it in an MDI child window. The folder is fetched or created first. If the
 * main window is not a MainForm, nothing happens.
 */
#nullable disable
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Forms.MappingDefinition;

namespace ElleRen.Actions.Tools
{
    public class AddMappingDefinitionAction : ApplicationAction
    {
        public AddMappingDefinitionAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// 创建映射定义并打开其窗体。
        /// </summary>
        protected override void PerformAction()
        {
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                var folder = mainForm.ApplicationProcessor.GetOrCreateContextFolder();
                var definition = new MappingDefinition(Context.Project);

                // 通过命令添加定义
                var command = new AddMappingDefinitionCommand(folder, definition);
                // The add runs before the window opens, so the window edits a definition that is
                // already in the folder.
                mainForm.ExecuteCommand(command);

                // 打开 MDI 子窗口
                var form = new MappingDefinitionForm(mainForm, definition);
                // As an MDI child, the window lives inside the main form and stays open after this
                // method returns.
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
