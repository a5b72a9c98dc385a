/*
 * Form contract that returns a thumbnail image and whether its aspect ratio should be kept.
 */
using System.Drawing;

namespace ElleRen.Controls.TabSwitch
{
    public interface IThumbnailForm
    {
        Image GetThumbnail();

        bool MaintainAspectRatio();
    }
}
