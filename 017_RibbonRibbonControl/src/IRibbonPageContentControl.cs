/*
 * Component owned by a RibbonBar that can be asked to refresh its content.
 */
using System.ComponentModel;

namespace Ribbon.RibbonControl
{
    public interface IRibbonPageContentControl : IComponent
    {
        RibbonBar Owner { get; set; }

        void UpdateContent();
    }
}
