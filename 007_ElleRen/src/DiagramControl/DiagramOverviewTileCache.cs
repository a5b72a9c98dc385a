/*
 * Caches rendered bitmaps of a diagram overview in fixed 256-pixel square tiles, keyed by tile
 * grid position. EnsureConfiguration must run before tiles are fetched, so that a change of
 * diagram, zoom or DPI empties the cache; GetOrCreate then returns a stored tile or builds one
 * through the caller's factory. Changed elements or changed absolute areas remove only the
 * affected tiles, and once more than 192 tiles are held the least recently accessed one is
 * evicted. Every removed, cleared or evicted tile has its bitmap disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    internal sealed class DiagramOverviewTileCache : IDisposable
    {
        public const int TileSize = 256;
        private const int MaxTileCount = 192;

        private readonly Dictionary<TileKey, TileEntry> tiles = new Dictionary<TileKey, TileEntry>();
        /// <summary>
        /// Increasing stamp given to a tile on every hit or creation; the smallest stamp marks the
        /// least recently used tile.
        /// </summary>
        private long accessCounter;

        private Diagram configuredDiagram;
        private int configuredZoomBits;
        private int configuredDpi;

        private readonly record struct TileKey(int X, int Y);

        internal sealed class TileEntry : IDisposable
        {
            public TileEntry(Bitmap bitmap, IReadOnlyList<IConcreteDiagramElement> drawnObjects, IReadOnlyList<IConcreteDiagramElement> excludedElements)
            {
                Bitmap = bitmap;
                DrawnObjects = drawnObjects;
                ExcludedElements = excludedElements;
            }

            public Bitmap Bitmap { get; }
            public IReadOnlyList<IConcreteDiagramElement> DrawnObjects { get; }
            public IReadOnlyList<IConcreteDiagramElement> ExcludedElements { get; }
            public long LastAccess { get; set; }

            public void Dispose()
            {
                Bitmap.Dispose();
            }
        }

        public void EnsureConfiguration(Diagram diagram, float zoom, int dpi)
        {
            // Zoom is compared by its bit pattern rather than as a float, so any change at all,
            // even between 0.0 and -0.0, clears the cache.
            int zoomBits = BitConverter.ToInt32(BitConverter.GetBytes(zoom), 0);
            if (ReferenceEquals(configuredDiagram, diagram) && configuredZoomBits == zoomBits && configuredDpi == dpi)
            {
                return;
            }

            Clear();
            configuredDiagram = diagram;
            configuredZoomBits = zoomBits;
            configuredDpi = dpi;
        }

        public TileEntry GetOrCreate(int tileX, int tileY, Func<TileEntry> factory)
        {
            TileKey key = new TileKey(tileX, tileY);
            if (tiles.TryGetValue(key, out TileEntry entry))
            {
                entry.LastAccess = ++accessCounter;
                return entry;
            }

            // If the factory throws, the cache is left unchanged.
            entry = factory();
            entry.LastAccess = ++accessCounter;
            tiles.Add(key, entry);
            // The new entry carries the highest stamp, so Trim evicts older tiles and never the
            // one just returned.
            Trim();
            return entry;
        }

        public void InvalidateElements(IEnumerable<IConcreteDiagramElement> elements)
        {
            if (elements == null || tiles.Count == 0)
            {
                return;
            }

            var changedElements = new HashSet<IConcreteDiagramElement>(elements);
            if (changedElements.Count == 0)
            {
                return;
            }

            // A tile is dropped if any changed element appears in either its drawn list or its
            // excluded list.
            RemoveTiles(entry => ContainsAny(entry.DrawnObjects, changedElements) || ContainsAny(entry.ExcludedElements, changedElements));
        }

        public void Invalidate(Rectangle absoluteBounds)
        {
            if (tiles.Count == 0 || absoluteBounds.Width <= 0 || absoluteBounds.Height <= 0)
            {
                return;
            }

            // Tile (x, y) covers pixels x*256 to x*256+255; for example bounds starting at (300,
            // 10) and 10 pixels wide intersect tile (1, 0), which spans 256 to 511, so that tile
            // is removed.
            RemoveTiles((key, _) => new Rectangle(key.X * TileSize, key.Y * TileSize, TileSize, TileSize).IntersectsWith(absoluteBounds));
        }

        public void Clear()
        {
            foreach (TileEntry entry in tiles.Values)
            {
                entry.Dispose();
            }

            tiles.Clear();
            // The stamp restarts at zero since no entries remain to compare against.
            accessCounter = 0;
        }

        private void RemoveTiles(Func<TileEntry, bool> predicate)
        {
            RemoveTiles((_, entry) => predicate(entry));
        }

        private void RemoveTiles(Func<TileKey, TileEntry, bool> predicate)
        {
            // Keys are collected first because removing from the dictionary while enumerating it
            // would throw.
            var removeKeys = new List<TileKey>();
            foreach (KeyValuePair<TileKey, TileEntry> pair in tiles)
            {
                if (predicate(pair.Key, pair.Value))
                {
                    removeKeys.Add(pair.Key);
                }
            }

            foreach (TileKey key in removeKeys)
            {
                tiles[key].Dispose();
                tiles.Remove(key);
            }
        }

        private static bool ContainsAny(IReadOnlyList<IConcreteDiagramElement> elements, HashSet<IConcreteDiagramElement> changedElements)
        {
            if (elements == null)
            {
                return false;
            }

            foreach (IConcreteDiagramElement element in elements)
            {
                if (changedElements.Contains(element))
                {
                    return true;
                }
            }

            return false;
        }

        private void Trim()
        {
            // Each pass scans all tiles for the smallest stamp; after GetOrCreate adds one tile, a
            // single pass brings the count back to 192.
            while (tiles.Count > MaxTileCount)
            {
                TileKey oldestKey = default;
                long oldestAccess = long.MaxValue;

                foreach (KeyValuePair<TileKey, TileEntry> pair in tiles)
                {
                    if (pair.Value.LastAccess < oldestAccess)
                    {
                        oldestKey = pair.Key;
                        oldestAccess = pair.Value.LastAccess;
                    }
                }

                tiles[oldestKey].Dispose();
                tiles.Remove(oldestKey);
            }
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
