/*
 * Applies a zoom factor, given as a float, to a form.
 */
namespace ElleRen.Forms;

public interface IZoomableForm
{
    void ApplyZoom(float zoom);
}
