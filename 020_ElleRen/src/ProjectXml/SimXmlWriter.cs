/*
 * Serializes a Project to an XML file. Save builds the whole document in a memory buffer: a
 * sim-project root stamped version 3.0, holding meta, style set, items and models in that order.
 * Only then does it create the target file and copy the bytes into it. The public static helpers
 * are shared with item classes: AbstractDiagramItem.Save calls SaveStyle and BooleanToString, and
 * the size and point formatters write invariant-culture "x,y" strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Globalization;
using ElleRen.Projecting;
using ElleRen.Projecting.Packages;
using ElleRen.Utils;
using ElleRen.DiagramItems;
using ElleRen.DiagramItems.UmlObjects;
using System.Windows.Forms;
using ElleRen.Projecting.Styles;
using ClassLibrary1;
using ElleRen.Commands;
namespace ElleRen.ProjectXml
{
    public class SimXmlWriter
    {
        /// <summary>
        /// Invariant formatting keeps a period as the decimal separator in every locale; otherwise
        /// 1.5 could print as "1,5" and clash with the comma that SizeToString and PointToString
        /// put between coordinates.
        /// </summary>
        public static readonly IFormatProvider invariantNumberFormat = CultureInfo.InvariantCulture.NumberFormat;

        public Project Project { get; set; }

        public SimXmlWriter(Project project)
        {
            Project = project;
        }

        public void Save(string fileName)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The document is produced in memory first, so an exception during
                    // serialization is raised before the file stream is opened and an existing
                    // file at fileName is not touched.
                    using (XmlTextWriter xw = new XmlTextWriter(stream, System.Text.Encoding.UTF8))
                    {
                        xw.Formatting = Formatting.Indented;
                        xw.WriteStartDocument(true);
                        xw.WriteStartElement("sim-project");
                        xw.WriteAttributeString("version", "3.0");
                        SaveProject(xw, this.Project);
                        // Cleared only after SaveProject returns without throwing, but before the
                        // bytes reach the file.
                        this.Project.IsChanged = false;
                        xw.WriteEndElement();
                        // Disposing the writer closes the MemoryStream too; ToArray below still
                        // returns the buffered bytes, which MemoryStream permits after closing.
                        xw.Flush();
                    }

                    // FileMode.Create overwrites an existing file or creates a new one.
                    using (BinaryWriter fw = new BinaryWriter(new FileStream(fileName, FileMode.Create)))
                    {
                        fw.Write(stream.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Save

        private void SaveProject(XmlTextWriter xw, Project project)
        {
            SaveMetaData(xw, project);
            SaveStyleSet(xw, project.StyleSet);
            SaveDiagramItems(xw, project);
            SaveModels(xw, project);
        }

        private void SaveStyleSet(XmlTextWriter xw, StyleSet styleSet)
        {
            // With no style set, no style element is written at all.
            if (styleSet != null)
            {
                styleSet.SaveElement(xw);
            }
        }

        private void SaveMetaData(XmlTextWriter xw, Project project)
        {
            xw.WriteStartElement("meta");
            xw.WriteElementString("name", project.Name);
            xw.WriteElementString("authors", project.Authors);
            xw.WriteElementString("description", project.Description);
            xw.WriteEndElement();
        }

        private void SaveDiagramItems(XmlTextWriter xw, Project project)
        {
            xw.WriteStartElement("items");
            foreach (AbstractDiagramItem item in project.Items)
            {
                item.Save(xw);
            }
            xw.WriteEndElement();
        }

        private void SaveModels(XmlTextWriter xw, Project project)
        {
            xw.WriteStartElement("models");
            foreach(Model model in project.Models)
            {
                model.Save(xw);
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Lowercase literals, unlike bool.ToString, which gives "True" and "False".
        /// </summary>
        public static string BooleanToString(bool value)
        {
            if (value) return "true";
            else return "false";
        }

        public static void SaveStyle(XmlTextWriter xw, AbstractDiagramItem itm)
        {
            xw.WriteStartElement("style");
            // Default means no own style and no style class, and then only class="default" is
            // written. An item with a style class but no own style is not default, so the style
            // its Style getter resolves is written out in full.
            if (itm.HasDefaultStyle)
            {
                xw.WriteAttributeString("class", "default");
            }
            else
            {
                itm.Style.Save(xw, false);
            }
            xw.WriteEndElement();
        }

        public static string SizeToString(SizeF sizeF)
        {
            // For example SizeF(150, 170.5) gives "150,170.5".
            return sizeF.Width.ToString(invariantNumberFormat) + "," +
                sizeF.Height.ToString(invariantNumberFormat);
        }

        public static string PointToString(PointF pointF)
        {
            return pointF.X.ToString(invariantNumberFormat) + "," +
                pointF.Y.ToString(invariantNumberFormat);
        }

        private void SaveCommentConnector(XmlTextWriter xw, UmlCommentConnector umlCommentConnector)
        {
            xw.WriteStartElement("connector");
            xw.WriteAttributeString("commented-item", umlCommentConnector.CommentedItem.Uid);
            xw.WriteAttributeString("comment-item", umlCommentConnector.CommentItem.Uid);
            xw.WriteEndElement();
        }

        private string GetVisibilityString(VisibilityModifier value)
        {
            switch (value)
            {
                case VisibilityModifier.Public:
                    return "public";
                case VisibilityModifier.Package:
                    return "package";
                case VisibilityModifier.Protected:
                    return "protected";
                // Default shares a branch with Private, so any unlisted enum value is written as
                // "private".
                default:
                case VisibilityModifier.Private:
                    return "private";
            }
        }

        #endregion
    }
}
