/*
 * Holds the options for exporting many diagrams at once and turns them into a pixel size and zoom
 * for each diagram. The batch width and height are read as pixels when SizeType is Absolute and as
 * multipliers of the diagram's bounds when it is Relative. RecalculateSizeForDiagram writes the
 * result into the inherited Width, Height and Zoom, while GetSize computes the same pixel size
 * without changing anything. CheckSettingsFor uses GetSize to flag raster and PDF output that is
 * too large before an export starts.
 */
using System;
using System.Drawing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using System.IO;

namespace ElleRen.Dialogs.Exporting
{
    public class BatchExportSettings : ExportSettings
    {
        /// <summary>
        /// Relative by default, so the 1.0 batch ratios below export each diagram at its own size.
        /// </summary>
        private SizeType sizeType = SizeType.Relative;
        /// <summary>
        /// With no initializer this holds the enum's zero value until set; BatchExporter uses it as
        /// the starting policy for output files that already exist.
        /// </summary>
        private ExistingFileHandlingType existingFileHandlingType;
        /// <summary>
        /// Pixels in Absolute mode and a multiplier of the diagram's bounds in Relative mode;
        /// batchHeight works the same way.
        /// </summary>
        private float batchWidth = 1.0f;
        private float batchHeight = 1.0f;
        private bool useCustomNames = false;
        private NameStyle nameStyle = NameStyle.PascalCase;
        /// <summary>
        /// BatchExporter parses this at the start of every export, but the result is only used when
        /// useCustomNames is true.
        /// </summary>
        private string customNamePattern;
        private FormatType formatType = FormatType.Png;
        private bool createSubdirectoriesForModels = false;
        private string outputPath;

        /// <summary>
        /// Type of size
        /// </summary>
        public SizeType SizeType
        {
            get
            {
                return sizeType;
            }
            set
            {
                sizeType = value;
            }
        }
        /// <summary>
        /// Type of handling behaviour upon existing file
        /// </summary>
        public ExistingFileHandlingType ExistingFileHandlingType
        {
            get
            {
                return existingFileHandlingType;
            }
            set
            {
                existingFileHandlingType = value;
            }
        }
        /// <summary>
        /// Batch settings: width ratio of image
        /// </summary>
        public float BatchWidth
        {
            get
            {
                return batchWidth;
            }
            set
            {
                batchWidth = value;
            }
        }
        /// <summary>
        /// Batch settings: height ratio of image
        /// </summary>
        public float BatchHeight
        {
            get
            {
                return batchHeight;
            }
            set
            {
                batchHeight = value;
            }
        }
        /// <summary>
        /// Indicates whether use custom names instead of NameStyle
        /// </summary>
        public bool UseCustomNames
        {
            get
            {
                return useCustomNames;
            }
            set
            {
                useCustomNames = value;
            }
        }
        /// <summary>
        /// Style of name if not custom name
        /// </summary>
        public NameStyle NameStyle
        {
            get
            {
                return nameStyle;
            }
            set
            {
                nameStyle = value;
            }
        }
        /// <summary>
        /// Pattern that forms custom name
        /// </summary>
        public string CustomNamePattern
        {
            get
            {
                return customNamePattern;
            }
            set
            {
                customNamePattern = value;
            }
        }
        /// <summary>
        /// Format type of exporting image
        /// </summary>
        public FormatType FormatType
        {
            get
            {
                return formatType;
            }
            set
            {
                formatType = value;
            }
        }
        /// <summary>
        /// Indicates whether create subdirectories for every model
        /// </summary>
        public bool CreateSubdirectoriesForModels
        {
            get
            {
                return createSubdirectoriesForModels;
            }
            set
            {
                createSubdirectoriesForModels = value;
            }
        }
        /// <summary>
        /// Path to output folder
        /// </summary>
        public string OutputPath
        {
            get
            {
                return outputPath;
            }
            set
            {
                outputPath = value;
            }
        }

