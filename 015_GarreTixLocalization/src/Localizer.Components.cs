using System.ComponentModel;
using System.Windows.Forms;

namespace GarreTix.Localization
{
    public partial class Localizer
    {
        /// <summary>
        /// Sets the text of form.group.key on the component: a control's or a list column's text, a
        /// tool strip item's text and its tooltip (form.group.key.tooltip, when there is one). A
        /// missing text sets the key itself, or with skipNotExisting leaves the component unchanged.
        /// </summary>
        public void LocalizeComponent(string form, string group, string key, Component component, bool skipNotExisting)
        {
            string text = GetLocalized(form, group, key, !skipNotExisting);
            if (text == null) return;

            switch (component)
            {
                case ToolStripItem item:
                    item.Text = text;
                    string tooltip = GetLocalizedTooltip(form, group, key);
                    if (tooltip != "") item.ToolTipText = tooltip;
                    break;
                case ColumnHeader column:
                    column.Text = text;
                    break;
                case Control control:
                    control.Text = text;
                    break;
            }
        }
    }
}
