/*
 * Keeps a capped, file-backed list of recently opened projects behind a lazily created shared
 * instance. AddToHistory first refreshes every entry's last-change date through
 * ApplicationProfile, at most once per 10 seconds, and sorts the list oldest first. It then drops
 * any entry with the same normalized path, appends the new entry and trims from the front before
 * saving. Save writes the list as XML, Load rebuilds the shared instance from that file, and both
 * swallow every exception.
 */
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen;

public class RecentProjectManager
{
    /// <summary>
    /// Serializes the lazy creation in Default so concurrent first reads share one instance.
    /// </summary>
    private static readonly object padlock = new object();

    private static RecentProjectManager? _default;

    public static RecentProjectManager Default
    {
        get
        {
            lock (padlock)
            {
                if (_default == null)
                {
                    _default = new RecentProjectManager();
                }
                return _default;
            }
        }
    }

    private int maxItemsCount = 30;
    public int MaxItemsCount
    {
        get => maxItemsCount;
        set => maxItemsCount = value;
    }

    private List<ProjectFileItem> items = new List<ProjectFileItem>();
    public List<ProjectFileItem> Items
    {
        get => items;
        private set => items = value;
    }

    private DateTime lastUpdateDate;
    public DateTime LastUpdateDate => lastUpdateDate;

    private RecentProjectManager()
    {
    }
    
    public async Task AddToHistory(string name, GarreTixPath filename)
    {
        if (string.IsNullOrEmpty(name))
            name = GarreTixPath.GetFileName(filename);

        // Sorting before the trim below puts the entry with the earliest change date at the front,
        // so that is the one dropped.
        await OrderByChangeDates();

        //Remove it if already there
        if (items.Any(x => x.FileName.NormalizedPath == filename.NormalizedPath))
        {
            // The Any check guarantees a match, so FirstOrDefault here never yields null.
            items.Remove(items.Where(x => x.FileName.NormalizedPath == filename.NormalizedPath).FirstOrDefault());
        }

        items.Add(new ProjectFileItem(name, filename, DateTime.Now) { LastChanged = DateTime.Now });
        // Removes a single item; for example, with a limit of 30 and 31 entries after the add, the
        // front entry goes.
        if (items.Count > maxItemsCount)
            items.Remove(items.First());
        Save();
    }

    public async Task UpdateChangeDates()
    {
        //Only update it every 10 seconds.
        if (DateTime.Now.Subtract(lastUpdateDate).TotalSeconds < 10)
            return;

        const int batchSize = 20;
        for (int i = 0; i < items.Count; i += batchSize)
        {
            // Queries change dates 20 paths at a time; for example, 45 items give ranges 0–19,
            // 20–39 and 40–44.
            var batch = items.GetRange(i, Math.Min(batchSize, items.Count - i));
            var lastChanges = await ApplicationProfile.Default.GetLastChangesAsync(batch.Select(x => x.FileName).ToList());
            foreach (var item in batch)
            {
                // Entries missing from the result keep their old values. A null date marks the
                // file as gone and gives it DateTime.MinValue, which sorts it to the front.
                if (lastChanges.TryGetValue(item.FileName, out var lastChange))
                {
                    item.LastChanged = lastChange == null ? DateTime.MinValue : lastChange.GetValueOrDefault();
                    item.Exists = lastChange != null;
                }
            }
        }

        lastUpdateDate = DateTime.Now;
    }

    public void ClearHistory()
    {
        items.Clear();
    }
    
    public void Save()
    {
        try
        {
            string filename = ApplicationPaths.Instance.RecentProjectsFileName;
            filename.EnsureFolderFor();
            // Writes to a side file first, so the existing file is replaced only after a complete
            // write succeeds.
            string savefilename = filename + ".saving";
            using (XmlTextWriter writer = new XmlTextWriter(savefilename, System.Text.Encoding.UTF8))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("recent-projects");
                foreach (ProjectFileItem item in items)
                {
                    item.Write(writer);
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }
            File.Delete(filename);
            File.Move(savefilename, filename);
        }
        catch
        {
        }
    }

    public void Load()
    {
        try
        {
            string filename = ApplicationPaths.Instance.RecentProjectsFileName;
            // Replaces the shared Default instance rather than filling this one, so callers must
            // read Default again after loading.
            _default = new RecentProjectManager();
            if (File.Exists(filename))
            {
                XDocument doc = XDocument.Load(filename);
                XElement? root = doc.Element("recent-projects");
                if (root != null)
                {
                    IEnumerable<XElement> elements = root.Elements("project");
                    foreach (XElement element in elements)
                    {
                        _default.items.Add(ProjectFileItem.FromXElement(element));
                    }
                }
            }
        }
        catch
        {
        }
    }

    public async Task OrderByChangeDates()
    {
        await Default.UpdateChangeDates();
        // OrderBy is stable, so entries with equal dates keep their relative order.
        items = items.OrderBy(x => x.LastChanged).ToList();
    }

    public void DeleteLink(GarreTixPath? fileName)
    {
        ProjectFileItem? itemToDelete = null;
        foreach (var item in items)
        {
            // Uses the path's == operator rather than NormalizedPath. If several entries match,
            // the last one is removed, and nothing is saved afterwards.
            if (item.FileName == fileName)
            {
                itemToDelete = item;
            }
        }

        if (itemToDelete != null)
        {
            items.Remove(itemToDelete);
        }
    }
}
