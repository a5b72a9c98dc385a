/*
 * Restyles a form and all its nested controls according to ApplicationRenderer.BasicStyle. With a
 * custom window style, Apply sets the window colours and then per-type colours for buttons, group
 * boxes, text inputs, status strips, link labels and tool strip labels. With a custom tab control
 * style, every TabControl is replaced by a BetterTabControl built from it. ConvertTabControls
 * records each tab control's parent and child index before removing anything, so each replacement
 * goes where the original was. The originals are hidden and stay referenced from their
 * replacements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls.CustomTabControl;

namespace GarreTix.Controls.Base
{
    public class ThemeApplicator
    {
        private Control form;
        public List<BetterTabControl> ConvertedTabControls { get; } = new List<BetterTabControl>();

        public ThemeApplicator(Control form)
        {
            this.form = form;
        }

        public void Apply()
        {
            // The control tree is walked only when one of the two styles needs it; otherwise the
            // list stays empty.
            List<Control> allControls = new List<Control>();

            if (ApplicationRenderer.BasicStyle.IsCustomWindowStyle ||
                ApplicationRenderer.BasicStyle.IsCustomTabControl)
            {
                allControls = ControlUtils.GetAllControls(form.Controls);
            }

            if (ApplicationRenderer.BasicStyle.IsCustomWindowStyle)
            {
                form.BackColor = ApplicationRenderer.BasicStyle.WindowBackgroundColor;
                form.ForeColor = ApplicationRenderer.BasicStyle.WindowForeColor;

                foreach (Control control in allControls)
                {
                    // The type checks form an else-if chain, so each control gets only the first
                    // matching branch. A StatusStrip, which is also a ToolStrip, gets panel
                    // colours and its items are left alone.
                    if (control is Button btn)
                    {
                        btn.FlatStyle = FlatStyle.Flat;
                        btn.FlatAppearance.BorderColor = ApplicationRenderer.BasicStyle.ButtonBorderColor;
                        btn.BackColor = ApplicationRenderer.BasicStyle.ButtonBackgroundColor1;
                        btn.ForeColor = ApplicationRenderer.BasicStyle.ButtonForeColor;
                        // Without this, the button keeps drawing the visual style background and
                        // ignores BackColor.
                        btn.UseVisualStyleBackColor = false;
                    }
                    else if (control is GroupBox gb)
                    {
                        gb.ForeColor = ApplicationRenderer.BasicStyle.WindowForeColor;
                    }
                    else if (control is TextBox tb)
                    {
                        tb.BackColor = ApplicationRenderer.BasicStyle.TextBoxBackgroundColor;
                        tb.ForeColor = ApplicationRenderer.BasicStyle.TextBoxForeColor;
                    }
                    else if (control is ComboBox cb)
                    {
                        cb.BackColor = ApplicationRenderer.BasicStyle.TextBoxBackgroundColor;
                        cb.ForeColor = ApplicationRenderer.BasicStyle.TextBoxForeColor;
                    }
                    else if (control is NumericUpDown nud)
                    {
                        nud.BackColor = ApplicationRenderer.BasicStyle.TextBoxBackgroundColor;
                        nud.ForeColor = ApplicationRenderer.BasicStyle.TextBoxForeColor;
                    }
                    else if (control is StatusStrip stat)
                    {
                        stat.BackColor = ApplicationRenderer.BasicStyle.PanelBackgroundColor;
                        stat.ForeColor = ApplicationRenderer.BasicStyle.PanelForeColor;
                    }
                    else if (control is LinkLabel ll)
                    {
                        ll.LinkColor = ApplicationRenderer.BasicStyle.LinkColor;
                    }
                    else if (control is ToolStrip ts)
                    {
                        // Only the ForeColor and LinkColor of label items are changed; other tool
                        // strip items keep their colours.
                        foreach (object item in ts.Items)
                        {
                            if (item is ToolStripLabel tsl)
                            {
                                tsl.ForeColor = ApplicationRenderer.BasicStyle.ForeColor;
                                tsl.LinkColor = ApplicationRenderer.BasicStyle.ForeColor;
                            }
                        }
                    }
                }
            }

            if (ApplicationRenderer.BasicStyle.IsCustomTabControl)
            {
                // ToArray collects the list before conversion starts, because ConvertTabControls
                // changes the control tree.
                ConvertTabControls(ControlUtils.GetAllControls(form.Controls).OfType<TabControl>().ToArray());
            }
        }

        public void ConvertTabControls(params TabControl[] tabControls)
        {
            // A tab control passed twice makes Add throw before any control is moved.
            Dictionary<TabControl, ControlInfo> tabControlsInfo = new Dictionary<TabControl, ControlInfo>();

            foreach (TabControl tabControl in tabControls)
            {
                // The index and parent are captured before any removal, because removing a control
                // shifts the indices of its later siblings.
                var index = tabControl.Parent.Controls.GetChildIndex(tabControl);
                tabControlsInfo.Add(tabControl, new ControlInfo(index, tabControl.Parent));
            }

            foreach (var item in tabControlsInfo)
            {
                form.Controls.Remove(item.Key);
            }

            // ConvertedTabControls holds only the results of the latest call.
            ConvertedTabControls.Clear();
            foreach (var item in tabControlsInfo)
            {
                var bc = BetterTabControl.ConvertTabControl(item.Key, item.Value.Parent);
                bc.OriginalTabControl = item.Key;

                var parent = item.Value.Parent;

                parent.Controls.Add(bc);
                // Restoring the child index keeps the original z-order, which also sets the order
                // in which docked siblings are laid out.
                parent.Controls.SetChildIndex(bc, item.Value.Index);

                bc.UpdateLayout();

                // The original is hidden rather than disposed, and stays reachable through
                // OriginalTabControl.
                item.Key.Visible = false;

                ConvertedTabControls.Add(bc);
            }
        }
    }
}
