/*
 * Keeps one shared list of filter links, read from the application profile's filters folder.
 * Default creates the single instance on first use. Filters reads the folder the first time it is
 * read. Reload reads the folder again. AddFilter writes a new filter file and then appends its
 * link.
 */
using ElleRen.Core;
using ElleRen.Core.Filters;
using System.Collections.Generic;
using System.IO;

namespace ElleRen.Core.Filters
{
    public class GlobalFilters
    {
        static GlobalFilters _default;

        List<FilterLink> filters;

        public static GlobalFilters Default
        {
            get
            {
                if (_default == null)
                    _default = new GlobalFilters();
                return _default;
            }
        }

        public List<FilterLink> Filters
        {
            get
            {
                if (filters == null)
                    filters = Load();
                return filters;
            }
        }

        /// <summary>
        /// Reads only the files directly inside the filters folder, not its subfolders, and makes
        /// one link for each file in the order the profile lists them.
        /// </summary>
        private static List<FilterLink> Load()
        {
            List<FilterLink> filters = new List<FilterLink>();

            foreach (GarreTixPath path in
                ApplicationProfile.Default.ListFiles(ApplicationProfileFileKind.Filters, null,
                SearchOption.TopDirectoryOnly))
            {
                filters.Add(FilterLink.Load(path));
            }
            return filters;
        }

        public void Reload()
        {
            filters = Load();
        }

        public void AddFilter(CustomFilter filter)
        {
            // The filter's name is turned into a file name before the profile finds its path in
            // the filters folder.
            string fileName = GarreTix.Common.Utils.IOUtils.GetCorrectFileName(filter.Name);
            GarreTixPath path =
                ApplicationProfile.Default.GetFilePathFromFilters(fileName, true, CommonDataMode.Default);
            filter.Save(path);
            Filters.Add(new FilterLink(path, filter.Name));
        }
    }
}
