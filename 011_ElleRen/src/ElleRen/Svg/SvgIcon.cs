/*
 * Wraps a loaded SvgFile with a name and a pen width that defaults to 2. The static factories load
 * from raw bytes or an XElement and return the icon wrapped in an AnyImage. SetUniformColor passes
 * straight through to the file.
 */
using RenneTo.Svg;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.Svg
{
    public class SvgIcon
    {
        public string Name { get; set; }
        public float PenWidth { get; set; } = 2;

        public SvgFile Svg { get; set; }

        public SvgIcon(SvgFile file)
        {
            Svg = file;
        }

        public static AnyImage FromBytes(byte[] data)
        {
            SvgIcon svg = new SvgIcon(SvgFile.Load(data));
            return new AnyImage(svg);
        }

        public static AnyImage FromElement(XElement element)
        {
            SvgIcon svg = new SvgIcon(SvgFile.Load(element));
            return new AnyImage(svg);            
        }


        public void SetUniformColor(Color color)
        {
            Svg.SetUniformColor(color);
        }
    }
}
