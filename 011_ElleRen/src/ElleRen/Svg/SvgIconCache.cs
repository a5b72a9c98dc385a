using System;
using System.Collections.Concurrent;
using System.Linq;

namespace ElleRen.Svg
{
    public class SvgIconCache
    {
        private int limit = 250;
        /// <summary>
        /// Trimming runs only when a later Add sees the count above this value.
        /// </summary>
        public int Limit { get => limit; set => limit = value; }

        private ConcurrentDictionary<SvgIcon, CachedSvgIcon> cachedIcons = new ConcurrentDictionary<SvgIcon, CachedSvgIcon>();
        public ConcurrentDictionary<SvgIcon, CachedSvgIcon> CachedIcons => cachedIcons;

        /// <summary>
        /// Null icons or null cached entries are ignored without error.
        /// </summary>
        public void Add(SvgIcon icon, CachedSvgIcon cachedSvgIcon)
        {
            if (icon == null || cachedSvgIcon == null)
            {
                return;

            }

            // Remove the least recently used items when exceeding the limit
            if (cachedIcons.Count > limit)
            {
                try
                {
                    // Calculate how many items to remove
                    var itemsToRemove = cachedIcons.Count - limit;
                    // Always equals limit, so trimming leaves exactly limit entries before the new
                    // one is added.
                    var itemsToKeep = cachedIcons.Count - itemsToRemove;

                    // Keep the most recent items (sorted by LastUsage descending)
                    // Handle null values by sorting them to the end
                    var keysToKeep = cachedIcons
                        .OrderByDescending(x => x.Value == null ? DateTime.MinValue : x.Value.LastUsage)
                        .Skip(itemsToKeep)
                        .ToList();

                    // Remove all other items
                    foreach (var item in keysToKeep.ToList())
                    {
                        // TryRemove tolerates keys already removed by another thread.
                        cachedIcons.TryRemove(item.Key, out _);
                    }
                }
                catch
                {
                    // If removal fails, we'll just add the new item anyway
                }
            }
            
            // Replaces any existing entry for the same icon, so the count grows only for new icons
            // and can reach limit plus one.
            cachedIcons.AddOrUpdate(icon, cachedSvgIcon, (SvgIcon key, CachedSvgIcon oldValue) => cachedSvgIcon);
        }
    }
}
