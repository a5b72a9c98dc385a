/*
 * Folder categories: General plus image, XMI, code and documentation outputs, numbered from zero.
 */
namespace ElleRen.Configuration
{
    public enum FolderType
    {
        General,
        ImageExport,
        BatchImageExport,
        XmiExport,
        SourceCodeGeneration,
        DocumentationGeneration,
        InteractiveDocumentationGeneration
    }
}
