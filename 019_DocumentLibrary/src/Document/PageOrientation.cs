/*
 * Names the two page orientations: upright Portrait and sideways Landscape.
 */
namespace DocumentLibrary.Document
{
    public enum PageOrientation
    {
        Portrait,
        Landscape

    }
}
