/*
 * A list entry for one report, drawn with a single shared icon. It holds either a file path, for a
 * report kept on disk, or a Report object kept in memory, and its shown text comes from Name.
 */
using ElleRen.Core.Projecting.Reports;
using ElleRen.Core;
using GarreTix.Controls.EnhancedList;
using System.Drawing;
using ElleRen.Svg;
using ElleRen.Resources.Properties;
using System.IO;

namespace ElleRen.Forms.Reports
{
    public class ReportListBoxItem : IconListItem
    {
        private string name = null;
        private GarreTixPath fileName = null;
        private Report report = null;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public GarreTixPath FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public Report Report
        {
            get { return report; }
            set { report = value; }
        }

        /// <summary>
        /// Text only reads Name and ignores assignments, so the label can change only through Name.
        /// </summary>
        public override string Text
        {
            get { return name; }
            set { }
        }

        public ReportListBoxItem(GarreTixPath fileName)
        {
            this.fileName = fileName;
            // For a path named "Sales.simr", the label becomes "Sales".
            this.name = Path.GetFileNameWithoutExtension(fileName.Name);
        }

        public ReportListBoxItem(GarreTixPath fileName, string name)
        {
            this.fileName = fileName;
            this.name = name;
        }

        public ReportListBoxItem(Report report)
        {
            this.report = report;
            this.name = report.Name;
        }

        /// <summary>
        /// Built once and shared by every item, so GetIcon returns images from the same source for
        /// all items.
        /// </summary>
        private static readonly AnyImage reportIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Documentation1);

        protected override Image GetIcon(float zoom)
        {
            return reportIcon.GetNormalIcon(zoom);
        }

        /// <summary>
        /// Reports the icon as not disposable, since it comes from the shared static reportIcon.
        /// </summary>
        protected override bool IsDisposableIcon()
        {
            return false;
        }
    }
}
