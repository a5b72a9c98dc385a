using System.IO;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// A picture that the project shows (an element's image, a custom presentation): a file that
    /// it links to, a file in the project's resource folder, or a picture embedded in the project
    /// file. SimXmlWriter.WriteImage writes it the way the saving settings say.
    /// </summary>
    public class ProjectImage
    {
        private readonly Project project;

        public ProjectImage(Project project, GarreTixPath path, ProjectImageType type = ProjectImageType.Link)
        {
            this.project = project;
            this.Type = type;
            this.Url = path?.Path;
            if (path != null && System.IO.Path.IsPathRooted(path.Path))
                this.FullUrl = path.Path;
        }

        public ProjectImageType Type { get; set; }

        /// <summary>The path as saved: relative to the project file, or the file name in the resource folder.</summary>
        public string Url { get; set; }

        /// <summary>The full path, once known.</summary>
        public string FullUrl { get; set; }

        /// <summary>
        /// The full path of the picture: a resource lies in the project's resource folder, a
        /// relative link beside the project file.
        /// </summary>
        public string GetFullUrl()
        {
            if (!string.IsNullOrEmpty(FullUrl)) return FullUrl;
            if (string.IsNullOrEmpty(Url)) return null;
            if (Path.IsPathRooted(Url)) return Url;
            string directory = Type == ProjectImageType.ProjectDirectoryResource ? project?.ProjectResourceDirectory : project?.ProjectDirectory;
            return string.IsNullOrEmpty(directory) ? Url : Path.Combine(directory, Url);
        }
    }
}
