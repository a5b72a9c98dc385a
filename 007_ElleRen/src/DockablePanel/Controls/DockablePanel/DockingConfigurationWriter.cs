/*
 * Saves the manager's current layout as the XML that the configuration reader loads. A Layout root
 * holds Forms, with each floating form's bounds and place, and Sides, with each side's size,
 * containers, places and auto-hidden panels. Panels are written only as ID, mode and pinned flag,
 * never their contents. Sizes and rectangles are divided back to a 96 DPI base using each
 * control's DeviceDpi. The XML goes to a temporary file that is then copied over the target.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GarreTix.Common.Utils;

namespace DockablePanel.Controls.DockablePanel
{
    public class DockingConfigurationWriter
    {
        private DockingManager manager;

        public DockingConfigurationWriter(DockingManager manager)
        {
            this.manager = manager;
        }

        public void Write(string filename)
        {
            if (manager == null) return;

            // Everything is written to filename.saving first. If writing throws, the copy is never
            // reached and any existing target file is left untouched.
            string temp = filename + ".saving";

            using (XmlTextWriter xw = new XmlTextWriter(temp, Encoding.UTF8))
            {
                xw.Formatting = Formatting.Indented;

                xw.WriteStartDocument();

                xw.WriteStartElement("Layout");

                xw.WriteStartElement("Forms");
                foreach (FloatingForm form in manager.RegisteredFloatingForms)
                {
                    if(form == null) continue;

                    xw.WriteStartElement("Form");

                    var rec = form.Bounds;
                    // Only the size is converted to base DPI and the location is kept as is, which
                    // matches the reader scaling only the size.
                    rec.Size = new Size(GetBaseDpiSize(form, rec.Width), GetBaseDpiSize(form, rec.Height));

                    xw.WriteElementString("Bounds", XmlUtils.RectangleToString(rec));

                    WritePlace(xw, form.DockingPlace);

                    xw.WriteEndElement();
                }
                xw.WriteEndElement();

                xw.WriteStartElement("Sides");
                foreach (DockingSide side in manager.Sides)
                {
                    WriteSide(xw, side);
                }
                xw.WriteEndElement();

                xw.WriteEndElement();

                xw.WriteEndDocument();

                xw.Flush();
            }

            File.Copy(temp, filename, true);
            File.Delete(temp);
        }

        private void WriteSide(XmlTextWriter xw, DockingSide side)
        {
            xw.WriteStartElement("Side");

            xw.WriteAttributeString("Type", side.Dock.ToString());
            xw.WriteAttributeString("IsMain", side.IsMain.ToString());

            
            // Written with the invariant culture so the reader's invariant integer parse gets
            // plain digits.
            xw.WriteAttributeString("Size", GetBaseDpiSize(side, side.Width).ToString(CultureInfo.InvariantCulture));

            xw.WriteStartElement("Containers");
            foreach (DockingContainer con in side.Containers)
            {
                // Containers that are both collapsed and empty are skipped.
                if (con.Places.Count > 0 || !con.IsCollapsed)
                {
                    WriteContainer(xw, con);
                }
            }
            xw.WriteEndElement();

            xw.WriteStartElement("AutoHiddenPanels");
            foreach (DockingWrappedPanel pan in side.AutoHiddenPanels)
            {
                WritePanel(xw, pan);
            }
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        /// <summary>
        /// Rounds to the nearest integer. At 192 DPI the factor is 2, so a size of 301 becomes
        /// 150.5, which rounds to 150.
        /// </summary>
        private int GetBaseDpiSize(Control control, int size)
        {
            if (control == null || control.DeviceDpi == 96) return size;
            return (int)Math.Round(size / (control.DeviceDpi/96f));
        }

        /// <summary>
        /// Truncates instead of rounding. At 144 DPI the scale is 1.5, so a width of 301 becomes
        /// 200.67, which is cut to 200. A null control returns the rectangle unchanged.
        /// </summary>
        private Rectangle GetBaseDpiRect(Control control, Rectangle rect)
        {
            if (control == null || control.DeviceDpi == 96) return rect;

            float scale = (float)control.DeviceDpi / 96;    

            return new Rectangle((int)(rect.X / scale), (int)(rect.Y / scale), (int)(rect.Width / scale), (int)(rect.Height / scale));

        }

        private void WriteContainer(XmlTextWriter xw, DockingContainer container)
        {
            xw.WriteStartElement("Container");
            xw.WriteElementString("Bounds", XmlUtils.RectangleToString(GetBaseDpiRect(container, container.Bounds)));

            xw.WriteStartElement("Places");
            foreach (DockingPlace pl in container.Places)
            {
                WritePlace(xw, pl);
            }
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        private void WritePlace(XmlTextWriter xw, DockingPlace place)
        {
            xw.WriteStartElement("Place");
            // For a place whose ParentContainer is null, such as one in a floating form, the
            // bounds are written without DPI conversion.
            xw.WriteElementString("Bounds", XmlUtils.RectangleToString(GetBaseDpiRect(place?.ParentContainer, place.Bounds)));
            xw.WriteElementString("RelativeHeight", place.RelativeHeight.ToString(CultureInfo.InvariantCulture));

            xw.WriteStartElement("State");
            xw.WriteString(place.PlaceState.ToString());
            xw.WriteEndElement();

            xw.WriteStartElement("Panels");
            foreach (DockingWrappedPanel pan in place.Panels)
            {
                WritePanel(xw, pan);
            }
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        private void WritePanel(XmlTextWriter xw, DockingWrappedPanel panel)
        {
            xw.WriteStartElement("Panel");

            xw.WriteAttributeString("ID", panel.ID);
            xw.WriteAttributeString("Mode", panel.Mode.ToString());
            xw.WriteAttributeString("IsPinned", panel.IsPinned.ToString());

            xw.WriteEndElement();
        }
    }
}
