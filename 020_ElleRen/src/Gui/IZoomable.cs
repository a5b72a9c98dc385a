/*
 * Implemented by controls that can be scaled by a zoom factor.
 */
using System.Windows.Forms;

namespace ElleRen.Gui
{
	public interface IZoomable
	{
		void ZoomControl(float zoom);
	}
}
