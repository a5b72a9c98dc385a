/*
 * Resolves placeholders in inline objects of a formatted text against a project. Every part of
 * every paragraph is visited. A link whose target is still an UnloadedReference is looked up by
 * Uid, then through its owner's GetLinkableObjectByID, and keeps the placeholder if both fail.
 * Resolved links get their GeneratedText from the target's Default name. Tables are walked cell by
 * cell with the same routine, so texts nested in cells are handled too.
 */
using ElleRen.Core.Projecting;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace ElleRen.Core.TextRendering
{
    public class FormattedTextUpdater
    {
        private FormattedText text;
        public FormattedText Text
        {
            get { return text; }
        }

        private Project project;
        public Project Project
        {
            get { return project; }
        }

        public FormattedTextUpdater(Project project, FormattedText text)
        {
            this.project = project;
            this.text = text;
        }

        public void UpdateDynamicParts()
        {
            UpdateDynamicParts(text);
        }

        private void UpdateDynamicParts(FormattedText text)
        {
            foreach (var paragraph in text.Paragraphs)
            {
                foreach (var part in paragraph.Parts)
                {
                    UpdateDynamicPart(part);
                }
            }
        }

        private void UpdateDynamicPart(TextPart part)
        {
            if (part.InlineObject is ObjectLink)
            {
                ObjectLink link = (ObjectLink)part.InlineObject;
                // Looks the target up by Uid first. If that fails, the element with OwnerUid is
                // asked for the object when it implements ILinkableObjectOwner.
                if (link.LinkedObject is UnloadedReference)
                {
                    UnloadedReference blank = (UnloadedReference)link.LinkedObject;
                    link.LinkedObject = project.GetModelElementById(blank.Uid, false);
                    if (link.LinkedObject == null)
                    {
                        var owner = project.GetModelElementById(blank.OwnerUid, false) as ILinkableObjectOwner;
                        if (owner != null)
                        {
                            link.LinkedObject = owner.GetLinkableObjectByID(blank.Uid);
                        }
                    }
                    // Both lookups failed, so the placeholder goes back in. The link keeps its
                    // ids, and a later run tries again.
                    if (link.LinkedObject == null)
                    {
                        link.LinkedObject = blank;
                    }
                }

                // Unresolved links keep whatever GeneratedText they already had.
                if (!(link.LinkedObject is UnloadedReference))
                {
                    part.GeneratedText = link.LinkedObject.GetName(LinkableObjectNameFormat.Default);
                }
            }
            else if (part.InlineObject is TableObject)
            {
                TableObject tableObject = (TableObject)part.InlineObject;
                // Rows are the outer loop and columns the inner one, and GetCell takes the column
                // first. Null cells and cells without text are skipped.
                for (int y = 0; y < tableObject.RowCount; y++)
                {
                    for (int x = 0; x < tableObject.ColumnCount; x++)
                    {
                        TableCell cell = tableObject.GetCell(x, y);
                        if (cell != null && cell.Text != null)
                        {
                            UpdateDynamicParts(cell.Text);
                        }
                    }
                }
            }
        }
    }
}
