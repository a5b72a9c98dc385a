namespace ElleRen.Core.Generation.Templates.Settings
{
    /// <summary>
    /// Selects which kind of object a template file is generated for.
    /// </summary>
    public enum TemplateFileType
    {
        Diagram,
        Element,
        Model,
        Project,
        /// <summary>A file of the template that is generated for nothing of its own.</summary>
        None,
        /// <summary>The file that the generated output opens with (the start page of an interactive documentation).</summary>
        EntryPoint
    }
}