        /// <summary>
        /// Constructor which initializes a new instance of BatchExportSettings class
        /// </summary>
        public BatchExportSettings()
        {
            // These 800 by 600 defaults for the inherited size are replaced for each diagram once
            // a batch export recalculates the size.
            Width = 800;
            Height = 600;
        }
        /// <summary>
        /// Constructor which initializes a new instance of BatchExportSettings class and copies settings from another instance
        /// </summary>
        public BatchExportSettings(BatchExportSettings settings)
            : base(settings)
        {
            this.sizeType = settings.sizeType;
            this.useCustomNames = settings.useCustomNames;
            this.nameStyle = settings.nameStyle;
            this.customNamePattern = settings.customNamePattern;
            this.formatType = settings.formatType;
            this.createSubdirectoriesForModels = settings.createSubdirectoriesForModels;
        }

        /// <summary>
        /// Recalculates Width, Height and Zoom for specified diagram
        /// </summary>
        public void RecalculateSizeForDiagram(Diagram diagram)
        {
            SizeF size = diagram.GetBounds().Size;
            // Absolute example: 800 by 600 on a 400 by 200 diagram gives an 800 by 600 image and
            // zoom min(2, 3) = 2, so the whole diagram fits and the spare room is vertical.
            if (sizeType == SizeType.Absolute)
            {
                Width = (int)batchWidth;
                Height = (int)batchHeight;
                Zoom = (float)Math.Min(batchWidth / size.Width, batchHeight / size.Height);
            }
            else if (sizeType == SizeType.Relative)
            {
                // Relative example: ratios 1.5 and 2 on a 400 by 200 diagram give 600 by 400
                // pixels and zoom 1.5, the smaller ratio, which keeps the content's aspect ratio.
                // Any other SizeType leaves Width, Height and Zoom unchanged.
                Width = (int)(size.Width * batchWidth);
                Height = (int)(size.Height * batchHeight);
                Zoom = (float)Math.Min(batchWidth, batchHeight);
            }
        }
        /// <summary>
        /// Retrieves size of exported image
        /// </summary>
        public Size GetSize(Diagram diagram)
        {
            // Size.Empty is returned for a SizeType that is neither Absolute nor Relative.
            Size size = Size.Empty;
            SizeF sizeF = diagram.GetBounds().Size;
            if (sizeType == SizeType.Absolute)
            {
                // The int casts drop the fraction, matching the Width and Height that
                // RecalculateSizeForDiagram sets.
                size = new Size((int)batchWidth, (int)batchHeight);
            }
            else if (sizeType == SizeType.Relative)
            {
                size = new Size((int)(sizeF.Width * batchWidth), (int)(sizeF.Height * batchHeight));
            }
            return size;
        }

        /// <summary>
        /// Checks one diagram's export size against a 20000-pixel limit that applies only to Bmp,
        /// Gif, Jpg, Pdf, Png and Tiff; every other format passes. Example: a Relative ratio of 10
        /// on a 2500-wide diagram gives 25000 pixels, so IsOK becomes false and a warning stating
        /// the size is stored under that diagram.
        /// </summary>
        public ExportCheckResult CheckSettingsFor(Diagram diagram)
        {
            ExportCheckResult result = new ExportCheckResult();
            if (formatType == FormatType.Bmp || formatType == FormatType.Gif || formatType == FormatType.Jpg ||
                formatType == FormatType.Pdf || formatType == FormatType.Png || formatType == FormatType.Tiff)
            {
                Size size = GetSize(diagram);
                // Both sides must be strictly below 20000; a side of exactly 20000 already fails.
                if (size.Width < 20000 && size.Height < 20000)
                    result.IsOK = true;
                else
                {
                    result.IsOK = false;
                    result.AddWarning(diagram, new CheckWarning("The size of exported diagram (" + size.Width + ", " + size.Height + ") is out of range for chosen format."));
                }
            }
            else
                result.IsOK = true;

            return result;
        }
    }
}
