/*
 * Keeps saved grid column settings keyed by grid name in memory. They are captured from a FastGrid
 * and later applied back to one. A lazily created Default instance is loaded from the
 * application's grid file. Save writes every configuration back as XML through a temporary file.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GarreTix.Controls.FastGrid;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Controls.Base.Grids
{
    public class GridManager
    {
        private static GridManager _default = null;

        /// <summary>
        /// The first access loads the default file; any exception yields an empty manager instead.
        /// That result is cached, so a failed load is not retried later in the process.
        /// </summary>
        public static GridManager Default
        {
            get
            {
                if (_default == null)
                {
                    try
                    {
                        _default = Load(GetDefaultFileName());
                    }
                    catch
                    {
                        _default = new GridManager();
                    }
                }
                return _default;
            }
        }

        private Dictionary<string, GridConfiguration> configurations = new Dictionary<string, GridConfiguration>();

        /// <summary>
        /// Returns null when no configuration has that name.
        /// </summary>
        public GridConfiguration GetConfiguration(string gridName)
        {
            if (configurations.ContainsKey(gridName))
            {
                return configurations[gridName];
            }
            return null;
        }

        /// <summary>
        /// Only visible columns are captured, storing BasicWidth as Width and Index as OrderIndex.
        /// An existing entry with the same name is replaced, and nothing reaches disk until Save is
        /// called.
        /// </summary>
        public void SaveConfiguration(FastGrid.FastGrid grid, string name)
        {
            GridConfiguration configuration = new GridConfiguration(name);

            foreach (FastGrid.GridColumn column in grid.Data.Columns)
            {
                if (column.Visible)
                {
                    GridColumn gridColumn = new GridColumn();
                    gridColumn.Name = column.Name;
                    gridColumn.Width = column.BasicWidth;
                    gridColumn.OrderIndex = column.Index;
                    configuration.Columns.Add(gridColumn);
                }
            }

            if (configurations.ContainsKey(name))
            {
                configurations[name] = configuration;
            }
            else
            {
                configurations.Add(name, configuration);
            }
        }

        /// <summary>
        /// Only column widths are applied back. Saved columns missing from the grid are skipped,
        /// and OrderIndex is not used here.
        /// </summary>
        public void RestoreConfiguration(FastGrid.FastGrid grid, string name)
        {
            GridConfiguration configuration = GetConfiguration(name);
            if (configuration != null)
            {
                foreach (GridColumn column in configuration.Columns)
                {
                    FastGrid.GridColumn gridColumn = grid.Data.Columns.FirstOrDefault(x => x.Name == column.Name);
                    if (gridColumn != null)
                    {
                        gridColumn.BasicWidth = column.Width;
                    }
                }
            }
            // Called whether or not a configuration was found.
            grid.EndUpdate();
        }

        /// <summary>
        /// A missing file gives an empty manager. A file without a grid-configurations root throws
        /// a NullReferenceException, and two configurations with the same name make Dictionary.Add
        /// throw.
        /// </summary>
        public static GridManager Load(string fileName)
        {
            GridManager answer = new GridManager();

            if (File.Exists(fileName))
            {
                XDocument xdoc = XDocument.Load(fileName);

                foreach (XElement configElement in xdoc.Element("grid-configurations").Elements("grid-configuration"))
                {
                    GridConfiguration configuration = GridConfiguration.Load(configElement);
                    answer.configurations.Add(configuration.Name, configuration);
                }
            }

            return answer;
        }

        public void Save(string fileName)
        {
            // Writing to a side file first means a failure while writing leaves the existing file
            // untouched. The old file is deleted before the move because File.Move will not
            // overwrite an existing destination.
            string saveFile = fileName + ".saving";

            using (XmlTextWriter xt = new XmlTextWriter(saveFile, System.Text.Encoding.UTF8))
            {
                xt.WriteStartDocument();
                xt.WriteStartElement("grid-configurations");

                foreach (var kvp in configurations)
                {
                    kvp.Value.Save(xt);
                }

                xt.WriteEndElement();
                xt.WriteEndDocument(); // close up anything still open and flush everything out at the same time.
                xt.Flush(); //Just in case
            }

            File.Delete(fileName);
            File.Move(saveFile, fileName);
        }

        private static string GetDefaultFileName()
        {
            return ApplicationDefaults.GridsFileName;
        }

        /// <summary>
        /// Writes the Default instance's configurations to the default file, whichever instance it
        /// is called on.
        /// </summary>
        public void Save()
        {
            Default.Save(GetDefaultFileName());
        }
    }
}
