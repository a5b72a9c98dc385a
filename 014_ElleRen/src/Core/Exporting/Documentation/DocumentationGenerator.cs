using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Documentation {

    /// <summary>
    /// Base class for project documentation generators.
    /// </summary>
    public abstract class DocumentationGenerator {

        /// <summary>
        /// The project whose models are documented. It is set only by the constructor and is shared
        /// with subclasses.
        /// </summary>
        protected Project project;
        /// <summary>
        /// Performs the generation.
        /// </summary>
        public abstract void Generate();

        private string outputPath;
        /// <summary>
        /// Gets or sets the output path.
        /// </summary>
        /// <value>The output path.</value>
        public string OutputPath {
            get { return outputPath; }
            set { outputPath = value; }
        }

        /// <summary>
        /// Defaults to a fresh settings object so that Settings is never null unless a caller
        /// assigns null.
        /// </summary>
        private DocumentationSettings settings = new DocumentationSettings();
        /// <summary>
        /// Gets or sets the documentation settings.
        /// </summary>
        /// <value>The settings.</value>
        public DocumentationSettings Settings {
            get { return settings; }
            set { settings = value; }
        }

        public DocumentationGenerator(Project project) {
            this.project = project;
        }
    }
}
