/*
 * Declares a part of an ODT document that carries a style name that can be changed.
 */
namespace ElleRen.Core.Odt
{
    public interface IStyle
    {
        string StyleName { get; set; }
    }
}
