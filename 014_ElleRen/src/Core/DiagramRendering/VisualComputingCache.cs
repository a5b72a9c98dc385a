/*
 * Caches computed values by key for one zoom and location, and empties itself when Add is given a
 * different zoom or location. A stack records the order of insertion so the cache can be trimmed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramRendering
{
    public class VisualComputingCache<TKey, TValue>
    {
        private Dictionary<TKey, TValue> cached = new Dictionary<TKey, TValue>();
        private Stack<TKey> stack = new Stack<TKey>();
        private float zoom;
        public float Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }
        private PointF location;
        public PointF Location
        {
            get { return location; }
            set { location = value; }
        }
        public void Add(TKey key, TValue value, float zoom, PointF location)
        {
            // The comparison is against the Zoom and Location properties, which Add does not
            // update.
            if (zoom != this.zoom || location != this.location)
            {
                stack.Clear();
                cached.Clear();
            }
            // Dictionary.Add throws on a duplicate key, so the stack is left unchanged.
            cached.Add(key, value);
            stack.Push(key);
            // Adding the 201st entry pops the 100 most recently added keys, which leaves 101.
            if (stack.Count > 200)
            {
                for (int i = 0; i < 100; i++)
                {
                    cached.Remove(stack.Pop());
                }
            }
        }
        public TValue Get(TKey key)
        {
            if (cached.ContainsKey(key))
            {
                return cached[key];
            }
            // A missing key yields default(TValue), which is null for reference types.
            return default(TValue);
        }
    }
}
