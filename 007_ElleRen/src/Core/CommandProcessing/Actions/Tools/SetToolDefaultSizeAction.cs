/*
 * Sets the default size of a shape tool behind the toolbar button held as the processor's context
 * object, in the setting stored for that tool and button name. The size comes from the selected
 * element, from a modal dialog for the Custom type, or stays SizeF.Empty for other types.
 */
using GarreTix.Controls.ExpanderToolbar;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Dialogs.Tools;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
    public class SetToolDefaultSizeAction : ApplicationAction
    {
        private DefaultSizeType defaultSizeType;
        /// <summary>
        /// When true, the selected element's size is used and the dialog is skipped, whatever the
        /// size type.
        /// </summary>
        private bool bySelected;
        public SetToolDefaultSizeAction(CommandContext context, DefaultSizeType defaultSizeType, bool bySelected)
            : base(context)
        {
            this.defaultSizeType = defaultSizeType;
            this.bySelected = bySelected;
        }

        protected override void PerformAction()
        {

            SetDefaultSize(defaultSizeType, bySelected);
        }

        private void SetDefaultSize(DefaultSizeType defaultSizeType, bool bySelected)
        {
			var button = Context.Processor.ContextObject as Button;
            var tool = button?.Tool as ToolDefinition;
            if (tool != null)
            {
                var setting = ToolSettingManager.Default.GetSettingsFor<Tool>(tool.Tool(Context.Processor.Canvas),
                    button.Name);
                if (setting is ShapeToolSetting shapeSetting)
                {
                    SizeF defaultSize = SizeF.Empty;
                    // With nothing selected, defaultSize stays SizeF.Empty and is still written
                    // below.
                    if (bySelected)
                    {
                        var selection = Context.Processor.ContextSelection.Element;
                        if (selection!= null)
                        {
                            defaultSize = selection.Size;
                        }
                    }
                    else
                    {
                        if (defaultSizeType == DefaultSizeType.Custom)
                        {
                            // The dialog opens pre-filled with the current default rounded to
                            // whole units and owned by the main form; cancelling returns before
                            // the setting is touched.
                            using (CustomSizeForm customSizeForm = new CustomSizeForm())
                            {
                                customSizeForm.Owner = Context.Processor.MainApplicationForm as Form;
                                customSizeForm.ResultSize = Size.Round(shapeSetting.DefaultSize);
                                if (customSizeForm.ShowDialog() != DialogResult.OK)
                                    return;
                                defaultSize = customSizeForm.ResultSize;
                            }
                        }
                    }
                    // The size type is written in every path that reaches here, including
                    // bySelected, together with the size worked out above.
                    shapeSetting.SizeType = defaultSizeType;
                    shapeSetting.DefaultSize = defaultSize;
                }
            }
        }
    }
}
