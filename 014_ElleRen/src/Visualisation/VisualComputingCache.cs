/*
 * Caches values by key for one zoom and location: Add empties the cache whenever its arguments
 * differ from the Zoom and Location properties, and Get returns default(TValue) for missing keys.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Visualisation
{
    public class VisualComputingCache<TKey, TValue>
    {
        private Dictionary<TKey, TValue> cached = new Dictionary<TKey, TValue>();
        private Stack<TKey> stack = new Stack<TKey>();

        private float zoom;
        private PointF location;

        public float Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }

        public PointF Location
        {
            get { return location; }
            set { location = value; }
        }

        public void Add(TKey key, TValue value, float zoom, PointF location)
        {
            if(zoom != this.zoom ||
                location != this.location)
            {
                stack.Clear();
                cached.Clear();
            }

            // Dictionary.Add throws if this key is already cached.
            cached.Add(key, value);
            stack.Push(key);

            // When the 201st key is pushed, the 100 newest keys, this one included, are removed,
            // leaving 101 entries.
            if(stack.Count > 200)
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
                return cached[key];
            else
                return default(TValue);
        }
    }
}
