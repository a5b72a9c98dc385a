/*
 * A graphic element carrying text and the System.Drawing font used for it.
 */
using System.Drawing;

namespace ElleRen.Core.CustomGraphics
{
    public interface ITextElement
    {
        string Text { get; set; }
        Font Font { get; set; }
    }
}
