/*
 * Adapts a Windows Forms ScrollBar to IScrollBar, so code such as ScrollMessageFilter.ScrollWith
 * can drive it. Every property and event passes straight through to the wrapped bar, and the
 * wrapper keeps no state of its own.
 */
using System;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Scrollable
{
    /// <summary>
    /// IScrollBar over a Windows Forms ScrollBar.
    /// </summary>
    public class WinFormScrollbar : IScrollBar
    {
        private readonly ScrollBar scrollBar;

        public WinFormScrollbar(ScrollBar scrollBar)
        {
            this.scrollBar = scrollBar;
        }

        /// <summary>
        /// ScrollBar throws ArgumentOutOfRangeException when Value is set outside Minimum..Maximum.
        /// </summary>
        public int Value { get => scrollBar.Value; set => scrollBar.Value = value; }
        public int Minimum { get => scrollBar.Minimum; set => scrollBar.Minimum = value; }
        public int Maximum { get => scrollBar.Maximum; set => scrollBar.Maximum = value; }
        public int SmallChange { get => scrollBar.SmallChange; set => scrollBar.SmallChange = value; }
        public int LargeChange { get => scrollBar.LargeChange; set => scrollBar.LargeChange = value; }
        public Control Parent { get => scrollBar.Parent; set => scrollBar.Parent = value; }

        public event ScrollEventHandler Scroll
        {
            // Handlers are attached to the wrapped bar itself, so the sender they receive is that
            // ScrollBar, not this wrapper.
            add => scrollBar.Scroll += value;
            remove => scrollBar.Scroll -= value;
        }

        public event EventHandler ValueChanged
        {
            add => scrollBar.ValueChanged += value;
            remove => scrollBar.ValueChanged -= value;
        }
    }
}
