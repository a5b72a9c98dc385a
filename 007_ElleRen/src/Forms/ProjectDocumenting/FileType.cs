/*
 * File kinds for project documentation: a template or a theme.
 */
namespace ElleRen.Forms.ProjectDocumenting;

public enum FileType
{
    DocumentationTemplate,
    DocumentationTheme
}
