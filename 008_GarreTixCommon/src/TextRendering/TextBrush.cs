/*
 * Base class for text brushes. Subclasses create the GDI+ brush, the XML form and a representative
 * colour. The base keeps a cached brush and the graphics it was made for per managed thread, so
 * threads drawing the same brush never share a GDI+ object. LoadFromXml chooses the concrete type
 * from the element name. The == operator and Equals defer to subclass equality.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public abstract class TextBrush : IDisposable
    {
        /// <summary>
        /// Keyed by ManagedThreadId and excluded from serialization. The first read on a thread
        /// stores a null entry for that thread.
        /// </summary>
        [NonSerialized]
        private ConcurrentDictionary<int, IGraphics> cachedForGraphics = new ConcurrentDictionary<int, IGraphics>();
        [NonSerialized]
        private ConcurrentDictionary<int, Brush> cachedBrushes = new ConcurrentDictionary<int, Brush>();

        #region Methods

        public abstract Brush GetBrush(IGraphics g, RectangleF bounds);

        protected IGraphics CachedForGraphics
        {
            get
            {
                int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
                return cachedForGraphics.GetOrAdd(id, _ => null);
            }
            set
            {
                int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
                cachedForGraphics[id] = value;
            }
        }

        protected Brush CachedBrush
        {
            get
            {
                int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
                return cachedBrushes.GetOrAdd(id, _ => null);
            }
            set
            {
                int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
                cachedBrushes[id] = value;
            }
        }

        /// <summary>
        /// Disposes only the brush cached for the calling thread. Brushes cached by other threads
        /// stay in the dictionary.
        /// </summary>
        public virtual void Dispose()
        {
            CachedBrush?.Dispose();
        }

        public abstract void SaveToXml(XmlTextWriter writer);

        /// <summary>
        /// Returns null for a null element or any element name other than "solid-brush" or
        /// "linear-gradient-brush".
        /// </summary>
        public static TextBrush LoadFromXml(XElement xElement)
        {
            if (xElement == null)
            {
                return null;
            }
            TextBrush brush;
            switch (xElement.Name.LocalName)
            {
                case "solid-brush":
                    brush = SolidTextBrush.LoadFromXml(xElement);
                    break;
                case "linear-gradient-brush":
                    brush = LinearGradientTextBrush.LoadFromXml(xElement);
                    break;
                default:
                    brush = null;
                    break;
            }

            return brush;
        }

        public abstract Color GetColor();
        #endregion

        #region Operators

        /// <summary>
        /// The reference comparison first covers the same instance and two nulls. Exactly one null
        /// gives false. Otherwise the subclass Equals decides.
        /// </summary>
        public static bool operator ==(TextBrush a, TextBrush b)
        {
            if (a == (object)b)
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(TextBrush a, TextBrush b)
        {
            return !(a == b);
        }

        #endregion Operators

        /// <summary>
        /// Requires the same runtime type and then falls back to reference identity unless a
        /// subclass overrides this.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
