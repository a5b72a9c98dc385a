using GarreTix.Ribbon.RibbonControl;
using GarreTix.Ribbon.RibbonControl.ShortcutKeys;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl
{
    /// <summary>
    /// A drop-down that hosts one control (a panel, a list, a gallery) and closes when the user
    /// clicks elsewhere. Content is the hosted control; DropDownSize, when set, overrides the
    /// content's own size.
    /// </summary>
    public class EnhancedDropDownControl : ToolStripDropDown
    {
        private readonly ToolStripControlHost host;

        public EnhancedDropDownControl(Control content, bool focusOnOpen = true, bool resizeToContent = true, Control? ownerControl = null)
        {
            Content = content;
            FocusOnOpen = focusOnOpen;
            ResizeToContent = resizeToContent;
            OwnerControl = ownerControl;
            AutoSize = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false };
            Items.Add(host);
            Size = content.Size;
        }

        public Control Content { get; }

        public bool FocusOnOpen { get; }

        public bool ResizeToContent { get; }

        public Control? OwnerControl { get; }

        public Size DropDownSize { get; set; }

        /// <summary>Shows the drop-down below the area (in the parent's coordinates).</summary>
        public void Show(Control parent, Rectangle area, bool focus)
        {
            var size = !DropDownSize.IsEmpty ? DropDownSize : ResizeToContent ? Content.Size : Size;
            if (ResizeToContent && DropDownSize.IsEmpty && area.Width > size.Width && parent != null && area.Width > 1)
                size.Width = area.Width;
            Size = size;
            host.Size = size;
            Content.Size = size;
            Show(parent, new Point(area.Left, area.Bottom), DefaultDropDownDirection);
            if (focus && FocusOnOpen)
                Content.Focus();
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            (OwnerControl ?? Content)?.Invalidate();
        }
    }
}
