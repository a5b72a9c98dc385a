/*
 * Project documenting kinds: a document or a template.
 */
namespace ElleRen.Forms.ProjectDocumenting
{
    public enum DocumentType { Document, Template};
}
