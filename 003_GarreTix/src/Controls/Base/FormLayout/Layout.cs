/*
 * Base for all layout kinds, holding the captured entries for one container's children or tab
 * pages.
 */
using System.Collections.Generic;

namespace GarreTix.Controls.Base.FormLayout
{
    public abstract class Layout
    {
        public List<ControlLayout> ControlLayouts { get; set; } = new List<ControlLayout>();

        public void AddControlLayout(ControlLayout layout)
        {
            ControlLayouts.Add(layout);
        }
    }
}
