namespace GarreTix.Controls.StyledPanel
{
    /// <summary>
    /// A panel that takes the focus when clicked, so that it gets the keys. With ProcessAllKeys
    /// it also gets the arrow, tab and enter keys that a container passes on otherwise.
    /// </summary>
    public class SelectablePanel : Panel
    {
        public SelectablePanel()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        public bool ProcessAllKeys { get; set; }

        /// <summary>While set, the panel is not repainted.</summary>
        public bool SuppressUpdate { get; set; }

        /// <summary>The child control that holds the focus, or null.</summary>
        public Control ActiveControl => Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus);

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!SuppressUpdate)
                base.OnPaint(e);
        }

        protected override bool IsInputKey(Keys keyData) => ProcessAllKeys || base.IsInputKey(keyData);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }
    }
}
