/*
 * Abstract base for brushes used to paint text. Subclasses produce a GDI+ Brush, a colour and
 * their XML form, and may keep the produced Brush in cachedBrush, which Dispose releases and
 * serialization skips. LoadFromXml picks the subclass from the element name, and the equality
 * operators defer to the subclass Equals.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using ElleRen.Core.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.TextRendering
{
    [Serializable]
    public abstract class TextBrush : IDisposable
    {
        [NonSerialized]
        protected Brush cachedBrush;

        public abstract Brush GetBrush(RectangleF bounds);
        public abstract void SaveToXml(System.Xml.XmlTextWriter writer);
        public abstract Color GetColor();

        public virtual void Dispose()
        {
            if (cachedBrush != null)
            {
                cachedBrush.Dispose();
            }
        }

        #region Save & Load
        public static TextBrush LoadFromXml(XElement xElement)
        {
            if (xElement == null) return null;

            switch (xElement.Name.LocalName)
            {
                case "solid-brush":
                    return SolidTextBrush.LoadFromXml(xElement);
                case "linear-gradient-brush":
                    return LinearGradientTextBrush.LoadFromXml(xElement);
                default:
                    return null;
            }
        }

        #endregion

        public static bool operator ==(TextBrush a, TextBrush b)
        {
            // The same reference, including two nulls, is equal; exactly one null is unequal;
            // otherwise the virtual Equals of a decides.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(TextBrush a, TextBrush b)
        {
            return !(a == b);
        }
    }
}
